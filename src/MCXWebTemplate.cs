/*
 * Writes an XML template file that lists exported variables: parameters, analog and digital inputs
 * and outputs, alarms and status variables, taken from an MCXShapeData object and from Config.
 * SaveMCXWeb opens the output file and writes an AppInfo header. It then walks each source list in
 * a fixed order and calls SetTemplateInfo once for every variable that passes its filters, and
 * each call writes one Var element. getFullGroup builds the menu path for parameters, isHiddenVar
 * drops addresses inside Config.HideVars ranges, and Translate2MCXWeb and WriteEnumTextValue
 * format values and enum lists. The thread culture is switched to en-US while writing and restored
 * from OrigCultureInfo afterwards.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.IO;
using System.Web;
using System.Threading;
using System.Globalization;

namespace MCXShape
{
    public class MCXWebTemplate
    {
        /// <summary>
        /// A block of hidden addresses. isHiddenVar treats address as the inclusive start and count
        /// as the length, so address 100 with count 3 hides 100, 101 and 102, and a count of 0
        /// hides nothing.
        /// </summary>
        public class THideVar
        {
            public int address;
            public int count;
        }

        public class TExportedVar
        {
            public string VariableName;
        }

        /// <summary>
        /// Category of a variable. SetTemplateInfo writes the numeric value of the member as
        /// VarCat, so these explicit numbers are what ends up in the file.
        /// </summary>
        public enum en_TypeInformation
        {
            en_Parameters = 1,
            en_IO = 2,
            en_Alarm = 3,
            en_StatusVar = 4,
        }

        /// <summary>
        /// Export settings read by SaveMCXWeb and isHiddenVar: base addresses for the I/O blocks,
        /// hidden address ranges, the status variable list and the flag that selects packed alarm
        /// output.
        /// </summary>
        public NetBiterTemplate.NetBiterTemplateConfig Config = new NetBiterTemplate.NetBiterTemplateConfig();

        /// <summary>
        /// Replaces spaces with underscores before HTML-encoding, so "Set point" becomes
        /// "Set_point" and markup characters such as &lt; become entities.
        /// </summary>
        public String RemoveSpaceMCXWeb(String txt)
        {
            String retval = txt;
            retval = retval.Replace(" ", "_");
            retval = HttpUtility.HtmlEncode(retval);
            return retval;
        }
        /// <summary>
        /// Prepares numeric text for the template. The % replacement has to run first so that the %
        /// signs inside the later "%C2%B0" insert are not escaped a second time. Commas become
        /// dots, so "12,5" gives "12.5" and "50%" gives "50%25", and the result is then
        /// HTML-encoded.
        /// </summary>
        public String Translate2MCXWeb(String txt)
        {
            String retval = txt;
            retval = retval.Replace("%", "%25");
            retval = retval.Replace("°", "%C2%B0");
            retval = retval.Replace(",", ".");
            retval = HttpUtility.HtmlEncode(retval);
            return retval;
        }
    

        /// <summary>
        /// Writes a VarEnumList with one VarEnum per semicolon-separated entry, so "Off;On" gives
        /// two entries. Entries are written as given, without encoding. TextValues must not be null
        /// because Split runs first, which is why SetTemplateInfo turns null into an empty string
        /// before calling.
        /// </summary>
        public void WriteEnumTextValue(Utils.StreamWriterIndented sw, String TextValues)
        {
            String[] TextVal;
            TextVal = TextValues.Split(';');

            // Tests the original string and not the split result, because splitting "" still
            // returns one empty element. An empty input therefore yields the self-closed
            // VarEnumList element.
            if (TextValues.Length > 0)
            {
                sw.Write("<VarEnumList>");
                for (int i = 0; i < TextVal.Length; ++i)
                {
                    if (i == TextVal.Length - 1)
                    {
                        sw.Write("<VarEnum>" + TextVal[i] + "</VarEnum>");
                    }
                    else
                    {
                        sw.Write("<VarEnum>" + TextVal[i] + "</VarEnum>");
                    }
                }
                sw.Write("</VarEnumList>");
            }
            else
            {
                sw.Write("<VarEnumList/>");
            }
        }


        /// <summary>
        /// Builds the menu path of a parameter from the root down. Starting at parentID, it scans
        /// MenuList for the entry with that MenuID, records its Description, moves to that entry's
        /// ParentID and rescans, stopping when the ID reaches 1. Every ID on the chain must be
        /// present in MenuList. Example: parentID 7, where menu 7 sits under menu 3 and menu 3 sits
        /// under 1, gives the descriptions of 3 then 7. A parentID of 1 gives an empty list. vGroup
        /// is cleared and refilled in place and also returned.
        /// </summary>
        public StringCollection getFullGroup(MCXShapeData mcxdata, StringCollection vGroup, String label, int parentID)
        {
            //********   Get Groups    ********
            int savePID = parentID;
            int i = 0;
            StringCollection TMP = new StringCollection();
            vGroup.Clear();
            while (savePID != 1)
            {
                if (mcxdata.MenuList[i].MenuID == savePID)
                {
                    savePID = mcxdata.MenuList[i].ParentID;
                    TMP.Add((String)(mcxdata.MenuList[i].Description));
                    i = 0;
                }
                i++;
            }
            // The descriptions were collected leaf first, so they are copied back in reverse to
            // put the top-level menu first.
            for (i = TMP.Count - 1; i >= 0; --i)
            {
                vGroup.Add(TMP[i]);
            }

            return vGroup;
        }

        /// <summary>
        /// Decides whether an optional tag is written at all: only non-null, non-empty text counts.
        /// </summary>
        public bool isTagEnhanced(String sVal)
        {
            if (sVal == null)
                return false;
            if (sVal == "")
                return false;
            return true;
        }

        /// <summary>
        /// Writes one Var element. bitmask UInt32.MaxValue means the variable has no mask, so no
        /// mask or shift tags are written. Any other value writes the mask with its shift. The
        /// scale is 10 to the power of minus Decimals, and the offset is always 0. Optional text
        /// tags are skipped when empty.
        /// </summary>
        public void SetTemplateInfo(Utils.StreamWriterIndented sw, int incrcounter,
            String VariableName,
            int ModbusIndex,
            String Unit,
            String TextEnumValues,
            String vType,
            String label,
            String Description,
            UInt32 bitmask,
            int Decimals,
            String min,
            String max,
            String vDefault,
            int RW,
            String vVisibility,
            int vAccess,
            bool bConst,
            StringCollection vGroup,
            String passstring,
            String AlarGroup,
            en_TypeInformation VarTypeInformation)
        {

            // WriteEnumTextValue splits its input without a null check, so null is mapped to an
            // empty list here.
            if (TextEnumValues == null)
                TextEnumValues = "";

            int bitshift = 0;
            UInt32 tempmask;
            // Mask 0 skips the loop, because shifting 0 never reaches a set bit and the loop would
            // not end. It then leaves a shift of 0.
            if (bitmask != UInt32.MaxValue)
            {
                if (bitmask != 0)
                {
                    // Counts trailing zero bits to find where the masked field starts. Mask
                    // 0x00020000 gives shift 17, and mask 1 gives shift 0.
                    for (tempmask = bitmask; (tempmask & 0x01) == 0x00; tempmask >>= 1)
                    {
                        bitshift++;
                    }
                }
            }

            // Decimals 2 gives a scale of 0.01. Under the en-US culture set by SaveMCXWeb it
            // prints as "0.01".
            double Scale = Math.Pow(10, -Decimals);
            Double Offset = 0;


            //************************************************
            sw.Write("<Var>");
            sw.ChangeIndentLevel(1);


            sw.Write("<VarName>" + VariableName + "</VarName>");
            // The cast writes the enum's number, for example 3 for alarms, rather than its name.
            sw.Write("<VarCat>" + (int)VarTypeInformation + "</VarCat>");
            // Written exactly as passed. Parameter, alarm and status callers have already
            // subtracted 1 from their stored index.
            sw.Write("<VarAddr>" + ModbusIndex + "</VarAddr>");
            if (isTagEnhanced(Unit))
            {
                sw.Write("<VarUnit>" + Unit + "</VarUnit>");
            }
            if (isTagEnhanced(vType))
            {
                sw.Write("<VarType>" + vType + "</VarType>");
            }
            if (isTagEnhanced(label))
            {
                sw.Write("<VarLabel>" + label + "</VarLabel>");
            }
            if (isTagEnhanced(Description))
            {
                sw.Write("<VarDescr>" + Description + "</VarDescr>");
            }
            // Callers that pass 0 instead of UInt32.MaxValue still get VarBitMask 0 and VarShift 0
            // written.
            if (bitmask != UInt32.MaxValue)
            {
                sw.Write("<VarBitMask>" + bitmask.ToString("0") + "</VarBitMask>");
                sw.Write("<VarShift>" + bitshift + "</VarShift>");
            }
            sw.Write("<VarScale>" + Scale + "</VarScale>");
            sw.Write("<VarOffset>" + Offset + "</VarOffset>");
            sw.Write("<VarDecimal>" + Decimals + "</VarDecimal>");
            // Limits are written only when both min and max pass Utils.isNumber. vDefault is not
            // tested and goes through the same translation. Otherwise fixed fallback text is
            // written.
            if (Utils.isNumber(min) && Utils.isNumber(max))
            {
                sw.Write("<VarMax>" + Translate2MCXWeb(max.ToString()) + "</VarMax>");
                sw.Write("<VarMin>" + Translate2MCXWeb(min.ToString()) + "</VarMin>");
                sw.Write("<VarDefault>" + Translate2MCXWeb(vDefault.ToString()) + "</VarDefault>");
            }
            else
            {
                sw.Write("<VarMax>0</VarMax>");
                sw.Write("<VarMin>0,</VarMin>");
                sw.Write("<VarDefault>0,</VarDefault>");
            }
            sw.Write("<VarAccess>" + vAccess + "</VarAccess>");

            // The mapping is inverted: an RW of 0 produces VarRW 1, and any other value, including
            // the 9 used for disabled parameters, produces VarRW 0.
            if (RW == 0)
            {
                sw.Write("<VarRW>1</VarRW>");
            }
            else
            {
                sw.Write("<VarRW>0</VarRW>");
            }
            if (isTagEnhanced(vVisibility))
            {
                sw.Write("<VarVisibility>" + vVisibility + "</VarVisibility>");
            }
            sw.Write("<VarConstant>" + (bConst ? 1 : 0) + "</VarConstant>");
            WriteEnumTextValue(sw, TextEnumValues);

            // A non-empty group path becomes a VarGroupList with the top level first. An empty one
            // is written as a single self-closed VarGroup element instead.
            if (vGroup.Count > 0)
            {
                sw.Write("<VarGroupList>");
                for (int z = 0; z < vGroup.Count; ++z)
                {
                    if (z == vGroup.Count - 1)
                    {
                        sw.Write("<VarGroup>" + vGroup[z] + "</VarGroup>");
                    }
                    else
                    {
                        sw.Write("<VarGroup>" + vGroup[z] + "</VarGroup>");
                    }
                }
                sw.Write("</VarGroupList>");
            }
            else
            {
                sw.Write("<VarGroup/>");
            }


            // Only the alarm callers pass a non-empty value, which carries their output-flag
            // bitmask.
            if (AlarGroup != null && AlarGroup != "")
            {
                sw.Write("<VarAlarmGroup>" + AlarGroup.ToString() + "</VarAlarmGroup>");
            }


            sw.ChangeIndentLevel(-1);
            sw.WriteLine("</Var>");
            ++incrcounter;
        }

        /// <summary>
        /// Writes the whole template and returns 1 on success or -1 if any exception occurs. The
        /// output path is xml alone, or currPath and xml joined with a backslash. The thread
        /// culture is switched to en-US for the duration and restored in the finally block even on
        /// failure.
        /// </summary>
        public int SaveMCXWeb(MCXShapeData mcxdata, 
            String currPath,
            String xml,
            String fileName)
        {
            int mcxIndex = 1;
            // Counts emitted variables across all sections. It starts at 1 and increases only when
            // a Var is written.
            int varCounter = 1;
            if (fileName == "")
                fileName = xml;
            String emptytext = "";
            StringCollection VarGroup = new StringCollection();


            //*******************************************************  
            OrigCultureInfo = Thread.CurrentThread.CurrentCulture;
            // en-US makes doubles such as the scale print with a dot whatever the machine's
            // culture. Passing false ignores user overrides of that culture. The previous culture
            // is kept in OrigCultureInfo, a field that is also used by TranslateParamValToText.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(@"en-US", false);
            //*******************************************************  

            //***********************************************
            //Create File...
            //***********************************************
            String p;
            p = xml;
            if (currPath != string.Empty)
            {
                p = currPath + @"\" + p;
            }

            try
            {
                // The using block closes the writer before the catch returns -1, so a failure
                // partway through still releases the file.
                using (Utils.StreamWriterIndented sw = new Utils.StreamWriterIndented(p))
                {
                    sw.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                    sw.WriteLine("<Template>");
                    sw.ChangeIndentLevel(1);

                    sw.Write("<AppInfo>");
                    sw.ChangeIndentLevel(1);
                    sw.Write("<AppName>" + mcxdata.AppName + "</AppName>");
                    sw.Write("<AppDescr>" + mcxdata.AppDescription + "</AppDescr>");
                    // AppID falls back to AppName when it is missing or empty.
                    if (mcxdata.AppID != null && mcxdata.AppID != "")
                        sw.Write("<AppID>" + mcxdata.AppID + "</AppID>");
                    else
                        sw.Write("<AppID>" + mcxdata.AppName + "</AppID>");

                    sw.Write("<AppVer>" + 0 + "</AppVer>");
                    // A double 1.0 concatenated into a string prints as "1", so the tag reads
                    // TemplateVer 1.
                    sw.Write("<TemplateVer>" + (double)1.0 + "</TemplateVer>");
                    sw.ChangeIndentLevel(-1);

                    sw.WriteLine("</AppInfo>");

                    sw.WriteLine("<VarList>");
                    sw.ChangeIndentLevel(1);

                    //***********************************************
                    //Param
                    //***********************************************
                    mcxIndex = 5;
                    VarGroup.Clear();
                    // Parameters are exported as s16 at ModbusIndex - 1 when their Dependence is
                    // valid for DefineList and their address is not hidden. Level becomes the
                    // access value, and Enabled becomes the constant flag. A disabled parameter
                    // passes RW 9, so it is written as VarRW 0.
                    for (int i = 1; i <= mcxdata.ParamList.Count; ++i)
                    {
                        Parameter tmpParam = mcxdata.ParamList[i - 1];
                        if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, tmpParam.Dependence))
                        {
                            // The hidden-range test uses the stored ModbusIndex, before the 1 is
                            // subtracted for the written address.
                            if (isHiddenVar(tmpParam.ModbusIndex) == true)
                                continue;

                            // Unlike the I/O sections, the group is rebuilt for each parameter
                            // from its own position in the menu tree.
                            VarGroup = getFullGroup(mcxdata, VarGroup, tmpParam.Label, tmpParam.ParentID);
                            //*******************************************************
                            //*******************************************************
                            SetTemplateInfo(sw, varCounter,
                                tmpParam.VariableName,
                                tmpParam.ModbusIndex - 1,
                                tmpParam.Unit,
                                tmpParam.TextValues,
                                "s16",
                                tmpParam.Label,
                                tmpParam.Description,
                                0,
                                tmpParam.Decimals,
                                tmpParam.Min,
                                tmpParam.Max,
                                tmpParam.DefaultValue,
                                tmpParam.Enabled ? tmpParam.RW : 9,
                                "1",
                                tmpParam.Level,
                                tmpParam.Enabled,
                                VarGroup,
                                tmpParam.Level.ToString("0"),
                                "",
                                en_TypeInformation.en_Parameters);
                            //*******************************************************
                            //*******************************************************

                            ++varCounter;
                        }
                    }

                    //***********************************************
                    //Analog Input
                    //***********************************************
                    mcxIndex = 1;
                    // All analog inputs share the fixed group path I/O then AI.
                    VarGroup.Clear();
                    VarGroup.Add("I/O");
                    VarGroup.Add("AI");

                    // AIConfigList must hold at least AvailableAnalogInputNumber entries. Input i
                    // is written at BaseAIIndex + i - 1, so the third input sits at the base plus
                    // 2, with label "AI3".
                    for (int i = 1; i <= mcxdata.AnalogInputInstance.AvailableAnalogInputNumber; ++i)
                    {
                        AnalogInputConfig tmpAI = mcxdata.AnalogInputInstance.AIConfigList[i - 1];
                        String descr = "AI" + i;
                        // An input is skipped when its name is empty or "AI_Not_Used", or when its
                        // TypeCode is "NO".
                        if (tmpAI.VariableName != "" && tmpAI.VariableName != "AI_Not_Used" && tmpAI.TypeCode != "NO")
                        {
                            descr = Utils.GetIODescr(mcxdata.AnalogInputInstance.AIFunctionList, tmpAI.VariableName);
                            //*******************************************************
                            //*******************************************************
                            SetTemplateInfo(sw, varCounter,
                                tmpAI.VariableName,
                                Config.BaseAIIndex + i - 1,
                                emptytext,
                                emptytext,
                                "u16",
                                "AI" + i,
                                descr,
                                0,
                                tmpAI.DecimalNumber,
                                tmpAI.MinValue,
                                tmpAI.MaxValue,
                                "0",
                                1,
                                "1",
                                0,
                                true,
                                VarGroup,
                                "0",
                                "",
                                en_TypeInformation.en_IO);
                            //*******************************************************
                            //*******************************************************

                            ++varCounter;
                        }
                    }

                    //***********************************************
                    //Digital Input
                    //***********************************************
                    mcxIndex = 1;
                    VarGroup.Clear();
                    VarGroup.Add("I/O");
                    VarGroup.Add("DI");

                    // Two-entry enum shared by digital inputs and outputs: value 0 reads Off and
                    // value 1 reads On.
                    String DigClass = "Off;On";
                    // Every digital input is written at the same BaseDIIndex address as a u32.
                    // Each one picks out its own bit through the mask computed below.
                    for (int i = 1; i <= mcxdata.DigitalInputInstance.AvailableDigitalInputNumber; ++i)
                    {
                        DigitalIOConfig tmpDI = mcxdata.DigitalInputInstance.DIConfigList[i - 1];
                        string descr = "DI" + i;
                        if (tmpDI.VariableName != "" && tmpDI.VariableName != "DI_Not_Used")
                        {
                            Int32 t = i - 1;
                            // Bit t % 8 is placed in byte 3 - t / 8, so inputs 1 to 8 use the top
                            // byte. Input 1 (t 0) gives 0x01000000 with shift 24, and input 10 (t
                            // 9) gives 0x00020000 with shift 17.
                            t = (((1 << (t % 8)) << (8 * (3 - (t / 8)))));
                            descr = Utils.GetIODescr(mcxdata.DigitalInputInstance.DIFunctionList, tmpDI.VariableName);

                            //*******************************************************
                            //*******************************************************
                            SetTemplateInfo(sw, varCounter,
                                tmpDI.VariableName,
                                Config.BaseDIIndex,
                                emptytext,
                                DigClass,
                                "u32",
                                "DI" + i,
                                descr,
                                (UInt32)t,
                                0,
                                "0",
                                "1",
                                "0",
                                1,
                                "1",
                                0,
                                true,
                                VarGroup,
                                "0",
                                "",
                                en_TypeInformation.en_IO);
                            //*******************************************************
                            //*******************************************************

                            ++varCounter;
                        }
                    }

                    //***********************************************
                    //Digital Output
                    //***********************************************
                    VarGroup.Clear();
                    VarGroup.Add("I/O");
                    VarGroup.Add("DO");

                    // Digital outputs follow the same scheme as the inputs, sharing BaseDOIndex
                    // and taking their bit from the same formula.
                    for (int i = 1; i <= mcxdata.DigitalOutputInstance.AvailableDigitalOutputNumber; ++i)
                    {
                        DigitalIOConfig tmpDO = mcxdata.DigitalOutputInstance.DOConfigList[i - 1];
                        string descr = "DO" + i;
                        if (tmpDO.VariableName != "" && tmpDO.VariableName != "DO_Not_Used")
                        {
                            Int32 t = i - 1;
                            t = (((1 << (t % 8)) << (8 * (3 - (t / 8)))));
                            descr = Utils.GetIODescr(mcxdata.DigitalOutputInstance.DOFunctionList, tmpDO.VariableName);
                            //*******************************************************
                            //*******************************************************
                            SetTemplateInfo(sw, varCounter,
                                tmpDO.VariableName,
                                Config.BaseDOIndex,
                                emptytext,
                                DigClass,
                                "u32",
                                "DO" + i,
                                descr,
                                (UInt32)t,
                                0,
                                "0",
                                "1",
                                "0",
                                1,
                                "1",
                                0,
                                true,
                                VarGroup,
                                "0",
                                "",
                                en_TypeInformation.en_IO);
                            //*******************************************************
                            //*******************************************************

                            ++varCounter;
                        }

                    }

                    //***********************************************
                    //Analog Output
                    //***********************************************
                    mcxIndex = 1;
                    VarGroup.Clear();
                    VarGroup.Add("I/O");
                    VarGroup.Add("AO");

                    // Analog output i is written at BaseAOIndex + i - 1 with no decimals. Min, max
                    // and default are all "0", which pass the number check, so they are written as
                    // 0. Unlike inputs, outputs have no TypeCode check.
                    for (int i = 1; i <= mcxdata.AnalogOutputInstance.AvailableAnalogOutputNumber; ++i)
                    {
                        AnalogOutputConfig tmpAO = mcxdata.AnalogOutputInstance.AOConfigList[i - 1];
                        String descr = "AO" + i;
                        if (tmpAO.VariableName != "" && tmpAO.VariableName != "AO_Not_Used")
                        {
                            descr = Utils.GetIODescr(mcxdata.AnalogOutputInstance.AOFunctionList, tmpAO.VariableName);
                            //*******************************************************
                            //*******************************************************
                            SetTemplateInfo(sw, varCounter,
                                tmpAO.VariableName,
                                Config.BaseAOIndex + i - 1,
                                emptytext,
                                emptytext,
                                "u16",
                                "AO" + i,
                                descr,
                                0,
                                0,
                                "0",
                                "0",
                                "0",
                                1,
                                "1",
                                0,
                                true,
                                VarGroup,
                                "0",
                                "",
                                en_TypeInformation.en_IO);
                            //*******************************************************
                            //*******************************************************

                            ++varCounter;
                        }
                    }


                    //***********************************************
                    //Alarm
                    //***********************************************
                    int minModbusIndex = 0;
                    // Finds the smallest ModbusIndex among alarms with a valid Dependence, using 0
                    // to mean "not found yet". Packed mode pairs alarm registers into 32-bit words
                    // counted from this index.
                    for (int i = 0; i < mcxdata.AlarmList.Count; i++)
                    {
                        Alarm a = mcxdata.AlarmList[i];
                        if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, a.Dependence))
                        {
                            if (minModbusIndex == 0)
                                minModbusIndex = a.ModbusIndex;
                            else
                                if (a.ModbusIndex < minModbusIndex)
                                minModbusIndex = a.ModbusIndex;
                        }
                    }
                    int save_mcxIndex = mcxIndex;
                    int alarmMask = 0;
                    VarGroup.Clear();
                    VarGroup.Add("Alarm");
                    // In packed mode every alarm with a valid Dependence is exported, without the
                    // AlarmEnabled or hidden checks, and each alarm selects a single bit inside a
                    // 32-bit word.
                    if (Config.ExportAlarmsAsPackedArray)
                    {
                        int smax = mcxdata.AlarmList.Count;
                        for (int i = 1; i <= smax; ++i)
                        {
                            Alarm ALD1 = mcxdata.AlarmList[i - 1];
                            if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, ALD1.Dependence))
                            {
                                Int32 VarNumValue;
                                // A VarMask that does not parse leaves 0, which selects bit 0 or
                                // bit 16.
                                int.TryParse(ALD1.VarMask, out VarNumValue);
                                int VarModbusIndex;
                                // An even offset from the minimum keeps the alarm's own index and
                                // uses the high half (VarMask + 16). An odd offset borrows the
                                // previous index and uses the low half. With a minimum of 200 and
                                // VarMask 3, alarm 200 gets mask 1 << 19 and alarm 201 gets
                                // register 200 with mask 8.
                                if ((ALD1.ModbusIndex - minModbusIndex )% 2 == 0)
                                {
                                    VarModbusIndex = ALD1.ModbusIndex;
                                    VarNumValue = (1 << (VarNumValue + 16));
                                }
                                else
                                {
                                    VarModbusIndex = ALD1.ModbusIndex - 1;
                                    VarNumValue = (1 << VarNumValue);
                                }

                                // Output flags: Buzzer 1, WarningRele 2, AlarmRele 4,
                                // ActiveWithUnitOff 8. Buzzer plus AlarmRele gives 5, which is
                                // written as VarAlarmGroup in general numeric format.
                                int tempMask = 0;
                                if (ALD1.Buzzer == true)
                                    tempMask = 1;
                                if (ALD1.WarningRele == true)
                                    tempMask += 1 << 1;
                                if (ALD1.AlarmRele == true)
                                    tempMask += 1 << 2;
                                if (ALD1.ActiveWithUnitOff == true)
                                    tempMask += 1 << 3;
                                alarmMask = tempMask;
                                SetTemplateInfo(sw, varCounter,
                                    ALD1.VariableName,
                                    VarModbusIndex - 1,
                                    emptytext,
                                    emptytext,
                                    "u32",
                                    ALD1.Label,
                                    ALD1.Description,
                                    (UInt32)VarNumValue,
                                    0,
                                    "0",
                                    "0",
                                    "0",
                                    1,
                                    "1",
                                    0,
                                    true,
                                    VarGroup,
                                    "0",
                                    alarmMask.ToString(""),
                                    en_TypeInformation.en_Alarm);
                                varCounter++;
                            }
                        }
                    }
                    else
                    {

                        // In unpacked mode an alarm is exported only when its Dependence is valid,
                        // AlarmEnabled is exactly "1" and its index is not hidden. It is written
                        // at its own index minus 1, with UInt32.MaxValue so that no mask tags
                        // appear. The flag mask is computed for every alarm but written only for
                        // those exported.
                        for (int i = 0; i < mcxdata.AlarmList.Count; ++i)
                        {
                            Alarm ALD1 = mcxdata.AlarmList[i];
                            int tempMask = 0;
                            if (ALD1.Buzzer == true)
                                tempMask = 1;

                            if (ALD1.WarningRele == true)
                                tempMask += 1 << 1;

                            if (ALD1.AlarmRele == true)
                                tempMask += 1 << 2;

                            if (ALD1.ActiveWithUnitOff == true)
                                tempMask += 1 << 3;
                            alarmMask = tempMask;

                            if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, ALD1.Dependence))
                                if (ALD1.AlarmEnabled == "1")
                                    if (isHiddenVar(ALD1.ModbusIndex) == false)
                                    {
                                        SetTemplateInfo(sw, varCounter,
                                            ALD1.VariableName,
                                            ALD1.ModbusIndex - 1,
                                            emptytext,
                                            emptytext,
                                            "u32",
                                            ALD1.Label,
                                            ALD1.Description,
                                            UInt32.MaxValue,
                                            0,
                                            "0",
                                            "0",
                                            "0",
                                            1,
                                            "1",
                                            0,
                                            true,
                                            VarGroup,
                                            "0",
                                            alarmMask.ToString(""),
                                            en_TypeInformation.en_Alarm);
                                        varCounter++;
                                    }
                        }
                    }


                    //***********************************************
                    //*********** STATUS VARS ***********************
                    //***********************************************
                    if (Config.StatusVars.Count > 0)
                    {
                        // Each status var with a valid Dependence is exported at ModbusIndex - 1,
                        // and its own RW value is passed straight through.
                        mcxIndex++;
                        String tempVarName = "";
                        String tempDescr = "";
                        VarGroup.Clear();
                        VarGroup.Add("STV");
                        for (int i = 1; i <= Config.StatusVars.Count; ++i)
                        {
                            if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, Config.StatusVars[i - 1].Dependence))
                            {
                                // The group is replaced for each item with "Status Var" followed
                                // by its GroupDescription, which overrides the group set just
                                // before the loop.
                                VarGroup.Clear();
                                VarGroup.Add("Status Var");
                                // Without a VariableName, the name becomes the group description
                                // plus a three-digit position, so group "Temp" at position 7 gives
                                // "Temp_007".
                                if (Config.StatusVars[i - 1].VariableName != null && Config.StatusVars[i - 1].VariableName != "")
                                    tempVarName = Config.StatusVars[i - 1].VariableName;
                                else
                                    tempVarName = Config.StatusVars[i - 1].GroupDescription + "_" + i.ToString("000");

                                tempDescr = Config.StatusVars[i - 1].GroupDescription;
                                VarGroup.Add(tempDescr);

                                String VLabel;
                                // Without a label, the label becomes "ST" plus the one-based
                                // position, for example "ST7".
                                if (Config.StatusVars[i - 1].Label == null || Config.StatusVars[i - 1].Label == "")
                                    VLabel = "ST" + i.ToString();
                                else
                                    VLabel = Config.StatusVars[i - 1].Label;


                                //*******************************************************
                                //*******************************************************
                                SetTemplateInfo(sw, varCounter,
                                    tempVarName,
                                    Config.StatusVars[i - 1].ModbusIndex - 1,
                                    Config.StatusVars[i - 1].Unit,
                                    Config.StatusVars[i - 1].TextValues,
                                    Config.StatusVars[i - 1].VarType,
                                    VLabel,
                                    Config.StatusVars[i - 1].Description,
                                    0,
                                    Config.StatusVars[i - 1].Decimals,
                                    Config.StatusVars[i - 1].Min,
                                    Config.StatusVars[i - 1].Max,
                                    Config.StatusVars[i - 1].DefaultValue,
                                    Config.StatusVars[i - 1].RW,
                                    "1",
                                    0,
                                    false,
                                    VarGroup,
                                    "0",
                                    "",
                                    en_TypeInformation.en_StatusVar);
                                //*******************************************************
                                //*******************************************************

                                ++varCounter;


                            }
                        }
                    }
                    mcxIndex = save_mcxIndex;
                    mcxIndex++;

                    sw.ChangeIndentLevel(-1);
                    sw.WriteLine("</VarList>");

                    sw.ChangeIndentLevel(-1);
                    sw.WriteLine("</Template>");
                }   // using
            }
            catch (Exception)
            {
                // Any exception while writing, including failure to open the file, is reported
                // only as -1.
                return -1;
            }
            finally
            {
                // Restores the caller's culture on success and on failure alike.
                Thread.CurrentThread.CurrentCulture = OrigCultureInfo;
            }
            return 1;


        }


        /// <summary>
        /// Returns true when a lies in the half-open range [address, address + count) of any
        /// HideVars entry. An empty HideVars list hides nothing.
        /// </summary>
        private Boolean isHiddenVar(int a)
        {
            for (int i = 0; i < Config.HideVars.Count; ++i)
            {
                if (a >= Config.HideVars[i].address && a < (Config.HideVars[i].address + Config.HideVars[i].count))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Culture in effect before SaveMCXWeb switched to en-US. It is set only by SaveMCXWeb, so
        /// anything reading it must run after that call.
        /// </summary>
        private CultureInfo OrigCultureInfo;
        /// <summary>
        /// Finds the decimal separator of OrigCultureInfo by formatting 2.3 and taking the
        /// character at position 1, for example "," under a culture that writes 2,3. It turns dots
        /// into that separator and then removes every separator, so "12.5" becomes "125" either
        /// way. The current culture is swapped only for the lookup and then put back.
        /// </summary>
        private String TranslateParamValToText(String s)
        {
            CultureInfo OldCultureInfo = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = OrigCultureInfo;
            string sep = (2.3).ToString().Substring(1, 1);
            s = s.Replace(".", sep);

            s = s.Replace(sep, "");

            Thread.CurrentThread.CurrentCulture = OldCultureInfo;
            return s;
        }

        public bool TranslatePaScale = false;
        public bool Pack = false;
    }
}
