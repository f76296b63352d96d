using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace MCXShape
{
    /// <summary>
    /// Software family a project is generated for; the values are the project's ApplicationType.
    /// </summary>
    public enum ESoftwareType
    {
        ePribero = 0,
        eDalmeNia = 1,
        eUniversal = 2
    }

    /// <summary>
    /// Workbook layouts read by the XLS import.
    /// </summary>
    public enum XLS_IMPORT_SUBTYPE
    {
        MCX_CODESYS = 0,
        PLANT_SIMULATION = 1,
        MCX_CONFIG = 2
    }

    public enum DIGITAL_POLARITY
    {
        DIGITAL_SET_ACTIVE_LOW = 0,
        DIGITAL_SET_ACTIVE_HIGH = 1
    }

    public static class UsefulFunctions
    {
        public static bool FileExist(string path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// True when every character of the text is 7-bit ASCII.
        /// </summary>
        public static bool IsValidASCIIString(string text)
        {
            if (text == null)
                return true;
            foreach (char c in text)
            {
                if (c > 127)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Tells whether an element whose dependence is given shows up with the current defines.
        /// An empty dependence always holds. Otherwise it names defines joined by "&amp;&amp;"
        /// (all must hold) and "||" (one group must hold); a name holds when its define is
        /// enabled, and "!" before a name inverts it.
        /// </summary>
        public static bool IsValidForDependence(List<DefineElement> defineList, string dependence)
        {
            if (dependence == null || dependence.Trim() == string.Empty)
                return true;

            foreach (string alternative in dependence.Split(new string[] { "||" }, StringSplitOptions.None))
            {
                bool holds = true;
                foreach (string term in alternative.Split(new string[] { "&&" }, StringSplitOptions.None))
                {
                    string name = term.Trim();
                    bool negate = name.StartsWith("!");
                    if (negate)
                        name = name.Substring(1).Trim();
                    DefineElement define = defineList.Find(delegate(DefineElement d) { return d.Name == name; });
                    bool enabled = define != null && define.Enabled;
                    if (enabled == negate)
                    {
                        holds = false;
                        break;
                    }
                }
                if (holds)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Folds each run of blanks into one space.
        /// </summary>
        public static string TrimMultipleBlankCharacters(string text)
        {
            if (text == null)
                return text;
            return Regex.Replace(text, @"\s{2,}", " ");
        }
    }
}
