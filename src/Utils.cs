/*
 * Helpers for an indenting text writer that puts tabs at the start of each new line, XML load and
 * save of any serializable object keyed by its runtime type, a quick check for numeric-looking
 * text, and lookups that map a function define to its description or code in a list of IOFunction
 * entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;


namespace MCXShape
{
    public class Utils
    {
        public class StreamWriterIndented : StreamWriter
        {
            public bool PackSize;
            private int CurrIndent;
            private bool IsANewLine;

            /// <summary>
            /// PackSize still holds its default false here, so IsANewLine starts true and the first
            /// Write is indented.
            /// </summary>
            public StreamWriterIndented(string s)
                : base(s)
            {
                CurrIndent = 0;
                if (PackSize)
                {
                    IsANewLine = false;
                }
                else
                    IsANewLine = true;
            }

            /// <summary>
            /// Appends s n times, so ("\t", 3) gives three tabs; zero or negative n gives an empty
            /// string.
            /// </summary>
            private string StringDup(string s, int n)
            {
                string a = "";
                while (n-- > 0)
                {
                    a += s;
                }
                return a;
            }

            /// <summary>
            /// The level is clamped at zero, so at level 1 a change of -3 leaves 0.
            /// </summary>
            public void ChangeIndentLevel(int iChange)
            {
                CurrIndent += iChange;
                if (CurrIndent < 0)
                    CurrIndent = 0;
            }

            /// <summary>
            /// Tabs are written only before the first text after a line break, using the indent
            /// level in force at that moment.
            /// </summary>
            public override void Write(String s)
            {
                if (IsANewLine)
                {
                    IsANewLine = false;
                    base.Write(StringDup("\t", CurrIndent));
                }
                base.Write(s);

            }

            /// <summary>
            /// With PackSize set, no line break is written and IsANewLine stays false, so all later
            /// text runs together without indentation.
            /// </summary>
            public override void WriteLine(string s)
            {
                this.Write(s);
                if (!PackSize)
                {
                    base.WriteLine();
                    this.IsANewLine = true;
                }
            }

        }


        /// <summary>
        /// A missing file returns Default unchanged; otherwise the result has Default's runtime
        /// type, and parse errors propagate after the reader is closed.
        /// </summary>
        public static object LoadXMLParams(String cFileName, object Default)
        {
            object obj1 = Default;
            XmlTextReader reader1 = null;
            if (!File.Exists(cFileName))
            {
                return Default;
            }

            try
            {
                reader1 = new XmlTextReader(cFileName);
                reader1.XmlResolver = null;
                XmlSerializer xml1 = new XmlSerializer(Default.GetType());
                obj1 = xml1.Deserialize(reader1);

            }
            finally
            {
                if (reader1 != null)
                {
                    reader1.Close();
                }
            }

            return obj1;
        }
        /// <summary>
        /// Overwrites the file; returns 1 after a successful Serialize, while a failure throws
        /// after the writer is closed.
        /// </summary>
        public static int SaveXMLParams(String cFileName, object Params)
        {
            int ret = 0;

            XmlTextWriter writer1 = null;
            try
            {
                writer1 = new XmlTextWriter(cFileName, Encoding.UTF8);
                writer1.Formatting = Formatting.Indented;
                writer1.Indentation = 4;
                XmlSerializer serializer1 = new XmlSerializer(Params.GetType());
                serializer1.Serialize(writer1, Params);
                ret = 1;
            }
            finally
            {
                if (writer1 != null)
                {
                    writer1.Close();
                }
            }

            return ret;

        }

        /// <summary>
        /// Only the first character is tested, so "-x" counts as a number while "" and null do not.
        /// </summary>
        public static bool isNumber(string p)
        {
            if (p == null)
                return false;
            if (p.Length < 1)
                return false;

            if ((p[0] == '-') || (p[0] == '+') || ((p[0] >= '0') && (p[0] <= '9')))
                return true;
            return false;

        }

        /// <summary>
        /// The first entry whose FunctionDefine matches wins; with no match, FnName itself is
        /// returned.
        /// </summary>
        public static string GetIODescr(List<IOFunction> lst, string FnName)
        {
            string s = FnName;
            foreach (IOFunction fn in lst)
            {
                if (fn.FunctionDefine == FnName)
                {
                    s = fn.FunctionDescription;
                    break;
                }
            }
            return s;
        }

        /// <summary>
        /// Same lookup as GetIODescr but yields FunctionCode.
        /// </summary>
        public static string GetIOCode(List<IOFunction> lst, string FnName)
        {
            string s = FnName;
            foreach (IOFunction fn in lst)
            {
                if (fn.FunctionDefine == FnName)
                {
                    s = fn.FunctionCode;
                    break;
                }
            }
            return s;
        }

    }
}
