using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Threading;

namespace MCXShape
{
    /// <summary>
    /// Writes the tag list for an eWon gateway that reads the controller through its MODBUS I/O
    /// server. The output is one ';'-separated file, AppName_eWon.csv, with a header line and one
    /// line per tag. Addresses are 1-based holding registers (coils for alarms in coil mode); the
    /// engineering value is the raw value times Coef. What gets exported, and at which address,
    /// follows the NetBiter and LonWorks/BACnet writers.
    /// </summary>
    public class eWonTemplate
    {
        private int OK = 1;
        private int FAIL = -1;

        private const string Sep = ";";

        public NetBiterTemplate.NetBiterTemplateConfig Config = new NetBiterTemplate.NetBiterTemplateConfig();
        public bool TranslatePaScale = false;

        private CultureInfo OrigCultureInfo;

        /// <summary>
        /// Writes folder\AppName_eWon.csv. The folder must exist; the callers create it. Returns
        /// OK, or FAIL if writing throws.
        /// </summary>
        public int SaveToeWon(MCXShapeData mcxData, string folder)
        {
            string fileName = folder + "\\" + mcxData.AppName + "_eWon.csv";

            // en-US so that Coef is written with a '.' decimal point, as the other writers do.
            OrigCultureInfo = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US", false);

            try
            {
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    sw.WriteLine("Name;Description;ServerName;TopicName;Address;Format;Mask;Coef;Decimals;Unit;Min;Max;Access;AlarmOver;Group");

                    #region // Params
                    MCXWebTemplate menuHelper = new MCXWebTemplate();
                    StringCollection group = new StringCollection();

                    foreach (Parameter p in mcxData.ParamList)
                    {
                        if (!UsefulFunctions.IsValidForDependence(mcxData.DefineList, p.Dependence))
                            continue;
                        if (!p.Enabled || !p.GatewaySelected || isHiddenVar(p.ModbusIndex))
                            continue;

                        menuHelper.getFullGroup(mcxData, group, p.Label, p.ParentID);
                        string[] path = new string[group.Count + 1];
                        path[0] = "Parameters";
                        group.CopyTo(path, 1);

                        WriteScaledTag(sw, NameOf(p.VariableName, p.Label), p.Description, p.ModbusIndex, "S16",
                            p.Unit, p.Decimals, p.Min, p.Max, p.RW == 0, string.Join("/", path));
                    }
                    #endregion

                    #region // Alarms
                    // The packed array starts at the first alarm visible under the current defines
                    // (NetBiter rule).
                    int alarmindex = 0;
                    foreach (Alarm a in mcxData.AlarmList)
                    {
                        if (alarmindex == 0 && UsefulFunctions.IsValidForDependence(mcxData.DefineList, a.Dependence))
                            alarmindex = a.ModbusIndex;
                    }

                    int countPoint = 0;
                    for (int i = 1; i <= mcxData.AlarmList.Count; i++)
                    {
                        Alarm a = mcxData.AlarmList[i - 1];
                        if (!UsefulFunctions.IsValidForDependence(mcxData.DefineList, a.Dependence))
                            continue;

                        // Every visible alarm takes a bit position, even when it is not exported,
                        // so the packed bits stay in line with the controller.
                        ++countPoint;

                        int address = a.ModbusIndex;
                        string format = "U16";
                        string mask = "";
                        // Holding registers read 0..3, where 2 and 3 mean active; coils and
                        // packed bits read 0 or 1.
                        string alarmOver = "1";

                        if (Config.ExportAlarmsAsCoil)
                        {
                            format = "Coil";
                            alarmOver = "0";
                        }
                        else if (Config.ExportAlarmsAsPackedArray)
                        {
                            // 32 visible alarms per U32 (two registers). The first 88 alarms of
                            // the list are packed from alarmindex, the others from
                            // BaseAlarmIndex+1.
                            int firstWord = (i <= 88) ? alarmindex : Config.BaseAlarmIndex + 1;
                            address = firstWord + ((countPoint - 1) / 32) * 2;
                            format = "U32";

                            int bit = (countPoint - 1) % 32;
                            if (Config.ExportAlarmsAsPackedArrayRBit)
                                mask = HexMask(1 << bit);
                            else
                                mask = HexMask((1 << (bit % 8)) << (8 * (3 - bit / 8)));
                            alarmOver = "0";
                        }

                        if (a.AlarmEnabled == "1" && !isHiddenVar(a.ModbusIndex))
                            WriteTag(sw, NameOf(a.VariableName, a.Label), a.Description, address, format, mask,
                                1, 0, "", "", "", false, alarmOver, "Alarm");
                    }
                    #endregion

                    #region // Status vars
                    for (int i = 1; i <= Config.StatusVars.Count; i++)
                    {
                        TParameter_ex sv = Config.StatusVars[i - 1];
                        if (!UsefulFunctions.IsValidForDependence(mcxData.DefineList, sv.Dependence))
                            continue;
                        if (!sv.Enabled || !sv.GatewaySelected)
                            continue;

                        // A status variable without a name is named from its group and position,
                        // as in the MCX-Web template.
                        string name = NameOf(sv.VariableName, sv.GroupDescription + "_" + i.ToString("000"));
                        string format = (sv.VarType == null || sv.VarType.Length == 0) ? "S16" : sv.VarType.ToUpper();

                        WriteScaledTag(sw, name, sv.Description, sv.ModbusIndex, format,
                            sv.Unit, sv.Decimals, sv.Min, sv.Max, sv.RW == 0, "Status Var/" + sv.GroupDescription);
                    }
                    #endregion

                    #region // I/O
                    for (int i = 1; i <= mcxData.AnalogInputInstance.AvailableAnalogInputNumber; i++)
                    {
                        AnalogInputConfig ai = mcxData.AnalogInputInstance.AIConfigList[i - 1];
                        if (ai.VariableName == "" || ai.VariableName == "AI_Not_Used" || ai.TypeCode == "NO")
                            continue;

                        WriteTag(sw, ai.VariableName, Utils.GetIODescr(mcxData.AnalogInputInstance.AIFunctionList, ai.VariableName),
                            Config.BaseAIIndex + i, "S16", "", Math.Pow(10, -ai.DecimalNumber), ai.DecimalNumber, "",
                            ai.MinValue, ai.MaxValue, false, "", "I/O/AI");
                    }

                    // All digital inputs (outputs) share one U32 at BaseDIIndex+1 (BaseDOIndex+1);
                    // input n takes bit n%8 of byte 3-n/8, as in the NetBiter file.
                    for (int i = 1; i <= mcxData.DigitalInputInstance.AvailableDigitalInputNumber; i++)
                    {
                        DigitalIOConfig di = mcxData.DigitalInputInstance.DIConfigList[i - 1];
                        if (di.VariableName == "" || di.VariableName == "DI_Not_Used")
                            continue;

                        WriteTag(sw, di.VariableName, Utils.GetIODescr(mcxData.DigitalInputInstance.DIFunctionList, di.VariableName),
                            Config.BaseDIIndex + 1, "U32", HexMask((1 << ((i - 1) % 8)) << (8 * (3 - (i - 1) / 8))),
                            1, 0, "", "", "", false, "", "I/O/DI");
                    }

                    for (int i = 1; i <= mcxData.DigitalOutputInstance.AvailableDigitalOutputNumber; i++)
                    {
                        DigitalIOConfig dout = mcxData.DigitalOutputInstance.DOConfigList[i - 1];
                        if (dout.VariableName == "" || dout.VariableName == "DO_Not_Used")
                            continue;

                        WriteTag(sw, dout.VariableName, Utils.GetIODescr(mcxData.DigitalOutputInstance.DOFunctionList, dout.VariableName),
                            Config.BaseDOIndex + 1, "U32", HexMask((1 << ((i - 1) % 8)) << (8 * (3 - (i - 1) / 8))),
                            1, 0, "", "", "", false, "", "I/O/DO");
                    }

                    for (int i = 1; i <= mcxData.AnalogOutputInstance.AvailableAnalogOutputNumber; i++)
                    {
                        AnalogOutputConfig ao = mcxData.AnalogOutputInstance.AOConfigList[i - 1];
                        if (ao.VariableName == "" || ao.VariableName == "AO_Not_Used")
                            continue;

                        WriteTag(sw, ao.VariableName, Utils.GetIODescr(mcxData.AnalogOutputInstance.AOFunctionList, ao.VariableName),
                            Config.BaseAOIndex + i, "S16", "", Math.Pow(10, -Config.DecimalsOnAO), Config.DecimalsOnAO, "",
                            "", "", false, "", "I/O/AO");
                    }
                    #endregion
                }
            }
            catch (Exception)
            {
                return FAIL;
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = OrigCultureInfo;
            }

            return OK;
        }

        /// <summary>
        /// Writes a parameter or status variable. With TranslatePaScale a "Pa" value is held in
        /// tens of Pa, so it is scaled by 10 with no decimals (NetBiter rule); otherwise the
        /// register holds the value times 10^decimals.
        /// </summary>
        private void WriteScaledTag(StreamWriter sw, string name, string descr, int address, string format,
            string unit, int decimals, string min, string max, bool writable, string group)
        {
            double coef = Math.Pow(10, -decimals);
            if (TranslatePaScale && unit == "Pa")
            {
                coef = 10;
                decimals = 0;
            }

            WriteTag(sw, name, descr, address, format, "", coef, decimals, unit, min, max, writable, "", group);
        }

        private void WriteTag(StreamWriter sw, string name, string descr, int address, string format, string mask,
            double coef, int decimals, string unit, string min, string max, bool writable, string alarmOver, string group)
        {
            // Limits are written only when both are numbers; they can also name other variables.
            if (!Utils.isNumber(min) || !Utils.isNumber(max))
            {
                min = "";
                max = "";
            }

            sw.WriteLine(Field(name) + Sep + Field(descr) + Sep + "MODBUS" + Sep + "A" + Sep + address + Sep +
                format + Sep + mask + Sep + coef + Sep + decimals + Sep + Field(unit) + Sep +
                Field(min).Replace(',', '.') + Sep + Field(max).Replace(',', '.') + Sep +
                (writable ? "RW" : "R") + Sep + alarmOver + Sep + Field(group));
        }

        private static string NameOf(string variableName, string fallback)
        {
            return (variableName != null && variableName != "") ? variableName : fallback;
        }

        /// <summary>
        /// Keeps a text on one line and inside its column.
        /// </summary>
        private static string Field(string s)
        {
            if (s == null)
                return "";
            return s.Replace(Sep, ",").Replace("\r", " ").Replace("\n", " ");
        }

        private static string HexMask(int mask)
        {
            return "0x" + mask.ToString("X8");
        }

        /// <summary>
        /// Each hidden range is half-open: [address, address+count).
        /// </summary>
        private bool isHiddenVar(int a)
        {
            for (int i = 0; i < Config.HideVars.Count; ++i)
            {
                if (a >= Config.HideVars[i].address && a < Config.HideVars[i].address + Config.HideVars[i].count)
                    return true;
            }
            return false;
        }
    }
}
