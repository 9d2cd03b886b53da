/*
 * Checks the three validators against inputs they should accept and inputs they should refuse.
 */
using System.IO;
using System.Security.Cryptography.Pkcs;
using HP.SupportFramework.Common.Security;
using Xunit;

namespace LorraRex.Tests
{
    public class SecurityTests
    {
        [Fact]
        public void SignatureIsRefusedWithoutHPAuthenticode()
        {
            string text = Path.GetTempFileName();
            // The file starts with "MZ" but is too short to hold PE headers, so parsing fails and
            // the method returns false.
            File.WriteAllText(text, "MZ not a program");
            try
            {
                Assert.False(Validation.VerifyHPSignature(text));
            }
            finally
            {
                File.Delete(text);
            }
            // The test assembly is expected to carry no signature, and the Pkcs library assembly
            // no accepted organization.
            Assert.False(Validation.VerifyHPSignature(typeof(CommandEntry).Assembly.Location));
            Assert.False(Validation.VerifyHPSignature(typeof(SignedCms).Assembly.Location));
        }

        [Fact]
        public void CommandLineArgsRefuseShellAndControlCharacters()
        {
            Assert.True(FieldValidator.IsValidCommandLineArgs(""));
            Assert.True(FieldValidator.IsValidCommandLineArgs("\"a b\" \"c\""));
            // Each cmd.exe operator and escape character, and the newline and NUL control
            // characters, must be refused even inside quotes.
            foreach (string character in new string[] { "&", "|", "<", ">", "^", "\n", "\0" })
            {
                Assert.False(FieldValidator.IsValidCommandLineArgs("\"a" + character + "b\""));
            }
        }

        [Fact]
        public void FileFormatNeedsValidNameAndExeExtension()
        {
            Assert.True(FileNameValidator.IsValidFileFormat("HPDIA.exe"));
            // The extension comparison ignores case; the NUL case fails on invalid characters, not
            // on the extension.
            Assert.True(FileNameValidator.IsValidFileFormat("HPDIA.EXE"));
            Assert.False(FileNameValidator.IsValidFileFormat("HPDIA.bat"));
            Assert.False(FileNameValidator.IsValidFileFormat("HP\0DIA.exe"));
        }
    }
}
