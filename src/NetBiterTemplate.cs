/*
 * Generates an XML controller template that describes Modbus holding-register and coil points for
 * analog and digital I/O, parameters, alarms and extra status variables. It also writes a small C
 * array listing the register addresses that are read as 32-bit values. SaveToXml walks the I/O
 * configurations, the parameter list, the alarm list and Config.StatusVars in that order, writing
 * groups of points and splitting a section when its registers spread too far. Each group feeds a
 * TCacheEntry that tracks its register range; these are collected in order and written afterwards
 * as the Cache block, whose positions are the cache ids the points already reference. Alarm group
 * ids are remembered per alarm so the event section can mirror them. The thread culture is forced
 * to en-US for the whole run and restored afterwards, while TranslateParamValToText briefly
 * borrows the saved culture.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using System.Globalization;
using System.Threading;



namespace MCXShape
{
    /// <summary>
    /// Holds the export settings and produces both output files in one SaveToXml call;
    /// OrigCultureInfo is instance state shared between SaveToXml and TranslateParamValToText
    /// during that call.
    /// </summary>
    public class NetBiterTemplate
    {

        /// <summary>
        /// Settings that decide register addresses, which alarm layout is exported and which extra
        /// points are added; the defaults below apply when the caller changes nothing.
        /// </summary>
        public class NetBiterTemplateConfig {
            // most #define
            public int BaseParamIndex       = 8192;
            /// <summary>
            /// Used only by the packed alarm layout: alarms after the first 88 list entries are
            /// addressed from BaseAlarmIndex + 1 upwards.
            /// </summary>
            public int BaseAlarmIndex       = 12288;
            public int IOValueBaseIndex     = 61440;
            public int VIOBaseIndex         = 62720;
            /// <summary>
            /// Digital inputs are read as one U32 at BaseDIIndex + 1 with one bit mask per input;
            /// the base value itself becomes the first element of the C address list.
            /// </summary>
            public int BaseDIIndex          = 9728;
            /// <summary>
            /// Digital outputs use the same layout as the inputs: one U32 at BaseDOIndex + 1, and
            /// the base value is the second element of the C list.
            /// </summary>
            public int BaseDOIndex          = 9730;
            /// <summary>
            /// Analog input i (1-based) is read at BaseAIIndex + i, so with the default AI1 is at
            /// 9733.
            /// </summary>
            public int BaseAIIndex          = 9732;
            /// <summary>
            /// Analog output i (1-based) is read at BaseAOIndex + i.
            /// </summary>
            public int BaseAOIndex          = 9748;
            

            /// <summary>
            /// Checked before the packed flag, so when both are set the coil layout wins; it also
            /// makes alarm events reference points by alarm list position instead of by
            /// visible-alarm count.
            /// </summary>
            public bool ExportAlarmsAsCoil = false;
            /// <summary>
            /// Packs 32 alarms into each pair of 16-bit holding registers read as one U32, with a
            /// mask selecting each alarm's bit.
            /// </summary>
            public bool ExportAlarmsAsPackedArray = false;
            /// <summary>
            /// Chooses the bit order of packed alarm masks: when set, alarm n uses plain bit n of
            /// the U32; when clear, it uses the byte-swapped order that the digital I/O masks also
            /// use.
            /// </summary>
            public bool ExportAlarmsAsPackedArrayRBit = false;

            /// <summary>
            /// Timeout written for every parameter cache entry; all other cache entries keep the
            /// TCacheEntry default of 2.
            /// </summary>
            public int iParamTimeout = 10;
            
            /// <summary>
            /// Extra points written after the alarms and grouped by their GroupDescription; those
            /// typed S32 or U32 also add their address to the C list.
            /// </summary>
            public List<TParameter_ex> StatusVars = new List<TParameter_ex>();

            /// <summary>
            /// Decimals applied to every analog output: 0 writes no Calculate element, while 2
            /// writes scaling 100 with 2 decimals.
            /// </summary>
            public int DecimalsOnAO = 0;

            /// <summary>
            /// Register ranges left out of the Parameters groups only; alarms and status variables
            /// do not consult this list.
            /// </summary>
            public List<THideVar> HideVars = new List<THideVar>();

            public List<TExportedVar> LonWorksExport = new List<TExportedVar>();
        }        

        /// <summary>
        /// Half-open register range [address, address + count); a count of 0 or less hides nothing.
        /// For example, address 500 with count 3 hides 500, 501 and 502.
        /// </summary>
        public class THideVar
        {
            public int address;
            public int count;
        }

        public class TExportedVar {
            public string VariableName;
        }

        /// <summary>
        /// Culture in force when SaveToXml started; SaveToXml restores it in its finally block and
        /// TranslateParamValToText borrows it. It stays null until SaveToXml has run.
        /// </summary>
        private CultureInfo OrigCultureInfo;

        public NetBiterTemplateConfig Config = new NetBiterTemplateConfig();
        /// <summary>
        /// When set, parameters and status variables with unit "Pa" get scaling 0.1 and 0 decimals
        /// instead of the power of ten derived from their decimals.
        /// </summary>
        public bool TranslatePaScale = false;

        /// <summary>
        /// Copied to the XML writer's PackSize before anything is written.
        /// </summary>
        public bool Pack = false;

        /// <summary>
        /// Escapes text used for names, enum labels and messages. '%' becomes "%25" before the
        /// degree sign becomes "%C2%B0", so the '%' signs added for the degree sign are not escaped
        /// again; HtmlEncode then escapes &amp;, &lt;, &gt; and quotes. For example, "50% &lt;x&gt;
        /// °C" becomes "50%25 &amp;lt;x&amp;gt; %C2%B0C".
        /// </summary>
        public string Translate2NetBiter( string txt )
        {
            string s = txt;

            s = s.Replace("%","%25");
            s = s.Replace("\u00B0", "%C2%B0");
            s = HttpUtility.HtmlEncode(s);

            return s;
        }


        /// <summary>
        /// Writes the XML template to xml and the C address list, each into its own subfolder of
        /// currPath when currPath is not empty. Returns 1 on success and -1 when the C file cannot
        /// be created or anything throws. fileName supplies the template name and falls back to xml
        /// when empty; its last four characters are dropped, so a name shorter than four characters
        /// ends in -1.
        /// </summary>
        public int SaveToXml(MCXShapeData mcxdata, string currPath , string xml , string fileName) 
        {
            // Collects one TCacheEntry per written group, in output order; an entry's position + 1
            // becomes its CacheEntry id, which the points reference through their cache attribute.
            List<TCacheEntry> CacheList = new List<TCacheEntry>();
            TCacheEntry CurrCache;
            // Point numbering restarts at 1 for each I/O group; parameters, alarms and status
            // variables are numbered by their own counters or list positions.
            int PointId = 1;
            // Every Group and EventGroup is written with this same uid value.
            int TmpUID = 1000;

            if(fileName == "")
                fileName = xml;

            // Forcing en-US makes numbers concatenated into the XML, such as the Pa scaling 0.1,
            // use '.' as the decimal separator whatever the user's culture; the outer finally
            // block restores the saved culture even when the export fails.
            OrigCultureInfo = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US", false);

            String NetBiterPath = xml;
            String CanModbusGatewayPath = "AGF_ADDRESS.c";
            // With an empty currPath, both files are created with their bare names, relative to
            // the working directory.
            if (currPath != string.Empty)
            {
                NetBiterPath = currPath + "\\NetBiter\\" + NetBiterPath;
                CanModbusGatewayPath = currPath + "\\CAN_RS485\\" + CanModbusGatewayPath;
            }

            try
            {
                Utils.StreamWriterIndented NetBiterSW = new Utils.StreamWriterIndented(NetBiterPath);

                try
                {
                    StreamWriter textSW = File.CreateText(CanModbusGatewayPath);

                    if (textSW == null)
                        return -1;


                    NetBiterSW.PackSize = Pack;

                    // write the file .c to use in canmodbusgateway
                    textSW.WriteLine("// modbus address using 32bit");
                    textSW.WriteLine("// copy this in canmodbusgateway directory");
                    textSW.Write("int modbus_float[] = {");

                    // The name attribute drops the last four characters of fileName, so
                    // "plant.xml" gives name="plant".
                    NetBiterSW.WriteLine("<ControllerTemplate uid=\"20\" version=\"1.0\" encoding=\"UTF-8\" name=\"" + fileName.Substring(0, fileName.Length - 4) + "\">");
                    NetBiterSW.ChangeIndentLevel(+1);




                    // Ends as the register of the first alarm whose dependence holds, or 0 if none
                    // does; the packed alarm layout uses it as the base of its first register
                    // pairs.
                    Int32 alarmindex = 0;
                    for (int i = 0; i < mcxdata.AlarmList.Count; i++)
                    {
                        Alarm CurrAlarm = mcxdata.AlarmList[i];

                        Boolean VisibleOnDependence = UsefulFunctions.IsValidForDependence(mcxdata.DefineList, CurrAlarm.Dependence);
                        if (VisibleOnDependence && alarmindex == 0)
                            alarmindex = CurrAlarm.ModbusIndex;
                    }


                    #region // AI

                    // The I/O groups have fixed ids 1 to 4 and their points use cache ids 1 to 4.
                    // This holds because exactly these four cache entries are added to CacheList
                    // first, in the same order.
                    NetBiterSW.WriteLine("<Group id=\"1\" uid=\"" + TmpUID + "\" name=\"I/O - AI\">");
                    NetBiterSW.ChangeIndentLevel(+1);

                    PointId = 1;
                    CurrCache = new TCacheEntry();
                    for (int i = 1; i <= mcxdata.AnalogInputInstance.AvailableAnalogInputNumber; i++)
                    {
                        AnalogInputConfig ConfigAICurrent;
                        ConfigAICurrent = mcxdata.AnalogInputInstance.AIConfigList[i - 1];

                        String Descr = "AI" + i;

                        // An input with no variable or with type "NO" gets no point at all, so
                        // point ids stay consecutive but then no longer equal the input number.
                        if (ConfigAICurrent.VariableName != "" && ConfigAICurrent.TypeCode != "NO")
                            Descr = Utils.GetIODescr(mcxdata.AnalogInputInstance.AIFunctionList, ConfigAICurrent.VariableName);

                        if (ConfigAICurrent.VariableName != "" && ConfigAICurrent.TypeCode != "NO")
                        {
                            NetBiterSW.WriteLine("<Point " + 
                                    "id=\"" + PointId++ + 
                                    "\" name=\"" + Translate2NetBiter(Descr) + 
                                    "\" cache=\"" + 1 + "\">");
                            NetBiterSW.ChangeIndentLevel(+1);

                            NetBiterSW.WriteLine("<Type>ShowValue</Type>");
                            NetBiterSW.WriteLine("<Address index=\"" + (Config.BaseAIIndex + i) + "\" type=\"Holding\" format=\"S16\"/>");
                            // Raw register values carry DecimalNumber implied decimals: 2 gives
                            // scaling="100" decimals="2", and 0 gives scaling 1.
                            NetBiterSW.WriteLine("<Calculate scaling=\"" + (Int32)Math.Pow(10, ConfigAICurrent.DecimalNumber) + "\" decimals=\"" + ConfigAICurrent.DecimalNumber + "\"/>");

                            NetBiterSW.ChangeIndentLevel(-1);
                            NetBiterSW.WriteLine("</Point>");

                            // Each written input widens the AI cache range; if no input is
                            // written, the entry stays empty and is left out of the Cache block
                            // later.
                            CurrCache.AddRegister(Config.BaseAIIndex + i);
                            CurrCache.increaseCounter(1);
                        }

                    }
                    CacheList.Add(CurrCache);

                    NetBiterSW.ChangeIndentLevel(-1);
                    NetBiterSW.WriteLine("</Group>");
                    #endregion

                    #region // DI
                    NetBiterSW.WriteLine("<Group id=\"2\" uid=\"" + TmpUID + "\" name=\"I/O - DI\">");
                    NetBiterSW.ChangeIndentLevel(+1);

                    PointId = 1;
                    CurrCache = new TCacheEntry();
                    for (int i = 1; i <= mcxdata.DigitalInputInstance.AvailableDigitalInputNumber; i++)
                    {
                        DigitalIOConfig DICurrent;

                        DICurrent = mcxdata.DigitalInputInstance.DIConfigList[i - 1];

                        String Descr = "DI" + i;

                        // An empty name or "DI_Not_Used" skips the input in both the description
                        // lookup and the point output.
                        if (DICurrent.VariableName != "" && DICurrent.VariableName != "DI_Not_Used")
                            Descr = Utils.GetIODescr(mcxdata.DigitalInputInstance.DIFunctionList, DICurrent.VariableName);

                        if (DICurrent.VariableName != "" && DICurrent.VariableName != "DI_Not_Used")
                        {
                            NetBiterSW.WriteLine("<Point id=\"" + PointId++ + "\" name=\"" + Translate2NetBiter(Descr) + "\" cache=\"" + 2 + "\">");
                            NetBiterSW.ChangeIndentLevel(+1);

                            NetBiterSW.WriteLine("<Type>ShowValue</Type>");
                            // All digital inputs share the U32 at BaseDIIndex + 1; the mask built
                            // below selects each input's bit.
                            NetBiterSW.WriteLine("<Address index=\"" + (Config.BaseDIIndex + 1) + "\" type=\"Holding\" format=\"U32\"/>");

                            // The bit within a byte is (i-1)%8, and bytes are counted from the
                            // most significant end, so input 1 sits in the top byte. DI1 gives
                            // 0x01000000, DI10 gives (1<<1)<<16 = 0x00020000 and DI25 gives
                            // 0x00000001. The formula covers inputs 1 to 32, the width of one U32.
                            int mask = i - 1;
                            mask = (1 << (mask % 8)) << (8 * (3 - mask / 8));

                            NetBiterSW.WriteLine("<Calculate mask=\"0x" + mask.ToString("X8") + "\"/>");

                            NetBiterSW.ChangeIndentLevel(-1);
                            NetBiterSW.WriteLine("</Point>");

                            // The cache spans both 16-bit halves of the U32, BaseDIIndex + 1 and +
                            // 2, so its length is 2 as soon as any input is written.
                            CurrCache.AddRegister(Config.BaseDIIndex + 1);
                            CurrCache.AddRegister(Config.BaseDIIndex + 2);
                        }

                    }
                    // The base address is written even when no digital input produced a point; as
                    // the first array element it carries no leading comma.
                    textSW.Write(Config.BaseDIIndex);

                    CurrCache.increaseCounter(2);
                    CacheList.Add(CurrCache);

                    NetBiterSW.ChangeIndentLevel(-1);
                    NetBiterSW.WriteLine("</Group>");
                    #endregion



                    #region // DO

                    NetBiterSW.WriteLine("<Group id=\"3\" uid=\"" + TmpUID + "\" name=\"I/O - DO\">");
                    NetBiterSW.ChangeIndentLevel(+1);


                    PointId = 1;
                    CurrCache = new TCacheEntry();
                    for (int i = 1; i <= mcxdata.DigitalOutputInstance.AvailableDigitalOutputNumber; i++)
                    {
                        DigitalIOConfig DOCurrent;

                        DOCurrent = mcxdata.DigitalOutputInstance.DOConfigList[i - 1];

                        String Descr = "DO" + i;

                        if (DOCurrent.VariableName != "" && DOCurrent.VariableName != "DO_Not_Used")
                            Descr = Utils.GetIODescr(mcxdata.DigitalOutputInstance.DOFunctionList, DOCurrent.VariableName);

                        if (DOCurrent.VariableName != "" && DOCurrent.VariableName != "DO_Not_Used")
                        {
                            NetBiterSW.WriteLine("<Point id=\"" + PointId++ + "\" name=\"" + Translate2NetBiter(Descr) + "\" cache=\"" + 3 + "\">");
                            NetBiterSW.ChangeIndentLevel(+1);

                            NetBiterSW.WriteLine("<Type>ShowValue</Type>");

                            // Same layout as the inputs: all outputs share the U32 at BaseDOIndex
                            // + 1, with masks built by the same byte-swapped formula.
                            NetBiterSW.WriteLine("<Address index=\"" + (Config.BaseDOIndex + 1) + "\" type=\"Holding\" format=\"U32\"/>");

                            int mask = i - 1;
                            mask = (1 << (mask % 8)) << (8 * (3 - mask / 8));

                            NetBiterSW.WriteLine("<Calculate mask=\"0x" + mask.ToString("X8") + "\"/>");

                            NetBiterSW.ChangeIndentLevel(-1);
                            NetBiterSW.WriteLine("</Point>");

                            CurrCache.AddRegister(Config.BaseDOIndex + 1);
                            CurrCache.AddRegister(Config.BaseDOIndex + 2);

                        }

                    }
                    // Every element after the first is written with a leading comma, keeping the C
                    // initializer list well formed.
                    textSW.Write("," + Config.BaseDOIndex);
                    CurrCache.increaseCounter(2);
                    CacheList.Add(CurrCache);

                    NetBiterSW.ChangeIndentLevel(-1);
                    NetBiterSW.WriteLine("</Group>");
                    #endregion


                    #region // AO
                    NetBiterSW.WriteLine("<Group id=\"4\" uid=\"" + TmpUID + "\" name=\"I/O - AO\">");
                    NetBiterSW.ChangeIndentLevel(+1);

                    PointId = 1;
                    CurrCache = new TCacheEntry();
                    for (int i = 1; i <= mcxdata.AnalogOutputInstance.AvailableAnalogOutputNumber; i++)
                    {
                        AnalogOutputConfig AOCurrent;

                        AOCurrent = mcxdata.AnalogOutputInstance.AOConfigList[i - 1];

                        String Descr = "AO" + i;

                        if (AOCurrent.VariableName != "" && AOCurrent.VariableName != "AO_Not_Used")
                            Descr = Utils.GetIODescr(mcxdata.AnalogOutputInstance.AOFunctionList, AOCurrent.VariableName);

                        // An empty name or "AO_Not_Used" skips the output.
                        if (AOCurrent.VariableName != "" && AOCurrent.VariableName != "AO_Not_Used")
                        {
                            NetBiterSW.WriteLine("<Point id=\"" + PointId++ + "\" name=\"" + Translate2NetBiter(Descr) + "\" cache=\"" + 4 + "\">");
                            NetBiterSW.ChangeIndentLevel(+1);

                            NetBiterSW.WriteLine("<Type>ShowValue</Type>");
                            NetBiterSW.WriteLine("<Address index=\"" + (Config.BaseAOIndex + i) + "\" type=\"Holding\" format=\"S16\"/>");

                            // Without DecimalsOnAO the point has no Calculate element, so the
                            // register value is shown unscaled.
                            if (Config.DecimalsOnAO != 0)
                                NetBiterSW.WriteLine("<Calculate scaling=\"" + (Int32)Math.Pow(10, Config.DecimalsOnAO) + "\" decimals=\"" + Config.DecimalsOnAO + "\"/>");

                            NetBiterSW.ChangeIndentLevel(-1);
                            NetBiterSW.WriteLine("</Point>");

                            CurrCache.AddRegister(Config.BaseAOIndex + i);
                            CurrCache.increaseCounter(1);

                        }

                    }
                    CacheList.Add(CurrCache);

                    NetBiterSW.ChangeIndentLevel(-1);
                    NetBiterSW.WriteLine("</Group>");
                    #endregion

                    #region // Params

                    // Group ids from 5 upwards are assigned as groups open; currGroupId always
                    // holds the id of the group currently open, and later sections continue
                    // numbering from it.
                    int currGroupId = 5;
                    NetBiterSW.WriteLine("<Group id=\"" + currGroupId + "\" uid=\"" + TmpUID + "\" name=\"Parameters\">");
                    NetBiterSW.ChangeIndentLevel(+1);

                    CurrCache = new TCacheEntry();
                    CurrCache.setCacheTimeout(Config.iParamTimeout);

                    // Counts every written parameter across all parameter groups, so point ids do
                    // not restart when a group is split.
                    int countPoint = 0;
                    for (int i = 1; i <= mcxdata.ParamList.Count; i++)
                    {

                        Parameter CurrParam;
                        CurrParam = mcxdata.ParamList[i - 1];

                        Boolean VisibleOnDependence = UsefulFunctions.IsValidForDependence(mcxdata.DefineList, CurrParam.Dependence);

                        // A parameter is written only when its dependence holds and its register
                        // lies outside every HideVars range.
                        if (VisibleOnDependence && !isHiddenVar(CurrParam.ModbusIndex))
                        {
                            ++countPoint;

                            // A new group and cache start when this register is 50 or more above
                            // the current cache's first register, keeping each cache read within a
                            // 50-register span. With a group starting at 8200, a parameter at 8249
                            // still fits, but 8250 opens "Parameters - G2" (id 6, and 6 - 4 = 2).
                            // FirstRegister > 0 keeps an empty cache from splitting.
                            if (CurrCache.FirstRegister > 0 && CurrParam.ModbusIndex - CurrCache.FirstRegister >= 50)
                            {
                                // The finished cache is stored before the new group opens, so
                                // CacheList.Count + 1 below already names the new cache.
                                CacheList.Add(CurrCache);

                                NetBiterSW.ChangeIndentLevel(-1);
                                NetBiterSW.WriteLine("</Group>");

                                ++currGroupId;
                                NetBiterSW.WriteLine("<Group id=\"" + currGroupId + "\" uid=\"" + TmpUID + "\" name=\"Parameters - G" + (currGroupId - 4) + "\">");
                                NetBiterSW.ChangeIndentLevel(+1);

                                CurrCache = new TCacheEntry();
                                CurrCache.setCacheTimeout(Config.iParamTimeout);
                            }
	                        

                            NetBiterSW.WriteLine("<Point " +
                                    "id=\"" + (countPoint) + "\" name=\"" + Translate2NetBiter(CurrParam.Description) + "\" " +
                                    "cache=\"" + (CacheList.Count+1) + "\">");
                            NetBiterSW.ChangeIndentLevel(+1);

                            // Read-only (RW == 1) or disabled parameters become Show types and the
                            // rest become Set types; a non-empty TextValues picks the Enum
                            // variant, so a writable parameter with "Off;On" becomes SetEnum.
                            if (CurrParam.RW == 1 || CurrParam.Enabled == false )
                            {
                                if (CurrParam.TextValues.Length > 0)
                                {
                                    NetBiterSW.WriteLine("<Type>ShowEnum</Type>");
                                }
                                else
                                    NetBiterSW.WriteLine("<Type>ShowValue</Type>");
                            }
                            else
                            {
                                if (CurrParam.TextValues.Length > 0)
                                {
                                    NetBiterSW.WriteLine("<Type>SetEnum</Type>");
                                }
                                else
                                    NetBiterSW.WriteLine("<Type>SetValue</Type>");
                            }

                            NetBiterSW.WriteLine("<Address index=\"" + CurrParam.ModbusIndex + "\" type=\"Holding\" format=\"S16\"/>");

                            // With TranslatePaScale, a Pa value gets scaling 0.1 and no decimals;
                            // otherwise Decimals 1 gives scaling 10 with decimals 1.
                            if (this.TranslatePaScale == true && CurrParam.Unit == "Pa")
                                NetBiterSW.Write("<Calculate scaling=\"" + 0.1 + "\" decimals=\"" + 0 + "\"");
                            else
                                NetBiterSW.Write("<Calculate scaling=\"" + (Int32)Math.Pow(10, CurrParam.Decimals) + "\" decimals=\"" + CurrParam.Decimals + "\"");

                            // Limits are written only when both Min and Max pass Utils.isNumber,
                            // and then in the form TranslateParamValToText returns.
                            if( Utils.isNumber( CurrParam.Min )  && Utils.isNumber( CurrParam.Max ) )
                                NetBiterSW.Write( " min=\"" + TranslateParamValToText( CurrParam.Min ) + "\" max=\"" + TranslateParamValToText( CurrParam.Max ) + "\"");


                            NetBiterSW.WriteLine("/>");

                            if (CurrParam.TextValues.Length > 0)
                            {
                                // Enum labels are numbered by position and escaped one by one:
                                // "Off;On;Auto" becomes 0=Off;1=On;2=Auto.
                                string[] TxtValues = CurrParam.TextValues.Split(';');

                                NetBiterSW.Write("<Enum>");
                                for (int j = 0; j < TxtValues.Length; j++)
                                {
                                    if (j > 0)
                                        NetBiterSW.Write(";");

                                   
                                    NetBiterSW.Write(j + "=" + Translate2NetBiter(TxtValues[j]));
                                }
                                NetBiterSW.WriteLine("</Enum>");
                            }

                            NetBiterSW.ChangeIndentLevel(-1);
                            NetBiterSW.WriteLine("</Point>");

                            CurrCache.AddRegister(CurrParam.ModbusIndex);
                            CurrCache.increaseCounter(1);
                        }

                        

                        
                    }
                    // The last parameter cache is added even when empty, keeping cache ids aligned
                    // with the order of the groups.
                    CacheList.Add(CurrCache);

                    NetBiterSW.ChangeIndentLevel(-1);
                    NetBiterSW.WriteLine("</Group>");
                    #endregion

                    #region // Alarms
                    // Remembers the last parameter group id. Alarm groups start right after it,
                    // split alarm groups are named by their distance from it, and the event
                    // section derives its first alarm event group id from it.
                    int firstAlarmGroupId = currGroupId;
                    // Maps an alarm's 1-based list position to the id of the group its point was
                    // written in; an alarm that got no point has no key.
                    Dictionary<int, int> alarmGroupOf = new Dictionary<int, int>();
                    countPoint = 0;

                    ++currGroupId;
                    CurrCache = new TCacheEntry();

                    // Exactly one alarm layout is written: coil, then packed array, then the
                    // default holding-register layout, checked in that order.
                    if (Config.ExportAlarmsAsCoil)
                    {
                        NetBiterSW.WriteLine("<Group id=\"" + currGroupId + "\" uid=\"" + TmpUID + "\" name=\"Alarms\">");
                        NetBiterSW.ChangeIndentLevel(+1);

                        for (int i = 1; i <= mcxdata.AlarmList.Count; i++)
                        {
                            Alarm CurrAlarm = mcxdata.AlarmList[i - 1];
                            Boolean VisibleOnDependence = UsefulFunctions.IsValidForDependence(mcxdata.DefineList, CurrAlarm.Dependence);

                            if (VisibleOnDependence)
                            {
                                // countPoint counts every visible alarm, including those that get
                                // no coil point because they are not enabled.
                                ++countPoint;

                                // Only alarms whose AlarmEnabled is exactly "1" get a coil point.
                                if (CurrAlarm.AlarmEnabled == "1")
                                {
                                    // Same 50-register span rule as for parameters, measured from
                                    // the current cache's first alarm register.
                                    if( CurrCache.FirstRegister != 0 && (CurrAlarm.ModbusIndex - CurrCache.FirstRegister) >= 50 )
                                    {
                                        CacheList.Add(CurrCache);

                                        NetBiterSW.ChangeIndentLevel(-1);
                                        NetBiterSW.WriteLine("</Group>");

                                        ++currGroupId;
                                        NetBiterSW.WriteLine("<Group id=\"" + currGroupId + "\" uid=\"" + TmpUID + "\" name=\"Alarms - G" + (currGroupId - firstAlarmGroupId) + "\">");
                                        NetBiterSW.ChangeIndentLevel(+1);

                                        CurrCache = new TCacheEntry();
                                    }
                                    alarmGroupOf[i] = currGroupId;
                                    // Point ids here are the alarm list position i, not
                                    // countPoint, so hidden or disabled alarms leave gaps; for
                                    // coil mode the event section also refers to points by i.
                                    NetBiterSW.Write("<Point id=\"" + i + "\" name=\"" + Translate2NetBiter(CurrAlarm.Description) + "\"");
                                    NetBiterSW.WriteLine(" cache=\"" + (CacheList.Count + 1) + "\">");
                                    NetBiterSW.ChangeIndentLevel(+1);
                                    NetBiterSW.WriteLine("<Type>ShowEnum</Type>");


                                    NetBiterSW.WriteLine("<Address index=\"" + CurrAlarm.ModbusIndex + "\" type=\"Coil\" format=\"Bool\"/>");
                            
                                    NetBiterSW.WriteLine("<Calculate/>");

                                    NetBiterSW.WriteLine("<Enum>" + Translate2NetBiter("0=---;1=INACTIVE;2=ACTIVE;3=ACTIVE") + "</Enum>");

                                    NetBiterSW.ChangeIndentLevel(-1);
                                    NetBiterSW.WriteLine("</Point>");

                                    CurrCache.AddRegister(CurrAlarm.ModbusIndex);
                                    CurrCache.increaseCounter(1);
                                }
                            }
                        }
                    }
                    else if (Config.ExportAlarmsAsPackedArray)
                    {
                        NetBiterSW.WriteLine("<Group id=\"" + currGroupId + "\" uid=\"" + TmpUID + "\" name=\"Alarms\">");
                        NetBiterSW.ChangeIndentLevel(+1);

                        // Only the first 88 list entries, or all of them when the list is shorter,
                        // go into the first packed group; the rest are handled below from a
                        // different base register.
                        int maxAlarmsOnBoards = 88;

                        if (mcxdata.AlarmList.Count < maxAlarmsOnBoards)
                            maxAlarmsOnBoards = mcxdata.AlarmList.Count;

                        // first 88 alarms on boards
                        for (int i = 1; i <= maxAlarmsOnBoards; i++)
                        {
                            Alarm CurrAlarm = mcxdata.AlarmList[i - 1];
                            Boolean VisibleOnDependence = UsefulFunctions.IsValidForDependence(mcxdata.DefineList, CurrAlarm.Dependence);

                            if (VisibleOnDependence)
                            {
                                ++countPoint;

                                // Each block of 32 visible alarms uses two 16-bit registers read
                                // as one U32. With alarmindex 1000, points 1 to 32 read 1000,
                                // points 33 to 64 read 1002 and point 65 reads 1004.
                                int realModbusIndex = alarmindex + ((countPoint - 1) / 32) * 2;
                                alarmGroupOf[i] = currGroupId;

                                NetBiterSW.Write("<Point id=\"" + countPoint + "\" name=\"" + Translate2NetBiter(CurrAlarm.Description) + "\"");
                                NetBiterSW.WriteLine(" cache=\"" + (CacheList.Count + 1) + "\">");
                                NetBiterSW.ChangeIndentLevel(+1);
                                NetBiterSW.WriteLine("<Type>ShowEnum</Type>");


                                NetBiterSW.WriteLine("<Address index=\"" + realModbusIndex + "\" type=\"Holding\" format=\"U32\"/>");

                                // The bit position within the U32 is (countPoint-1)%32. With RBit,
                                // point 9 gives bit 8 = 0x00000100; without it, point 9 gives
                                // (1<<0)<<16 = 0x00010000, the same byte order as the digital I/O
                                // masks.
                                int mask = (countPoint - 1) % 32;
                                
                                if (Config.ExportAlarmsAsPackedArrayRBit)
                                    mask = (1 << mask);
                                else
                                    mask = (1 << (mask % 8)) << (8 * (3 - mask / 8));

                                NetBiterSW.WriteLine("<Calculate mask=\"0x" + mask.ToString("X8") + "\"/>");

                                NetBiterSW.WriteLine("<Enum>" + Translate2NetBiter("0=---;1=ACTIVE") + "</Enum>");

                                NetBiterSW.ChangeIndentLevel(-1);
                                NetBiterSW.WriteLine("</Point>");

                                // The first alarm of each 32-alarm block adds realModbusIndex - 1
                                // to the C list, once per U32.
                                if ((countPoint - 1) % 32 == 0)
                                    textSW.Write("," +  (realModbusIndex - 1));

                                // Both halves of the U32 go into the cache, so the packed cache
                                // range covers every register pair in use.
                                CurrCache.AddRegister(realModbusIndex);
                                CurrCache.AddRegister(realModbusIndex + 1);
                            }
                        }
                        
                        // other alrams on other boards
                        if (mcxdata.AlarmList.Count > 88 )
                        {
                            NetBiterSW.ChangeIndentLevel(-1);
                            NetBiterSW.WriteLine("</Group>");

                            ++currGroupId;
                            NetBiterSW.WriteLine("<Group id=\"" + currGroupId + "\" uid=\"" + TmpUID + "\" name=\"Alarms - G2\">");
                            NetBiterSW.ChangeIndentLevel(+1);
   
                            // other alarm
                            for (int i = 89; i <= mcxdata.AlarmList.Count; i++)
                            {
                                Alarm CurrAlarm = mcxdata.AlarmList[i - 1];
                                Boolean VisibleOnDependence = UsefulFunctions.IsValidForDependence(mcxdata.DefineList, CurrAlarm.Dependence);

                                if (VisibleOnDependence)
                                {
                                    ++countPoint;

                                    // countPoint keeps counting from the first group, so the block
                                    // offset continues as well. If all 88 earlier alarms were
                                    // visible, point 89 reads BaseAlarmIndex + 1 + (88/32)*2 =
                                    // BaseAlarmIndex + 5, with bit position 88 % 32 = 24.
                                    int realModbusIndex = Config.BaseAlarmIndex + 1 + ((countPoint - 1) / 32) * 2;
                                    alarmGroupOf[i] = currGroupId;

                                    NetBiterSW.Write("<Point id=\"" + countPoint + "\" name=\"" + Translate2NetBiter(CurrAlarm.Description) + "\"");
                                    NetBiterSW.WriteLine(" cache=\"" + (CacheList.Count + 1) + "\">");
                                    NetBiterSW.ChangeIndentLevel(+1);
                                    NetBiterSW.WriteLine("<Type>ShowEnum</Type>");


                                    NetBiterSW.WriteLine("<Address index=\"" + realModbusIndex + "\" type=\"Holding\" format=\"U32\"/>");

                                    int mask = (countPoint - 1) % 32;

                                    if (Config.ExportAlarmsAsPackedArrayRBit)
                                        mask = (1 << mask);
                                    else
                                        mask = (1 << (mask % 8)) << (8 * (3 - mask / 8));

                                    NetBiterSW.WriteLine("<Calculate mask=\"0x" + mask.ToString("X8") + "\"/>");

                                    NetBiterSW.WriteLine("<Enum>" + Translate2NetBiter("0=---;1=ACTIVE") + "</Enum>");

                                    NetBiterSW.ChangeIndentLevel(-1);
                                    NetBiterSW.WriteLine("</Point>");

                                    if ((countPoint - 1) % 32 == 0)
                                        textSW.Write("," + (realModbusIndex - 1));

                                    CurrCache.AddRegister(realModbusIndex);
                                    CurrCache.AddRegister(realModbusIndex + 1);
                                }

                                CurrCache.increaseCounter(1 + (mcxdata.AlarmList.Count - 1) / 16);
                            }
                        }
                    }
                    else
                    {
                        NetBiterSW.WriteLine("<Group id=\"" + currGroupId + "\" uid=\"" + TmpUID + "\" name=\"Alarms\">");
                        NetBiterSW.ChangeIndentLevel(+1);

                        for (int i = 1; i <= mcxdata.AlarmList.Count; i++)
                        {
                            Alarm CurrAlarm = mcxdata.AlarmList[i - 1];
                            Boolean VisibleOnDependence = UsefulFunctions.IsValidForDependence(mcxdata.DefineList, CurrAlarm.Dependence);

                            if (VisibleOnDependence)
                            {
                                ++countPoint;

                                // Unlike the other layouts, this split tests the cache's current
                                // span Len(), so a group closes once its registers already cover
                                // 50 or more, for example first 2000 and last 2049.
                                if (CurrCache.Len() >= 50)
                                {
                                    CacheList.Add(CurrCache);

                                    NetBiterSW.ChangeIndentLevel(-1);
                                    NetBiterSW.WriteLine("</Group>");

                                    ++currGroupId;
                                    NetBiterSW.WriteLine("<Group id=\"" + currGroupId + "\" uid=\"" + TmpUID + "\" name=\"Alarms - G" + (currGroupId - firstAlarmGroupId) + "\">");
                                    NetBiterSW.ChangeIndentLevel(+1);

                                    CurrCache = new TCacheEntry();
                                }



                                NetBiterSW.Write("<Point id=\"" + countPoint + "\" name=\"" + Translate2NetBiter(CurrAlarm.Description) + "\"");
                                NetBiterSW.WriteLine(" cache=\"" + (CacheList.Count + 1) + "\">");
                                NetBiterSW.ChangeIndentLevel(+1);
                                NetBiterSW.WriteLine("<Type>ShowEnum</Type>");
                                
                                // Recorded for every written point, so the event for each alarm
                                // lands in the event group that mirrors this data group.
                                alarmGroupOf[i] = currGroupId;
                                if(Config.ExportAlarmsAsCoil)
                                    NetBiterSW.WriteLine("<Address index=\"" + CurrAlarm.ModbusIndex + "\" type=\"Coil\" format=\"Bool\"/>");
                                else
                                    NetBiterSW.WriteLine("<Address index=\"" + CurrAlarm.ModbusIndex + "\" type=\"Holding\" format=\"Bool\"/>");
                            
                                NetBiterSW.WriteLine("<Calculate/>");

                                // Values 2 and 3 are both labelled ACTIVE, and the alarm event for
                                // this layout triggers on values over 1.
                                NetBiterSW.WriteLine("<Enum>" + Translate2NetBiter("0=---;1=INACTIVE;2=ACTIVE;3=ACTIVE") + "</Enum>");

                                NetBiterSW.ChangeIndentLevel(-1);
                                NetBiterSW.WriteLine("</Point>");

                                CurrCache.AddRegister(CurrAlarm.ModbusIndex);
                                CurrCache.increaseCounter(1);
                            }
                        }
                    }

                    // The last alarm cache is added even when empty, so cache ids stay aligned
                    // with the group order.
                    CacheList.Add(CurrCache);

                    NetBiterSW.ChangeIndentLevel(-1);
                    NetBiterSW.WriteLine("</Group>");
                    #endregion

                    // Status Vars on groups
                    if (Config.StatusVars.Count > 0)
                    {
                        ++currGroupId;
                        // divGroup holds the id of the first group with the current
                        // GroupDescription and is used to number the split groups of that
                        // description.
                        int divGroup = currGroupId;

                        CurrCache = new TCacheEntry();
                        // The cache is seeded with the first status variable's register and
                        // description, so that variable, when visible, never triggers a split.
                        CurrCache.AddRegister(Config.StatusVars[0].ModbusIndex);
                        CurrCache.GroupDescription = Config.StatusVars[0].GroupDescription;

                        // The group name is written as given, without passing through
                        // Translate2NetBiter.
                        NetBiterSW.WriteLine("<Group id=\"" + currGroupId + "\" uid=\"" + TmpUID + "\" name=\"" + CurrCache.GroupDescription + "\">");
                        NetBiterSW.ChangeIndentLevel(+1);

                        for (int i = 1; i <= Config.StatusVars.Count; i++)
                        {

                            TParameter_ex CurrStatusVar = Config.StatusVars[i - 1];

                            Boolean VisibleOnDependence = UsefulFunctions.IsValidForDependence(mcxdata.DefineList, CurrStatusVar.Dependence);

                            if (VisibleOnDependence)
                            {
                                // A null TextValues is replaced by "", so the Length checks below
                                // can run.
                                if (CurrStatusVar.TextValues == null)
                                    CurrStatusVar.TextValues = "";

                                // A new group and cache start when the register is 50 or more
                                // above the cache's first register, lies below it, or has a
                                // different description. With "Fans" at 3000 and 3060, the second
                                // variable opens "Fans - G2"; a following "Pumps" variable resets
                                // divGroup and gets a group named plainly "Pumps".
                                if (CurrStatusVar.ModbusIndex - CurrCache.FirstRegister >= 50 ||
                                    CurrStatusVar.ModbusIndex < CurrCache.FirstRegister ||
                                    CurrCache.GroupDescription != CurrStatusVar.GroupDescription )
                                {
                                    CacheList.Add(CurrCache);

                                    NetBiterSW.ChangeIndentLevel(-1);
                                    NetBiterSW.WriteLine("</Group>");

                                    ++currGroupId;

                                    if (CurrCache.GroupDescription != CurrStatusVar.GroupDescription)
                                        divGroup = currGroupId;

                                    if (currGroupId - divGroup > 0)
                                        NetBiterSW.WriteLine("<Group id=\"" + currGroupId + "\" uid=\"" + TmpUID + "\" name=\"" + CurrStatusVar.GroupDescription + " - G" + (currGroupId - divGroup + 1) + "\">");
                                    else
                                        NetBiterSW.WriteLine("<Group id=\"" + currGroupId + "\" uid=\"" + TmpUID + "\" name=\"" + CurrStatusVar.GroupDescription + "\">");

                                    NetBiterSW.ChangeIndentLevel(+1);

                                    CurrCache = new TCacheEntry();
                                }

                                // Point ids are the list position i, so variables that are not
                                // visible leave gaps.
                                NetBiterSW.WriteLine("<Point " +
                                        "id=\"" + (i) + "\" name=\"" + Translate2NetBiter(CurrStatusVar.Description) + "\" " +
                                        "cache=\"" + (CacheList.Count + 1) + "\">");
                                NetBiterSW.ChangeIndentLevel(+1);

                                if (CurrStatusVar.RW == 1 || CurrStatusVar.Enabled == false)
                                {
                                    if (CurrStatusVar.TextValues.Length > 0)
                                    {
                                        NetBiterSW.WriteLine("<Type>ShowEnum</Type>");
                                    }
                                    else
                                        NetBiterSW.WriteLine("<Type>ShowValue</Type>");
                                }
                                else
                                {
                                    if (CurrStatusVar.TextValues.Length > 0)
                                    {
                                        NetBiterSW.WriteLine("<Type>SetEnum</Type>");
                                    }
                                    else
                                        NetBiterSW.WriteLine("<Type>SetValue</Type>");
                                }

                                NetBiterSW.Write("<Address index=\"" + CurrStatusVar.ModbusIndex + "\" type=\"Holding\" format=\"");

                                // A null or empty VarType defaults to S16; an S32 or U32 variable
                                // also adds ModbusIndex - 1 to the C list of 32-bit addresses.
                                if( CurrStatusVar.VarType == null || CurrStatusVar.VarType.Length == 0 ) 
                                    NetBiterSW.Write("S16");
                                else
                                {

                                    if( CurrStatusVar.VarType == "S32" || CurrStatusVar.VarType == "U32" )
                                        textSW.Write("," + (CurrStatusVar.ModbusIndex - 1));

                                    NetBiterSW.Write(CurrStatusVar.VarType);
                                }

                                NetBiterSW.WriteLine("\"/>");


                                if (TranslatePaScale == true && CurrStatusVar.Unit == "Pa")
                                    NetBiterSW.Write("<Calculate scaling=\"" + 0.1 + "\" decimals=\"" + 0 + "\"");
                                else
                                    NetBiterSW.Write("<Calculate scaling=\"" + (Int32)Math.Pow(10, CurrStatusVar.Decimals) + "\" decimals=\"" + CurrStatusVar.Decimals + "\"");

                                if (Utils.isNumber(CurrStatusVar.Min) && Utils.isNumber(CurrStatusVar.Max))
                                    NetBiterSW.Write(" min=\"" + TranslateParamValToText(CurrStatusVar.Min) + "\" max=\"" + TranslateParamValToText(CurrStatusVar.Max) + "\"");


                                NetBiterSW.WriteLine("/>");

                                if (CurrStatusVar.TextValues.Length > 0)
                                {
                                    string[] TxtValues = CurrStatusVar.TextValues.Split(';');

                                    NetBiterSW.Write("<Enum>");
                                    for (int j = 0; j < TxtValues.Length; j++)
                                    {
                                        if (j > 0)
                                            NetBiterSW.Write(";");

                                        NetBiterSW.Write(j + "=" + Translate2NetBiter(TxtValues[j]));
                                    }
                                    NetBiterSW.WriteLine("</Enum>");
                                }

                                NetBiterSW.ChangeIndentLevel(-1);
                                NetBiterSW.WriteLine("</Point>");

                                CurrCache.AddRegister(CurrStatusVar.ModbusIndex);
                                // Storing the description after each point keeps the group
                                // comparison above working for a cache that started empty after a
                                // split.
                                CurrCache.GroupDescription = CurrStatusVar.GroupDescription;
                                CurrCache.increaseCounter(1);
                            }
                        }

                        // The last status variable cache is added after the loop.
                        CacheList.Add(CurrCache);

                        NetBiterSW.ChangeIndentLevel(-1);
                        NetBiterSW.WriteLine("</Group>");
                    }

                    //---------Cache-----------------

                    NetBiterSW.WriteLine("<Cache>");
                    NetBiterSW.ChangeIndentLevel(+1);

                    // Cache ids are list positions + 1 even when empty entries are skipped, so the
                    // ids can have gaps but still match the cache attributes written on the
                    // points.
                    for (int i = 0; i < CacheList.Count; i++)
                    {
                        CurrCache = CacheList[i];

                        if (CurrCache.Len() > 0)
                        {
                            // Each entry reads Len() registers starting at FirstRegister; for
                            // example, first 8200 and last 8245 give multiple="46".
                            NetBiterSW.WriteLine("<CacheEntry id=\"" + (i + 1) + "\" timeout=\"" + CurrCache.getCacheTimeout() + "\">" +
                                                   "<Address index=\"" + CurrCache.FirstRegister + "\" type=\"Holding\" multiple=\"" + CurrCache.Len() + "\"/>" + 
                                                 "</CacheEntry>");
                        }
                    }


                    NetBiterSW.ChangeIndentLevel(-1);
                    NetBiterSW.WriteLine("</Cache>");

                    #region //Modbus Communication Event
                    //------Event On Modbus communication with Omnia---

                    int CloudGroupEventId = firstAlarmGroupId;
                    // Starts as the id of the first alarm data group (firstAlarmGroupId + 1), so
                    // alarm event groups reuse the ids of the alarm data groups.
                    ++CloudGroupEventId;

                    // The connection event watches point 1 of the first alarm group and fires on
                    // no response; id 1 here is an event group id, separate from data group id 1.
                    NetBiterSW.WriteLine("<EventGroup id=\"1\" uid=\"" + TmpUID + "\" name=\"Device connected\">");
                    NetBiterSW.ChangeIndentLevel(+1);

                    NetBiterSW.WriteLine("<Event id=\"1\" name=\"Offline\" output=\"TRMGR\" class=\"1\" type=\"class1\" severity=\"1\">");
                    NetBiterSW.ChangeIndentLevel(+1);


                    NetBiterSW.WriteLine("<TrigCondition type=\"Register\" interval=\"10\">");
                    NetBiterSW.ChangeIndentLevel(+1);
                    NetBiterSW.WriteLine("<DSPoint group=\"" + CloudGroupEventId + "\" point=\"1\" />");
                    NetBiterSW.WriteLine("<Operator>No response</Operator>");
                    NetBiterSW.WriteLine("<Value>3</Value>");
                    NetBiterSW.WriteLine("<Recipient users=\"true\" />");
                    NetBiterSW.WriteLine("<Message subject=\"Offline\">Offline</Message>");
                    NetBiterSW.ChangeIndentLevel(-1);
                    NetBiterSW.WriteLine("</TrigCondition>");

                    NetBiterSW.ChangeIndentLevel(-1);
                    NetBiterSW.WriteLine("</Event>");

                    NetBiterSW.ChangeIndentLevel(-1);
                    NetBiterSW.WriteLine("</EventGroup>");

                    //------Event On Alarm ---
                    NetBiterSW.WriteLine("<EventGroup id=\"" + CloudGroupEventId + "\" uid=\"" + TmpUID + "\" name=\"Alarm Events\">");
                    NetBiterSW.ChangeIndentLevel(+1);

                    countPoint = 0;
                    // The loop repeats the visibility filter and countPoint numbering of the alarm
                    // export, so countPoint matches the point ids of the packed and default
                    // layouts.
                    for (int i = 1; i <= mcxdata.AlarmList.Count; i++)
                    {
                        
                        Alarm CurrAlarm = mcxdata.AlarmList[i - 1];
                        Boolean VisibleOnDependence = UsefulFunctions.IsValidForDependence(mcxdata.DefineList, CurrAlarm.Dependence);

                        if (VisibleOnDependence)
                        {
                            ++countPoint;


                            // Moves to the next event group whenever the alarm's point was written
                            // to a later alarm group, matching the group splits of the export.
                            int alarmGroupId;
                            if (alarmGroupOf.TryGetValue(i, out alarmGroupId) && alarmGroupId != CloudGroupEventId)
                            {
                                NetBiterSW.ChangeIndentLevel(-1);
                                NetBiterSW.WriteLine("</EventGroup>");

                                // New event groups are named by their distance from
                                // firstAlarmGroupId, like the alarm data groups: after parameter
                                // group 7, alarm group 9 gives "Alarm Events - G2".
                                CloudGroupEventId = alarmGroupId;
                                NetBiterSW.WriteLine("<EventGroup id=\"" + CloudGroupEventId + "\" uid=\"" + TmpUID + "\" name=\"Alarm Events - G" + (CloudGroupEventId - firstAlarmGroupId) + "\">");
                                NetBiterSW.ChangeIndentLevel(+1);
                            }

                            if (CurrAlarm.AlarmEnabled != "0")
                            {
                                NetBiterSW.Write("<Event id=\"" + countPoint + "\" name=\"" + Translate2NetBiter(CurrAlarm.Description) + "\"");
                                NetBiterSW.Write(" output=\"TRMGR\" class=\"" + 1 + "\" type=\"class1\" severity=\"");


                                // Severity is taken from the relay flags: both set gives 1, alarm
                                // relay only 2, warning relay only 3 and neither 4.
                                if (CurrAlarm.AlarmRele && CurrAlarm.WarningRele)
                                    NetBiterSW.Write("1");
                                else if (CurrAlarm.AlarmRele == true)
                                    NetBiterSW.Write("2");
                                else if (CurrAlarm.WarningRele == true)
                                    NetBiterSW.Write("3");
                                else
                                    NetBiterSW.Write("4");

                                NetBiterSW.WriteLine("\">");
                                NetBiterSW.ChangeIndentLevel(+1);


                                NetBiterSW.WriteLine("<TrigCondition type=\"Register\" interval=\"10\">");
                                NetBiterSW.ChangeIndentLevel(+1);


                                // Coil points were numbered by list position and the other layouts
                                // by visible-alarm count, so the point reference follows the same
                                // choice.
                                NetBiterSW.WriteLine("<DSPoint group=\"" + (CloudGroupEventId) + "\" point=\"" + (Config.ExportAlarmsAsCoil ? i : countPoint) + "\" />");

                                NetBiterSW.WriteLine("<Operator>Over</Operator>");

                                // Coil and packed points read 0 when inactive, so any value over 0
                                // triggers; the default layout's enum marks 2 and 3 as ACTIVE, so
                                // it triggers over 1.
                                if (Config.ExportAlarmsAsCoil || Config.ExportAlarmsAsPackedArray)
                                    NetBiterSW.WriteLine("<Value>0</Value>");
                                else
                                    NetBiterSW.WriteLine("<Value>1</Value>");

                                NetBiterSW.WriteLine("<Recipient users=\"true\" />");
                                NetBiterSW.WriteLine("<Message subject=\"" + Translate2NetBiter(CurrAlarm.Description) + "\">" + Translate2NetBiter(CurrAlarm.Description) + "</Message>");
                                NetBiterSW.ChangeIndentLevel(-1);
                                NetBiterSW.WriteLine("</TrigCondition>");


                                NetBiterSW.ChangeIndentLevel(-1);
                                NetBiterSW.WriteLine("</Event>");
                            }
                        }
                    }

                    NetBiterSW.ChangeIndentLevel(-1);
                    NetBiterSW.WriteLine("</EventGroup>");

                    #endregion

                    NetBiterSW.ChangeIndentLevel(-1);

                    NetBiterSW.WriteLine("</ControllerTemplate>");

                    // -1 is appended as the last array element, so with the default bases and no
                    // 32-bit extras the array reads {9728,9730,-1}.
                    textSW.WriteLine(",-1}");
                    textSW.Close();
                }
                finally
                {
                    if (NetBiterSW != null)
                        NetBiterSW.Dispose(); // same as ((IDisposable)NetBiterSW).Dispose();
                }
            }
            catch (Exception)
            {
                // Any exception, including a file that cannot be created or a fileName shorter
                // than four characters, ends in -1; the finally block below still restores the
                // culture.
                return -1;
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = OrigCultureInfo;
            }

            return 1;
        }

        /// <summary>
        /// Tracks the lowest and highest register used by one group so that a single cache read can
        /// cover them; FirstRegister 0 means empty, so register 0 itself cannot start a range.
        /// </summary>
        private class TCacheEntry {
            public int FirstRegister = 0;
            public int LastRegister = 0;

            public Int32 numberOfEntries;

            public String GroupDescription;

            /// <summary>
            /// Adds delta to numberOfEntries; the range methods Len and AddRegister do not read
            /// this count.
            /// </summary>
            public void increaseCounter(Int32 delta)
            {
                numberOfEntries += delta;
            }

            /// <summary>
            /// Widens the range to include iRegister: adding 8210, 8195 and 8200 leaves
            /// FirstRegister 8195 and LastRegister 8210.
            /// </summary>
            public void AddRegister(Int32 iRegister)
            {
                if (iRegister < FirstRegister || FirstRegister == 0)
                    FirstRegister = iRegister;

                if (iRegister > LastRegister)
                    LastRegister = iRegister;
            }

            /// <summary>
            /// Timeout written on this entry's CacheEntry element; it stays 2 unless
            /// setCacheTimeout changes it.
            /// </summary>
            int cache_timeout = 2;
            public void setCacheTimeout(int timeout)
            {
                cache_timeout = timeout;
            }
            public int getCacheTimeout()
            {
                return cache_timeout;
            }

            /// <summary>
            /// Number of registers spanned, gaps included: first 8195 and last 8210 give 16, and an
            /// entry with nothing added gives 0 and is left out of the Cache block.
            /// </summary>
            public int Len()
            {
                if (FirstRegister == 0) return 0;
                else return LastRegister - FirstRegister + 1;
            }
        }

        /// <summary>
        /// True when a lies inside any HideVars range, otherwise false, so an empty list hides
        /// nothing. Address 100 with count 5 hides 100 to 104 but not 105.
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

        /// <summary>
        /// Prepares a Min or Max string by removing its decimal separator. It switches to the saved
        /// culture, takes that culture's separator from how 2.3 is formatted, turns '.' into it and
        /// then deletes every occurrence. With a ',' culture, "12.5" becomes "12,5" and then "125".
        /// It relies on OrigCultureInfo being set by SaveToXml and restores the caller's culture
        /// before returning.
        /// </summary>
        private string TranslateParamValToText(string s)
        {
            CultureInfo TmpCultureInfo = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = OrigCultureInfo;

            string DecSep = (2.3).ToString().Substring(1, 1);

            s = s.Replace( ".", DecSep);
            s = s.Replace(DecSep, "");

            Thread.CurrentThread.CurrentCulture = TmpCultureInfo;

            return s;
        }

    }
}
