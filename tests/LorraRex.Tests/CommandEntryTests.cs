/*
 * Exercises CommandEntry.Run through its exit codes. It expects 101 with no arguments and 100 for
 * an unknown command. For each launch command it expects 1 while nothing is at the program's
 * place, and 10 once a file there fails the signature check. It also checks the debug log that a
 * run writes. All tests share one fresh temporary working directory, so relative program places
 * resolve inside it.
 */
using System;
using System.IO;
using Xunit;

namespace LorraRex.Tests
{
    public class CommandEntryTests
    {
        /// <summary>
        /// Runs once per test process; "../HPSF" places resolve to a sibling folder inside the same
        /// random temp folder.
        /// </summary>
        static CommandEntryTests()
        {
            string workingDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "HPSFCopy");
            Directory.CreateDirectory(workingDirectory);
            Directory.SetCurrentDirectory(workingDirectory);
        }

        [Fact]
        public void NoCommandAndUnknownCommandAreRefused()
        {
            Assert.Equal(101, CommandEntry.Run(new string[0]));
            Assert.Equal(100, CommandEntry.Run(new string[] { "/Nothing" }));
        }

        [Fact]
        public void DebugRunLogsArgumentCountCommandAndExitCode()
        {
            string log = Path.Combine(Path.GetTempPath(), "LorraRex.log");
            // Deleting the log first ensures that the three lines checked below all come from this
            // run.
            File.Delete(log);
            Environment.SetEnvironmentVariable("HPSF_DEBUG", "1");
            int exitCode;
            try
            {
                exitCode = CommandEntry.Run(new string[] { "/HPAudioCheck", "a b", "c" });
            }
            finally
            {
                // Cleared in finally so a failing run can't leave debugging on; the
                // unknown-command run that follows must then add no lines.
                Environment.SetEnvironmentVariable("HPSF_DEBUG", null);
            }
            CommandEntry.Run(new string[] { "/Nothing" });

            string[] lines = File.ReadAllLines(log);
            Assert.Equal(3, lines.Length);
            // The first line ends with the argument count, the second with the command followed by
            // each further argument in quotes, and the third with the exit code.
            Assert.EndsWith(" 3", lines[0]);
            Assert.EndsWith(" /HPAudioCheck \"a b\" \"c\"", lines[1]);
            Assert.EndsWith(" Exit code: " + exitCode, lines[2]);
        }

        [Theory]
        [InlineData("/HPAudioCheck", @"HP\HP Support Framework\Resources/HPAudioCheck\HPAudioCheck.exe")]
        [InlineData("/HPPerformanceTuneup", @"HP\HP Support Framework\Resources/HPPerformanceTuneup\HPPerformanceTuneup.exe")]
        [InlineData("/HPOSCheck", @"HP\HP Support Framework\Resources/HPOSCheck\HPOSCheck.exe")]
        [InlineData("/DORDALIOLauncher", @"HP\HP Support Framework\Resources/DORDALIOLauncher.exe")]
        [InlineData("/HPNetworkCheck", @"HP\HP Support Framework\Resources/HPNetworkCheck\HPNetworkCheck.exe")]
        [InlineData("/HPPrintSpooler", @"HP\HP Support Framework\Resources/HPPrintSpooler\HPPrintSpooler.exe")]
        [InlineData("/HPPrinterOfflineCheck", @"HP\HP Support Framework\Resources/HPPrinterOfflineCheck\HPPrinterOfflineCheck.exe")]
        [InlineData("/HPUpdate", @"HP\HP Support Framework\Resources/HPUpdate\HPUpdate.exe")]
        [InlineData("/SolutionFinder", @"HP\HP Support Framework\Resources/SolutionFinder\SolutionFinder.exe")]
        [InlineData("/HPWarrantyChecker", @"HP\HP Support Framework\Resources/HPWarrantyCheck\HPWarrantyChecker.exe")]
        [InlineData("/BingPopup", @"HP\HP Support Framework\Resources/BingPopup\BingPopup.exe")]
        [InlineData("/HPCF", @"HP\HP Support Framework\Resources/HPCF.exe")]
        [InlineData("/TaskbarController", @"HP\HP Support Framework/TaskbarController.exe")]
        [InlineData("/UninstallDORDALIO", @"HP\HP Support Framework/UninstallDORDALIO.exe")]
        [InlineData("/PsDrLauncher", "../HPSF/PsDrLauncher.exe")]
        [InlineData("/WarrantyObjectChecker", "../HPSF/WarrantyObjectChecker.exe")]
        [InlineData("/HPDIA", @"HP\HP Support Framework\Modules/HPDIA.exe")]
        [InlineData("/HPWPD", @"HP\HP Support Framework\Modules/HPWPD.exe")]
        [InlineData("/HPDeviceCheck", @"HP\HP Support Framework\Modules/HPDeviceCheck\HPDeviceCheck.exe")]
        public void LaunchNeedsTheProgramAtItsPlaceSignedByHP(string command, string place)
        {
            Assert.Equal(1, CommandEntry.Run(new string[] { command }));

            // The places are relative paths that mix both separators, so the copy lands under the
            // working directory.
            Directory.CreateDirectory(Path.GetDirectoryName(place));
            // The test assembly has no accepted signature, since SecurityTests expects it to be
            // refused, so the copy should produce exit code 10.
            File.Copy(typeof(CommandEntry).Assembly.Location, place);
            try
            {
                Assert.Equal(10, CommandEntry.Run(new string[] { command }));
            }
            finally
            {
                // Deleting the copy empties the place again, so a later run still sees exit code 1
                // first, and File.Copy won't throw on an existing file.
                File.Delete(place);
            }
        }
    }
}
