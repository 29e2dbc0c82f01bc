using System;
using System.IO;

namespace Models.Externals.Revit
{
    //Helper Class for String Managment
    public static class StringManager
    {
        /// <summary>
        /// Makes first char of the string to be in the Upper Case
        /// </summary>
        public static string CapitalizeFirstLetter(string content)
        {
            // Content must be non-null; the Length check throws otherwise.
            if (content.Length == 0)
                return string.Empty;
            if (content.Length == 1)
                return char.ToUpper(content[0]).ToString();
            return char.ToUpper(content[0]) + content.Substring(1);
        }

        /// <summary>
        /// returns a valid view name with not allowed signs
        /// </summary>
        public static string ValidateViewName(string name)
        {
            // The set depends on the platform, and the two arrays overlap; a repeated char finds
            // nothing left to remove. "Level/1" becomes "Level1".
            var invalidchars =
                new string(Path.GetInvalidFileNameChars()) +
                new string(Path.GetInvalidPathChars());

            // Avoids invalid chars to be used for proper filenames
            for (int i = 0; i < invalidchars.Length; i++)
            {
                char c = invalidchars[i];
                name = name.Replace(c.ToString(), "");
            }

            return name;
        }
    }
}
