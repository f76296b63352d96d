/*
 * Generates a text configuration for a Modbus RTU to LonWorks gateway from an MCXShapeData model,
 * and SaveToLonWorks is the only public method. For each configured device it writes, in this
 * order: Modbus client data arrays, LonWorks data arrays, moves between them, Modbus read
 * descriptors, then LonWorks map descriptors carrying self-documentation texts. Private helpers
 * decide which variables are hidden or exported, choose SNVT types and scales for analog inputs,
 * build fallback ASCII descriptions and estimate how many function blocks the header announces.
 * The fields valA..valD and lonVarType pass per-channel scale data from setAIRangeValues, or from
 * the AO loop, into the descriptor line written right after. lLonFB carries self-doc numbering
 * through the whole file.
 */
using System;
using System.Collections.Generic;

namespace MCXShape
{
    /// <summary>
    /// Turns one MCXShapeData model into a gateway configuration file. An instance keeps state
    /// between helper calls (the scale fields and lLonFB), so its methods depend on one another and
    /// on the order in which SaveToLonWorks calls them.
    /// </summary>
    public class LonWorksTemplate
    {
        /// <summary>
        /// Return codes. SaveToLonWorks returns OK (1) when its try block completes and FAIL (-1)
        /// when any exception is raised inside it. printHeader always returns OK, and its callers
        /// ignore the result.
        /// </summary>
        private int OK = 1;
        private int FAIL = -1;
        public bool TranslatePaScale;
        public bool found;

        /// <summary>
        /// Export settings read by every helper: HideVars ranges, the LonWorksExport name list, the
        /// extra StatusVars, the base I/O register indexes and the alarm packing flags.
        /// SaveToLonWorks reads it throughout, so it should be filled before that call.
        /// </summary>
        public NetBiterTemplate.NetBiterTemplateConfig Config = new NetBiterTemplate.NetBiterTemplateConfig();
        /// <summary>
        /// Scratch scale values for the analog descriptor being written, in column order: node low
        /// scale, node high scale, data-array low scale, data-array high scale. setAIRangeValues or
        /// the AO loop sets them just before each descriptor line reads them, so any code placed
        /// between the two would change what gets written.
        /// </summary>
        private float valA;
        private float valB;
        private float valC;
        private float valD;
        /// <summary>
        /// SNVT type paired with valA..valD. It is only ever assigned, never cleared. A TypeCode
        /// that matches none of the branches in setAIRangeValues therefore keeps the previous
        /// channel's type. On a fresh instance it is still null, and the later PadRight call then
        /// throws, which makes the save return FAIL.
        /// </summary>
        string lonVarType;
        /// <summary>
        /// Supplies the block and entry numbers embedded in every Nv_Selfdoc_text string. It is
        /// created once per instance and never recreated or reset in this class. A second
        /// SaveToLonWorks call on the same object therefore starts from whatever state the first
        /// call left in it.
        /// </summary>
        FunctionBlock lLonFB = new FunctionBlock();

        /// <summary>
        /// Maximum number of holding registers per parameter read descriptor. The parameter read
        /// loop splits numParAvailable into chunks of this size.
        /// </summary>
        private int numParmToRead = 32;

        /// <summary>
        /// Writes one header row: each non-empty column text padded to Pad, followed by Sep unless
        /// the next column is empty. The array must end with an empty string. That sentinel ends
        /// the row with a newline; without it the loop runs off the end of the array and throws
        /// IndexOutOfRangeException. Example: {"A","B",""} with Sep ", " writes "A, B".
        /// </summary>
        private int printHeader(String[] columns, System.IO.StreamWriter sw, int Pad, String Sep)
        {
            int i = 0;

            while (true)
            {
                if (columns[i] != "")
                {
                    sw.Write(columns[i].PadRight(Pad));
                    // Looking one column ahead keeps a separator off the last real column. The
                    // sentinel guarantees that columns[i + 1] exists whenever columns[i] is
                    // non-empty.
                    if (columns[i + 1] != "") sw.Write(Sep);
                }
                else
                {
                    sw.WriteLine();
                    return OK;
                }
                i++;
            }
        }

        /// <summary>
        /// Reports whether a Modbus index falls inside any HideVars range. Each range runs from
        /// address up to address + count - 1. Example: address 100 with count 5 hides 100..104 but
        /// not 105. An empty HideVars list hides nothing.
        /// </summary>
        private bool isHiddenVar(int mi)
        {
            int i = 0;

            for (i = 0; i < Config.HideVars.Count; i++)
            {
                if ((mi >= Config.HideVars[i].address) && (mi < (Config.HideVars[i].address + Config.HideVars[i].count)))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Picks lonVarType and the four scale values for one analog input from its TypeCode.
        /// Temperature codes (NTC, NTC-10K, NTC-100K, PT1000, NI1000TK5) get SNVT_temp_p. Voltage,
        /// current and ONOFF codes get SNVT_lev_percent. The chain sets scales per code, but the
        /// if/else at its end assigns all four again, so the values finally written out are decided
        /// there.
        /// </summary>
        private int setAIRangeValues(AnalogInputConfig ai)
        {
            if (ai.TypeCode == "NTC-10K")
            {
                valA = 0f;
                valB = 100f;
                valC = 0f;
                // Ten to the power of 2 plus the decimal count, truncated to int: 0 decimals give
                // 100, 1 gives 1000 and 2 give 10000.
                valD = (int)Math.Pow(10, 2 + ai.DecimalNumber);
                lonVarType = "SNVT_temp_p";
            }
            else if (ai.TypeCode == "NTC")
            {
                // Apart from NTC-10K, which uses a fixed 0..100, the temperature codes take their
                // node range from RangeMinPerc and RangeMaxPerc.
                valA = ai.RangeMinPerc;
                valB = ai.RangeMaxPerc;
                valC = 0f;
                valD = (int)Math.Pow(10, 2 + ai.DecimalNumber);
                lonVarType = "SNVT_temp_p";
            }
            else if (ai.TypeCode == "0-5 V")
            {
                String v;
                valA = ai.RangeMinPerc;
                valB = ai.RangeMaxPerc;
                // Decimal commas become dots before parsing. Under the en-US culture that
                // SaveToLonWorks installs, float.Parse would read a comma as a group separator, so
                // "12,5" would become 125. Text that still cannot be parsed throws, which aborts
                // the whole save with FAIL.
                v = ai.MinValue.Replace(',', '.');
                // The engineering limit is multiplied by 10^DecimalNumber. Example: MinValue
                // "12,5" with 1 decimal becomes 12.5 * 10 = 125.
                valC = ((float.Parse(v) * (int)(Math.Pow(10, (int)ai.DecimalNumber))));
                v = ai.MaxValue.Replace(',', '.');
                valD = ((float.Parse(v) * (int)(Math.Pow(10, (int)ai.DecimalNumber))));
                // The voltage and current branches share this body and differ only in the TypeCode
                // they match.
                lonVarType = "SNVT_lev_percent";
            }
            else if (ai.TypeCode == "0-1 V")
            {
                String v;
                valA = ai.RangeMinPerc;
                valB = ai.RangeMaxPerc;
                v = ai.MinValue.Replace(',', '.');
                valC = ((float.Parse(v) * (int)(Math.Pow(10, (int)ai.DecimalNumber))));
                v = ai.MaxValue.Replace(',', '.');
                valD = ((float.Parse(v) * (int)(Math.Pow(10, (int)ai.DecimalNumber))));
                lonVarType = "SNVT_lev_percent";
            }
            else if (ai.TypeCode == "0-10 V")
            {
                String v;
                valA = ai.RangeMinPerc;
                valB = ai.RangeMaxPerc;
                v = ai.MinValue.Replace(',', '.');
                valC = ((float.Parse(v) * (int)(Math.Pow(10, (int)ai.DecimalNumber))));
                v = ai.MaxValue.Replace(',', '.');
                valD = ((float.Parse(v) * (int)(Math.Pow(10, (int)ai.DecimalNumber))));
                lonVarType = "SNVT_lev_percent";
            }
            else if (ai.TypeCode == "0-20 mA")
            {
                String v;
                valA = ai.RangeMinPerc;
                valB = ai.RangeMaxPerc;
                v = ai.MinValue.Replace(',', '.');
                valC = ((float.Parse(v) * (int)(Math.Pow(10, (int)ai.DecimalNumber))));
                v = ai.MaxValue.Replace(',', '.');
                valD = ((float.Parse(v) * (int)(Math.Pow(10, (int)ai.DecimalNumber))));
                lonVarType = "SNVT_lev_percent";
            }
            else if (ai.TypeCode == "4-20 mA")
            {
                String v;
                valA = ai.RangeMinPerc;
                valB = ai.RangeMaxPerc;
                v = ai.MinValue.Replace(',', '.');
                valC = ((float.Parse(v) * (int)(Math.Pow(10, (int)ai.DecimalNumber))));
                v = ai.MaxValue.Replace(',', '.');
                valD = ((float.Parse(v) * (int)(Math.Pow(10, (int)ai.DecimalNumber))));
                lonVarType = "SNVT_lev_percent";
            }
            else if (ai.TypeCode == "PT1000")
            {
                valA = ai.RangeMinPerc;
                valB = ai.RangeMaxPerc;
                valC = 0f;
                valD = (int)Math.Pow(10, 2 + ai.DecimalNumber);
                lonVarType = "SNVT_temp_p";
            }
            else if (ai.TypeCode == "ONOFF")
            {
                // ONOFF inputs use 0..1 on both sides, so no scaling takes place.
                valA = 0f;
                valB = 1f;
                valC = 0f;
                valD = 1f;
                lonVarType = "SNVT_lev_percent";
            }
            else if (ai.TypeCode == "NTC-100K")
            {
                valA = ai.RangeMinPerc;
                valB = ai.RangeMaxPerc;
                valC = 0f;
                valD = (int)Math.Pow(10, 2 + ai.DecimalNumber);
                lonVarType = "SNVT_temp_p";
            }
            else if (ai.TypeCode == "NI1000TK5")
            {
                valA = ai.RangeMinPerc;
                valB = ai.RangeMaxPerc;
                valC = 0f;
                valD = (int)Math.Pow(10, 2 + ai.DecimalNumber);
                lonVarType = "SNVT_temp_p";
            }
            // This block runs for every TypeCode, including codes the chain above did not match.
            // ONOFF ends with 0, 1, 0, 1; every other code ends with 0, 100, 0 and
            // 10^(2+DecimalNumber). Only lonVarType, and any parse exception, come from the chain.
            // Example: a 4-20 mA input with 1 decimal ends with 0, 100, 0, 1000 whatever its
            // MinValue and MaxValue.
            if (ai.TypeCode == "ONOFF")
            {
                valA = 0f;
                valB = 1f;
                valC = 0f;
                valD = 1f;
            }
            else
            {
                valA = 0f;
                valB = 100f;
                valC = 0f;
                valD = (int)Math.Pow(10, 2 + ai.DecimalNumber);
            }
            // Both callers ignore this return value; the results travel through the fields.
            return 0;
        }

        /// <summary>
        /// Decides whether a parameter or status variable is published, and both kinds are passed
        /// in. An empty LonWorksExport list exports everything. Otherwise the VariableName must
        /// equal a non-null VariableName in the list. Example: a list holding only "Ai1" accepts a
        /// parameter named "Ai1" and rejects every other one, including one whose name is null.
        /// </summary>
        private bool isExportedParam(Parameter x)
        {
            if (Config.LonWorksExport.Count > 0)
            {
                int i = 0;
                for (i = 0; i < Config.LonWorksExport.Count; i++)
                {
                    if ((Config.LonWorksExport[i].VariableName != null) && (Config.LonWorksExport[i].VariableName == x.VariableName)) {
                        return true;
                    }
                }
            }
            else
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Finds the Modbus node ID for single-device mode: the DefaultValue of the first
        /// parameter, in list order, that is labelled ssa or SEr or named Params_Sys_NodeID.
        /// Returns "1" when none matches. The caller converts the result with Convert.ToInt32, so a
        /// non-numeric default makes the save fail.
        /// </summary>
        private string getNodeIDFromMCXData(MCXShapeData mcxdata)
        {
            string retVal = "1";
            for (int i = 0; i < mcxdata.ParamList.Count; i++)
            {
                Parameter p = mcxdata.ParamList[i];
                if (p.Label == "ssa" || p.Label == "SEr" || p.VariableName == "Params_Sys_NodeID")
                {
                    retVal = p.DefaultValue;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Estimates how many function blocks the self-documentation entries need. Parameters and
        /// status variables take two entries each (nvo and nvi). Alarms and I/O take one each.
        /// Example: 10 two-way variables, 20 one-way ones, 2 devices and a block size of 62 give
        /// ((10*2 + 20)/62 + 1) * 2 = 2.
        /// </summary>
        private int getNumOfFB(MCXShapeData mcxdata, int NumberOfDevices)
        {
            int numOfNviNvoForDevice = 0, numOfNciNcoForDevice = 0;
            int numFB = 0;
            for (int i = 1; i <= mcxdata.ParamList.Count; i++)
            {
                Parameter p = mcxdata.ParamList[i - 1];

                // A parameter is counted only when it passes the same five tests that later decide
                // whether it gets nvoParam/nviParam descriptors: valid dependence, Enabled, not
                // hidden, exported and GatewaySelected.
                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, p.Dependence) && p.Enabled && !isHiddenVar(p.ModbusIndex)
                    && isExportedParam(p) && p.GatewaySelected)
                {
                    numOfNviNvoForDevice++;
                }
            }
            // In packed mode only alarms with AlarmEnabled "1" are counted. In unpacked mode every
            // dependence-valid alarm counts, enabled or not.
            if (Config.ExportAlarmsAsPackedArray)
            {
                for (int i = 0; i < mcxdata.AlarmList.Count; i++)
                {
                    Alarm a = mcxdata.AlarmList[i];
                    if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, a.Dependence))
                    {
                        if (a.AlarmEnabled == "1")
                        {
                            numOfNciNcoForDevice++;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < mcxdata.AlarmList.Count; i++)
                {
                    Alarm a = mcxdata.AlarmList[i];
                    if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, a.Dependence))
                    {
                        numOfNciNcoForDevice++;
                    }
                }
            }
            // A digital point counts unless its VariableName is empty or one of the two not-used
            // markers tested here. The DI and DO descriptor loops use the same tests.
            for (int i = 1; i <= mcxdata.DigitalInputInstance.AvailableDigitalInputNumber; i++)
            {
                DigitalIOConfig x = mcxdata.DigitalInputInstance.DIConfigList[i - 1];
                if (x.VariableName != "" && x.VariableName != "DI_Not_Used" && x.VariableName != "Not_Used_DI")
                {
                    numOfNciNcoForDevice++;
                }
            }
            for (int i = 1; i <= mcxdata.DigitalOutputInstance.AvailableDigitalOutputNumber; i++)
            {
                DigitalIOConfig x = mcxdata.DigitalOutputInstance.DOConfigList[i - 1];
                if (x.VariableName != "" && x.VariableName != "DO_Not_Used" && x.VariableName != "Not_Used_DO")
                {
                    numOfNciNcoForDevice++;
                }
            }
            for (int i = 1; i <= mcxdata.AnalogInputInstance.AvailableAnalogInputNumber; i++)
            {
                AnalogInputConfig x = mcxdata.AnalogInputInstance.AIConfigList[i - 1];
                // An analog point counts unless its name is empty or its TypeCode is "NO", the
                // same test the AI read and descriptor loops apply.
                if (x.VariableName != "" && x.TypeCode != "NO")
                {
                    numOfNciNcoForDevice++;
                }
            }
            for (int i = 1; i <= mcxdata.AnalogOutputInstance.AvailableAnalogOutputNumber; i++)
            {
                AnalogOutputConfig x = mcxdata.AnalogOutputInstance.AOConfigList[i - 1];
                if (x.VariableName != "" && x.TypeCode != "NO")
                {
                    numOfNciNcoForDevice++;
                }
            }
            // Status variables are counted with the same four tests the status descriptors use:
            // valid dependence, Enabled, exported and GatewaySelected.
            for (int i = 1; i <= Config.StatusVars.Count; i++)
            {
                TParameter_ex p = Config.StatusVars[i - 1];
                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, p.Dependence)
                    && Config.StatusVars[i - 1].Enabled && isExportedParam(p) && Config.StatusVars[i - 1].GatewaySelected)
                {
                    numOfNviNvoForDevice++;
                }
            }
            // Integer division plus one always reserves at least one block, and an extra block
            // when the count is an exact multiple. Example: 124 entries with 62 per block give
            // 124/62 + 1 = 3 per device. The result is multiplied by the device count because each
            // device's entries are written in its own section.
            numFB = ((numOfNviNvoForDevice * 2 + numOfNciNcoForDevice) / lLonFB.GetDefaultFB_Entry() + 1) * NumberOfDevices;
            return numFB;
        }

        /// <summary>
        /// Returns sInput when UsefulFunctions.IsValidASCIIString accepts it. Otherwise it falls
        /// back to "label - description index", and if that is also rejected, to "description
        /// index". Example: label "A01", description "Parameter" and index 5 give "A01 - Parameter
        /// 5".
        /// </summary>
        private string CheckValidASCIIString(string sInput, string sLabel, string sDescription, int idx)
        {
            string retVal;
            retVal = sInput;
            if (UsefulFunctions.IsValidASCIIString(retVal) == false)
            {
                retVal = sLabel + " - " + sDescription + " " + idx;
                if (UsefulFunctions.IsValidASCIIString(retVal) == false)
                {
                    retVal = sDescription + " " + idx;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Only the exact texts S32, U32, s32 and u32 count as 32-bit; null, empty or any other
        /// VarType is treated as 16-bit. 32-bit status variables take two registers on the Modbus
        /// side and go through the SB arrays instead of the SA arrays.
        /// </summary>
        private bool Is32bitStatusVarType(TParameter_ex p)
        {
            if (p.VarType != null && p.VarType.Length > 0)
            {
                switch (p.VarType)
                {
                    case "S32":
                    case "U32":
                    case "s32":
                    case "u32":
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the complete configuration to cFileName and returns OK or FAIL. It first counts
        /// dependence-valid parameters, alarms and status variables. It then writes one section per
        /// device, adding the LonWorks connection and node in the first section only. Offsets in
        /// the LonWorks descriptors must match the offsets used by the moves and read descriptors,
        /// so filters and counters in the different sections have to change together.
        /// </summary>
        public int SaveToLonWorks(MCXShapeData mcxdata, String cFileName)
        {
            String stemp;
            String sep = ", ";
            int numParAvailable;
            int numAIAvailable;
            int numAOAvailable;
            int numDIAvailable;
            int numDOAvailable;
            int numAlarm;

            int numParToPack;
            int v1, v2;

            int block, jj;
            int firstAL = 0;
            int firstOffline = 0;
            int numDevicesOnline;
            // Scan interval written into every read descriptor that has a Scan_Interval column;
            // ToString("00") prints it as "02".
            int iReadScanTime = 2;
            // Longest run of consecutive status registers merged into a single read descriptor.
            int maxStatusBlockLength = 30;

            numParAvailable = 0;
            int n;
            Parameter parObj;

            // Forces invariant-style number formatting (dot decimals) for float.Parse and ToString
            // in this thread. The previous culture is restored when the method returns.
            System.Globalization.CultureInfo oldCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US", false);

            // numParAvailable counts every dependence-valid parameter, whatever its Enabled,
            // hidden or export flags. It sizes the PA arrays and the parameter reads, which cover
            // consecutive Modbus indexes starting at firstAL.
            for (n = 0; n < mcxdata.ParamList.Count; n++)
            {
                parObj = mcxdata.ParamList[n];
                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, parObj.Dependence))
                {
                    numParAvailable = numParAvailable + 1;
                    // firstAL takes the ModbusIndex of the first valid parameter in list order.
                    // Zero doubles as "not set yet", so if that index is 0 the next valid
                    // parameter's index replaces it.
                    if (firstAL == 0) firstAL = parObj.ModbusIndex;
                }
            }
            int numOfAlarms = 0;

            // firstOffline ends up as the lowest ModbusIndex among valid alarms, again treating 0
            // as unset. It is the start address of the packed alarm read and the base for
            // coil-mode bit offsets.
            for(n = 0; n < mcxdata.AlarmList.Count; n++)
            {
                Alarm thisObj = mcxdata.AlarmList[n];
                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, thisObj.Dependence))
                {
                    numOfAlarms = numOfAlarms + 1;
                    if (firstOffline == 0)
                    {
                        firstOffline = thisObj.ModbusIndex;
                    }
                    else if (thisObj.ModbusIndex < firstOffline)
                    {
                        firstOffline = thisObj.ModbusIndex;
                    }

                }
            }
            numAlarm = numOfAlarms;

            // numStatus counts dependence-valid status variables, regardless of Enabled or export.
            // The status read loops compare their running count with it to recognise the last
            // valid variable.
            int numOfStatusVars = 0;
            for (n = 0; n < Config.StatusVars.Count; n++)
            {
                TParameter_ex thisObj = Config.StatusVars[n];
                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, thisObj.Dependence))
                {
                    numOfStatusVars = numOfStatusVars + 1;
                }
            }
            int numStatus = numOfStatusVars;

            // The 32-bit subset sizes the SB arrays, and numStatus2, the remainder, sizes the SA
            // arrays. Example: 7 valid status variables, 2 of them S32, give numStatus2 = 5, an SB
            // read array of 4 Sint16 and LonWorks SB arrays of 2 Sint32.
            int numOf32bitStatusVars = 0;
            for (n = 1; n <= Config.StatusVars.Count; n++)
            {
                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, Config.StatusVars[n - 1].Dependence))
                {
                    if (Is32bitStatusVarType(Config.StatusVars[n - 1]))
                    {
                        numOf32bitStatusVars++;
                    }
                }
            }

            int numStatus2 = numOfStatusVars - numOf32bitStatusVars;

            // These are channel counts of the hardware, not counts of used channels. The I/O
            // arrays are sized by them, and each channel keeps its own slot n - 1 whether it is
            // used or not.
            numAIAvailable = mcxdata.AnalogInputInstance.AvailableAnalogInputNumber;
            numAOAvailable = mcxdata.AnalogOutputInstance.AvailableAnalogOutputNumber;
            numDIAvailable = mcxdata.DigitalInputInstance.AvailableDigitalInputNumber;
            numDOAvailable = mcxdata.DigitalOutputInstance.AvailableDigitalOutputNumber;

            // Every field-name prefix is empty, so all the places that prepend one write the name
            // unchanged.
            String fvParamName = "";
            String fvAlarmName = "";
            String fvAIName = "";
            String fvAOName = "";
            String fvDINName = "";
            String fvDOUTName = "";
            String fvStatusName = "";

            String nviDINName, nviDOUTName, nviAIName, nviAOName, nviStatusName, nviStatusModName;
            String nciDINName, nciDOUTName, nciAIName, nciAOName, nciStatusName, nciStatusModName;

            String nviAlarmName, nviAlarmModName, nciAlarmName;
            // Arrays named DA_M_* are declared in the Modbus client section and receive the reads;
            // arrays named DA_L_* are declared in the LonWorks server section and back the network
            // variables. Both alarm names on the LonWorks side are DA_L_IO_W_AA_. The device
            // number is appended to each name later.
            nviAlarmName = "DA_M_IO_W_AA_";
            nviAlarmModName = "DA_L_IO_W_AA_";
            nciAlarmName = "DA_L_IO_W_AA_";
            nviStatusName = "DA_M_IO_W_SA_";
            // The 16-bit status flow is DA_M_IO_W_SA_ to DA_L_IN_W_SA_ (mapped by nvoStatus), and
            // DA_L_OU_W_SA_ (mapped by nviStatus) back to DA_M_IO_W_SA_. The SB names below follow
            // the same pattern for 32-bit values.
            nviStatusModName = "DA_L_IN_W_SA_";
            nciStatusName = "DA_L_OU_W_SA_";
            nciStatusModName = "DA_M_IO_W_SA_";

            String nviStatusName2, nviStatusModName2, nciStatusName2, nciStatusModName2;
            nviStatusName2 = "DA_M_IO_W_SB_";
            nviStatusModName2 = "DA_L_IN_W_SB_";
            nciStatusName2 = "DA_L_OU_W_SB_";
            nciStatusModName2 = "DA_M_IO_W_SB_";

            nviAIName = "DA_M_IO_W_AI_";
            nviAOName = "DA_M_IO_W_AO_";
            nviDINName = "DA_M_IO_W_DI_";
            nviDOUTName = "DA_M_IO_W_DO_";

            nciAIName = "DA_L_IO_W_AI_";
            nciAOName = "DA_L_IO_W_AO_";
            nciDINName = "DA_L_IO_W_DI_";
            nciDOUTName = "DA_L_IO_W_DO_";

            int Pad;

            // With Pad at 1, every PadRight(Pad) and PadLeft(Pad) in this method leaves non-empty
            // text unchanged, so columns are separated only by sep. A larger Pad would align the
            // columns.
            Pad = 1;

            //-------- File Creation -----------//

            try
            {
                // The StreamWriter constructor creates the file or overwrites an existing one. A
                // failure later in the try therefore leaves a partly written file while the method
                // returns FAIL.
                using (System.IO.StreamWriter fileEntry = new System.IO.StreamWriter(cFileName))
                {
                    int numDevices = 1;
                    numDevicesOnline = 0;
                    List<int> lstNodeID = new List<int>();

                    //*************************************************************
                    //*******                 DEVICE SETTINGS               *******//
                    //*************************************************************
                    if (mcxdata.GatewayData.LonWorksEnableMultiUnit && mcxdata.GatewayData.LonWorksUnitList.Trim() != string.Empty)
                    {
                        // Multi-unit mode takes one Modbus node ID per entry of LonWorksUnitList,
                        // separated by semicolons or commas. Example: "1; 2,5" gives node IDs 1, 2
                        // and 5 and three device sections.
                        string[] units = mcxdata.GatewayData.LonWorksUnitList.Split(new char[]{ ';', ',' });
                        if (units.Length > 0)
                        {
                            for (int j2 = 0; j2 < units.Length; j2++)
                            {
                                 // Convert.ToInt32 throws on an empty or non-numeric entry, such
                                 // as the empty one a trailing separator leaves. That ends the
                                 // save with FAIL.
                                 lstNodeID.Add(Convert.ToInt32(units[j2].Trim()));
                            }
                            numDevices = lstNodeID.Count;
                        }
                    }
                    else
                    {
                        // Single-device mode uses the node ID found among the parameter defaults,
                        // or 1 when none is found.
                        lstNodeID.Add(Convert.ToInt32(getNodeIDFromMCXData(mcxdata)));
                    }
                    // Holds the function-block total from getNumOfFB, which is written into the
                    // Bridge title.
                    numDevicesOnline = getNumOfFB(mcxdata, numDevices);
                    fileEntry.WriteLine("//");
                    fileEntry.WriteLine("// ProtoCessor LonWorks configuration file");
                    fileEntry.WriteLine("// Created by MCXShape ver. " + Program.AppVer);
                    fileEntry.WriteLine("// WARNING: This file is automatically generated and overwritten !");
                    fileEntry.WriteLine("//");
                    fileEntry.WriteLine("");

                    fileEntry.WriteLine("//--------------------------------------------------------------------------------");
                    fileEntry.WriteLine("// Common Information");
                    fileEntry.WriteLine("//");

                    fileEntry.WriteLine("Bridge");
                    fileEntry.WriteLine("Title,                             System_Address");
                    // The function-block count from getNumOfFB goes between the square brackets of
                    // this title; the rest of the string is fixed.
                    fileEntry.WriteLine("\"&3.3@0Node,521[" + (numDevicesOnline) + "]Device;MCX_LON_GW\", 11");

                    fileEntry.WriteLine("");

                    fileEntry.WriteLine("//--------------------------------------------------------------------------------");
                    fileEntry.WriteLine("// Client Side Connections");
                    fileEntry.WriteLine("//");

                    fileEntry.WriteLine("Connections");
                    fileEntry.WriteLine("Port , Baud  , Parity , Data_Bits , Stop_Bits , Protocol    , Poll_Delay");
                    // A single serial port with fixed settings serves all devices; each device's
                    // node line refers to S1.
                    fileEntry.WriteLine("S1   , 19200 , None   , 8         , 1         , Modbus_RTU  , 0.100s");

                    fileEntry.WriteLine("");

                    // One pass per device. Every array, move and descriptor name carries the
                    // two-digit device number (block 3 gives "03"), so the sections of different
                    // devices do not collide.
                    for (block = 1; block <= numDevices; block++)
                    {
                        // Every device is published on the same LonWorks node LON_DEV_1, which is
                        // declared once, in the first section.
                        String sBlock = "LON_DEV_1";
                        // Modbus node name of this device, such as MOD_DEV_02 for the second one.
                        // Its Node_ID comes from lstNodeID[block - 1].
                        String mBlock = "MOD_DEV_" + block.ToString("00").PadRight(Pad);

                        fileEntry.WriteLine("//--------------------------------------------------------------------------------");
                        fileEntry.WriteLine("// Device #" + block.ToString("00").PadRight(Pad));
                        fileEntry.WriteLine("//");
                        fileEntry.WriteLine("//--------------------------------------------------------------------------------");

                        fileEntry.WriteLine("Data_Arrays");
                        fileEntry.WriteLine("Data_Array_Name, Data_Format, Data_Array_Length");
                        // The dummy Float array backs the two node-object variables written in the
                        // first section, at offsets 50 and 0.
                        if (block == 1) fileEntry.WriteLine("dummy,           Float,       100");
                        fileEntry.WriteLine("");

                        fileEntry.WriteLine("//--------------------------------------------------------------------------------");
                        fileEntry.WriteLine("// Client Side - ModBus");
                        fileEntry.WriteLine("//");

                        fileEntry.WriteLine("");
                        fileEntry.WriteLine("//--------------------------------------------------------------------------------");
                        fileEntry.WriteLine("// Client Side Nodes (Address_Type: PDU: 0 - 65535, ADU: 1 - 65536)");

                        fileEntry.WriteLine("//");


                        fileEntry.WriteLine("Nodes");
                        fileEntry.WriteLine("Node_Name   , Node_ID  , Protocol   , Port , Address_Type , Timeout , Retries , Recovery_Interval");
                        // Timeout, retries and recovery interval are the same for every device.
                        // Address_Type ADU makes the addresses in the read descriptors 1-based, as
                        // the section comment states.
                        fileEntry.WriteLine(mBlock + "  , " + lstNodeID[block-1] + "       , Modbus_RTU , S1   , ADU          , 2       , 2       , 10");

                        fileEntry.WriteLine("");

                        fileEntry.WriteLine("Data_Arrays");
                        fileEntry.WriteLine("Data_Array_Name".PadRight(Pad) + sep + "Data_Format".PadRight(Pad) + sep + "Data_Array_Length".PadRight(Pad));

                        // One Sint16 slot per dependence-valid parameter, in list order.
                        fileEntry.WriteLine(fvParamName + "DA_M_IO_W_PA_" + block.ToString("00").PadRight(Pad) + sep + "Sint16".PadRight(Pad) + sep + numParAvailable.ToString("00").PadRight(Pad));

                        // Alarm array size depends on the packing flags. Packed as coil: (1 +
                        // numAlarm/32) * 2 registers. Packed otherwise: 1 + numAlarm/16 registers.
                        // Unpacked: one register per alarm.
                        if (Config.ExportAlarmsAsPackedArray)
                        {
                            if (Config.ExportAlarmsAsCoil)
                            {
                                // Example: 40 alarms give (1 + 1) * 2 = 4 registers. Exactly 32
                                // alarms also give 4, because integer division adds a whole spare
                                // group.
                                fileEntry.WriteLine(fvAlarmName + nviAlarmName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep + "Sint16".PadRight(Pad) + sep + ((1 + numAlarm / 32) * 2).ToString("00").PadRight(Pad));
                            }
                            else
                            {
                                // Example: 40 alarms give 1 + 2 = 3 registers.
                                fileEntry.WriteLine(fvAlarmName + nviAlarmName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep + "Sint16".PadRight(Pad) + sep + (1 + numAlarm / 16).ToString("00").PadRight(Pad));
                            }
                        }
                        else
                        {
                            fileEntry.WriteLine(fvAlarmName + nviAlarmName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep + "Sint16".PadRight(Pad) + sep + numAlarm.ToString("00").PadRight(Pad));
                        }

                        // The AI and AO arrays have one Sint16 slot per hardware channel, used or
                        // not.
                        fileEntry.WriteLine(fvAIName + nviAIName + block.ToString("00").PadRight(Pad) + sep + "Sint16".PadRight(Pad) + sep + numAIAvailable.ToString("00").PadRight(Pad));

                        fileEntry.WriteLine(fvAOName + nviAOName + block.ToString("00").PadRight(Pad) + sep + "Sint16".PadRight(Pad) + sep + numAOAvailable.ToString("00").PadRight(Pad));

                        // Digital inputs are always held as two 16-bit registers, 32 bits in all,
                        // whatever the channel count.
                        fileEntry.WriteLine(fvDINName + nviDINName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep + "Sint16".PadRight(Pad) + sep + "2".PadRight(Pad));

                        fileEntry.WriteLine(fvDOUTName + nviDOUTName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep + "Sint16".PadRight(Pad) + sep + "2".PadRight(Pad));
                        // Status arrays are declared only when there is something of that width to
                        // hold; the matching moves and reads use the same guards.
                        if (numStatus2 > 0)
                        {
                            fileEntry.WriteLine(fvStatusName + nviStatusName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep + "Sint16".PadRight(Pad) + sep + numStatus2.ToString("00").PadRight(Pad));
                        }
                        if (numOf32bitStatusVars > 0)
                        {
                            // Each 32-bit status variable takes two Sint16 registers here, while
                            // the LonWorks-side SB arrays hold one Sint32 each.
                            fileEntry.WriteLine(fvStatusName + nviStatusName2 + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep + "Sint16".PadRight(Pad) + sep + (numOf32bitStatusVars * 2).ToString("00").PadRight(Pad));
                        }
                        fileEntry.WriteLine("");
                        fileEntry.WriteLine("//--------------------------------------------------------------------------------");
                        fileEntry.WriteLine("// Server Side - LonWorks");
                        fileEntry.WriteLine("//");

                        fileEntry.WriteLine("Data_Arrays");
                        fileEntry.WriteLine("Data_Array_Name".PadRight(Pad) + sep + "Data_Format".PadRight(Pad) + sep + "Data_Array_Length".PadRight(Pad));

                        // DA_L_IN_W_PA_ backs the nvoParam variables and DA_L_OU_W_PA_ backs the
                        // nviParam variables. Both have one slot per valid parameter, so a
                        // parameter sits at the same offset in all three PA arrays.
                        fileEntry.WriteLine(fvParamName + "DA_L_IN_W_PA_" + block.ToString("00").PadRight(Pad) + sep + "Sint16".PadRight(Pad) + sep + numParAvailable.ToString("00").PadRight(Pad));

                        fileEntry.WriteLine(fvParamName + "DA_L_OU_W_PA_" + block.ToString("00").PadRight(Pad) + sep + "Sint16".PadRight(Pad) + sep + numParAvailable.ToString("00").PadRight(Pad));

                        if (Config.ExportAlarmsAsPackedArray)
                        {
                            if (Config.ExportAlarmsAsCoil)
                            {
                                // The bit arrays for packed alarms hold 16 bits per register of
                                // the Modbus-side array. Example: 40 alarms give 32 * 2 = 64 bits
                                // in coil mode and 16 * 3 = 48 bits otherwise.
                                fileEntry.WriteLine(fvAlarmName + nviAlarmModName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep + "Bit".PadRight(Pad) + sep + (32 * (1 + numAlarm / 32)).ToString("00").PadRight(Pad));
                            }
                            else
                            {
                                fileEntry.WriteLine(fvAlarmName + nviAlarmModName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep + "Bit".PadRight(Pad) + sep + (16 * (1 + numAlarm / 16)).ToString("00").PadRight(Pad));
                            }
                        }
                        else
                        {
                            // Unpacked alarms keep one Sint16 per alarm on the LonWorks side too,
                            // so the nvoalrm offsets are register offsets.
                            fileEntry.WriteLine(fvAlarmName + nviAlarmModName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep + "Sint16".PadRight(Pad) + sep + numAlarm.ToString("00").PadRight(Pad));
                        }
                        fileEntry.WriteLine(fvAIName + nciAIName + block.ToString("00").PadRight(Pad) + sep + "Sint16".PadRight(Pad) + sep + numAIAvailable.ToString("00").PadRight(Pad));

                        fileEntry.WriteLine(fvAOName + nciAOName + block.ToString("00").PadRight(Pad) + sep + "Sint16".PadRight(Pad) + sep + numAOAvailable.ToString("00").PadRight(Pad));

                        // 32 bits, one per channel, filled by Bit_Extract from the two DI
                        // registers.
                        fileEntry.WriteLine(fvDINName + nciDINName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep + "Bit".PadRight(Pad) + sep + "32".PadRight(Pad));

                        fileEntry.WriteLine(fvDOUTName + nciDOUTName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep + "Bit".PadRight(Pad) + sep + "32".PadRight(Pad));
                        if (numStatus2 > 0)
                        {
                            fileEntry.WriteLine(fvStatusName + nviStatusModName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep + "Sint16".PadRight(Pad) + sep + numStatus2.ToString("00").PadRight(Pad));
                        }
                        if (numOf32bitStatusVars > 0)
                        {
                            // Both LonWorks-side SB arrays are Sint32, one slot per 32-bit status
                            // variable. Join_Int32 and Split_Int32 convert to and from the
                            // register pairs.
                            fileEntry.WriteLine(fvStatusName + nviStatusModName2 + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep + "Sint32".PadRight(Pad) + sep + numOf32bitStatusVars.ToString("00").PadRight(Pad));
                        }
                        if (numStatus2 > 0)
                        {
                            fileEntry.WriteLine(fvStatusName + nciStatusName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep + "Sint16".PadRight(Pad) + sep + numStatus2.ToString("00").PadRight(Pad));
                        }
                        if (numOf32bitStatusVars > 0)
                        {
                            fileEntry.WriteLine(fvStatusName + nciStatusName2 + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep + "Sint32".PadRight(Pad) + sep + numOf32bitStatusVars.ToString("00").PadRight(Pad));
                        }

                        fileEntry.WriteLine("");
                        fileEntry.WriteLine("//--------------------------------------------------------------------------------");
                        fileEntry.WriteLine("// Translations");
                        fileEntry.WriteLine("//");

                        // Moves copy data between the Modbus-side and LonWorks-side arrays. The
                        // outbound moves copy whole arrays; the inbound moves copy one slot per
                        // published variable, so only those values flow back.
                        fileEntry.WriteLine("Moves");
                        String[] fieldsB = { "Function", "Source_Data_Array", "Source_Offset", "Target_Data_Array", "Target_Offset", "Length", "Scan_Interval", "" };
                        printHeader(fieldsB, fileEntry, Pad, sep);

                        // Copies every read parameter value into the array behind the nvoParam
                        // variables, with scan interval 1.
                        fileEntry.WriteLine(fvParamName +
                                "Move_Only".PadRight(Pad) + sep +
                                "DA_M_IO_W_PA_" + block.ToString("00").PadRight(Pad) + sep +
                                "00".PadRight(Pad) + sep +
                                "DA_L_IN_W_PA_" + block.ToString("00").PadRight(Pad) + sep +
                                "00".PadRight(Pad) + sep +
                                numParAvailable.ToString("00").PadRight(Pad) + sep +
                                "1");
                        // Starts at -1 so the first valid parameter gets offset 0. It advances for
                        // every dependence-valid parameter, exported or not, so the offsets match
                        // the array positions.
                        numParToPack = -1;
                        for (n = 0; n < mcxdata.ParamList.Count; n++)
                        {
                            parObj = mcxdata.ParamList[n];
                            if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, parObj.Dependence))
                            {
                                numParToPack = numParToPack + 1;
                                // One Move_Only per exported, gateway-selected parameter copies a
                                // single value from the nvi array back to the same offset of the
                                // Modbus-side array.
                                if (isExportedParam(parObj) && parObj.GatewaySelected)
                                {
                                    fileEntry.WriteLine(fvParamName + "Move_Only".PadRight(Pad) + sep +
                                                "DA_L_OU_W_PA_" + block.ToString("00").PadRight(Pad) + sep +
                                                numParToPack.ToString("00").PadRight(Pad) + sep +
                                                ("DA_M_IO_W_PA" + "_" + block.ToString("00").PadRight(Pad)) + sep +
                                                numParToPack.ToString("00").PadRight(Pad) + sep +
                                                "01".PadRight(Pad) + sep +
                                                "1");
                                }
                            }
                        }
                        // Unpacked alarms are copied register for register; this line has no
                        // Scan_Interval value.
                        if (Config.ExportAlarmsAsPackedArray == false)
                        {
                            fileEntry.WriteLine(fvAlarmName + "Move_Only".PadRight(Pad) + sep +
                                                fvAlarmName + nviAlarmName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep +
                                                "00".PadRight(Pad) + sep +
                                                fvAlarmName + nciAlarmName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep +
                                                "00".PadRight(Pad) + sep +
                                                numAlarm.ToString("00").PadRight(Pad));
                        }
                        else if (Config.ExportAlarmsAsCoil)
                        {
                            // Packed alarms are expanded to one bit per slot, using the same bit
                            // count as the LonWorks-side array length declared above.
                            fileEntry.WriteLine(fvAlarmName + "Bit_Extract".PadRight(Pad) + sep +
                                                fvAlarmName + nviAlarmName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep +
                                                "00".PadRight(Pad) + sep +
                                                fvAlarmName + nciAlarmName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep +
                                                "00".PadRight(Pad) + sep +
                                                (32 * (1 + numAlarm / 32)).ToString("00").PadRight(Pad) + sep +
                                                "1");
                        }
                        else
                        {
                            fileEntry.WriteLine(fvAlarmName + "Bit_Extract".PadRight(Pad) + sep +
                                                fvAlarmName + nviAlarmName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep +
                                                "00".PadRight(Pad) + sep +
                                                fvAlarmName + nciAlarmName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep +
                                                "00".PadRight(Pad) + sep +
                                                (16 * (1 + numAlarm / 16)).ToString("00").PadRight(Pad) + sep +
                                                "1");
                        }

                        fileEntry.WriteLine(fvAIName + "Move_Only".PadRight(Pad) + sep +
                                            "DA_M_IO_W_AI_" + block.ToString("00").PadRight(Pad) + sep +
                                            "00".PadRight(Pad) + sep +
                                            "DA_L_IO_W_AI_" + block.ToString("00").PadRight(Pad) + sep +
                                            "00".PadRight(Pad) + sep +
                                            numAIAvailable.ToString("00").PadRight(Pad) + sep +
                                            "1");
                        fileEntry.WriteLine(fvAOName + "Move_Only".PadRight(Pad) + sep +
                                            "DA_M_IO_W_AO_" + block.ToString("00").PadRight(Pad) + sep +
                                            "00".PadRight(Pad) + sep +
                                            "DA_L_IO_W_AO_" + block.ToString("00").PadRight(Pad) + sep +
                                            "00".PadRight(Pad) + sep +
                                            numAOAvailable.ToString("00").PadRight(Pad) + sep +
                                            "1");
                        // Expands the two DI registers into 32 bits, which the nvoDIN descriptors
                        // address by bit offset.
                        fileEntry.WriteLine(fvDINName + "Bit_Extract".PadRight(Pad) + sep +
                                            "DA_M_IO_W_DI_" + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep +
                                            "00".PadRight(Pad) + sep +
                                            "DA_L_IO_W_DI_" + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep +
                                            "00".PadRight(Pad) + sep +
                                            "32".PadRight(Pad) + sep +
                                            "1");

                        fileEntry.WriteLine(fvDOUTName + "Bit_Extract".PadRight(Pad) + sep +
                                            "DA_M_IO_W_DO_" + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep +
                                            "00".PadRight(Pad) + sep +
                                            "DA_L_IO_W_DO_" + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep +
                                            "00".PadRight(Pad) + sep +
                                            "32".PadRight(Pad) + sep +
                                            "1");
                        if (numStatus2 > 0)
                        {
                            // All 16-bit status registers are copied to the nvoStatus array in one
                            // move.
                            fileEntry.WriteLine(fvStatusName + "Move_Only".PadRight(Pad) + sep +
                                                fvStatusName + nviStatusName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep +
                                                "00".PadRight(Pad) + sep +
                                                fvStatusName + nviStatusModName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep +
                                                "00".PadRight(Pad) + sep +
                                                numStatus2.ToString("00").PadRight(Pad) + sep +
                                                "1");
                        }
                        if (numOf32bitStatusVars > 0)
                        {
                            // Joins register pairs into numOf32bitStatusVars Int32 values for the
                            // 32-bit nvoStatus variables.
                            fileEntry.WriteLine(fvStatusName + "Join_Int32".PadRight(Pad) + sep +
                                                fvStatusName + nviStatusName2 + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep +
                                                "00".PadRight(Pad) + sep +
                                                fvStatusName + nviStatusModName2 + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep +
                                                "00".PadRight(Pad) + sep +
                                                numOf32bitStatusVars.ToString("00").PadRight(Pad) + sep +
                                                "1");
                        }
                        // These indexes count only enabled, exported, dependence-valid status
                        // variables, as the read blocks do. The per-variable SA/SB offsets below use them.
                        int o16bitIdx = -1, o32bitIdx = -1;
                        // One inbound move per enabled, exported, valid status variable. A 16-bit
                        // variable copies one slot from DA_L_OU_W_SA_ back to DA_M_IO_W_SA_; a
                        // 32-bit variable goes through Split_Int32 from DA_L_OU_W_SB_ to
                        // DA_M_IO_W_SB_.
                        for (n = 0; n < Config.StatusVars.Count; n++)
                        {
                            TParameter_ex thisObj = Config.StatusVars[n];
                            if (thisObj.Enabled && isExportedParam(thisObj) && UsefulFunctions.IsValidForDependence(mcxdata.DefineList, thisObj.Dependence))
                            {
                                if (Is32bitStatusVarType(thisObj) == false)
                                {
                                    o16bitIdx = o16bitIdx + 1;
                                    fileEntry.WriteLine(fvStatusName + "Move_Only".PadRight(Pad) + sep +
                                                        fvStatusName + nciStatusName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep +
                                                        o16bitIdx.ToString("00").PadRight(Pad).PadRight(Pad) + sep +
                                                        fvStatusName + nciStatusModName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep +
                                                        o16bitIdx.ToString("00").PadRight(Pad) + sep +
                                                        "01".PadRight(Pad) + sep +
                                                        "1");
                                }
                                else
                                {
                                    o32bitIdx = o32bitIdx + 1;
                                    fileEntry.WriteLine(fvStatusName + "Split_Int32".PadRight(Pad) + sep +
                                                        fvStatusName + nciStatusName2 + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep +
                                                        o32bitIdx.ToString("00").PadRight(Pad).PadRight(Pad) + sep +
                                                        fvStatusName + nciStatusModName2 + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep +
                                                        o32bitIdx.ToString("00").PadRight(Pad) + sep +
                                                        "01".PadRight(Pad) + sep +
                                                        "1");
                                }
                            }
                        }
                        fileEntry.WriteLine("");

                        fileEntry.WriteLine("//--------------------------------------------------------------------------------");
                        fileEntry.WriteLine("// Client Side Map Descriptors");
                        fileEntry.WriteLine("//");

                        fileEntry.WriteLine("// Parameters");

                        //************* MODBUS READ FROM SERVER **************//
                        //****************************************************//  

                        fileEntry.WriteLine(fvParamName + "Map_Descriptors");
                        // v1 and v2 are reused later for other offsets. Here v1 is the 1-based
                        // start position of a chunk and v2 its length.
                        v1 = 0;
                        v2 = 0;
                        String[] fields = { fvParamName  + "Map_Descriptor_Name", 
                                            "Data_Array_Name",
                                            "Data_Array_Offset",
                                            "Function",
                                            "Node_Name",
                                            "Data_Type",
                                            "Address",
                                            "Length",
                                            "Scan_Interval",
                                            ""};

                        printHeader(fields, fileEntry, Pad, sep);
                        int bi = 0;
                        int readIdx = 1;
                        // Reads registers 1..numParAvailable in chunks of at most numParmToRead.
                        // The array offset is v1-1. The address is firstAL-1+v1, so the first
                        // block starts at firstAL. Example: 70 parameters give three blocks at
                        // offsets 0, 32 and 64, with lengths 32, 32 and 6.
                        while (readIdx <= numParAvailable)
                        {
                            bi++;
                            v1 = readIdx; // data array offset 0 <-> numParAvailable
                            // Example: 32 parameters give a single full chunk, and 33 give chunks
                            // of 32 and 1.
                            v2 = (numParAvailable - readIdx + 1) < numParmToRead ? (numParAvailable - readIdx + 1) : numParmToRead;

                            // Descriptors are numbered per chunk (Prm_M_IN_BLK01, Prm_M_IN_BLK02
                            // and so on). Each one covers Holding_Register addresses of mBlock and
                            // fills DA_M_IO_W_PA_.
                            fileEntry.WriteLine(fvParamName +
                                ("Prm_M_IN_BLK" + bi.ToString("00")).PadRight(Pad) + sep +
                                "DA_M_IO_W_PA_" + block.ToString("00").PadRight(Pad) + sep +
                                (v1 - 1).ToString("00").PadRight(Pad) + sep +
                                "RDBC".PadRight(Pad) + sep +
                                mBlock.PadRight(Pad) + sep +
                                "Holding_Register".PadRight(Pad) + sep +
                                (firstAL - 1 + v1).ToString("00").PadRight(Pad) + sep +
                                v2.ToString("00").PadRight(Pad) + sep +
                                iReadScanTime.ToString("00").PadRight(Pad)
                            );

                            // readIdx steps by the full block size even after a short last chunk,
                            // which ends the loop.
                            readIdx += numParmToRead;
                        }
                        fileEntry.WriteLine("");

                        fileEntry.WriteLine("// Alarm Active");

                        fileEntry.WriteLine(fvAlarmName + "Map_Descriptors");
                        
                        String[] fields2 = { fvAlarmName + "Map_Descriptor_Name",
                                            "Data_Array_Name", 
                                            "Data_Array_Offset",
                                            "Function",
                                            "Node_Name",
                                            "Data_Type",
                                            "Address",
                                            "Length",
                                            "Scan_Interval",
                                            "" };

                        printHeader(fields2, fileEntry, Pad, sep);

                        // Packed alarms are read by one descriptor starting at firstOffline. Its
                        // length is 1 + numAlarm/16 registers in both coil and non-coil mode; for
                        // example, 40 alarms read 3 registers.
                        if (Config.ExportAlarmsAsPackedArray == true)
                        {
                            // The name gets "_00" after the device number, for example
                            // CMD_AA_01_00.
                            fileEntry.WriteLine(fvAlarmName + "CMD_AA_" + block.ToString("00").PadRight(Pad) + "_00".PadRight(Pad) +
                                                sep +
                                                fvAlarmName + nviAlarmName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep +
                                                "00".PadRight(Pad) + sep +
                                                "RDBC".PadRight(Pad) + sep +
                                                mBlock.PadRight(Pad) + sep +
                                                "Holding_Register".PadRight(Pad) + sep +
                                                firstOffline.ToString("00").PadRight(Pad) + sep +
                                                (1 + numAlarm / 16).ToString("00").PadRight(Pad) + sep +
                                                iReadScanTime.ToString("00").PadRight(Pad)
                                                );
                        }
                        else
                        {
                            // alIdx counts every dependence-valid alarm, so the slots of disabled
                            // or hidden alarms, which get no descriptor, are still skipped over.
                            int alIdx = -1;
                            for (n = 1; n <= mcxdata.AlarmList.Count; n++)
                            {

                                Alarm thisObj = mcxdata.AlarmList[n - 1];
                                // Counted before the enable test, so a disabled alarm still moves
                                // the offset of the alarms after it.
                                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, thisObj.Dependence)) alIdx++;
                                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, thisObj.Dependence) &&
                                    thisObj.AlarmEnabled == "1" && !isHiddenVar(thisObj.ModbusIndex))
                                {
                                    // The array offset is the alarm's position among the
                                    // dependence-valid alarms, matching the unpacked nvoalrm
                                    // offsets written later.
                                    fileEntry.WriteLine(fvAlarmName + ("CMD_AA_" + block.ToString("00").PadRight(Pad) + "_" + thisObj.Label).PadRight(Pad) +
                                                                                    sep +
                                                                                    fvAlarmName + nviAlarmName + block.ToString("00").PadRight(Pad).PadRight(Pad) + sep +
                                                                                    alIdx.ToString("00").PadRight(Pad) +
                                                                                    sep +
                                                                                    "RDBC".PadRight(Pad) + sep +
                                                                                    mBlock.PadRight(Pad) + sep +
                                                                                    "Holding_Register".PadRight(Pad) + sep +
                                                                                    thisObj.ModbusIndex.ToString("00").PadRight(Pad) + sep +
                                                                                    "01".PadRight(Pad) + sep +
                                                                                    iReadScanTime.ToString("00").PadRight(Pad)
                                                                                    );
                                }
                            }
                        }

                        fileEntry.WriteLine("");

                        fileEntry.WriteLine("// Analog Input");

                        fileEntry.WriteLine(fvAIName + "Map_Descriptors");
                        String[] fields3 = { fvAIName + "Map_Descriptor_Name", "Data_Array_Name", "Data_Array_Offset", "Function", "Node_Name", "Data_Type", "Address", "Length", "Scan_Interval", "" };
                        printHeader(fields3, fileEntry, Pad, sep);

                        // One single-register read per used AI channel, at address BaseAIIndex +
                        // n. Unused channels keep their slot, so offsets stay n - 1. Example:
                        // BaseAIIndex 100 puts channel 3 at address 103, offset 02.
                        for (n = 1; n <= numAIAvailable; n++)
                        {
                            AnalogInputConfig x = mcxdata.AnalogInputInstance.AIConfigList[n - 1];
                            if (x.VariableName != "" && x.TypeCode != "NO")
                            {
                                // Runs the TypeCode mapping, including the MinValue/MaxValue
                                // parsing, so an unparsable limit already fails the save at this
                                // point.
                                setAIRangeValues(x);

                                fileEntry.WriteLine(fvAIName +
                                                ("CMD_AI_" + block.ToString("00") + "_" + n.ToString("00")).PadRight(Pad) + sep +
                                                fvAIName + nviAIName + block.ToString("00").PadRight(Pad) + sep +
                                                (n - 1).ToString("00").PadRight(Pad) + sep +
                                                "RDBC".PadRight(Pad) + sep +
                                                mBlock.PadRight(Pad) + sep +
                                                "Holding_Register".PadRight(Pad) + sep +
                                                (Config.BaseAIIndex + n).ToString("00").PadRight(Pad) + sep +
                                                "01".PadRight(Pad) + sep +
                                                iReadScanTime.ToString("00").PadRight(Pad)
                                                );
                            }
                        }

                        fileEntry.WriteLine("");

                        fileEntry.WriteLine("// Digital Input");

                        fileEntry.WriteLine(fvDINName + "Map_Descriptors");
                        String[] fields4 = { fvDINName + "Map_Descriptor_Name", "Data_Array_Name", "Data_Array_Offset", "Function", "Node_Name", "Data_Type", "Address", "Length", "Scan_Interval", "" };
                        printHeader(fields4, fileEntry, Pad, sep);

                        // All digital inputs come from one two-register read starting at
                        // BaseDIIndex + 1. The "_00" suffix is padded on its own, giving names
                        // like CMD_DI_01_00.
                        fileEntry.WriteLine(fvDINName + "CMD_DI_" + block.ToString("00") + "_00".PadRight(Pad) +
                                            sep +
                                            fvDINName + nviDINName + block.ToString("00").PadRight(Pad) + sep +
                                            "00".PadRight(Pad) + sep +
                                            "RDBC".PadRight(Pad) + sep +
                                            mBlock.PadRight(Pad) + sep +
                                            "Holding_Register".PadRight(Pad) + sep +
                                            (Config.BaseDIIndex + 1).ToString("00").PadRight(Pad) + sep +
                                            "02".PadRight(Pad) + sep +
                                            iReadScanTime.ToString("00").PadRight(Pad)
                                            );
                        fileEntry.WriteLine("");

                        fileEntry.WriteLine("// Analog Output");

                        fileEntry.WriteLine(fvAOName + "Map_Descriptors");
                        String[] fields5 = { fvAOName + "Map_Descriptor_Name", "Data_Array_Name", "Data_Array_Offset", "Function", "Node_Name", "Data_Type", "Address", "Length", "" };
                        printHeader(fields5, fileEntry, Pad, sep);

                        // Same one-register-per-channel pattern as the AI reads, at BaseAOIndex +
                        // n. These descriptors and their header have no Scan_Interval column.
                        for (n = 1; n <= numAOAvailable; n++)
                        {
                            AnalogOutputConfig x = mcxdata.AnalogOutputInstance.AOConfigList[n - 1];
                            if (x.VariableName != "" && x.TypeCode != "NO")
                            {
                                fileEntry.WriteLine(fvAOName +
                                                ("CMD_AO_" + block.ToString("00") + "_" + n.ToString("00")).PadRight(Pad) + sep +
                                                fvAOName + nviAOName + block.ToString("00").PadRight(Pad) + sep +
                                                (n - 1).ToString("00").PadRight(Pad) + sep +
                                                "RDBC".PadRight(Pad) + sep +
                                                mBlock.PadRight(Pad) + sep +
                                                "Holding_Register".PadRight(Pad) + sep +
                                                (Config.BaseAOIndex + n).ToString("00").PadRight(Pad) + sep +
                                                "01".PadRight(Pad)
                                                );
                            }
                        }

                        fileEntry.WriteLine("");

                        fileEntry.WriteLine("// Digital Output");

                        fileEntry.WriteLine(fvDOUTName + "Map_Descriptors");
                        String[] fields6 = { fvDOUTName + "Map_Descriptor_Name", "Data_Array_Name", "Data_Array_Offset", "Function", "Node_Name", "Data_Type", "Address", "Length", "" };
                        printHeader(fields6, fileEntry, Pad, sep);

                        // Like the DI read: two registers from BaseDOIndex + 1 into DA_M_IO_W_DO_,
                        // without a scan interval.
                        fileEntry.WriteLine(fvDOUTName + "CMD_DO_" + block.ToString("00") + "_00".PadRight(Pad) +
                                            sep +
                                            fvDOUTName + nviDOUTName + block.ToString("00").PadRight(Pad) + sep +
                                            "00".PadRight(Pad) + sep +
                                            "RDBC".PadRight(Pad) + sep +
                                            mBlock.PadRight(Pad) + sep +
                                            "Holding_Register".PadRight(Pad) + sep +
                                            (Config.BaseDOIndex + 1).ToString("00").PadRight(Pad) + sep +
                                            "02".PadRight(Pad)
                                            );

                        fileEntry.WriteLine("");
                        // Merges enabled, exported 16-bit status variables that are consecutive
                        // list entries with consecutive Modbus indexes into read descriptors of at
                        // most maxStatusBlockLength registers. The descriptors are packed one
                        // after another into DA_M_IO_W_SA_.
                        if (numStatus2 > 0)
                        {
                            fileEntry.WriteLine("// Status Variables");
                            fileEntry.WriteLine(fvStatusName + "Map_Descriptors");
                            String[] fields7 = { fvStatusName + "Map_Descriptor_Name", "Data_Array_Name", "Data_Array_Offset", "Function", "Node_Name", "Data_Type", "Address", "Length", "" };
                            printHeader(fields7, fileEntry, Pad, sep);

                            // soffsetStatus is the next free slot in the SA array and iRegLength
                            // the length of the run being built. arrangedBlockSize stays 0 in this
                            // 16-bit pass.
                            int readBlockCounter = 0;
                            int arrangedBlockSize = 0;
                            int soffsetStatus = 0;
                            int iRegLength = 1;
                            int okIdx = 0;
                            for (n = 1; n <= Config.StatusVars.Count; n++)
                            {
                                TParameter_ex thisObj = Config.StatusVars[n - 1];
                                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, thisObj.Dependence))
                                {
                                    // okIdx is the position among dependence-valid status
                                    // variables. When it equals numStatus, the current variable is
                                    // the last valid one, so the open run is written without
                                    // looking at a next entry.
                                    okIdx++;
                                    if (thisObj.Enabled && isExportedParam(thisObj) && (Is32bitStatusVarType(thisObj) == false))
                                    {
                                        if (okIdx == numStatus)
                                        {
                                            readBlockCounter++;
                                            // The start address is the ModbusIndex of the run's
                                            // first variable. The run ends at list index n - 1 and
                                            // has iRegLength members, so it starts at index n -
                                            // iRegLength. Example: consecutive entries at 200,
                                            // 201, 202, then 210, give CMD_SA_01_01 at address 200
                                            // with length 3 and offset 0; the next run starts at
                                            // offset 3.
                                            fileEntry.WriteLine(fvStatusName + ("CMD_SA_" + block.ToString("00") + "_" + readBlockCounter.ToString("00")).PadRight(Pad) +
                                            sep +
                                            fvStatusName + nviStatusName + block.ToString("00").PadRight(Pad) +
                                            sep +
                                            soffsetStatus.ToString("00").PadRight(Pad) +
                                            sep +
                                            "RDBC".PadRight(Pad) +
                                            sep +
                                            mBlock.PadRight(Pad) +
                                            sep +
                                            "Holding_Register".PadRight(Pad) +
                                            sep +
                                            Config.StatusVars[n - iRegLength].ModbusIndex.ToString("00").PadRight(Pad) +
                                            sep +
                                            (iRegLength + arrangedBlockSize).ToString("00").PadRight(Pad));
                                        }
                                        else if ((Config.StatusVars[n].ModbusIndex != (thisObj.ModbusIndex + 1) || !Config.StatusVars[n].Enabled) ||
                                                (Is32bitStatusVarType(Config.StatusVars[n]) == true) || (iRegLength == maxStatusBlockLength))
                                        {
                                            /* Adjacency or disabled variable or 32bit variable or length of blocksize parameters */
                                            readBlockCounter++;
                                            // The run closes when the next list entry is not at
                                            // ModbusIndex + 1, is disabled, is 32-bit, or the run
                                            // has reached maxStatusBlockLength.
                                            // Config.StatusVars[n] is the next entry because n is
                                            // 1-based. It exists here because this branch is
                                            // reached only when a later valid variable remains.
                                            fileEntry.WriteLine(fvStatusName + ("CMD_SA_" + block.ToString("00") + "_" + readBlockCounter.ToString("00")).PadRight(Pad) +
                                            sep +
                                            fvStatusName + nviStatusName + block.ToString("00").PadRight(Pad) +
                                            sep +
                                            soffsetStatus.ToString("00").PadRight(Pad) +
                                            sep +
                                            "RDBC".PadRight(Pad) +
                                            sep +
                                            mBlock.PadRight(Pad) +
                                            sep +
                                            "Holding_Register".PadRight(Pad) +
                                            sep +
                                            Config.StatusVars[n - iRegLength].ModbusIndex.ToString("00").PadRight(Pad) +
                                            sep +
                                            (iRegLength + arrangedBlockSize).ToString("00").PadRight(Pad));
                                            // Advance the SA offset by the registers just read and
                                            // start a new run.
                                            soffsetStatus = soffsetStatus + iRegLength + arrangedBlockSize;
                                            iRegLength = 1;
                                            arrangedBlockSize = 0;
                                        }
                                        else
                                        {
                                            // The next entry is adjacent, so the run is extended
                                            // without writing anything.
                                            iRegLength = iRegLength + 1;
                                        }
                                    }
                                }
                            }
                            fileEntry.WriteLine("");
                        }
                        // Same run merging for enabled, exported 32-bit status variables into
                        // DA_M_IO_W_SB_, except that each variable adds two registers. iRegLength
                        // counts variables and arrangedBlockSize adds the second register of each.
                        if (numOf32bitStatusVars > 0)
                        {
                            fileEntry.WriteLine("// Status Variables");
                            fileEntry.WriteLine(fvStatusName + "Map_Descriptors");
                            String[] fields7 = { fvStatusName + "Map_Descriptor_Name", "Data_Array_Name", "Data_Array_Offset", "Function", "Node_Name", "Data_Type", "Address", "Length", "" };
                            printHeader(fields7, fileEntry, Pad, sep);

                            int readBlockCounter = 0;
                            int arrangedBlockSize = 0;
                            int soffsetStatus2 = 0;
                            int iRegLength = 1;
                            int okIdx = 0;
                            for (n = 1; n <= Config.StatusVars.Count; n++)
                            {
                                TParameter_ex thisObj = Config.StatusVars[n - 1];
                                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, thisObj.Dependence))
                                {
                                    okIdx++;
                                    if (thisObj.Enabled && isExportedParam(thisObj) && Is32bitStatusVarType(thisObj) == true)
                                    {
                                        if (okIdx == numStatus)
                                        {
                                            readBlockCounter++;
                                            // arrangedBlockSize is increased before the write, so
                                            // the length is twice the variable count: a lone
                                            // variable gives 1 + 1 = 2 registers, and two adjacent
                                            // ones give 2 + 2 = 4.
                                            arrangedBlockSize++;
                                            // The start address again comes from the run's first
                                            // variable, at list index n - iRegLength.
                                            fileEntry.WriteLine(fvStatusName + ("CMD_SB_" + block.ToString("00") + "_" + readBlockCounter.ToString("00")).PadRight(Pad) +
                                            sep +
                                            fvStatusName + nviStatusName2 + block.ToString("00").PadRight(Pad) +
                                            sep +
                                            soffsetStatus2.ToString("00").PadRight(Pad) +
                                            sep +
                                            "RDBC".PadRight(Pad) +
                                            sep +
                                            mBlock.PadRight(Pad) +
                                            sep +
                                            "Holding_Register".PadRight(Pad) +
                                            sep +
                                            Config.StatusVars[n - iRegLength].ModbusIndex.ToString("00").PadRight(Pad) +
                                            sep +
                                            (iRegLength + arrangedBlockSize).ToString("00").PadRight(Pad));
                                        }
                                        else if ((Config.StatusVars[n].ModbusIndex != (thisObj.ModbusIndex + 1) || !Config.StatusVars[n].Enabled) ||
                                                (Is32bitStatusVarType(Config.StatusVars[n]) == false) || (iRegLength == maxStatusBlockLength))
                                        {
                                            /* Next not adjacent, or next is disabled, or not continuous 32bit registers, or max block size reached */
                                            readBlockCounter++;
                                            // The run closes when the next entry is not at
                                            // ModbusIndex + 1, is disabled, is 16-bit, or the run
                                            // already holds maxStatusBlockLength variables.
                                            arrangedBlockSize++;
                                            fileEntry.WriteLine(fvStatusName + ("CMD_SB_" + block.ToString("00") + "_" + readBlockCounter.ToString("00")).PadRight(Pad) +
                                            sep +
                                            fvStatusName + nviStatusName2 + block.ToString("00").PadRight(Pad)
                                            + sep +
                                            soffsetStatus2.ToString("00").PadRight(Pad) +
                                            sep +
                                            "RDBC".PadRight(Pad) +
                                            sep +
                                            mBlock.PadRight(Pad) +
                                            sep +
                                            "Holding_Register".PadRight(Pad) +
                                            sep +
                                            Config.StatusVars[n - iRegLength].ModbusIndex.ToString("00").PadRight(Pad) +
                                            sep +
                                            (iRegLength + arrangedBlockSize).ToString("00").PadRight(Pad));
                                            // The SB offset advances by registers, two per
                                            // variable, matching the Sint16 pairs that Join_Int32
                                            // reads.
                                            soffsetStatus2 = soffsetStatus2 + iRegLength + arrangedBlockSize;
                                            iRegLength = 1;
                                            arrangedBlockSize = 0;
                                        }
                                        else
                                        {
                                            // Adjacent 32-bit neighbour: count one more variable
                                            // and its second register.
                                            iRegLength++;
                                            arrangedBlockSize++;
                                        }
                                    }
                                }
                            }
                            fileEntry.WriteLine("");
                        }
                        // The LonWorks connection, the shared node and its two node-object
                        // variables are written once, inside the first device's section, because
                        // every device publishes on LON_DEV_1.
                        if (block == 1)
                        {
                            fileEntry.WriteLine("//--------------------------------------------------------------------------------");
                            fileEntry.WriteLine("// Server Side Connections - LonWorks");
                            fileEntry.WriteLine("//");

                            fileEntry.WriteLine("Connections");
                            fileEntry.WriteLine("Adapter  , Protocol  , SPID");
                            fileEntry.WriteLine("Lonworks , Lonworks  , 90:00:95:47:1E:02:04:36");

                            fileEntry.WriteLine("");

                            fileEntry.WriteLine("//--------------------------------------------------------------------------------");
                            fileEntry.WriteLine("// Server Side Nodes - LonWorks");
                            fileEntry.WriteLine("//");

                            fileEntry.WriteLine("Nodes");
                            fileEntry.WriteLine("Node_Name, Protocol");
                            fileEntry.WriteLine(sBlock + ", LonWorks");

                            fileEntry.WriteLine("");

                            fileEntry.WriteLine("// Node Object Lonmark standard functional profile members");

                            fileEntry.WriteLine("Map_Descriptors");
                            fileEntry.WriteLine("Map_Descriptor_Name, Data_Array_Name, Data_Array_Offset, Lon_Function, Function, Node_Name, SNVT_Index, SNVT_Type, Nv_Selfdoc_text");
                            // The node-object variables map to the dummy array and carry fixed
                            // self-doc texts, not texts numbered by lLonFB.
                            fileEntry.WriteLine("nviStatus , dummy, 50, NVUI,    Server, " + sBlock + ", -, SNVT_obj_status,  \"" + "@0|01;-" + "\"");
                            fileEntry.WriteLine("nvoRequest, dummy, 00, NVUOIMX, WRBX,   " + sBlock + ", -, SNVT_obj_request, \"" + "@0|02;-" + "\"");

                            fileEntry.WriteLine("");
                        }
                        fileEntry.WriteLine("//--------------------------------------------------------------------------------");
                        fileEntry.WriteLine("// Server Side Map Descriptors - LonWorks");
                        fileEntry.WriteLine("//");

                        fileEntry.WriteLine("");

                        fileEntry.WriteLine("// Parameters");
                        fileEntry.WriteLine(fvParamName + "Map_Descriptors");
                        String[] fields9 = { fvParamName + "Map_Descriptor_Name",
                                    "Data_Array_Name",
                                    "Data_Array_Offset",
                                    "Lon_Function",
                                    "Function",
                                    "Node_Name",
                                    "SNVT_Index",
                                    "SNVT_Type",
                                    "Node_Low_Scale",
                                    "Node_High_Scale",
                                    "Data_Array_Low_Scale",
                                    "Data_Array_High_Scale",
                                    "Nv_Selfdoc_text",
                                    "" };
                        printHeader(fields9, fileEntry, Pad, sep);

                        // numPar gives each valid parameter its position in the PA arrays,
                        // including parameters skipped below, so the offsets match the read order.
                        int numPar = -1;
                        for (n = 1; n <= mcxdata.ParamList.Count; n++)
                        {
                            parObj = mcxdata.ParamList[n - 1];
                            if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, parObj.Dependence))
                            {
                                numPar = numPar + 1;
                                // Only these parameters get an nvo/nvi pair; getNumOfFB counts
                                // with the same test.
                                if (parObj.Enabled && !isHiddenVar(parObj.ModbusIndex) && isExportedParam(parObj) && parObj.GatewaySelected)
                                {
                                    stemp = parObj.Description;
                                    stemp = UsefulFunctions.TrimMultipleBlankCharacters(stemp);
                                    // The label and the 1-based list position n build the fallback
                                    // text when the description is not accepted as ASCII.
                                    stemp = CheckValidASCIIString(stemp, parObj.Label, "Parameter", n);

                                    // The self-doc text is "@", the current block from lLonFB,
                                    // "|", a new two-digit entry number, ";" and the description.
                                    // Example: block 1, entry 5 and description "Setpoint" give
                                    // "@1|05;Setpoint".
                                    stemp = "@" + lLonFB.GetFB() + "|" + lLonFB.GetNewLonEntryFB().ToString("00") + ";" + stemp.Trim();
                                    // Texts are cut to 38 characters. With a six-character prefix
                                    // such as "@1|05;", that leaves 32 characters for the
                                    // description.
                                    if (stemp.Length > 38) stemp = stemp.Substring(0, 38);

                                    // nvoParam_<label>_<device> is mapped to slot numPar of
                                    // DA_L_IN_W_PA_ as SNVT_count_f. Its scales pair node 0..100
                                    // with data array 0..10^(2+Decimals), which is 0..1000 for one
                                    // decimal.
                                    fileEntry.WriteLine(fvParamName +
                                                    ("nvoParam_" + parObj.Label).PadRight(Pad) +
                                                    "_" +
                                                    block.ToString("00").PadRight(Pad) + sep +
                                                    "DA_L_IN_W_PA_" + block.ToString("00").PadRight(Pad) + sep +
                                                    numPar.ToString("00").PadRight(Pad) + sep +
                                                    "NVUOIMX".PadRight(Pad) + sep +
                                                    "WRBX".PadRight(Pad) + sep +
                                                    sBlock.PadRight(Pad) + sep +
                                                    "-".PadRight(Pad) + sep +
                                                    "SNVT_count_f".PadRight(Pad) + sep +
                                                    "0".PadRight(Pad) + sep +
                                                    "100".PadRight(Pad) + sep +
                                                    "0".PadRight(Pad) + sep +
                                                    ((int)Math.Pow(10, 2 + parObj.Decimals)).ToString("00").PadRight(Pad) + sep +
                                                    ("\"" + stemp + "\"").PadLeft(Pad)
                                                    );
                                     // The text is rebuilt because stemp now holds the prefixed
                                     // string. The second GetNewLonEntryFB call gives the nvi its
                                     // own entry number, so each parameter uses two entries.
                                     stemp = parObj.Description;
                                    stemp = UsefulFunctions.TrimMultipleBlankCharacters(stemp);
                                    stemp = CheckValidASCIIString(stemp, parObj.Label, "Parameter", n);

                                    stemp = "@" + lLonFB.GetFB() + "|" + lLonFB.GetNewLonEntryFB().ToString("00") + ";" + stemp.Trim();
                                    if (stemp.Length > 38) stemp = stemp.Substring(0, 38);

                                    // nviParam_<label>_<device> maps to the same slot of
                                    // DA_L_OU_W_PA_, from which the per-parameter move copies the
                                    // value back to the Modbus side.
                                    fileEntry.WriteLine(fvParamName +
                                                    ("nviParam_" + parObj.Label).PadRight(Pad) +
                                                    "_" +
                                                    block.ToString("00").PadRight(Pad) + sep +
                                                    "DA_L_OU_W_PA_" + block.ToString("00").PadRight(Pad) + sep +
                                                    numPar.ToString("00").PadRight(Pad) + sep +
                                                    "NVUI".PadRight(Pad) + sep +
                                                    "Server".PadRight(Pad) + sep +
                                                    sBlock.PadRight(Pad) + sep +
                                                    "-".PadRight(Pad) + sep +
                                                    "SNVT_count_f".PadRight(Pad) + sep +
                                                    "0".PadRight(Pad) + sep +
                                                    "100".PadRight(Pad) + sep +
                                                    "0".PadRight(Pad) + sep +
                                                    ((int)Math.Pow(10, 2 + parObj.Decimals)).ToString("00").PadRight(Pad) + sep +
                                                    ("\"" + stemp + "\"").PadLeft(Pad)
                                                    );
                                }
                            }
                        }
                        fileEntry.WriteLine("");

                        fileEntry.WriteLine("// Alarm Active");
                        fileEntry.WriteLine(fvAlarmName + "Map_Descriptors");
                        String[] fields10 = { fvAlarmName + "Map_Descriptor_Name",
                                     "Data_Array_Name",
                                     "Data_Array_Offset",
                                     "Lon_Function",
                                     "Function",
                                     "Node_Name",
                                     "SNVT_Index",
                                     "SNVT_Type",
                                     "SNVT_Option",
                                     "Nv_Selfdoc_text",
                                    "" };
                        printHeader(fields10, fileEntry, Pad, sep);

                        // v1 restarts at -1 and counts dependence-valid alarms, enabled or not, as
                        // their position in the alarm arrays.
                        v1 = -1;
                        
                        // Unpacked mode: one SNVT_switch nvo per enabled alarm, at register offset
                        // v1 of DA_L_IO_W_AA_.
                        if (Config.ExportAlarmsAsPackedArray == false)
                        {
                            for (n = 0; n < mcxdata.AlarmList.Count; n++)
                            {
                                Alarm thisObj = mcxdata.AlarmList[n];
                                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, thisObj.Dependence))
                                {
                                    v1 = v1 + 1;
                                    if (thisObj.AlarmEnabled == "1")
                                    {
                                        stemp = thisObj.Description;
                                        // Double asterisks are removed from alarm descriptions
                                        // before runs of blanks are collapsed.
                                        stemp = stemp.Replace("**", "");
                                        stemp = UsefulFunctions.TrimMultipleBlankCharacters(stemp);
                                        stemp = CheckValidASCIIString(stemp, thisObj.Label, "Alarm", n + 1);

                                        stemp = "@" + lLonFB.GetFB() + "|" + lLonFB.GetNewLonEntryFB().ToString("00") + ";" + stemp.Trim();
                                        if (stemp.Length > 38) stemp = stemp.Substring(0, 38);

                                        // The name uses the list position n + 1 and the offset
                                        // uses v1. Example: list entries 1, 2 and 3, with entry 2
                                        // failing the dependence test, give nvoalrm_01 and
                                        // nvoalrm_03 at offsets 0 and 1.
                                        fileEntry.WriteLine(fvAlarmName +
                                        ("nvoalrm_" + (n + 1).ToString("00").PadRight(Pad)) + "_" +
                                        block.ToString("00").PadRight(Pad) + sep +
                                        "DA_L_IO_W_AA_" + block.ToString("00").PadRight(Pad) + sep +
                                        v1.ToString("00").PadRight(Pad) + sep +
                                        "NVUOIMX".PadRight(Pad) + sep +
                                        "WRBX".PadRight(Pad) + sep +
                                        sBlock.PadRight(Pad) + sep +
                                        "-".PadRight(Pad) + sep +
                                        "SNVT_switch".PadRight(Pad) + sep +
                                        "State".PadRight(Pad) + sep +
                                        ("\"" + stemp + "\"").PadLeft(Pad)
                                        );
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Packed mode: v2 is the alarm's bit offset inside the Bit array that
                            // Bit_Extract fills, and names use v1 + 1, the position among valid
                            // alarms.
                            for (int ii = 0; ii < mcxdata.AlarmList.Count; ii++)
                            {
                                Alarm thisObj = mcxdata.AlarmList[ii];
                                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, thisObj.Dependence))
                                {
                                    v1 = v1 + 1;
                                    if (Config.ExportAlarmsAsCoil)
                                    {
                                        // Coil mode places the alarm by its register distance from
                                        // firstOffline, 16 bits per register, plus v1 % 16.
                                        // Example: firstOffline 300 and an alarm at 301 with v1 =
                                        // 18 give 1 * 16 + 2 = 18.
                                        v2 = ((thisObj.ModbusIndex - firstOffline) * 16 + v1 % 16);
                                    }
                                    else
                                    {
                                        // Non-coil mode swaps the two 8-bit halves of each 16-bit
                                        // group. Example: v1 = 3 gives 11, v1 = 10 gives 2, and v1
                                        // = 17 gives 25.
                                        if ((v1 % 16) < 8)
                                        {
                                            v2 = 8 + v1;
                                        }
                                        else
                                        {
                                            v2 = v1 - 8;
                                        }
                                    }
                                    if (thisObj.AlarmEnabled == "1")
                                    {
                                        stemp = thisObj.Description;
                                        stemp = stemp.Replace("**", "");
                                        stemp = UsefulFunctions.TrimMultipleBlankCharacters(stemp);
                                        stemp = CheckValidASCIIString(stemp, thisObj.Label, "Alarm", ii + 1);

                                        // Same self-doc layout and 38-character cut as the
                                        // parameter descriptors.
                                        stemp = "@" + lLonFB.GetFB() + "|" + lLonFB.GetNewLonEntryFB().ToString("00") + ";" + stemp.Trim();
                                        if (stemp.Length > 38) stemp = stemp.Substring(0, 38);

                                        fileEntry.WriteLine(fvAlarmName +
                                        ("nvoalrm_" + (v1 + 1).ToString("00")).PadRight(Pad) + "_" +
                                        block.ToString("00").PadRight(Pad) + sep +
                                        "DA_L_IO_W_AA_" + block.ToString("00").PadRight(Pad) + sep +
                                        v2.ToString("00").PadRight(Pad) + sep +
                                        "NVUOIMX".PadRight(Pad) + sep +
                                        "WRBX".PadRight(Pad) + sep +
                                        sBlock.PadRight(Pad) + sep +
                                        "-".PadRight(Pad) + sep +
                                        "SNVT_switch".PadRight(Pad) + sep +
                                        "State".PadRight(Pad) + sep +
                                        ("\"" + stemp + "\"").PadLeft(Pad)
                                        );
                                    }
                                }
                            }
                        }
                        fileEntry.WriteLine("");

                        fileEntry.WriteLine("// Analog Input");

                        fileEntry.WriteLine(fvAIName + "Map_Descriptors");

                        String[] fields11 = { fvAIName + "Map_Descriptor_Name",
                                 "Data_Array_Name",
                                 "Data_Array_Offset",
                                 "Lon_Function",
                                 "Function",
                                 "Node_Name",
                                 "SNVT_Index",
                                 "SNVT_Type",
                                 "Node_Low_Scale",
                                 "Node_High_Scale",
                                 "Data_Array_Low_Scale",
                                 "Data_Array_High_Scale",
                                 "Nv_Selfdoc_text",
                                "" };
                        printHeader(fields11, fileEntry, Pad, sep);

                        // The AI nvo descriptors use the same channel offset n - 1 as the reads.
                        // They take their type and scales from setAIRangeValues, which therefore
                        // has to run for each channel before its line is written.
                        for (n = 1; n <= numAIAvailable; n++)
                        {
                            AnalogInputConfig x = mcxdata.AnalogInputInstance.AIConfigList[n - 1];
                            // Same used-channel test as the AI reads, so a descriptor exists
                            // exactly where a read exists.
                            if (x.VariableName != "" && x.TypeCode != "NO")
                            {
                                setAIRangeValues(x);

                                // The description is looked up by VariableName in the AI function
                                // list. The fallback texts are "AI - Analog Input n" and then
                                // "Analog Input n".
                                stemp = Utils.GetIODescr(mcxdata.AnalogInputInstance.AIFunctionList, x.VariableName);
                                stemp = UsefulFunctions.TrimMultipleBlankCharacters(stemp);
                                stemp = CheckValidASCIIString(stemp, "AI", "Analog Input", n);

                                stemp = "@" + lLonFB.GetFB() + "|" + lLonFB.GetNewLonEntryFB().ToString("00") + ";" + stemp.Trim();
                                if (stemp.Length > 38) stemp = stemp.Substring(0, 38);

                                // valA..valD are floats printed with "00": 0 becomes "00", 100
                                // stays "100" and 1000 becomes "1000", and a fractional value is
                                // rounded to a whole number. The en-US culture keeps local
                                // separators out of the output.
                                fileEntry.WriteLine(fvAIName +
                                                ("nvoAI_" + n.ToString("00")).PadRight(Pad) + "_" +
                                                block.ToString("00").PadRight(Pad) + sep +
                                                "DA_L_IO_W_AI_" + block.ToString("00").PadRight(Pad) + sep +
                                                (n - 1).ToString("00").PadRight(Pad) + sep +
                                                "NVUOIMX".PadRight(Pad) + sep +
                                                "WRBX".PadRight(Pad) + sep +
                                                sBlock.PadRight(Pad) + sep +
                                                "-".PadRight(Pad) + sep +
                                                lonVarType.PadRight(Pad) + sep +
                                                valA.ToString("00").PadRight(Pad) + sep +
                                                valB.ToString("00").PadRight(Pad) + sep +
                                                valC.ToString("00").PadRight(Pad) + sep +
                                                valD.ToString("00").PadRight(Pad) + sep +
                                                ("\"" + stemp + "\"").PadLeft(Pad)
                                                );
                            }
                        }
                        fileEntry.WriteLine("");

                        fileEntry.WriteLine("// Analog Output");

                        fileEntry.WriteLine(fvAOName + "Map_Descriptors");
                        String[] fields13 = { fvAOName + "Map_Descriptor_Name",
                                 "Data_Array_Name",
                                 "Data_Array_Offset",
                                 "Lon_Function",
                                 "Function",
                                 "Node_Name",
                                 "SNVT_Index",
                                 "SNVT_Type",
                                 "Node_Low_Scale",
                                 "Node_High_Scale",
                                 "Data_Array_Low_Scale",
                                 "Data_Array_High_Scale",
                                 "Nv_Selfdoc_text",
                                "" };
                        printHeader(fields13, fileEntry, Pad, sep);

                        for (n = 1; n <= numAOAvailable; n++)
                        {
                            AnalogOutputConfig x = mcxdata.AnalogOutputInstance.AOConfigList[n - 1];
                            // The AO filter here tests "AO_Not_Used" and TypeCode "NO", while the
                            // read descriptors test only TypeCode "NO".
                            if (x.VariableName != "" && x.VariableName != "AO_Not_Used" && x.TypeCode != "NO")
                            {
                                // Analog outputs use fixed SNVT_count_f scales, 0..100 against
                                // 0..1000, for every channel whatever its type code.
                                valA = 0;
                                valB = 100;
                                valC = 0;
                                valD = 1000;
                                lonVarType = "SNVT_count_f";

                                // The description comes from the AO function list, with "AO -
                                // Analog Output n" or "Analog Output n" as fallback.
                                stemp = Utils.GetIODescr(mcxdata.AnalogOutputInstance.AOFunctionList, x.VariableName);
                                stemp = UsefulFunctions.TrimMultipleBlankCharacters(stemp);
                                stemp = CheckValidASCIIString(stemp, "AO", "Analog Output", n);

                                stemp = "@" + lLonFB.GetFB() + "|" + lLonFB.GetNewLonEntryFB().ToString("00") + ";" + stemp.Trim();
                                if (stemp.Length > 38) stemp = stemp.Substring(0, 38);

                                fileEntry.WriteLine(fvAOName +
                                                ("nvoAO_" + n.ToString("00")).PadRight(Pad) + "_" +
                                                block.ToString("00").PadRight(Pad) + sep +
                                                "DA_L_IO_W_AO_" + block.ToString("00").PadRight(Pad) + sep +
                                                (n - 1).ToString("00").PadRight(Pad) + sep +
                                                "NVUOIMX".PadRight(Pad) + sep +
                                                "WRBX".PadRight(Pad) + sep +
                                                sBlock.PadRight(Pad) + sep +
                                                "-".PadRight(Pad) + sep +
                                                lonVarType.PadRight(Pad) + sep +
                                                valA.ToString("00").PadRight(Pad) + sep +
                                                valB.ToString("00").PadRight(Pad) + sep +
                                                valC.ToString("00").PadRight(Pad) + sep +
                                                valD.ToString("00").PadRight(Pad) + sep +
                                                ("\"" + stemp + "\"").PadLeft(Pad)
                                                );
                            }
                        }
                        fileEntry.WriteLine("");

                        fileEntry.WriteLine("// Digital Input");

                        fileEntry.WriteLine(fvDINName + "Map_Descriptors");
                        String[] fields15 = { fvDINName + "Map_Descriptor_Name",
                                 "Data_Array_Name",
                                 "Data_Array_Offset",
                                 "Lon_Function",
                                 "Function",
                                 "Node_Name",
                                 "SNVT_Index",
                                 "SNVT_Type",
                                 "SNVT_Option",
                                 "Nv_Selfdoc_text",
                                "" };
                        printHeader(fields15, fileEntry, Pad, sep);

                        string nviNameList;
                        // Each used digital input gets one SNVT_switch nvo mapped to a single bit
                        // of the 32-bit DI array; unused channels leave their bit unmapped.
                        for (n = 1; n <= numDIAvailable; n++)
                        {
                            // jj only repeats the device number for the names below.
                            jj = block;
                            DigitalIOConfig x = mcxdata.DigitalInputInstance.DIConfigList[n - 1];
                            if (x.VariableName != "" && x.VariableName != "DI_Not_Used" && x.VariableName != "Not_Used_DI")
                            {
                                stemp = Utils.GetIODescr(mcxdata.DigitalInputInstance.DIFunctionList, x.VariableName);
                                stemp = UsefulFunctions.TrimMultipleBlankCharacters(stemp);
                                stemp = CheckValidASCIIString(stemp, "DI", "Digital Input", n);

                                stemp = "@" + lLonFB.GetFB() + "|" + lLonFB.GetNewLonEntryFB().ToString("00") + ";" + stemp.Trim();
                                if (stemp.Length > 38) stemp = stemp.Substring(0, 38);

                                // The bit offset swaps the 8-bit halves within each 16-bit group,
                                // as for packed non-coil alarms. Input 1 (n - 1 = 0) maps to bit
                                // 8, input 9 to bit 0 and input 17 to bit 24.
                                if (((n - 1) % 16) < 8)
                                {
                                    v1 = 8 + (n - 1);
                                }
                                else
                                {
                                    v1 = (n - 1) - 8;
                                }

                                // The name has the form nvoDIN<channel>_<device>, for example
                                // nvoDIN03_01.
                                nviNameList = (fvDINName + "nvoDIN" + n.ToString("00") + "_" + jj.ToString("00")).PadRight(Pad);

                                fileEntry.WriteLine(nviNameList + sep +
                                                ("DA_L_IO_W_DI_" + jj.ToString("00")).PadRight(Pad) + sep +
                                                v1.ToString("00").PadRight(Pad) + sep +
                                                "NVUOIMX".PadRight(Pad) + sep +
                                                "WRBX".PadRight(Pad) + sep +
                                                sBlock.PadRight(Pad) + sep +
                                                "-".PadRight(Pad) + sep +
                                                "SNVT_switch".PadRight(Pad) + sep +
                                                "State".PadRight(Pad) + sep +
                                                 ("\"" + stemp + "\"").PadLeft(Pad)
                                                );

                            }
                        }
                        fileEntry.WriteLine("");

                        fileEntry.WriteLine("// Digital Output");

                        fileEntry.WriteLine(fvDOUTName + "Map_Descriptors");
                        String[] fields16 = { fvDOUTName + "Map_Descriptor_Name",
                                 "Data_Array_Name",
                                 "Data_Array_Offset",
                                 "Lon_Function",
                                 "Function",
                                 "Node_Name",
                                 "SNVT_Index",
                                 "SNVT_Type",
                                 "SNVT_Option",
                                 "Nv_Selfdoc_text",
                                "" };
                        printHeader(fields16, fileEntry, Pad, sep);

                        for (n = 1; n <= numDOAvailable; n++)
                        {
                            jj = block;
                            DigitalIOConfig x = mcxdata.DigitalOutputInstance.DOConfigList[n - 1];
                            // Same not-used markers that getNumOfFB tests.
                            if (x.VariableName != "" && x.VariableName != "DO_Not_Used" && x.VariableName != "Not_Used_DO")
                            {

                                stemp = Utils.GetIODescr(mcxdata.DigitalOutputInstance.DOFunctionList, x.VariableName);
                                stemp = UsefulFunctions.TrimMultipleBlankCharacters(stemp);
                                stemp = CheckValidASCIIString(stemp, "DO", "Digital Output", n);

                                stemp = "@" + lLonFB.GetFB() + "|" + lLonFB.GetNewLonEntryFB().ToString("00") + ";" + stemp.Trim();
                                if (stemp.Length > 38) stemp = stemp.Substring(0, 38);

                                // Same byte-swapped bit offset as the digital inputs.
                                if (((n - 1) % 16) < 8)
                                {
                                    v1 = 8 + (n - 1);
                                }
                                else
                                {
                                    v1 = (n - 1) - 8;
                                }

                                // fvDINName is prepended here too; being empty, it leaves the name
                                // nvoDOUT<channel>_<device> unchanged.
                                nviNameList = (fvDINName +
                                        "nvoDOUT" + n.ToString("00") + "_" + jj.ToString("00")).PadRight(Pad);

                                fileEntry.WriteLine(nviNameList + sep +
                                                ("DA_L_IO_W_DO_" + jj.ToString("00")).PadRight(Pad) + sep +
                                                v1.ToString("00").PadRight(Pad) + sep +
                                                "NVUOIMX".PadRight(Pad) + sep +
                                                "WRBX".PadRight(Pad) + sep +
                                                sBlock.PadRight(Pad) + sep +
                                                "-".PadRight(Pad) + sep +
                                                "SNVT_switch".PadRight(Pad) + sep +
                                                "State".PadRight(Pad) + sep +
                                                ("\"" + stemp + "\"").PadLeft(Pad)
                                                );

                            }
                        }
                        fileEntry.WriteLine("");

                        fileEntry.WriteLine("// Status Variables");
                        fileEntry.WriteLine(fvStatusName + "Map_Descriptors");
                        String[] fields17 = { fvStatusName + "Map_Descriptor_Name",
                                                "Data_Array_Name",
                                                "Data_Array_Offset",
                                                "Lon_Function",
                                                "Function",
                                                "Node_Name",
                                                "SNVT_Index",
                                                "SNVT_Type",
                                                "SNVT_Option",
                                                "Node_Low_Scale",
                                                "Node_High_Scale",
                                                "Data_Array_Low_Scale",
                                                "Data_Array_High_Scale",
                                                "Nv_Selfdoc_text",
                                                "" };
                        printHeader(fields17, fileEntry, Pad, sep);
                        // statusCounter2 and statusCounter4 are the next 1-based slots in the SA
                        // and SB arrays, and statusCounter_all numbers the names across both
                        // widths. Example: a 16-bit, a 32-bit and a 16-bit variable get names 01,
                        // 02 and 03 and slots SA 0, SB 0 and SA 1.
                        int statusCounter2, statusCounter4;
                        statusCounter2 = 1;
                        statusCounter4 = 1;
                        int statusCounter_all = 1;
                        for (n = 1; n <= Config.StatusVars.Count; n++)
                        {
                            TParameter_ex thisObj = Config.StatusVars[n - 1];
                            if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, thisObj.Dependence)
                                && Config.StatusVars[n - 1].Enabled && isExportedParam(thisObj) && Config.StatusVars[n - 1].GatewaySelected)
                            {
                                String lonType = "SNVT_count_f";
                                String lonOption = "-";
                                // A VarType of "switch" publishes the value as SNVT_switch with
                                // option State. Everything else is SNVT_count_f with no option.
                                if (thisObj.VarType == "switch")
                                {
                                    lonType = "SNVT_switch";
                                    lonOption = "State";
                                }
                                // 32-bit variables use the Sint32 SB arrays and statusCounter4,
                                // with the same 0..100 against 0..10^(2+Decimals) scales.
                                if (Is32bitStatusVarType(thisObj))
                                {
                                    stemp = thisObj.Description;
                                    stemp = UsefulFunctions.TrimMultipleBlankCharacters(stemp);
                                    stemp = CheckValidASCIIString(stemp, thisObj.Label, "Status Variable", n);

                                    stemp = "@" + lLonFB.GetFB() + "|" + lLonFB.GetNewLonEntryFB().ToString("00") + ";" + stemp.Trim();
                                    if (stemp.Length > 38) stemp = stemp.Substring(0, 38);

                                    // nvoStatus_<number>_<device> maps to its slot of
                                    // DA_L_IN_W_SB_, which Join_Int32 fills.
                                    fileEntry.WriteLine(fvStatusName +
                                                ("nvoStatus_" + statusCounter_all.ToString("00")).PadRight(Pad) + "_" +
                                                block.ToString("00").PadRight(Pad) + sep +
                                                "DA_L_IN_W_SB_" + block.ToString("00").PadRight(Pad) + sep +
                                                (statusCounter4 - 1).ToString("00").PadRight(Pad) + sep +
                                                "NVUOIMX".PadRight(Pad) + sep +
                                                "WRBX".PadRight(Pad) + sep +
                                                sBlock.PadRight(Pad) + sep +
                                                "-".PadRight(Pad) + sep +
                                                lonType + sep +
                                                lonOption + sep +
                                                "0".PadRight(Pad) + sep +
                                                "100".PadRight(Pad) + sep +
                                                "0".PadRight(Pad) + sep +
                                                ((int)Math.Pow(10, 2 + thisObj.Decimals)).ToString("00").PadRight(Pad) + sep +
                                                ("\"" + stemp + "\"").PadLeft(Pad)
                                                );
                                    stemp = thisObj.Description;
                                    stemp = UsefulFunctions.TrimMultipleBlankCharacters(stemp);
                                    stemp = CheckValidASCIIString(stemp, thisObj.Label, "Status Variable", n);

                                    stemp = "@" + lLonFB.GetFB() + "|" + lLonFB.GetNewLonEntryFB().ToString("00") + ";" + stemp.Trim();
                                    if (stemp.Length > 38) stemp = stemp.Substring(0, 38);

                                    // nviStatus maps to the same slot of DA_L_OU_W_SB_, which
                                    // Split_Int32 copies back for each variable.
                                    fileEntry.WriteLine(fvStatusName +
                                                ("nviStatus_" + statusCounter_all.ToString("00")).PadRight(Pad) + "_" +
                                                block.ToString("00").PadRight(Pad) + sep +
                                                "DA_L_OU_W_SB_" + block.ToString("00").PadRight(Pad) + sep +
                                                (statusCounter4 - 1).ToString("00").PadRight(Pad) + sep +
                                                "NVUI".PadRight(Pad) + sep +
                                                "Server".PadRight(Pad) + sep +
                                                sBlock.PadRight(Pad) + sep +
                                                "-".PadRight(Pad) + sep +
                                                lonType + sep +
                                                lonOption + sep +
                                                "0".PadRight(Pad) + sep +
                                                "100".PadRight(Pad) + sep +
                                                "0".PadRight(Pad) + sep +
                                                ((int)Math.Pow(10, 2 + thisObj.Decimals)).ToString("00").PadRight(Pad) + sep +
                                                ("\"" + stemp + "\"").PadLeft(Pad)
                                                );
                                    // The SB slot advances only after both descriptors are
                                    // written, so the nvo and nvi share it.
                                    statusCounter4 = statusCounter4 + 1;
                                }
                                else
                                {
                                    stemp = thisObj.Description;
                                    stemp = UsefulFunctions.TrimMultipleBlankCharacters(stemp);
                                    stemp = CheckValidASCIIString(stemp, thisObj.Label, "Status Variable", n);

                                    stemp = "@" + lLonFB.GetFB() + "|" + lLonFB.GetNewLonEntryFB().ToString("00") + ";" + stemp.Trim();
                                    if (stemp.Length > 38) stemp = stemp.Substring(0, 38);

                                    // 16-bit path: the same pair of descriptors on the SA arrays,
                                    // at slot statusCounter2 - 1. This slot matches the order in
                                    // which the 16-bit reads pack enabled, exported variables.
                                    fileEntry.WriteLine(fvStatusName +
                                                ("nvoStatus_" + statusCounter_all.ToString("00")).PadRight(Pad) + "_" +
                                                block.ToString("00").PadRight(Pad) + sep +
                                                "DA_L_IN_W_SA_" + block.ToString("00").PadRight(Pad) + sep +
                                                (statusCounter2 - 1).ToString("00").PadRight(Pad) + sep +
                                                "NVUOIMX".PadRight(Pad) + sep +
                                                "WRBX".PadRight(Pad) + sep +
                                                sBlock.PadRight(Pad) + sep +
                                                "-".PadRight(Pad) + sep +
                                                lonType + sep +
                                                lonOption + sep +
                                                "0".PadRight(Pad) + sep +
                                                "100".PadRight(Pad) + sep +
                                                "0".PadRight(Pad) + sep +
                                                ((int)Math.Pow(10, 2 + thisObj.Decimals)).ToString("00").PadRight(Pad) + sep +
                                                ("\"" + stemp + "\"").PadLeft(Pad)
                                                );
                                    stemp = thisObj.Description;
                                    stemp = UsefulFunctions.TrimMultipleBlankCharacters(stemp);
                                    stemp = CheckValidASCIIString(stemp, thisObj.Label, "Status Variable", n);

                                    stemp = "@" + lLonFB.GetFB() + "|" + lLonFB.GetNewLonEntryFB().ToString("00") + ";" + stemp.Trim();
                                    if (stemp.Length > 38) stemp = stemp.Substring(0, 38);

                                    fileEntry.WriteLine(fvStatusName +
                                                ("nviStatus_" + statusCounter_all.ToString("00")).PadRight(Pad) + "_" +
                                                block.ToString("00").PadRight(Pad) + sep +
                                                "DA_L_OU_W_SA_" + block.ToString("00").PadRight(Pad) + sep +
                                                (statusCounter2 - 1).ToString("00").PadRight(Pad) + sep +
                                                "NVUI".PadRight(Pad) + sep +
                                                "Server".PadRight(Pad) + sep +
                                                sBlock.PadRight(Pad) + sep +
                                                "-".PadRight(Pad) + sep +
                                                lonType + sep +
                                                lonOption + sep +
                                                "0".PadRight(Pad) + sep +
                                                "100".PadRight(Pad) + sep +
                                                "0".PadRight(Pad) + sep +
                                                ((int)Math.Pow(10, 2 + thisObj.Decimals)).ToString("00").PadRight(Pad) + sep +
                                                ("\"" + stemp + "\"").PadLeft(Pad)
                                                );
                                    // The SA slot advances after both descriptors, as on the
                                    // 32-bit path.
                                    statusCounter2 = statusCounter2 + 1;
                                }
                                // Name numbering advances only for published variables.
                                statusCounter_all = statusCounter_all + 1;
                            }
                            else if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, thisObj.Dependence)
                                && Config.StatusVars[n - 1].Enabled && isExportedParam(thisObj))
                            {
                                // Not published, but it still takes a slot in the read arrays.
                                if (Is32bitStatusVarType(thisObj))
                                {
                                    statusCounter4 = statusCounter4 + 1;
                                }
                                else
                                {
                                    statusCounter2 = statusCounter2 + 1;
                                }
                            }
                        }
                        // Moves lLonFB to a new function block, so the next device's self-doc
                        // entries start in their own block; getNumOfFB likewise counts blocks per
                        // device.
                        lLonFB.SetNewFB();
                    }
                    // Close flushes the text to the file; leaving the using block disposes the
                    // writer as well.
                    fileEntry.Close();
                } //end using
            }
            catch (Exception)
            {
                // Any exception raised inside the try, whether from parsing, conversion, indexing
                // or writing, ends here, and the caller only sees FAIL.
                return this.FAIL;
            }
            finally
            {
                // Runs on success and on failure alike, so the thread's culture is back to what it
                // was before the call.
                System.Threading.Thread.CurrentThread.CurrentCulture = oldCulture;
            }
            // Reached only when the try block completed without an exception.
            return this.OK;
        }
    }
}
