/*
 * Rejects argument text that contains any control character or any of the cmd.exe operator and
 * escape characters; all other text passes, including empty text.
 */
namespace HP.SupportFramework.Common.Security
{
    public static class FieldValidator
    {
        public static bool IsValidCommandLineArgs(string args)
        {
            foreach (char c in args)
            {
                if (char.IsControl(c) || "&|<>^".IndexOf(c) >= 0)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
