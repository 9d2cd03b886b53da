/*
 * Returns CommandEntry.Run's result for the arguments as the process exit code.
 */
namespace LorraRex
{
    static class Program
    {
        static int Main(string[] args)
        {
            return CommandEntry.Run(args);
        }
    }
}
