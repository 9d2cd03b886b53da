/*
 * Dispatches a command-line switch to one child-process launch and returns that process's result
 * as the exit code. Run sets up debug logging and rejects an empty argument list. It then rebuilds
 * the remaining arguments into one quoted string and picks the ICommand that matches the first
 * argument. The value its Execute reports is returned unchanged, while unknown switches and the
 * empty case return ErrorCode values without launching anything.
 */
using HP.SupportFramework.Common.Utilities;

namespace LorraRex
{
    public static class CommandEntry
    {
        /// <summary>
        /// The result is either a child's exit code or an ErrorCode value, and both use the same
        /// integers, so a child exiting with 1 reads the same as FileNotExist.
        /// </summary>
        public static int Run(string[] args)
        {
            // Logging is initialised first so the argument count and the later messages can be
            // written when debug output is enabled.
            DebugLog.Init("LorraRex", false, false);

            if (DebugLog.IsDebug)
            {
                DebugLog.LogDebugMessage(args.Length.ToString());
            }

            // With no switch at all, NoAction (101) is returned before the switch table is
            // reached.
            if (args.Length == 0)
            {
                return (int)ErrorCode.NoAction;
            }

            string command = args[0];
            string parameter = "";
            // Each argument after the switch is wrapped in double quotes and the results are
            // joined by single spaces, so an argument containing spaces stays one argument for the
            // child; for example /HPUpdate, a b, c gives the parameter "a b" "c", and a lone
            // switch leaves it empty.
            if (args.Length > 1)
            {
                for (int i = 1; i < args.Length; i++)
                {
                    if (parameter == "")
                    {
                        parameter = "\"" + args[i] + "\"";
                    }
                    else
                    {
                        parameter = parameter + " \"" + args[i] + "\"";
                    }
                }
            }

            if (DebugLog.IsDebug)
            {
                DebugLog.LogDebugMessage(command + " " + parameter);
            }

            int exitCode = 0;
            // Matching is exact and case-sensitive, so /hpupdate falls to the default and returns
            // InvalidAction (100); adding a command needs both a case here and a new ICommand
            // class.
            switch (command)
            {
                case "/HPAudioCheck":
                    exitCode = new HPAudioCheckCommand().Execute(parameter);
                    break;
                case "/HPPerformanceTuneup":
                    exitCode = new HPPerformanceTuneupCommand().Execute(parameter);
                    break;
                case "/HPOSCheck":
                    exitCode = new HPOSCheckCommand().Execute(parameter);
                    break;
                case "/DORDALIOLauncher":
                    exitCode = new DORDALIOLauncherCommand().Execute(parameter);
                    break;
                case "/HPNetworkCheck":
                    exitCode = new HPNetworkCheckCommand().Execute(parameter);
                    break;
                case "/HPPrintSpooler":
                    exitCode = new HPPrintSpoolerCommand().Execute(parameter);
                    break;
                case "/HPPrinterOfflineCheck":
                    exitCode = new HPPrinterOfflineCheckCommand().Execute(parameter);
                    break;
                case "/HPUpdate":
                    exitCode = new HPUpdateCommand().Execute(parameter);
                    break;
                case "/SolutionFinder":
                    exitCode = new SolutionFinderCommand().Execute(parameter);
                    break;
                case "/HPWarrantyChecker":
                    exitCode = new HPWarrantyCheckerCommand().Execute(parameter);
                    break;
                case "/BingPopup":
                    exitCode = new BingPopupCommand().Execute(parameter);
                    break;
                case "/HPCF":
                    exitCode = new HPCFCommand().Execute(parameter);
                    break;
                case "/TaskbarController":
                    exitCode = new TaskbarControllerCommand().Execute(parameter);
                    break;
                case "/UninstallDORDALIO":
                    exitCode = new UninstallDORDALIOCommand().Execute(parameter);
                    break;
                case "/PsDrLauncher":
                    exitCode = new PsDrLauncherCommand().Execute(parameter);
                    break;
                case "/WarrantyObjectChecker":
                    exitCode = new WarrantyObjectCheckerCommand().Execute(parameter);
                    break;
                case "/HPDIA":
                    exitCode = new HPDIACommand().Execute(parameter);
                    break;
                case "/HPWPD":
                    exitCode = new HPWPDCommand().Execute(parameter);
                    break;
                case "/HPDeviceCheck":
                    exitCode = new HPDeviceCheckCommand().Execute(parameter);
                    break;
                default:
                    exitCode = (int)ErrorCode.InvalidAction;
                    break;
            }
            if (DebugLog.IsDebug)
            {
                DebugLog.LogDebugMessage("Exit code: " + exitCode);
            }
            return exitCode;
        }
    }
}
