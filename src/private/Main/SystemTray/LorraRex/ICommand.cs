/*
 * Maps each supported switch to one executable and launches it. Every command class implements
 * ICommand with a single Execute method. That method combines a fixed relative file name with one
 * of four PathUtil base folders and passes the quoted parameter string straight to
 * ProcessUtil.RunProcess. Only the path and arguments are given, so each launch uses the
 * RunProcess defaults: shell execute, a visible window and no timeout. Execute therefore blocks
 * until the child exits and returns its exit code, or an ErrorCode if a check fails.
 */
using System.IO;

namespace LorraRex
{
    interface ICommand
    {
        /// <summary>
        /// Receives the quoted, possibly empty argument string built by CommandEntry.Run and
        /// returns the value that becomes the process exit code.
        /// </summary>
        int Execute(string parameter);
    }

    class HPAudioCheckCommand : ICommand
    {
        public int Execute(string parameter)
        {
            // Resolves to Resources\HPAudioCheck\HPAudioCheck.exe under the folder from
            // PathUtil.ResourcesPath; most Resources-based commands follow this pattern of a
            // subfolder holding an executable of the same name.
            return ProcessUtil.RunProcess(Path.Combine(PathUtil.ResourcesPath, "HPAudioCheck\\HPAudioCheck.exe"), parameter);
        }
    }

    class HPOSCheckCommand : ICommand
    {
        public int Execute(string parameter)
        {
            return ProcessUtil.RunProcess(Path.Combine(PathUtil.ResourcesPath, "HPOSCheck\\HPOSCheck.exe"), parameter);
        }
    }

    class DORDALIOLauncherCommand : ICommand
    {
        public int Execute(string parameter)
        {
            // This executable sits directly in Resources rather than in its own subfolder, as does
            // HPCF.exe below.
            return ProcessUtil.RunProcess(Path.Combine(PathUtil.ResourcesPath, "DORDALIOLauncher.exe"), parameter);
        }
    }

    class HPPerformanceTuneupCommand : ICommand
    {
        public int Execute(string parameter)
        {
            return ProcessUtil.RunProcess(Path.Combine(PathUtil.ResourcesPath, "HPPerformanceTuneup\\HPPerformanceTuneup.exe"), parameter);
        }
    }

    class HPNetworkCheckCommand : ICommand
    {
        public int Execute(string parameter)
        {
            return ProcessUtil.RunProcess(Path.Combine(PathUtil.ResourcesPath, "HPNetworkCheck\\HPNetworkCheck.exe"), parameter);
        }
    }

    class HPPrintSpoolerCommand : ICommand
    {
        public int Execute(string parameter)
        {
            return ProcessUtil.RunProcess(Path.Combine(PathUtil.ResourcesPath, "HPPrintSpooler\\HPPrintSpooler.exe"), parameter);
        }
    }

    class HPPrinterOfflineCheckCommand : ICommand
    {
        public int Execute(string parameter)
        {
            return ProcessUtil.RunProcess(Path.Combine(PathUtil.ResourcesPath, "HPPrinterOfflineCheck\\HPPrinterOfflineCheck.exe"), parameter);
        }
    }

    class HPUpdateCommand : ICommand
    {
        public int Execute(string parameter)
        {
            return ProcessUtil.RunProcess(Path.Combine(PathUtil.ResourcesPath, "HPUpdate\\HPUpdate.exe"), parameter);
        }
    }

    class SolutionFinderCommand : ICommand
    {
        public int Execute(string parameter)
        {
            return ProcessUtil.RunProcess(Path.Combine(PathUtil.ResourcesPath, "SolutionFinder\\SolutionFinder.exe"), parameter);
        }
    }

    class HPWarrantyCheckerCommand : ICommand
    {
        public int Execute(string parameter)
        {
            // Here the folder and file names differ: the HPWarrantyCheck folder holds
            // HPWarrantyChecker.exe.
            return ProcessUtil.RunProcess(Path.Combine(PathUtil.ResourcesPath, "HPWarrantyCheck\\HPWarrantyChecker.exe"), parameter);
        }
    }

    class BingPopupCommand : ICommand
    {
        public int Execute(string parameter)
        {
            return ProcessUtil.RunProcess(Path.Combine(PathUtil.ResourcesPath, "BingPopup\\BingPopup.exe"), parameter);
        }
    }

    class HPCFCommand : ICommand
    {
        public int Execute(string parameter)
        {
            return ProcessUtil.RunProcess(Path.Combine(PathUtil.ResourcesPath, "HPCF.exe"), parameter);
        }
    }

    class TaskbarControllerCommand : ICommand
    {
        public int Execute(string parameter)
        {
            // This command and the next look up their executables in the framework root folder,
            // one level above Resources.
            return ProcessUtil.RunProcess(Path.Combine(PathUtil.SupportFrameworkPath, "TaskbarController.exe"), parameter);
        }
    }

    class UninstallDORDALIOCommand : ICommand
    {
        public int Execute(string parameter)
        {
            return ProcessUtil.RunProcess(Path.Combine(PathUtil.SupportFrameworkPath, "UninstallDORDALIO.exe"), parameter);
        }
    }

    class PsDrLauncherCommand : ICommand
    {
        public int Execute(string parameter)
        {
            // This command and the next take their base folder from the process's current
            // directory, so the resolved path depends on where the launcher was started.
            return ProcessUtil.RunProcess(Path.Combine(PathUtil.DORDALIOUwpResourcesPath, "PsDrLauncher.exe"), parameter);
        }
    }
    class WarrantyObjectCheckerCommand : ICommand
    {
        public int Execute(string parameter)
        {
            return ProcessUtil.RunProcess(Path.Combine(PathUtil.DORDALIOUwpResourcesPath, "WarrantyObjectChecker.exe"), parameter);
        }
    }

    class HPDIACommand : ICommand
    {
        public int Execute(string parameter)
        {
            // The last three commands resolve under the Modules folder, and HPDeviceCheck adds its
            // own subfolder.
            return ProcessUtil.RunProcess(Path.Combine(PathUtil.ModulesPath, "HPDIA.exe"), parameter);
        }
    }

    class HPWPDCommand : ICommand
    {
        public int Execute(string parameter)
        {
            return ProcessUtil.RunProcess(Path.Combine(PathUtil.ModulesPath, "HPWPD.exe"), parameter);
        }
    }

    class HPDeviceCheckCommand : ICommand
    {

        public int Execute(string parameter)
        {
            return ProcessUtil.RunProcess(Path.Combine(PathUtil.ModulesPath, "HPDeviceCheck\\HPDeviceCheck.exe"), parameter);
        }
    }
}
