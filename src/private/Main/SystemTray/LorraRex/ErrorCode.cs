/*
 * Integer results that Run and RunProcess return when no child exit code applies.
 */
namespace LorraRex
{
    enum ErrorCode
    {
        OK = 0,
        FileNotExist = 1,
        ProcessStartError = 2,
        ProcessTimeout = 3,
        InvalidSignature = 10,
        InvalidFilePath = 11,
        InvalidAction = 100,
        NoAction = 101,
        InvalidParam = 102
    }
}
