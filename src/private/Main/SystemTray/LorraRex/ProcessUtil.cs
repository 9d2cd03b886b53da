/*
 * Launches an executable after checks and turns the outcome into an integer result. RunProcess
 * runs four pre-launch checks in a fixed order and returns the ErrorCode of the first one that
 * fails. It then starts the process and, depending on timeout, waits for it or returns at once.
 */
using HP.SupportFramework.Common.Security;
using HP.SupportFramework.Common.Utilities;
using System.Diagnostics;
using System.IO;

namespace LorraRex
{
    internal static class ProcessUtil
    {
        internal static int RunProcess(string path, string args = "", bool hideWindow = false, int timeout = 0, bool useShellExecute = true, string workingDirectory = "")
        {
            // The first failing check wins, so a missing file returns FileNotExist (1) even when
            // the arguments would also be rejected.
            if (!File.Exists(path))
            {
                return (int)ErrorCode.FileNotExist;
            }
            if (!Validation.VerifyHPSignature(path))
            {
                return (int)ErrorCode.InvalidSignature;
            }
            if (!FieldValidator.IsValidCommandLineArgs(args))
            {
                return (int)ErrorCode.InvalidParam;
            }
            if (!FileNameValidator.IsValidFileFormat(path))
            {
                return (int)ErrorCode.InvalidFilePath;
            }

            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = path;
                startInfo.Arguments = args;
                startInfo.UseShellExecute = useShellExecute;
                if (!string.IsNullOrEmpty(workingDirectory))
                {
                    startInfo.WorkingDirectory = workingDirectory;
                }
                if (hideWindow)
                {
                    startInfo.CreateNoWindow = true;
                    startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                }
                Process proc = Process.Start(startInfo);
                // A timeout of zero waits without limit and returns the child's exit code. A
                // positive value is in milliseconds and gives ProcessTimeout (3) if the child is
                // still running. A negative value returns OK at once.
                if (timeout == 0)
                {
                    proc.WaitForExit();
                    return proc.ExitCode;
                }
                else if (timeout > 0)
                {
                    if (!proc.WaitForExit(timeout))
                    {
                        return (int)ErrorCode.ProcessTimeout;
                    }
                    return proc.ExitCode;
                }
                return (int)ErrorCode.OK;
            }
            catch (System.Exception e)
            {
                if (DebugLog.IsDebug)
                {
                    DebugLog.LogDebugMessage(e.ToString());
                }
                return (int)ErrorCode.ProcessStartError;
            }
        }
    }
}
