/*
 * Accepts a path only if it has no invalid path or file-name characters and its extension is .exe
 * in any letter case, so "HPDIA.EXE" passes.
 */
using System;
using System.IO;

namespace HP.SupportFramework.Common.Security
{
    public static class FileNameValidator
    {
        public static bool IsValidFileFormat(string path)
        {
            return path.IndexOfAny(Path.GetInvalidPathChars()) < 0
                && Path.GetFileName(path).IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && string.Equals(Path.GetExtension(path), ".exe", StringComparison.OrdinalIgnoreCase);
        }
    }
}
