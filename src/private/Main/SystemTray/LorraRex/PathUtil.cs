/*
 * Computes the install folders the commands launch from. The two computed properties cache their
 * first result in the private fields. The three readonly folders are built from ProgramFilesPath
 * when the class is first used.
 */
using System;
using System.IO;

namespace LorraRex
{
    class PathUtil
    {
        /// <summary>
        /// This field is declared before the readonly paths, so its null initializer runs first and
        /// does not wipe the value the getter caches.
        /// </summary>
        private static string m_progFilesPath = null;
        private static string m_dordalioUwpResourcesPath = null;
        internal static readonly string ResourcesPath = Path.Combine(ProgramFilesPath, @"HP\HP Support Framework\Resources");
        internal static readonly string SupportFrameworkPath = Path.Combine(ProgramFilesPath, @"HP\HP Support Framework");
        internal static readonly string ModulesPath = Path.Combine(ProgramFilesPath, @"HP\HP Support Framework\Modules");

        internal static string ProgramFilesPath
        {
            get
            {
                if (m_progFilesPath == null)
                {
                    m_progFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                    // On 64-bit Windows the folder gains " (x86)" unless it already ends with it,
                    // so C:\Program Files becomes C:\Program Files (x86).
                    if (Is64BitSystem && !m_progFilesPath.EndsWith("(x86)"))
                    {
                        m_progFilesPath = m_progFilesPath + " (x86)";
                    }
                }
                return m_progFilesPath;
            }
        }

        internal static string DORDALIOUwpResourcesPath
        {
            get
            {
                if (m_dordalioUwpResourcesPath == null)
                {
                    // Replace changes every occurrence of HPSFCopy, and the current directory is
                    // captured once, at first access.
                    m_dordalioUwpResourcesPath = Environment.CurrentDirectory.Replace("HPSFCopy", "HPSF");
                }
                return m_dordalioUwpResourcesPath;
            }
        }

        internal static bool Is64BitSystem
        {
            get
            {
                // The system counts as 64-bit when notepad.exe exists under Windows\syswow64 on
                // the system drive root; this is rechecked on each access.
                return File.Exists(Path.GetPathRoot(Environment.SystemDirectory)+"Windows\\syswow64\\notepad.exe");
            }
        }
    }
}
