/*
 * Builds a fixed project in memory whose values the tests assert on, and saves it to or loads it
 * from a .mcxs file with XmlSerializer. Build declares two languages, and Texts gives every
 * multilingual description one entry for each of them. The tests Save the project to a file and
 * then open it with the window's LoadProjectFile, so the file must deserialize the way the program
 * expects. The tests also depend on list positions: ParamList[0] is St1, ParamList[1] is P01, and
 * DefineList[0] is USE_PUMP. NewFolder gives each test class instance its own output folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using MCXShape;

namespace MCXShape.Tests
{
    /// <summary>
    /// Builds a small project the way the main window fills a new one: a main menu and one
    /// submenu, two parameters, two alarms, an application string, one status variable group,
    /// a define, and one used channel of each I/O kind.
    /// </summary>
    static class SampleProject
    {
        /// <summary>
        /// Same order as the two LanguageList entries added in Build.
        /// </summary>
        static readonly string[] Codes = { "EN", "IT" };

        /// <summary>
        /// Builds one description for each code. English keeps the text as given, and every other
        /// code gets the text with its code appended. For example, Texts("Setpoints") gives EN
        /// "Setpoints" and IT "Setpoints IT". An empty text stays empty for every code, which is
        /// how parameters with no state texts get their LanguageTextValueList.
        /// </summary>
        static List<LanguageDescription> Texts(string text)
        {
            List<LanguageDescription> list = new List<LanguageDescription>();
            foreach (string code in Codes)
                list.Add(new LanguageDescription { LanguageID = code, Description = text == "" || code == "EN" ? text : text + " " + code });
            return list;
        }

        /// <summary>
        /// An I/O function with no dependence, whose description is translated through Texts like
        /// every other description.
        /// </summary>
        static IOFunction Function(int id, string code, string define, string description)
        {
            return new IOFunction { FunctionID = id, FunctionCode = code, FunctionDefine = define, FunctionDescription = description, Dependence = "", LanguageDescriptionList = Texts(description) };
        }

        public static MCXShapeData Build()
        {
            MCXShapeData d = new MCXShapeData();
            // Stamped with the running program's own version.
            d.McxShapeVersion = Program.AppVer;
            d.AppName = "TestApp";
            d.AppVersion = "1.0.0";
            d.AppID = "7";
            d.AppDescription = "Test application";
            d.MCXModel = "MCX06C";
            d.MCXExpansion = "NO";
            d.ApplicationType = 2;
            d.Multilanguages = true;
            d.MultilanguagesConversionType = 3;
            d.MyKFilesPath = "0:/MyKFiles";
            d.GatewayData.BacnetSerialNumberEDE = "";
            d.GatewayData.BacnetSerialBaudrate = "19200";
            d.GatewayData.BacnetSerialSettings = "8;N;1";
            d.GatewayData.BacnetTypeOfConnection = "MSTP";
            d.GatewayData.BacnetUnitList = "";
            d.GatewayData.LonWorksUnitList = "";
            // Each Modbus address in the lists below is its base plus a row number. St1's 8193 is
            // BaseParamIndex 8192 + 1, and A01's 12289 is BaseAlarmIndex 12288 + 1. The eWon test
            // hides address 8193, count 1, to drop St1.
            d.BaseParamIndex = 8192;
            d.BaseAlarmIndex = 12288;
            d.BaseDIIndex = 9728;
            d.BaseDOIndex = 9730;
            d.BaseAIIndex = 9732;
            d.BaseAOIndex = 9748;

            d.LanguageList.Add(new LanguageElement { Code = "EN", Name = "English", Checked = true });
            d.LanguageList.Add(new LanguageElement { Code = "IT", Name = "Italian", Checked = true });
            d.AvailableAITypeList.Add(new AvailableAIType { TypeCode = "NO" });
            d.AvailableAITypeList.Add(new AvailableAIType { TypeCode = "NTC-10K" });
            d.AvailableAOTypeList.Add(new AvailableAOType { TypeCode = "NO" });
            d.AvailableAOTypeList.Add(new AvailableAOType { TypeCode = "0-10 V" });

            // P01 and A02 depend on this define by name. With it disabled, the eWon test expects
            // "Pump delay" and "Pump fault" to be left out.
            d.DefineList.Add(new DefineElement { Name = "USE_PUMP", Value = "1", Description = "Pump fitted", Dependence = "", Enabled = true, Available = true });

            // The main menu is the root (ParentID 0). SET is its child (ParentID 1), and both
            // parameters use ParentID 2 to sit under SET, which the variable report shows as the
            // Setpoints group.
            d.MenuList.Add(new MenuElement { MenuID = 1, ParentID = 0, Label = "---", Description = "MAIN MENU", Enabled = true, Dependence = "", LanguageDescriptionList = Texts("MAIN MENU") });
            d.MenuList.Add(new MenuElement { MenuID = 2, ParentID = 1, Label = "SET", Description = "Setpoints", Enabled = true, Dependence = "", OutCodeRef = "", VariableName = "", LanguageDescriptionList = Texts("Setpoints") });

            // Both parameters start at Level 1 and GatewaySelected. The EDF test deselects St1 and
            // moves P01 to Level 0, which makes P01 row 1 of the summary.
            d.ParamList.Add(new Parameter { ParamID = 1, ParentID = 2, Label = "St1", Description = "Room setpoint", Min = "-50.0", Max = "99.0", DefaultValue = "5.0", Unit = "°C", Decimals = 1, Level = 1, Enabled = true, RW = 2, ModbusIndex = 8193, VariableName = "SetPoint", VarType = "S16", TextValues = "", Visibility = "", Dependence = "", Notes = "", GatewaySelected = true, LanguageDescriptionList = Texts("Room setpoint"), LanguageTextValueList = Texts("") });
            d.ParamList.Add(new Parameter { ParamID = 2, ParentID = 2, Label = "P01", Description = "Pump delay", Min = "0", Max = "250", DefaultValue = "10", Unit = "s", Decimals = 0, Level = 1, Enabled = true, RW = 2, ModbusIndex = 8194, VariableName = "PumpDelay", VarType = "S16", TextValues = "", Visibility = "", Dependence = "USE_PUMP", Notes = "", GatewaySelected = true, LanguageDescriptionList = Texts("Pump delay"), LanguageTextValueList = Texts("") });

            // The two alarms differ in ResetType and relay flags: A01 sets AlarmRele and Buzzer,
            // and A02 sets WarningRele. The alarm report expects A02's row to end
            // "Manual|0|0|Warning".
            d.AlarmList.Add(new Alarm { Label = "A01", Description = "High temperature", VariableName = "AL_HighTemp", VarMask = "", AlarmEnabled = "1", ResetType = "-1", SemiAutoPeriod = "0", StartupDelay = "0", SteadyDelay = "0", AlarmRele = true, Buzzer = true, CircuitOrSystem = 0, Compressors = "", FanOrPumpEvap = "", FanOrPumpCond = "", Heaters = "", Dependence = "", ModbusIndex = 12289, LanguageDescriptionList = Texts("High temperature") });
            d.AlarmList.Add(new Alarm { Label = "A02", Description = "Pump fault", VariableName = "AL_Pump", VarMask = "", AlarmEnabled = "1", ResetType = "0", SemiAutoPeriod = "0", StartupDelay = "0", SteadyDelay = "0", WarningRele = true, CircuitOrSystem = 0, Compressors = "", FanOrPumpEvap = "", FanOrPumpCond = "", Heaters = "", Dependence = "USE_PUMP", ModbusIndex = 12290, LanguageDescriptionList = Texts("Pump fault") });

            // Status groups have their own MenuID numbering, so T1's ParentID 1 points to this
            // STATUS group, not to the main menu.
            d.StatusVarGroupList.Add(new MenuElement { MenuID = 1, ParentID = 0, Label = "STATUS", Description = "Status", Enabled = true, Dependence = "", LanguageDescriptionList = Texts("Status") });
            d.StatusVarList.Add(new Parameter { ParamID = 1, ParentID = 1, Label = "T1", Description = "Room temperature", Min = "-50.0", Max = "140.0", DefaultValue = "0", Unit = "°C", Decimals = 1, Level = 0, Enabled = true, RW = 0, ModbusIndex = 1000, VariableName = "RoomTemp", VarType = "S16", TextValues = "", Visibility = "", Dependence = "", Notes = "", GatewaySelected = true, LanguageDescriptionList = Texts("Room temperature"), LanguageTextValueList = Texts("") });

            d.GeneralStringsInstance.AppStringList.Add(new DescriptionStructure { CodeID = 1, Name = "STR_HELLO", VariableName = "", LanguageDescriptionList = Texts("Hello") });

            // Each I/O kind has one channel. Function 0 is the unused entry, and the config's
            // VariableName matches function 1's define. That is how the I/O report resolves DO1 to
            // "Pump relay|DO_Pump".
            d.AnalogInputInstance.AvailableAnalogInputNumber = 1;
            d.AnalogInputInstance.AIFunctionList.Add(Function(0, "NO", "AI_Not_Used", "----------------"));
            d.AnalogInputInstance.AIFunctionList.Add(Function(1, "TR", "AI_RoomProbe", "Room probe"));
            // The TypeCode must be one of the entries added to AvailableAITypeList above; the same
            // holds for the analog output and AvailableAOTypeList.
            d.AnalogInputInstance.AIConfigList.Add(new AnalogInputConfig { Index = 1, VariableName = "AI_RoomProbe", TypeCode = "NTC-10K", DecimalNumber = 1, MinValue = "-50.0", MaxValue = "99.0", RangeMinPerc = 0, RangeMaxPerc = 100, Filter = 1 });
            d.AnalogOutputInstance.AvailableAnalogOutputNumber = 1;
            d.AnalogOutputInstance.AOFunctionList.Add(Function(0, "NO", "AO_Not_Used", "----------------"));
            d.AnalogOutputInstance.AOFunctionList.Add(Function(1, "FAN", "AO_Fan", "Fan speed"));
            d.AnalogOutputInstance.AOConfigList.Add(new AnalogOutputConfig { Index = 1, VariableName = "AO_Fan", TypeCode = "0-10 V" });
            d.DigitalInputInstance.AvailableDigitalInputNumber = 1;
            d.DigitalInputInstance.DIFunctionList.Add(Function(0, "NO", "DI_Not_Used", "----------------"));
            d.DigitalInputInstance.DIFunctionList.Add(Function(1, "DOOR", "DI_Door", "Door switch"));
            d.DigitalInputInstance.DIConfigList.Add(new DigitalIOConfig { Index = 1, VariableName = "DI_Door", Polarity = 1 });
            d.DigitalOutputInstance.AvailableDigitalOutputNumber = 1;
            d.DigitalOutputInstance.DOFunctionList.Add(Function(0, "NO", "DO_Not_Used", "----------------"));
            d.DigitalOutputInstance.DOFunctionList.Add(Function(1, "PUMP", "DO_Pump", "Pump relay"));
            d.DigitalOutputInstance.DOConfigList.Add(new DigitalIOConfig { Index = 1, VariableName = "DO_Pump", Polarity = 0 });
            return d;
        }

        /// <summary>
        /// Writes the project as the main window saves a .mcxs file.
        /// </summary>
        public static void Save(MCXShapeData data, string path)
        {
            // Encoding.UTF8 writes a byte order mark first. The using block closes the file before
            // the tests hand the path to the window.
            using (XmlTextWriter writer = new XmlTextWriter(path, Encoding.UTF8))
            {
                writer.Formatting = Formatting.Indented;
                new XmlSerializer(typeof(MCXShapeData)).Serialize(writer, data);
            }
        }

        /// <summary>
        /// The inverse of Save: it reads the file with the same serializer type.
        /// </summary>
        public static MCXShapeData Load(string path)
        {
            using (XmlTextReader reader = new XmlTextReader(path))
            {
                return (MCXShapeData)new XmlSerializer(typeof(MCXShapeData)).Deserialize(reader);
            }
        }

        /// <summary>
        /// A new folder under the temporary folder. It is left in place: Mono's file dialog
        /// starts in the folder it used last and hangs when that folder is gone.
        /// </summary>
        public static string NewFolder()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call returns a new
            // folder name.
            string dir = Path.Combine(Path.GetTempPath(), "mcxs_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
