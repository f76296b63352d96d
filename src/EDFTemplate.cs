/*
 * Turns an MCXShapeData model into a text device-description file in one pass over a StreamWriter.
 * SaveToEDF writes a header, a group table, a numbered parameter section, an alarm slot table,
 * shared text lists and device-specific index tags. Rows come from parameters, status variables,
 * analog and digital channels and alarm registers that pass the same filters. A row's running
 * number is the index that later sections and tags quote. GetEDFVarIndex repeats that ordering to
 * turn names into row numbers, so the two must keep the same filters and order.
 */
using System;
using System.Collections.Generic; 
using System.Linq;
using System.Globalization; 
using System.Threading; 
using System.Text;
using System.Windows.Forms;
using System.IO;

using System.Web;

namespace MCXShape
{
    /// <summary>
    /// An instance keeps Config and the range fields between calls. Fill Config.HideVars and the
    /// base I/O indexes before SaveToEDF, because every row count and address depends on them.
    /// </summary>
    public class EDFTemplate
    {
        #region ** Parametri

        /// <summary>
        /// Status codes returned by printHeader and SaveToEDF: OK is 1 and FAIL is -1.
        /// </summary>
        private int OK = 1;
        private int FAIL = -1;

        /// <summary>
        /// HideVars ranges remove matching Modbus indexes from every parameter and status-variable
        /// pass. BaseAIIndex, BaseAOIndex, BaseDIIndex and BaseDOIndex are added to channel
        /// positions to form I/O register addresses.
        /// </summary>
        public NetBiterTemplate.NetBiterTemplateConfig Config = new NetBiterTemplate.NetBiterTemplateConfig();

        #endregion

        #region Metodi private

        /// <summary>
        /// Writes each column quoted and right-padded to Pad characters, separated by Sep, and ends
        /// the line at the first empty string. The array must contain an empty entry after the last
        /// column: the loop has no length bound, and it reads columns[i + 1] to decide whether to
        /// write a separator. For {"A","B",""} with Pad 3 and Sep "," the line reads "A  ","B  ".
        /// </summary>
        private int printHeader(string[] columns, StreamWriter sw, int Pad, string Sep)
        {
            int i = 0;
            while (true)
            {
                if (columns[i] != "")
                {
                    sw.Write("\"" + columns[i].PadRight(Pad) + "\"");
                    if (columns[i + 1] != "") sw.Write(Sep);
                }
                else
                {
                    sw.WriteLine();
                    break;
                }
                i++;
            }
            return OK;
        }

        /// <summary>
        /// Returns true when address a lies in any half-open range [address, address + count) of
        /// Config.HideVars. With address 100 and count 5, indexes 100 to 104 are hidden and 105 is
        /// not. An empty list hides nothing. SaveToEDF and GetEDFVarIndex both call it, so a change
        /// here shifts every later row number in both at once.
        /// </summary>
        private bool isHiddenVar(int a)
        {
            for (int i = 0; i < Config.HideVars.Count; i++)
            {
                if (a >= Config.HideVars[i].address &&
                    a < (Config.HideVars[i].address + Config.HideVars[i].count)) return true;
            }
            return false;
        }

        public bool TranslatePaScale = false;
        public bool found = false;
        /// <summary>
        /// Results of setAIRangeValues. valA and valB hold the percent range, and valC and valD
        /// hold the raw bounds scaled by 10 to the power of the decimal count. Each call overwrites
        /// all four.
        /// </summary>
        float valA = 0.0f; float valB = 0.0f; float valC = 0.0f; float valD = 0.0f;
        /// <summary>
        /// Chooses bounds by exact TypeCode match. The voltage and current types read MinValue and
        /// MaxValue, the temperature types use a fixed raw span, and anything unmatched takes the
        /// last branch. Always returns 0.
        /// </summary>
        private int setAIRangeValues(AnalogInputConfig x)
        {
            if (x.TypeCode == "NTC-10K")
            {
                valA = 0.0f; valB = 100.0f;
                // Temperature-style types use 0 as the raw minimum and 10^(2 + DecimalNumber) as
                // the maximum. With one decimal that is 10^3 = 1000, stored as a float.
                valC = 0; valD = (int)Math.Pow(10, 2 + x.DecimalNumber);
            }
            else if (x.TypeCode == "NTC")
            {
                valA = x.RangeMinPerc; valB = x.RangeMaxPerc;
                valC = 0; valD = (int)Math.Pow(10, 2+x.DecimalNumber);
            }
            else if (x.TypeCode == "0-5 V")
            {
                valA = x.RangeMinPerc; valB = x.RangeMaxPerc;
                // Commas are turned into points before float.Parse, which reads the thread
                // culture. Under the en-US culture set by SaveToEDF, MinValue "0,5" with
                // DecimalNumber 1 gives 0.5 * 10 = 5. An empty or non-numeric value makes
                // float.Parse throw.
                string conv = x.MinValue.Replace(',', '.'); valC = float.Parse(conv) * (int)Math.Pow(10, x.DecimalNumber);
                conv = x.MaxValue.Replace(',', '.'); valD = float.Parse(conv) * (int)Math.Pow(10, x.DecimalNumber);
            }
            else if (x.TypeCode == "0-1 V")
            {
                valA = x.RangeMinPerc; valB = x.RangeMaxPerc;
                string conv = x.MinValue.Replace(',', '.'); valC = float.Parse(conv) * (int)Math.Pow(10, x.DecimalNumber);
                conv = x.MaxValue.Replace(',', '.'); valD = float.Parse(conv) * (int)Math.Pow(10, x.DecimalNumber);
            }
            else if (x.TypeCode == "0-10 V")
            {
                valA = x.RangeMinPerc; valB = x.RangeMaxPerc;
                string conv = x.MinValue.Replace(',', '.'); valC = float.Parse(conv) * (int)Math.Pow(10, x.DecimalNumber);
                conv = x.MaxValue.Replace(',', '.'); valD = float.Parse(conv) * (int)Math.Pow(10, x.DecimalNumber);
            }
            else if (x.TypeCode == "0-20 mA")
            {
                valA = x.RangeMinPerc; valB = x.RangeMaxPerc;
                string conv = x.MinValue.Replace(',', '.'); valC = float.Parse(conv) * (int)Math.Pow(10, x.DecimalNumber);
                conv = x.MaxValue.Replace(',', '.'); valD = float.Parse(conv) * (int)Math.Pow(10, x.DecimalNumber);
            }
            else if (x.TypeCode == "4-20 mA")
            {
                valA = x.RangeMinPerc; valB = x.RangeMaxPerc;
                string conv = x.MinValue.Replace(',', '.'); valC = float.Parse(conv) * (int)Math.Pow(10, x.DecimalNumber);
                conv = x.MaxValue.Replace(',', '.'); valD = float.Parse(conv) * (int)Math.Pow(10, x.DecimalNumber);
            }
            else if (x.TypeCode == "PT1000")
            {
                valA = x.RangeMinPerc; valB = x.RangeMaxPerc;
                valC = 0; valD = (int)Math.Pow(10, 2+x.DecimalNumber);
            }
            else if (x.TypeCode == "ONOFF")
            {
                // ONOFF ignores the configured ranges: both the percent span and the raw span are
                // 0 to 1.
                valA = 0.0f; valB = 1.0f;
                valC = 0; valD = 1;
            }
            else if (x.TypeCode == "NTC-100K")
            {
                valA = x.RangeMinPerc; valB = x.RangeMaxPerc;
                valC = 0; valD = (int)Math.Pow(10, 2+x.DecimalNumber);
            }
            else if (x.TypeCode == "NI1000TK5")
            {
                valA = x.RangeMinPerc; valB = x.RangeMaxPerc;
                valC = 0; valD = (int)Math.Pow(10, 2+x.DecimalNumber);
            }
            else
            {
                // Any other type code, including an empty one, takes the NTC-10K bounds: 0 to 100
                // percent and 10^(2 + DecimalNumber) raw.
                valA = 0.0f; valB = 100.0f;
                valC = 0; valD = (int)Math.Pow(10, 2+x.DecimalNumber);
            }

            return 0;
        }

        /// <summary>
        /// Escapes text for the file. Percent signs and degree signs become URL-style escapes, then
        /// HtmlEncode escapes characters such as &amp;, &lt; and &gt;. For "50% °C" the result is
        /// "50%25 %C2%B0C".
        /// </summary>
        public string Translate2EDF(string txt)
        {
            string res = txt;
            // The percent sign must be replaced first. Doing it after the degree sign would turn
            // the inserted %C2%B0 into %25C2%25B0.
            res = res.Replace("%", "%25");
            res = res.Replace("°", "%C2%B0");
            res = HttpUtility.HtmlEncode(res);
            return res;
        }
        /// <summary>
        /// Replaces each space with an underscore, then HTML-encodes the result, so "Set point
        /// A&amp;B" becomes "Set_point_A&amp;amp;B".
        /// </summary>
        public string RemoveSpaceEDF(string txt)
        {
            string res = txt;
            res = res.Replace(" ", "_");
            res = HttpUtility.HtmlEncode(res);
            return res;
        }

        /// <summary>
        /// Scans ParamList in order and returns the DefaultValue of the first parameter labelled
        /// "ssa" or "SEr". With neither present it returns "1".
        /// </summary>
        private string getNodeIDFromMCXData(MCXShapeData mcxdata)
        {
            string NodeID = "1";
            for (int i = 0; i < mcxdata.ParamList.Count; i++)
            {
                if (mcxdata.ParamList[i].Label == "ssa" || mcxdata.ParamList[i].Label == "SEr")
                {
                    NodeID = mcxdata.ParamList[i].DefaultValue;
                    break;
                }
            }
            return NodeID;
        }
        /// <summary>
        /// Maps unit names in the first row to the numeric unit codes in the second row, which are
        /// written in the U column. Column 25 holds an empty pair that ends the sentinel loops.
        /// </summary>
        private string[,] UnitDataArrayVal = new string[2, 26]{
                        {"UNITS_AMP", "UNITS_BAR", "UNITS_BLANK", "UNITS_DEGC", "UNITS_DEGCD", 
                        "UNITS_DEGF", "UNITS_DEGFD", "UNITS_FC", "UNITS_FPS", "UNITS_GPM",
                        "UNITS_HP", "UNITS_HR", "UNITS_HZ", "UNITS_KW", "UNITS_KWH", 
                        "UNITS_LPM", "UNITS_LPS", "UNITS_MIN", "UNITS_PERCENT", "UNITS_PH",
                        "UNITS_PPM", "UNITS_PSI", "UNITS_RPM", "UNITS_SEC", "UNITS_V",
                        ""},
                        {"8", "2", "0", "4", "16",
                        "3", "15", "20", "13", "12",
                        "23", "18", "11", "9", "10",
                        "21", "22", "17", "5", "14",
                        "6", "1", "24", "19", "7",
                        ""}};
        /// <summary>
        /// Pairs the same unit names with display texts. getUnitDesc reads this table and stops at
        /// the empty last column.
        /// </summary>
        private string[,] UnitDataArrayValDesc = new string[2, 26]{
                        {"UNITS_AMP", "UNITS_BAR", "UNITS_BLANK", "UNITS_DEGC", "UNITS_DEGCD", 
                        "UNITS_DEGF", "UNITS_DEGFD", "UNITS_FC", "UNITS_FPS", "UNITS_GPM",
                        "UNITS_HP", "UNITS_HR", "UNITS_HZ", "UNITS_KW", "UNITS_KWH", 
                        "UNITS_LPM", "UNITS_LPS", "UNITS_MIN", "UNITS_PERCENT", "UNITS_PH",
                        "UNITS_PPM", "UNITS_PSI", "UNITS_RPM", "UNITS_SEC", "UNITS_V",
                        ""},
                        {"amp", "bar", "", "°C", "K", 
                        "°F", "K", "fc", "fps", "gpm",
                        "hp", "hr", "hz", "kW", "KWh",
                        "lpm", "lps", "min", "%", "ph",
                        "ppm", "psi", "rpm", "sec", "v",
                        ""}};
        /// <summary>
        /// Pairs the same unit names with the unit texts used by the model's parameters. An empty
        /// second-row entry means that unit has no text here, so getUnitVal cannot reach it.
        /// </summary>
        private string[,] UnitDataArrayValDescMCX = new string[2, 26]{
                        {"UNITS_AMP", "UNITS_BAR", "UNITS_BLANK", "UNITS_DEGC", "UNITS_DEGCD", 
                        "UNITS_DEGF", "UNITS_DEGFD", "UNITS_FC", "UNITS_FPS", "UNITS_GPM",
                        "UNITS_HP", "UNITS_HR", "UNITS_HZ", "UNITS_KW", "UNITS_KWH", 
                        "UNITS_LPM", "UNITS_LPS", "UNITS_MIN", "UNITS_PERCENT", "UNITS_PH",
                        "UNITS_PPM", "UNITS_PSI", "UNITS_RPM", "UNITS_SEC", "UNITS_V",
                        ""},
                        {"", "bar", "", "°C", "K", 
                        "", "", "", "", "",
                        "", "Rh%", "", "", "",
                        "", "", "min", "%", "",
                        "", "Psi", "", "s", "",
                        ""}};
        /// <summary>
        /// Turns a model unit text into its numeric code in two steps: text to unit name through
        /// UnitDataArrayValDescMCX, then name to code through UnitDataArrayVal. For "°C" the name
        /// is UNITS_DEGC and the code is "4". "Rh%" gives UNITS_HR and "18". Empty or unknown texts
        /// give "0".
        /// </summary>
        private string getUnitVal(string sVal)
        {
            int i = 0;
            string sUnitSt = "";
            // The early return for an empty text matters: many second-row entries are empty, and
            // the scan below would otherwise match one of them.
            if (sVal == "") return "0";
            // Scans all 26 columns without stopping, so the last matching column wins. The
            // non-empty texts in this row are all distinct.
            for (i = 0; i < UnitDataArrayValDescMCX.GetLength(1); i++)
            {
                if (UnitDataArrayValDescMCX[1, i] == sVal) sUnitSt = UnitDataArrayValDescMCX[0, i];
            }
            if (sUnitSt == "") return "0";

            // Relies on the empty name in the last column to stop. Every name reached here came
            // from the same first row, so a match comes before the sentinel.
            for (i = 0; UnitDataArrayVal[0, i] != ""; i++)
            {
                if (sUnitSt == UnitDataArrayVal[0, i]) return UnitDataArrayVal[1, i];
            }
            return "0";
        }
        /// <summary>
        /// Returns the display text for a unit name, such as "kW" for UNITS_KW, or an empty string
        /// when the name is absent. The loop ends at the empty sentinel name.
        /// </summary>
        private string getUnitDesc(string sVal)
        {
            for (int i = 0; UnitDataArrayValDesc[0, i] != ""; i++)
            {
                if (sVal == UnitDataArrayValDesc[0, i]) return UnitDataArrayValDesc[1, i];
            }
            return "";
        }

        /// <summary>
        /// Counts analog inputs that get a row: a non-empty VariableName that is not one of the two
        /// not-used names, and a TypeCode other than "NO". The same test picks AI rows in SaveToEDF
        /// and GetEDFVarIndex. The declared row total matches the rows written only while all three
        /// agree.
        /// </summary>
        public int getAIString(MCXShapeData mcxdata, ref String[] sStringAI)
        {
            int i = 0;
            int j = 0;
            for (i = 0; i < mcxdata.AnalogInputInstance.AIConfigList.Count; i++)
            {
                AnalogInputConfig aIConfig = mcxdata.AnalogInputInstance.AIConfigList[i];

                if (aIConfig.VariableName != String.Empty && aIConfig.TypeCode != "NO" 
                    && aIConfig.VariableName != "AI_Not_Used" && aIConfig.VariableName != "Not_Used_AI")
                {
                    j++;
                }
            }

            return j;
        }
        /// <summary>
        /// Counts analog outputs with the same test as the AO rows in SaveToEDF and GetEDFVarIndex:
        /// named, not marked not-used, and TypeCode not "NO".
        /// </summary>
        public int getAOString(MCXShapeData mcxdata, ref String[] sStringAO)
        {
            int i = 0;
            int j = 0;
            for (i = 0; i < mcxdata.AnalogOutputInstance.AOConfigList.Count; i++)
            {
                AnalogOutputConfig aOConfig = mcxdata.AnalogOutputInstance.AOConfigList[i];

                if (aOConfig.VariableName != String.Empty && aOConfig.TypeCode != "NO"
                    && aOConfig.VariableName != "AO_Not_Used" && aOConfig.VariableName != "Not_Used_AO")
                {
                    j++;
                }
            }

            return j;
        }
        /// <summary>
        /// Digital inputs are counted on the name alone, with no TypeCode test, matching the DI row
        /// loop in SaveToEDF.
        /// </summary>
        public int getDIString(MCXShapeData mcxdata, ref String[] sStringDI)
        {
            int i = 0;
            int j = 0;
            for (i = 0; i < mcxdata.DigitalInputInstance.DIConfigList.Count; i++)
            {
                DigitalIOConfig dIConfig = mcxdata.DigitalInputInstance.DIConfigList[i];

                if (dIConfig.VariableName != String.Empty 
                    && dIConfig.VariableName != "DI_Not_Used" && dIConfig.VariableName != "Not_Used_DI")
                {
                    j++;
                }
            }
            return j;
        }
        /// <summary>
        /// Counts digital outputs on the name alone, matching the DO row loop. The loop variable
        /// keeps the DI name but holds output configs.
        /// </summary>
        public int getDOString(MCXShapeData mcxdata, ref String[] sStringDO)
        {
            int i = 0;
            int j = 0;
            for (i = 0; i < mcxdata.DigitalOutputInstance.DOConfigList.Count; i++)
            {
                DigitalIOConfig dIConfig = mcxdata.DigitalOutputInstance.DOConfigList[i];

                if (dIConfig.VariableName != String.Empty 
                    && dIConfig.VariableName != "DO_Not_Used" && dIConfig.VariableName != "Not_Used_DO")
                {
                    j++;
                }
            }

            return j;
        }

        /// <summary>
        /// Nine group names with a second row of flags. SaveToEDF writes all nine to the group
        /// section, and each row stores a name's zero-based column from getGroupName.
        /// </summary>
        private string[,] GroupName = new string[2, 9]
                {   {"Alarms", "Configuration", "Analog Input", "Analog Output",
                    "Regulation", "Status Variable", "Digital Input", "Digital Output",
                    "Other"},
                    {"Yes", "Yes", "Yes", "Yes",
                    "Yes", "Yes", "Yes", "Yes",
                    "Yes"}
                };

        /// <summary>
        /// Returns the zero-based column of sVal in the first row: 0 for "Alarms", 1 for
        /// "Configuration", 4 for "Regulation" and 5 for "Status Variable". The loop stops only at
        /// a match or an empty name. Every call in SaveToEDF passes a name present in the table.
        /// </summary>
        private int getGroupName(string sVal)
        {
            int i = 0;
            for (i = 0; GroupName[0, i] != ""; i++)
            {
                if (GroupName[0, i] == sVal) return i;
            }
            return 0;
        }
        /// <summary>
        /// Compares sVal against the first comma-separated field of each entry and returns its
        /// one-based position, or 0. The array must end with an empty string, which stops the scan.
        /// </summary>
        private int getDynamicListOLD(string sVal, string[] sSuppData)
        {
            int i = 0;
            char[] charSeparators = new char[] { ',' };
            for (i = 0; sSuppData[i] != ""; i++)
            {
                string[] xVal = sSuppData[i].Split(charSeparators);
                if (xVal[0] == sVal) return i + 1;
            }
            return 0;
        }
        /// <summary>
        /// Returns the one-based position of sVal among the collected text lists, or 0 when absent.
        /// Only non-empty texts are collected, so a parameter without text values gets 0. The
        /// result fills the L column, and position n matches entry n in the DYN_LIST section.
        /// </summary>
        private int getDynamicList(string sVal, List<ParamTextValue> lst)
        {
            int i = 0;
            for (i = 0; i < lst.Count; i++)
            {
                ParamTextValue p = lst[i];
                if (p.TextValue == sVal) return i + 1;
            }
            return 0;
        }
        /// <summary>
        /// Writes sID.edf into dirPath and returns OK. It returns FAIL when writing throws or when
        /// the row total declared at the top of the parameter section differs from the rows
        /// written. The parameter section lists, in this order, parameters, status variables,
        /// analog inputs, analog outputs, digital inputs, digital outputs and alarm registers,
        /// numbered from 1. Later sections quote these numbers.
        /// </summary>
        public int SaveToEDF(MCXShapeData mcxdata, string dirPath)
        {
            bool BuggyAlarmDesc = false;
            int i = 0, j, m;
            string sID = mcxdata.AppName.ToString();
            string sNAME = mcxdata.AppName.ToString();
            string sVERSION = mcxdata.AppName.ToString();
            // Device-specific tags named MODEL and NAME override AppName as the model and
            // displayed name. The file itself is named after MODEL.
            sID = GetEDFDeviceSpecificTag(mcxdata, "MODEL", sID);
            sNAME = GetEDFDeviceSpecificTag(mcxdata, "NAME", sNAME);
            // VERSION falls back to sNAME as already resolved, so when no VERSION tag exists, the
            // NAME tag supplies the version too.
            sVERSION = GetEDFDeviceSpecificTag(mcxdata, "VERSION", sNAME);
            int paddingParams = 10;
            string sep = ",";

            string[] sStringAI;
            string[] sStringAO;
            string[] sStringDI;
            string[] sStringDO;

            int aiCount = mcxdata.AnalogInputInstance.AIConfigList.Count;
            int aoCount = mcxdata.AnalogOutputInstance.AOConfigList.Count;
            int diCount = mcxdata.DigitalInputInstance.DIConfigList.Count;
            int doCount = mcxdata.DigitalOutputInstance.DOConfigList.Count;

            int parCount = mcxdata.ParamList.Count;
            int aLRCount = mcxdata.AlarmList.Count;
            int svrCount = mcxdata.StatusVarList.Count;

            string sPar;
            int mySum = 0;
            string[] SuppDiscInputDescription;
            char[] charSeparators = new char[] { ';' };
            bool cond = true;

            // The en-US culture keeps the '.' decimal separator in formatted numbers. It is set on
            // the calling thread and the previous culture is restored when this method returns.
            CultureInfo oldCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US", false);
            string sPath = sID + ".edf";
            // A non-empty dirPath is joined with a backslash. An empty one leaves a bare file
            // name, resolved against the process's current directory.
            if (dirPath != String.Empty) { sPath = dirPath + @"\" + sPath; }
            try
            {
                // The second argument false truncates any existing file. Encoding.UTF8 writes a
                // byte order mark and keeps °C texts intact.
                using (StreamWriter sw = new StreamWriter(sPath, false, System.Text.Encoding.UTF8))
                {
                    DateTime saveTime = System.DateTime.Now;
                    sw.WriteLine("-------------------------------------------------------");
                    // With en-US active, the month name and the AM/PM designator come out in
                    // English whatever the user's culture.
                    sw.WriteLine("Updated by MCX SHAPE on " + saveTime.DayOfWeek + ", " + saveTime.ToString("MMMM dd, yyyy @ hh:mm tt"));
                    sw.WriteLine("");
                    // Padding to 22 characters keeps the closing $ markers of these header lines
                    // in one column.
                    sw.WriteLine("$Workfile:   " + (sID + ".edf").PadRight(22) + "$");
                    sw.WriteLine("$Revision:   " + mcxdata.AppVersion.PadRight(22) + "$");
                    sw.WriteLine("$Date:       " + saveTime.ToString("yyyy/MM/dd HH:mm").PadRight(22) + "$");
                    sw.WriteLine(("$Author:     MCX SHAPE " + Program.AppVer).PadRight(35) + "$");
                    sw.WriteLine("-------------------------------------------------------");
                    sw.WriteLine("");
                    sw.WriteLine("<0013_RELEASED_EDF_FILE>");
                    sw.WriteLine("<EDF_FILE_VERSION> " + ("10").PadLeft(13));
                    sw.WriteLine("<EDF_FILE_LAYOUT_TYPE> " + ("1").PadLeft(13));
                    sw.WriteLine("");
                    sw.WriteLine("<BASE_DESCRIPTION_START>");
                    sw.WriteLine(""); sw.WriteLine("// category 1=evap,2=pack,8=hvac, subcat 0=single,1=multi");
                    sw.WriteLine("<BASICINFO_SECTION_START>");
                    sw.WriteLine("<MODEL> " + sID);
                    sw.WriteLine("<NAME> " + sNAME);
                    // CATEGORY defaults to 8 and SUBCATEGORY to 0 when the model has no such tags.
                    sw.WriteLine("<CATEGORY> " + GetEDFDeviceSpecificTag(mcxdata, "CATEGORY", "8"));
                    sw.WriteLine("<SUBCATEGORY> " + GetEDFDeviceSpecificTag(mcxdata, "SUBCATEGORY", "0"));
                    sw.WriteLine("<SECTIONS> 1");
                    sw.WriteLine("<VERSION> " + sVERSION);
                    sw.WriteLine("<BASICINFO_SECTION_END>");
                    sw.WriteLine("");
                    sw.WriteLine("<GROUPTEXT_SECTION_START>");
                    // GroupName holds 18 strings, so Length / 2 gives 9 groups. They are numbered
                    // 01 to 09 here, for example "01,    0,Alarms,,,,,,,".
                    sw.WriteLine((GroupName.Length / 2).ToString() + ",");
                    for (m = 0; m < GroupName.Length / 2; m++)
                    {
                        sw.WriteLine((m + 1).ToString("00") + ",    0," + GroupName[0, m]
                            + ",,,,,,,");
                    }
                    sw.WriteLine("<GROUPTEXT_SECTION_END>"); sw.WriteLine("");
                    sw.WriteLine("<XMLNAME_SECTION_START>"); sw.WriteLine("0,");
                    sw.WriteLine("<XMLNAME_SECTION_END>"); sw.WriteLine("");
                    // A legend for the columns of each parameter row: row number, unit code,
                    // sampling flag, dynamic list, scaling, CID, VID, two type letters, default,
                    // min, max, group, exponent, access and name. The same legend follows the
                    // section end.
                    sw.WriteLine(("#").PadLeft(3) + ("U").PadLeft(3) + ("X").PadLeft(3)
                        + ("L").PadLeft(3) + ("scaling").PadLeft(8) + ("CID").PadLeft(5)
                        + ("VID").PadLeft(6) + ("m").PadLeft(2) + ("2").PadLeft(2)
                        + ("def").PadLeft(13) + ("min").PadLeft(13) + ("max").PadLeft(13)
                        + ("gp").PadLeft(4) + ("exp").PadLeft(4) + ("RW").PadLeft(3)
                        + (" name"));
                    sw.WriteLine("<PARAMETER_SECTION_START>");

                    // Arrays sized to the full channel lists. The counts that follow include only
                    // channels that get a row.
                    sStringAI = new string[mcxdata.AnalogInputInstance.AIConfigList.Count];
                    sStringAO = new string[mcxdata.AnalogOutputInstance.AOConfigList.Count];
                    sStringDI = new string[mcxdata.DigitalInputInstance.DIConfigList.Count];
                    sStringDO = new string[mcxdata.DigitalOutputInstance.DOConfigList.Count];

                    // From here the four counts mean used channels, not list sizes. They feed the
                    // row total below.
                    aiCount = getAIString(mcxdata, ref sStringAI);
                    aoCount = getAOString(mcxdata, ref sStringAO);
                    diCount = getDIString(mcxdata, ref sStringDI);
                    doCount = getDOString(mcxdata, ref sStringDO);
                    // Now for each parameters we add the string for the text (if we have the label at startup.
                    // we add a ",n" followed by the ordered text values 
                    bool AlreadyStringIn = false;
                    // Collects each distinct TextValues string of the selected parameters and
                    // status variables, in first-seen order. For parameters with "Off;On",
                    // "Low;High" and "Off;On", the list holds two entries, and their rows later
                    // carry L values 1, 2 and 1.
                    List<ParamTextValue> lstDescr = new List<ParamTextValue>();
                    lstDescr.Clear();
                    for (i = 0; i < parCount; i++)
                    {
                        Parameter p = mcxdata.ParamList[i];
                        // These four nested tests (dependence holds, Enabled, not hidden,
                        // GatewaySelected) are the row filter. It is repeated in every pass over
                        // ParamList and StatusVarList, including GetEDFVarIndex.
                        if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, p.Dependence))
                        {
                            if (p.Enabled)
                            {
                                if (!isHiddenVar(p.ModbusIndex))
                                {
                                    if (p.GatewaySelected)
                                    {
                                        string sPartialText = String.Empty;
                                        if (p.TextValues != String.Empty)
                                        {
                                            AlreadyStringIn = false;
                                            sPartialText = p.TextValues;
                                            foreach (ParamTextValue s1 in lstDescr)
                                            {
                                                if (sPartialText == s1.TextValue)
                                                {
                                                    AlreadyStringIn = true;
                                                    break;
                                                }
                                            }
                                            if (!AlreadyStringIn)
                                            {
                                                ParamTextValue lstVal = new ParamTextValue();
                                                lstVal.TextValue = p.TextValues;
                                                lstVal.StartIndex = 0;
                                                lstVal.EndIndex = 0;
                                                lstDescr.Add(lstVal);
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                    // Status variables add to the same list after the parameters, so a text
                    // already seen on a parameter reuses that entry.
                    for (i = 0; i < svrCount; i++)
                    {
                        Parameter p = mcxdata.StatusVarList[i];
                        if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, p.Dependence))
                        {
                            if (p.Enabled)
                            {
                                if (!isHiddenVar(p.ModbusIndex))
                                {
                                    if (p.GatewaySelected)
                                    {
                                        string sPartialText = String.Empty;
                                        if (p.TextValues != String.Empty)
                                        {
                                            AlreadyStringIn = false;
                                            sPartialText = p.TextValues;
                                            foreach (ParamTextValue s1 in lstDescr)
                                            {
                                                if (sPartialText == s1.TextValue)
                                                {
                                                    AlreadyStringIn = true;
                                                    break;
                                                }
                                            }
                                            if (!AlreadyStringIn)
                                            {
                                                ParamTextValue lstVal = new ParamTextValue();
                                                lstVal.TextValue = p.TextValues;
                                                lstVal.StartIndex = 0;
                                                lstVal.EndIndex = 0;
                                                lstDescr.Add(lstVal);
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                    // Builds one DYN_LIST entry per collected text. The text is split on ';', and
                    // each option is followed by its zero-based value.
                    mySum = lstDescr.Count;
                    string[] SuppDataType = new string[mySum];
                    int mySum2 = 0;
                    foreach (ParamTextValue p in lstDescr)
                    {
                        SuppDiscInputDescription = p.TextValue.Split(charSeparators);
                        // For "Off;On" as the first entry this builds "Dyn_00 ,2,Off,0,On,1": the
                        // name, the option count, then option and value pairs.
                        sPar = "Dyn_" + mySum2.ToString("00") + " ," + (SuppDiscInputDescription.Length).ToString();
                        for (j = 0; j < SuppDiscInputDescription.Length; j++)
                        {
                            sPar += "," + SuppDiscInputDescription[j].ToString() + "," + j.ToString();
                        }
                        SuppDataType[mySum2] = sPar;
                        mySum2++;
                    }
                    // Counts selected status variables with the same filter as their rows, for the
                    // row total.
                    int selectedStatusVars = 0;
                    foreach (Parameter p in mcxdata.StatusVarList)
                    {
                        if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, p.Dependence))
                        {
                            if (p.Enabled)
                            {
                                if (!isHiddenVar(p.ModbusIndex))
                                {
                                    if (p.GatewaySelected)
                                    {
                                        selectedStatusVars++;
                                    }
                                }

                            }
                        }
                    }

                    #region Alarms Finder
                    // Finds the lowest and highest ModbusIndex among alarms whose dependence
                    // holds. Each register in that span gets one row and 16 alarm slots.
                    int minVal = 65535, maxVal = 0;
                    for (i = 0; i < aLRCount; i++)
                    {
                        if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, mcxdata.AlarmList[i].Dependence))
                        {
                            if (mcxdata.AlarmList[i].ModbusIndex < minVal) minVal = mcxdata.AlarmList[i].ModbusIndex;
                            if (mcxdata.AlarmList[i].ModbusIndex > maxVal) maxVal = mcxdata.AlarmList[i].ModbusIndex;
                        }
                    }
                    // With no such alarm, minVal stays 65535 and maxVal stays 0. Resetting them to
                    // 1 and 0 gives a span of zero registers, which stays empty after the
                    // adjustments below.
                    if (minVal > maxVal) { minVal = 1; maxVal = 0; }
                    // An even lowest register is lowered by one so the span starts on an odd
                    // register. For example 4 becomes 3, and register 3 becomes an empty row.
                    if ((minVal & 1) == 0) minVal--;// padding with empty register
                    // With the packed-array option, an odd highest register is raised by one.
                    // Together with the odd start, the span then holds an even number of
                    // registers, and the slot count is a multiple of 32.
                    if (mcxdata.ExportAlarmsAsPackedArrayRBit && (maxVal & 1) != 0) maxVal++;

                    // Each register gives sixteen slots. Alarms at registers 4 and 7 give
                    // registers 3 to 7 and 80 slots, or 3 to 8 and 96 slots with the packed
                    // option.
                    int myAlarmStretch = (maxVal - minVal + 1) * 16;

                    List<Alarm> myListOfAlarms = new List<Alarm>();
                    // Collects the same alarms in AlarmList order. The bounds cannot move here,
                    // since after widening they already enclose every index. The slot table below
                    // indexes this list by position, not by ModbusIndex.
                    for (i = 0; i < aLRCount; i++)
                    {
                        if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, mcxdata.AlarmList[i].Dependence))
                        {
                            if (mcxdata.AlarmList[i].ModbusIndex < minVal) minVal = mcxdata.AlarmList[i].ModbusIndex;
                            if (mcxdata.AlarmList[i].ModbusIndex > maxVal) maxVal = mcxdata.AlarmList[i].ModbusIndex;
                            myListOfAlarms.Add(mcxdata.AlarmList[i]);
                        }
                    }

                    #endregion

                    string summaryIndexes = "";
                    string pollingIndexes = "";
                    string pollingPeriods = "";
                    int pollingCount = 0;

                    mySum2 = 0;
                    // Counts selected parameters with the row filter. mySum2 becomes the total row
                    // count declared before the rows.
                    for (i = 1; i <= parCount; i++)
                    {
                        Parameter p = mcxdata.ParamList[i - 1];
                        if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, p.Dependence))
                        {
                            if (p.Enabled)
                            {
                                if (!isHiddenVar(p.ModbusIndex))
                                {
                                    if (p.GatewaySelected)
                                    {
                                        mySum2 += 1;
                                    }
                                }

                            }
                        }
                    }
                    // ok aggiungo la lunghezza degli allarmi
                    mySum2 += selectedStatusVars + aiCount + aoCount + diCount + doCount + myAlarmStretch / 16;
                    // The total adds status variables, used channels and one row per alarm
                    // register. For example, 10 parameters, 4 status variables, 3 AI, 1 AO, 5 DI,
                    // 2 DO and registers 3 to 8 give 10+4+3+1+5+2+6 = 31.
                    sw.WriteLine(mySum2.ToString() + ",");
                    // mySum is the row number of the next row. Each written row uses it and then
                    // increments it, so each first-row position recorded below is also a row
                    // number.
                    mySum = 1;
                    for (i = 1; i <= parCount; i++)
                    {
                        Parameter p = mcxdata.ParamList[i - 1];
                        if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, p.Dependence))
                        {
                            if (p.Enabled)
                            {
                                if (!isHiddenVar(p.ModbusIndex))
                                {
                                    if (p.GatewaySelected)
                                    {
                                        // Each row is one comma-separated line. It starts with the
                                        // row number as three digits, then the unit code, sampling
                                        // flag, dynamic list, zero scaling and zero CID, the
                                        // Modbus index as VID, and two type letters.
                                        sPar = mySum.ToString("000").PadRight(3) + sep;
                                        sPar += (getUnitVal(p.Unit)).PadLeft(2) + sep;
                                        // The X column is 4 for variables with a non-zero
                                        // SamplingTime and 0 otherwise.
                                        if (p.SamplingTime != 0) sPar += ("4").PadLeft(2) + sep; else sPar += ("0").PadLeft(2) + sep;
                                        sPar += (getDynamicList(p.TextValues, lstDescr)).ToString().PadLeft(2) + sep;
                                        sPar += ("0").PadLeft(6) + sep;
                                        sPar += ("0").PadLeft(5) + sep;
                                        sPar += (p.ModbusIndex).ToString("00").PadLeft(5) + sep;
                                        // Both type letters are F when the value has decimals and
                                        // W for whole values.
                                        if (p.Decimals > 0)
                                        {
                                            sPar += ("F").PadLeft(1) + sep;
                                            sPar += ("F").PadLeft(1) + sep;
                                        }
                                        else
                                        {
                                            sPar += ("W").PadLeft(1) + sep;
                                            sPar += ("W").PadLeft(1) + sep;
                                        }
                                        // Default, min and max are formatted by
                                        // Conversion.FormatDefaultMinMaxValue, which receives the
                                        // whole ParamList and DefineList. The results are
                                        // right-aligned: the default to paddingParams (10)
                                        // characters and the bounds to 12.
                                        sPar += (Conversion.FormatDefaultMinMaxValue(mcxdata.ParamList, mcxdata.DefineList, p.DefaultValue,
                                            p.Decimals, 0, true)).PadLeft(paddingParams) + sep;
                                        sPar += (Conversion.FormatDefaultMinMaxValue(mcxdata.ParamList, mcxdata.DefineList, p.Min, p.Decimals, 1, true)).PadLeft(12) + sep;
                                        sPar += (Conversion.FormatDefaultMinMaxValue(mcxdata.ParamList, mcxdata.DefineList, p.Max, p.Decimals, 2, true)).PadLeft(12) + sep;
                                        // Level 0 parameters go to group 4 (Regulation), all
                                        // others to group 1 (Configuration).
                                        if (p.Level == 0)
                                        {
                                            sPar += getGroupName("Regulation").ToString().PadLeft(2) + sep;
                                        }
                                        else
                                        {
                                            sPar += getGroupName("Configuration").ToString().PadLeft(2) + sep;
                                        }
                                        // The exponent is 0 for whole values and 256 - Decimals
                                        // otherwise. Two decimals give 254, the byte pattern of -2
                                        // as a signed byte.
                                        if (p.Decimals == 0)
                                        {
                                            sPar += (p.Decimals).ToString().PadLeft(3) + sep;
                                        }
                                        else
                                        {
                                            sPar += (256 - p.Decimals).ToString().PadLeft(3) + sep;
                                        }
                                        // RW 0 writes W in the access column; any other value
                                        // writes R.
                                        if (p.RW == 0)
                                        {
                                            sPar += ("W").PadLeft(3) + sep;
                                        }
                                        else
                                        {
                                            sPar += ("R").PadLeft(3) + sep;
                                        }
                                        // The label is right-aligned to three characters, and the
                                        // description is cut or padded to exactly 16. Seven empty
                                        // fields then close the line.
                                        sPar += (p.Label).PadLeft(3) + " ";
                                        if (p.Description.Length < 16) sPar += p.Description.PadRight(16) + ",,,,,,,";
                                        else sPar += (p.Description.Substring(0, 16)).PadRight(16) + ",,,,,,,";
                                        sw.WriteLine(sPar);
                                        mySum++;
                                    }
                                }
                            }
                        }
                    }

                    // Status variables follow the parameters with the same layout, in group 5
                    // (Status Variable). Their row numbers continue from the last parameter.
                    for (i = 1; i <= mcxdata.StatusVarList.Count; i++)
                    {
                        Parameter p = mcxdata.StatusVarList[i - 1];
                        if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, p.Dependence))
                        {
                            if (p.Enabled)
                            {
                                if (!isHiddenVar(p.ModbusIndex))
                                {
                                    if (p.GatewaySelected)
                                    {
                                        sPar = mySum.ToString("000").PadRight(3) + sep;
                                        sPar += (getUnitVal(p.Unit)).PadLeft(2) + sep;
                                        if (p.SamplingTime != 0) sPar += ("4").PadLeft(2) + sep; else sPar += ("0").PadLeft(2) + sep;
                                        sPar += (getDynamicList(p.TextValues, lstDescr)).ToString().PadLeft(2) + sep;
                                        sPar += ("0").PadLeft(6) + sep;
                                        sPar += ("0").PadLeft(5) + sep;
                                        sPar += (p.ModbusIndex).ToString("00").PadLeft(5) + sep;
                                        if (p.Decimals > 0)
                                        {
                                            sPar += ("F").PadLeft(1) + sep;
                                            sPar += ("F").PadLeft(1) + sep;
                                        }
                                        else
                                        {
                                            sPar += ("W").PadLeft(1) + sep;
                                            sPar += ("W").PadLeft(1) + sep;
                                        }
                                        sPar += (Conversion.FormatDefaultMinMaxValue(mcxdata.ParamList, mcxdata.DefineList, p.DefaultValue,
                                            p.Decimals, 0, true)).PadLeft(paddingParams) + sep;
                                        sPar += (Conversion.FormatDefaultMinMaxValue(mcxdata.ParamList, mcxdata.DefineList, p.Min, p.Decimals, 1, true)).PadLeft(12) + sep;
                                        sPar += (Conversion.FormatDefaultMinMaxValue(mcxdata.ParamList, mcxdata.DefineList, p.Max, p.Decimals, 2, true)).PadLeft(12) + sep;
                                        sPar += getGroupName("Status Variable").ToString().PadLeft(2) + sep;
                                        if (p.Decimals == 0)
                                        {
                                            sPar += (p.Decimals).ToString().PadLeft(3) + sep;
                                        }
                                        else
                                        {
                                            sPar += (256 - p.Decimals).ToString().PadLeft(3) + sep;
                                        }
                                        if (p.RW == 0)
                                        {
                                            sPar += ("W").PadLeft(3) + sep;
                                        }
                                        else
                                        {
                                            sPar += ("R").PadLeft(3) + sep;
                                        }
                                        sPar += (p.Label).PadLeft(3) + " ";
                                        if (p.Description.Length < 16) sPar += p.Description.PadRight(16) + ",,,,,,,";
                                        else sPar += (p.Description.Substring(0, 16)).PadRight(16) + ",,,,,,,";
                                        sw.WriteLine(sPar);
                                        mySum++;
                                    }
                                }
                            }
                        }
                    }

                    #region Analog input
                    // Analog input rows. AIStatVarPosition records the row number of the first
                    // one; -1 means none was written.
                    int AIStatVarPosition = -1;
                    for (i = 1; i <= mcxdata.AnalogInputInstance.AIConfigList.Count; i++)
                    {
                        AnalogInputConfig x = mcxdata.AnalogInputInstance.AIConfigList[i - 1];
                        if (x.VariableName != String.Empty && x.TypeCode != "NO"
                                    && x.VariableName != "AI_Not_Used" && x.VariableName != "Not_Used_AI")
                        {
                            if (AIStatVarPosition == -1) AIStatVarPosition = mySum;
                            sPar = mySum.ToString("000").PadRight(3) + sep;
                            sPar += ("0").PadLeft(2) + sep;
                            sPar += ("4").PadLeft(2) + sep;
                            sPar += ("0").PadLeft(2) + sep;
                            sPar += ("0").PadLeft(6) + sep;
                            sPar += ("0").PadLeft(5) + sep;
                            // VID is BaseAIIndex plus the one-based position in the full list, so
                            // skipped channels keep their gaps. With BaseAIIndex 100, the third
                            // channel is 103 even when the second is unused.
                            sPar += (Config.BaseAIIndex + i).ToString("00").PadLeft(5) + sep;
                            sPar += ("F").PadLeft(1) + sep;
                            sPar += ("F").PadLeft(1) + sep;
                            sPar += ("0").PadLeft(paddingParams) + sep;
                            // The AI limits come from MinValue and MaxValue through
                            // Conversion.FormatStringValue with the channel's decimal count. The
                            // default is 0.
                            sPar += (Conversion.FormatStringValue(x.MinValue, (byte)x.DecimalNumber, true)).PadLeft(12) + sep;
                            sPar += (Conversion.FormatStringValue(x.MaxValue, (byte)x.DecimalNumber, true)).PadLeft(12) + sep;
                            sPar += getGroupName("Analog Input").ToString().PadLeft(2) + sep;
                            if (x.DecimalNumber == 0)
                            {
                                sPar += (x.DecimalNumber).ToString().PadLeft(3) + sep;
                            }
                            else
                            {
                                sPar += (256 - x.DecimalNumber).ToString().PadLeft(3) + sep;
                            }
                            sPar += ("R").PadLeft(3) + sep;
                            string sPartial = Utils.GetIOCode(mcxdata.AnalogInputInstance.AIFunctionList, x.VariableName);
                            sPar += (sPartial).PadLeft(3) + " ";
                            sPartial = Utils.GetIODescr(mcxdata.AnalogInputInstance.AIFunctionList, x.VariableName);
                            if (sPartial.Length < 16) sPar += (sPartial).PadRight(16) + ",,,,,,,";
                            else sPar += (sPartial.Substring(0, 16)).PadRight(16) + ",,,,,,,";
                            sw.WriteLine(sPar);
                            mySum++;
                        }
                    }
                    #endregion Analog input
                    #region Analog Output
                    // Analog output rows. VID is BaseAOIndex plus the one-based position, the
                    // range is fixed at 0 to 1000, and the exponent is 255, the byte pattern of
                    // -1.
                    int AOStatVarPosition = -1;
                    for (i = 1; i <= mcxdata.AnalogOutputInstance.AOConfigList.Count; i++)
                    {
                        AnalogOutputConfig x = mcxdata.AnalogOutputInstance.AOConfigList[i - 1];
                        if (x.VariableName != String.Empty && x.TypeCode != "NO"
                                    && x.VariableName != "AO_Not_Used" && x.VariableName != "Not_Used_AO")
                        {
                            if (AOStatVarPosition == -1) AOStatVarPosition = mySum;
                            sPar = mySum.ToString("000").PadRight(3) + sep;
                            sPar += ("0").PadLeft(2) + sep;
                            sPar += ("4").PadLeft(2) + sep;
                            sPar += ("0").PadLeft(2) + sep;
                            sPar += ("0").PadLeft(6) + sep;
                            sPar += ("0").PadLeft(5) + sep;
                            sPar += (Config.BaseAOIndex + i).ToString("00").PadLeft(5) + sep;
                            sPar += ("F").PadLeft(1) + sep;
                            sPar += ("F").PadLeft(1) + sep;
                            sPar += ("0").PadLeft(paddingParams) + sep;
                            sPar += ("0").PadLeft(12) + sep;
                            sPar += ("1000").PadLeft(12) + sep;
                            sPar += getGroupName("Analog Output").ToString().PadLeft(2) + sep;
                            {
                                sPar += ("255") + sep;
                            }
                            sPar += ("R").PadLeft(3) + sep;
                            string sPartial = Utils.GetIOCode(mcxdata.AnalogOutputInstance.AOFunctionList, x.VariableName);
                            sPar += (sPartial).PadLeft(3) + " ";
                            sPartial = Utils.GetIODescr(mcxdata.AnalogOutputInstance.AOFunctionList, x.VariableName);
                            if (sPartial.Length < 16) sPar += (sPartial).PadRight(16) + ",,,,,,,";
                            else sPar += (sPartial.Substring(0, 16)).PadRight(16) + ",,,,,,,";
                            sw.WriteLine(sPar);
                            mySum++;
                        }
                    }
                    #endregion Analog Output
                    #region Digital input
                    // Digital input rows address bits inside 16-bit registers. diPackRows keeps
                    // the row number of the first written row for each register, and
                    // lastUsedDIPack holds the register of the last written row.
                    int DIStatVarPosition = -1;
                    int lastUsedDIPack = 0;
                    List<int> diPackRows = new List<int>();
                    for (i = 1; i <= mcxdata.DigitalInputInstance.DIConfigList.Count; i++)
                    {
                        DigitalIOConfig x = mcxdata.DigitalInputInstance.DIConfigList[i - 1];
                        if (x.VariableName != String.Empty
                            && x.VariableName != "DI_Not_Used" && x.VariableName != "Not_Used_DI")
                        {
                            if (DIStatVarPosition == -1) DIStatVarPosition = mySum;
                            sPar = mySum.ToString("000").PadRight(3) + sep;
                            sPar += ("0").PadLeft(2) + sep;
                            sPar += ("0").PadLeft(2) + sep;
                            sPar += ("0").PadLeft(2) + sep;
                            sPar += ("0").PadLeft(6) + sep;
                            // The CID is a bit number from 1 to 16, with the two bytes swapped by
                            // XOR with 8. Channel 1 gives 0^8 = 8, so bit 9. Channel 9 gives bit
                            // 1, and channel 16 gives 15^8 = 7, so bit 8.
                            sPar += ((((i - 1) % 16) ^ 8) % 16 + 1).ToString().PadLeft(5) + sep;
                            // VID is BaseDIIndex plus the register number, which grows by one
                            // every 16 channels. Channels 1-16 use BaseDIIndex + 1, and channel 17
                            // uses BaseDIIndex + 2 and bit 9 again.
                            sPar += (Config.BaseDIIndex + ((i - 1) / 16 + 1)).ToString().PadLeft(5) + sep;
                            sPar += ("W").PadLeft(1) + sep;
                            sPar += ("W").PadLeft(1) + sep;
                            sPar += ("0").PadLeft(paddingParams) + sep;
                            sPar += ("0").PadLeft(12) + sep;
                            sPar += ("1").PadLeft(12) + sep;
                            sPar += getGroupName("Digital Input").ToString().PadLeft(2) + sep;
                            sPar += ("0").PadLeft(3) + sep;
                            sPar += ("R").PadLeft(3) + sep;
                            string sPartial = Utils.GetIOCode(mcxdata.DigitalInputInstance.DIFunctionList, x.VariableName);
                            sPar += (sPartial).PadRight(3) + " ";
                            sPartial = Utils.GetIODescr(mcxdata.DigitalInputInstance.DIFunctionList, x.VariableName);
                            if (sPartial.Length < 16) sPar += (sPartial).PadRight(16) + ",,,,,,,";
                            else sPar += (sPartial.Substring(0, 16)).PadRight(16) + ",,,,,,,";
                            sw.WriteLine(sPar);
                            // A row that starts a new register is recorded before mySum advances,
                            // so the list holds that row's own number. Skipped channels can leave
                            // a register without an entry.
                            if (lastUsedDIPack != (i - 1) / 16 + 1) diPackRows.Add(mySum);
                            mySum++; lastUsedDIPack = (i - 1) / 16 + 1;
                        }
                    }
                    #endregion Digital input
                    #region Digital output
                    // Digital outputs repeat the digital input scheme with BaseDOIndex and
                    // doPackRows.
                    int DOStatVarPosition = -1;
                    int lastUsedDOPack = 0;
                    List<int> doPackRows = new List<int>();
                    for (i = 1; i <= mcxdata.DigitalOutputInstance.DOConfigList.Count; i++)
                    {
                        DigitalIOConfig x = mcxdata.DigitalOutputInstance.DOConfigList[i - 1];
                        if (x.VariableName != String.Empty
                            && x.VariableName != "DO_Not_Used" && x.VariableName != "Not_Used_DO")
                        {
                            if (DOStatVarPosition == -1) DOStatVarPosition = mySum;
                            sPar = mySum.ToString("000").PadRight(3) + sep;
                            sPar += ("0").PadLeft(2) + sep;
                            sPar += ("0").PadLeft(2) + sep;
                            sPar += ("0").PadLeft(2) + sep;
                            sPar += ("0").PadLeft(6) + sep;
                            sPar += ((((i - 1) % 16) ^ 8) % 16 + 1).ToString().PadLeft(5) + sep;
                            sPar += (Config.BaseDOIndex + ((i - 1) / 16 + 1)).ToString().PadLeft(5) + sep;
                            sPar += ("W").PadLeft(1) + sep;
                            sPar += ("W").PadLeft(1) + sep;
                            sPar += ("0").PadLeft(paddingParams) + sep;
                            sPar += ("0").PadLeft(12) + sep;
                            sPar += ("1").PadLeft(12) + sep;
                            sPar += getGroupName("Digital Output").ToString().PadLeft(2) + sep;
                            sPar += ("0").PadLeft(3) + sep;
                            sPar += ("R").PadLeft(3) + sep;
                            string sPartial = Utils.GetIOCode(mcxdata.DigitalOutputInstance.DOFunctionList, x.VariableName);
                            sPar += (sPartial).PadRight(3) + " ";
                            sPartial = Utils.GetIODescr(mcxdata.DigitalOutputInstance.DOFunctionList, x.VariableName);
                            if (sPartial.Length < 16) sPar += (sPartial).PadRight(16) + ",,,,,,,";
                            else sPar += (sPartial.Substring(0, 16)).PadRight(16) + ",,,,,,,";
                            sw.WriteLine(sPar);
                            if (lastUsedDOPack != (i - 1) / 16 + 1) doPackRows.Add(mySum);
                            mySum++; lastUsedDOPack = (i - 1) / 16 + 1;
                        }
                    }
                    #endregion Digital output
                    #region Alarms

                    // AlarmStartForDevice is the row number of the first alarm register row. The
                    // polling list below counts from it.
                    int AlarmStartForDevice = mySum;
                    int AlarmCounter = 0;
                    AlarmCounter = 0;
                    // Writes one row per register from minVal to maxVal. The VID is the register
                    // itself, the range is 0 to 65535 and the group is 0 (Alarms). With registers
                    // 3 to 8 the rows are named AR1 to AR6.
                    for (i = minVal; i <= maxVal; i++)
                    {
                        sPar = mySum.ToString("000").PadRight(3) + sep;
                        sPar += ("0").PadLeft(2) + sep;
                        sPar += ("0").PadLeft(2) + sep;
                        sPar += ("0").PadLeft(2) + sep;
                        sPar += ("0").PadLeft(6) + sep;
                        sPar += ("0").PadLeft(5) + sep;
                        sPar += (i).ToString("00").PadLeft(5) + sep;
                        sPar += ("W").PadLeft(1) + sep;
                        sPar += ("W").PadLeft(1) + sep;
                        sPar += ("0").PadLeft(paddingParams) + sep;
                        sPar += ("0").PadLeft(12) + sep;
                        sPar += ("65535").PadLeft(12) + sep;
                        sPar += getGroupName("Alarms").ToString().PadLeft(2) + sep;
                        sPar += ("0").PadLeft(3) + sep;
                        sPar += ("R").PadLeft(3) + sep;
                        AlarmCounter++;

                        sPar += ("AR" + AlarmCounter.ToString()).PadLeft(3) + " ";
                        sPar += (("Alarm Reg" + AlarmCounter.ToString() + " addr")).PadRight(16) + ",,,,,,,";
                        sw.WriteLine(sPar);
                        mySum++;
                    }

                    // Controllo se ho saltato qualche Indice, nel caso metto un inconsistenza come lunghezza
                    if ((mySum - 1) != mySum2)
                    {
                        // Row numbers ran from 1, so mySum - 1 rows were written. When that
                        // differs from the declared total, the file is still completed, but the
                        // method returns FAIL after closing it.
                        BuggyAlarmDesc = true;
                    }
                    #endregion
                    sw.WriteLine("<PARAMETER_SECTION_END>");
                    sw.WriteLine(("#").PadLeft(3) + ("U").PadLeft(3) + ("X").PadLeft(3)
                        + ("L").PadLeft(3) + ("scaling").PadLeft(8) + ("CID").PadLeft(5)
                        + ("VID").PadLeft(6) + ("m").PadLeft(2) + ("2").PadLeft(2)
                        + ("def").PadLeft(13) + ("min").PadLeft(13) + ("max").PadLeft(13)
                        + ("gp").PadLeft(4) + ("exp").PadLeft(4) + ("RW").PadLeft(3)
                        + (" name"));
                    sw.WriteLine("");
                    sw.WriteLine("<ALARM_SECTION_START>");
                    
                    // Builds the mask that maps slots to alarms. It is 24 with the packed option
                    // and 0 otherwise, then XORed with 8 because cond is true, giving 16 or 8.
                    int alarmConvert = 0;
                    if(mcxdata.ExportAlarmsAsPackedArrayRBit) alarmConvert = 24;
                    if (cond) alarmConvert ^= 8;

                    // The alarm section lists myAlarmStretch slots, numbered from 1.
                    sw.WriteLine(myAlarmStretch.ToString() + ",");
                    for (int ii = 0; ii < myAlarmStretch; ii++)
                    {
                        // Without the packed option, slot ii shows alarm ii ^ 8, which swaps the
                        // two bytes of each 16-slot register: slot 0 shows alarm 8 and slot 8
                        // shows alarm 0. With the option, ii ^ 16 swaps neighbouring registers, so
                        // slot 0 shows alarm 16. The slot count is a multiple of 16, or of 32 when
                        // packed, so the mapped index never leaves the slot range.
                        int actIndex = ii ^ alarmConvert;
                        // Slots whose mapped position is past the collected alarms get a not-used
                        // placeholder. A table with 80 slots and 5 alarms has 75 placeholders.
                        if (actIndex >= myListOfAlarms.Count)
                        {
                            sw.WriteLine((ii + 1).ToString("000").PadRight(3) + ",0,AXX Not used,,,,,,,");
                        }
                        else
                        {
                            sw.WriteLine((ii + 1).ToString("000").PadRight(3) + ",0," + (myListOfAlarms[actIndex].Label) + " " +
                                (myListOfAlarms[actIndex].Description) + ",,,,,,,");
                        }
                    }
                    sw.WriteLine("<ALARM_SECTION_END>");
                    sw.WriteLine("");

                    // Writes the collected text lists numbered from 01. Entry n is what an L value
                    // of n refers to, for example "01 ,0,Dyn_00 ,2,Off,0,On,1,".
                    sw.WriteLine("<DYN_LIST_START>");
                    sw.WriteLine(SuppDataType.Length.ToString() + ",");
                    for (j = 0; j < SuppDataType.Length; j++)
                    {
                        sw.WriteLine((j + 1).ToString("00").PadRight(3) + ",0," + SuppDataType[j] + ",");
                    }
                    sw.WriteLine("<DYN_LIST_END>"); sw.WriteLine("");


                    #region EDF DEVICE SPECIFIC TAG

                    // Writes the device-specific tags: a summary list of Level 0 parameters, the
                    // alarm list, the gateway tags, and the polling indexes with their periods.
                    sw.WriteLine("<DEVICE_SPECIFIC_START>");
                    mySum = 0;
                    // Parameters come first in the parameter section, starting at row 1. So
                    // parameterRow, which counts the selected parameters, equals each one's row
                    // number.
                    int parameterRow = 0;
                    for (i = 0; i < parCount; i++)
                    {
                        Parameter p = mcxdata.ParamList[i];
                        if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, p.Dependence))
                        {
                            if (p.Enabled)
                            {
                                if (!isHiddenVar(p.ModbusIndex))
                                {
                                    if (p.GatewaySelected)
                                    {
                                        parameterRow++;
                                        if (p.Level==0)
                                        {
                                            summaryIndexes = summaryIndexes + parameterRow.ToString() + " ";
                                            mySum++;
                                        }
                                    }
                                }

                            }
                        }
                        // The summary list holds at most 31 Level-0 parameters. Entries are their
                        // row numbers in the parameter section.
                        if (mySum >= 31) break;
                    }

                    // The list is prefixed by its length: three Level 0 parameters on rows 2, 5
                    // and 9 give "3 2 5 9 ".
                    if (mySum > 0) summaryIndexes = mySum + " " + summaryIndexes;

                    // Adds one polling entry per alarm register, with period 5.
                    // AlarmStartForDevice 40 and six registers give indexes 40 to 45.
                    int cntAlarmFragments = maxVal - minVal + 1;
                    for (i = 0; i < cntAlarmFragments; i++)
                    {
                        pollingIndexes = pollingIndexes + (AlarmStartForDevice + i).ToString() + " ";
                        pollingPeriods = pollingPeriods + 5.ToString() + " ";
                        pollingCount++;
                    }
                    // At this point the polling list holds only the alarm register rows, so this
                    // tag gets their count and row numbers.
                    sw.WriteLine("<0125_EVAP_VIP_CASE_ALM_LIST1> " + cntAlarmFragments + " " + pollingIndexes.TrimEnd());
                    // Every gateway tag is processed here, including those read by
                    // GetEDFDeviceSpecificTag. Its VarList is split on ';', and each name is
                    // turned into its row number. Names that do not resolve are dropped.
                    foreach (GatewayDeviceSpecificTag tag in mcxdata.GatewayData.EDFDeviceSpecificTagList)
                    {
                        string[] split1 = tag.VarList.ToString().Split(charSeparators);
                        string listOut2 = "";
                        int cnt2 = 0;
                        // A 0003_SUMMARY_SET_LIST tag replaces the automatic summary. The built
                        // list is cleared, and the tag's own resolved list is written in the
                        // branch below.
                        if (tag.TagName == "0003_SUMMARY_SET_LIST") summaryIndexes = "";
                        foreach (string sc in split1)
                        {
                            int tagAddress = GetEDFVarIndex(mcxdata, sc);
                            if (tagAddress >= 0)
                            {
                                listOut2 += (tagAddress) + " ";
                                cnt2++;
                            }
                        }
                        // Names from a 0001_POLLING_INDEXES tag join the polling list with period
                        // 2 each. They are written only through the combined polling tags at the
                        // end.
                        if (tag.TagName == "0001_POLLING_INDEXES")
                        {
                            pollingIndexes += listOut2;
                            pollingCount += cnt2;
                            for (int ix = 0; ix < cnt2; ix++)
                                pollingPeriods = pollingPeriods + 2.ToString() + " ";
                        }
                        else
                        {
                            // A VarList containing ';' gets the resolved count in front: three
                            // names of which two resolve to rows 4 and 7 give "2 4 7", and none
                            // resolved gives "0". A single name without ';' is written bare, and
                            // if it does not resolve, no line is written.
                            if (tag.VarList.ToString().IndexOf(";") >= 0)
                            {
                                listOut2 = cnt2.ToString() + " " + listOut2;
                            }
                            if (listOut2 != "")
                                sw.WriteLine("<" + tag.TagName + "> " + listOut2.TrimEnd());
                        }
                    }

                    // Written only when no 0003_SUMMARY_SET_LIST tag cleared it and at least one
                    // Level 0 parameter was selected.
                    if (summaryIndexes != "") sw.WriteLine("<0003_SUMMARY_SET_LIST> " + summaryIndexes.TrimEnd());

                    // Positions start at 1, so a value above 0 means at least one DI row was
                    // written. One polling entry per 16-channel register, using the first row
                    // written for that register.
                    if(DIStatVarPosition>0)
                    for (i = 0; i < diPackRows.Count; i++)
                    {
                        pollingIndexes = pollingIndexes + (diPackRows[i]).ToString() + " ";
                        pollingPeriods += 1.ToString() + " ";
                        pollingCount++;
                    }

                    // Digital output registers follow the digital inputs in the polling list, each
                    // with period 1.
                    if(DOStatVarPosition>0)
                    for (i = 0; i < doPackRows.Count; i++)
                    {
                        pollingIndexes = pollingIndexes + (doPackRows[i]).ToString() + " ";
                        pollingPeriods += 1.ToString() + " ";
                        pollingCount++;
                    }

                    // Both lines carry the same count, so entry k of the periods belongs to entry
                    // k of the indexes. The order is alarm registers at period 5, tag-listed
                    // variables at 2, then digital input and output registers at 1.
                    sw.WriteLine("<0001_POLLING_INDEXES> " + pollingCount + " " + pollingIndexes.TrimEnd());
                    sw.WriteLine("<0009_POLLING_PERIOD> " + pollingCount + " " + pollingPeriods.TrimEnd());

                    sw.WriteLine("<DEVICE_SPECIFIC_END>");
                    sw.WriteLine("");

                    #endregion EDF DEVICE SPECIFIC TAG
                    sw.WriteLine("<BASE_DESCRIPTION_END>");
                    sw.WriteLine("");
                    sw.WriteLine("<EDF_EOF> ------------");
                }
            }
            catch (Exception)
            {
                // Any exception while opening or writing the file returns FAIL. The using block
                // has already disposed the writer, so the lines written so far stay in the file.
                return FAIL;
            }
            finally
            {
                // Runs on every exit from the try block, so the caller's culture is back in place
                // whichever way the method ends.
                System.Threading.Thread.CurrentThread.CurrentCulture = oldCulture;
            }
            // Checked after the culture is restored: a row-count mismatch still produces the file
            // but reports FAIL.
            if (BuggyAlarmDesc == true) return FAIL;
            return OK;
        }
        /// <summary>
        /// Returns a variable name's row number in the parameter section, counting from 1. It
        /// counts selected parameters, then status variables, then used analog inputs and outputs,
        /// with the same filters and order as SaveToEDF. With three selected parameters and two
        /// status variables, the second status variable gives 5.
        /// </summary>
        private int GetEDFVarIndex(MCXShapeData mcxdata, string cVarName)
        {
            int mySum = 1;
            for (int i = 1; i <= mcxdata.ParamList.Count; i++)
            {
                Parameter p = mcxdata.ParamList[i - 1];
                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, p.Dependence))
                {
                    if (p.Enabled)
                    {
                        if (!isHiddenVar(p.ModbusIndex))
                        {
                            if (p.GatewaySelected)
                            {
                                if (p.VariableName == cVarName) return mySum;
                                mySum++;
                            }
                        }

                    }
                }
            }
            for (int i = 1; i <= mcxdata.StatusVarList.Count; i++)
            {
                Parameter p = mcxdata.StatusVarList[i - 1];
                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, p.Dependence))
                {
                    if (p.Enabled)
                    {
                        if (!isHiddenVar(p.ModbusIndex))
                        {
                            if (p.GatewaySelected)
                            {
                                if (p.VariableName == cVarName) return mySum;
                                mySum++;
                            }
                        }

                    }
                }
            }

            // Analog channels match on VariableName, the same name the row filter tests.
            for (int i = 1; i <= mcxdata.AnalogInputInstance.AIConfigList.Count; i++)
            {
                AnalogInputConfig x = mcxdata.AnalogInputInstance.AIConfigList[i - 1];
                if (x.VariableName != String.Empty && x.TypeCode != "NO"
                            && x.VariableName != "AI_Not_Used" && x.VariableName != "Not_Used_AI")
                {
                    if (x.VariableName == cVarName) return mySum;
                    mySum++;
                }
            }

            for (int i = 1; i <= mcxdata.AnalogOutputInstance.AOConfigList.Count; i++)
            {
                AnalogOutputConfig x = mcxdata.AnalogOutputInstance.AOConfigList[i - 1];
                if (x.VariableName != String.Empty && x.TypeCode != "NO"
                            && x.VariableName != "AO_Not_Used" && x.VariableName != "Not_Used_AO")
                {
                    if (x.VariableName == cVarName) return mySum;
                    mySum++;
                }
            }
            // Names not found give -1, including digital I/O and alarm register rows, which are
            // not searched. SaveToEDF drops such names from tag lists.
            return -1;
        }
        /// <summary>
        /// Returns the VarList of the first gateway tag named cTagName, or cDefault when there is
        /// none. SaveToEDF uses it for MODEL, NAME, VERSION, CATEGORY and SUBCATEGORY.
        /// </summary>
        private string GetEDFDeviceSpecificTag(MCXShapeData mcxdata, string cTagName, string cDefault)
        {
            for (int i = 0; i < mcxdata.GatewayData.EDFDeviceSpecificTagList.Count; i++)
            {
                if(mcxdata.GatewayData.EDFDeviceSpecificTagList[i].TagName==cTagName)
                    return mcxdata.GatewayData.EDFDeviceSpecificTagList[i].VarList;
            }
            return cDefault;
        }
        #endregion
    }
}
