/*
 * Plain data classes for one project: MCXShapeData nests compile names, gateway options, menus,
 * parameters, alarms, defines and the I/O setup, and the compile check and the eWon writer read
 * these fields directly. Elements with a Dependence string are filtered by
 * UsefulFunctions.IsValidForDependence against DefineList, so which parameters, alarms and status
 * variables take part follows which defines are enabled. Parameters and alarms carry their own
 * Modbus address in ModbusIndex, which the eWon writer uses as the register number unless a hidden
 * range covers it. Each I/O group pairs a count of available channels with per-channel configs
 * indexed by position up to that count.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MCXShape
{
    /// <summary>
    /// The whole project, written to and read from the .mcxs file by XmlSerializer. Every list
    /// starts empty, never null, so a new project can be filled in place.
    /// </summary>
    public class MCXShapeData
    {
        public string McxShapeVersion;
        /// <summary>
        /// Names the eWon tag file, folder\AppName_eWon.csv, so it must be usable in a file name.
        /// </summary>
        public string AppName;
        public string AppVersion;
        public string AppID;
        public string AppDescription;
        public string MCXModel;
        public string MCXExpansion;
        /// <summary>
        /// Holds an ESoftwareType value: 0, 1 or 2.
        /// </summary>
        public byte ApplicationType;
        public byte ApplicationSubtype;
        public bool Multilanguages;
        public byte MultilanguagesConversionType;
        public byte SelectedLanguage;
        public string MyKFilesPath;

        public bool FilteredAnalogInputs;
        public bool ParameterModbusAddressEditable;
        public bool UseCustomDefineForNotUsedIO;
        public bool HideAlarmCompressorsColumn;
        public bool HideAlarmFanPumpEvapColumn;
        public bool HideAlarmFanPumpCondColumn;
        public bool HideAlarmHeatersColumn;

        // Modbus layout used by the gateway files
        public int BaseParamIndex;
        public int BaseAlarmIndex;
        public int BaseDIIndex;
        public int BaseDOIndex;
        public int BaseAIIndex;
        public int BaseAOIndex;
        public int DecimalsOnAO;
        public bool ExportAlarmsAsPackedArray;
        public bool ExportAlarmsAsPackedArrayRBit;

        public CompileDataConfig CompileData = new CompileDataConfig();
        public GatewayConfig GatewayData = new GatewayConfig();

        public List<LanguageElement> LanguageList = new List<LanguageElement>();
        public List<MenuElement> MenuList = new List<MenuElement>();
        public List<Parameter> ParamList = new List<Parameter>();
        public List<Alarm> AlarmList = new List<Alarm>();
        public List<MenuElement> StatusVarGroupList = new List<MenuElement>();
        public List<Parameter> StatusVarList = new List<Parameter>();
        /// <summary>
        /// Dependences look defines up here by exact, case-sensitive Name; a name with no entry
        /// counts as disabled, so "!X" holds when X is absent.
        /// </summary>
        public List<DefineElement> DefineList = new List<DefineElement>();
        public List<OptionElement> OptionList = new List<OptionElement>();
        public List<AvailableAIType> AvailableAITypeList = new List<AvailableAIType>();
        public List<AvailableAOType> AvailableAOTypeList = new List<AvailableAOType>();
        public List<THideVar> HideVars = new List<THideVar>();
        public List<TExportedVar> LonWorksExport = new List<TExportedVar>();

        public AnalogInputs AnalogInputInstance = new AnalogInputs();
        public AnalogOutputs AnalogOutputInstance = new AnalogOutputs();
        public DigitalInputs DigitalInputInstance = new DigitalInputs();
        public DigitalOutputs DigitalOutputInstance = new DigitalOutputs();
        public GeneralStrings GeneralStringsInstance = new GeneralStrings();
    }

    /// <summary>
    /// The application configuration read from MCXShapeAppCfg.xml beside an imported workbook.
    /// </summary>
    public class MCXShapeAppCfg
    {
        public string McxShapeVersion;
        public string AppName;
        public string MCXModel;
        public string MCXExpansion;
        public int DecodeXlsType;
        public int DecodeXlsSubType;
        public byte ApplicationType;
        public byte ApplicationSubtype;
        public bool Multilanguages;
        public byte SelectedLanguage;
        public List<LanguageElement> LanguageList = new List<LanguageElement>();
        public List<string> LanguageInportList = new List<string>();
        public List<AvailableAIType> AvailableAITypeList = new List<AvailableAIType>();
        public List<AvailableAOType> AvailableAOTypeList = new List<AvailableAOType>();
        public List<DefineElement> DefineList = new List<DefineElement>();
        public List<OptionElement> OptionList = new List<OptionElement>();
    }

    /// <summary>
    /// Names and limits that the compile script and the generated sources use.
    /// </summary>
    public class CompileDataConfig
    {
        /// <summary>
        /// When null or empty, the compile check falls back to "main" and looks for main.pk.
        /// </summary>
        public string MainAppName;
        /// <summary>
        /// When null or empty, the compile check falls back to "useri" and looks for useri.pk.
        /// </summary>
        public string UserInterfaceName;
        public string LanguageMenuName;
        public int FirstLanguageID;
        public int MaxNumberOfAnalogInputs;
        public int MaxNumberOfAnalogOutputs;
        public int MaxNumberOfDigitalInputs;
        public int MaxNumberOfDigitalOutputs;
    }

    public class GatewayConfig
    {
        public bool EnableNetBiterFileSaving;
        public bool NotCompactedNetBiterFile;
        public bool EnableLonWorksFileSaving;
        public bool EnableEWONFileSaving;
        public bool EnableCanRs485FileSaving;
        public bool EnableBACnetFileSaving;
        public bool EnableBACnetEdeFileSaving;
        public bool EnableWebFileSaving;
        public bool EnableEdfFileSaving;
        public string BacnetSerialNumberEDE;
        public string BacnetSerialBaudrate;
        public string BacnetSerialSettings;
        public string BacnetTypeOfConnection;
        public bool BacnetEnableMultiUnit;
        public string BacnetUnitList;
        public bool LonWorksEnableMultiUnit;
        public string LonWorksUnitList;
        public int SWeWonSelection;
        public List<GatewayDeviceSpecificTag> EDFDeviceSpecificTagList = new List<GatewayDeviceSpecificTag>();
    }

    public class GatewayDeviceSpecificTag
    {
        public string TagName;
        public string VarList;
    }

    public class LanguageElement
    {
        public string Code;
        public string Name;
        public bool Checked;
        public string FontFileName;
        public string DefFileName;
    }

    public class LanguageDescription
    {
        public string LanguageID;
        public string Description;
    }

    public class MenuElement
    {
        public int MenuID;
        public int ParentID;
        public string Label;
        public string Description;
        public byte Level;
        public bool Enabled;
        public string Dependence;
        public int OutCodeID;
        public string OutCodeRef;
        public string VariableName;
        public List<LanguageDescription> LanguageDescriptionList = new List<LanguageDescription>();
    }

    public class Parameter
    {
        public int ParamID;
        /// <summary>
        /// The eWon writer passes ParentID and Label to the menu helper to build the tag's group,
        /// placed under "Parameters" with its parts joined by "/".
        /// </summary>
        public int ParentID;
        public string Label;
        public string Description;
        /// <summary>
        /// Kept as text; the eWon writer emits Min and Max only when both are numbers, with ','
        /// turned into '.'.
        /// </summary>
        public string Min;
        public string Max;
        public string DefaultValue;
        public string Unit;
        /// <summary>
        /// The register holds the value times 10^Decimals, so the eWon Coef is 10^-Decimals: 1
        /// decimal gives Coef 0.1. With Pa translation on and unit "Pa", Coef becomes 10 and
        /// decimals 0.
        /// </summary>
        public byte Decimals;
        public byte Level;
        /// <summary>
        /// The eWon writer exports a parameter only when Enabled, GatewaySelected and its
        /// dependence all hold and its ModbusIndex is not in a hidden range.
        /// </summary>
        public bool Enabled;
        public bool EnablingLocked;
        /// <summary>
        /// The eWon writer treats 0 as writable ("RW") and any other value as read-only ("R").
        /// </summary>
        public byte RW;
        public int ModbusIndex;
        public string VariableName;
        public string VarMask;
        /// <summary>
        /// For status variables this becomes the eWon Format, upper-cased; null or empty gives
        /// "S16".
        /// </summary>
        public string VarType;
        public string TextValues;
        public string Visibility;
        /// <summary>
        /// "||" separates alternatives, "&amp;&amp;" joins names within one and "!" negates a name:
        /// "A &amp;&amp; !B || C" holds when A is enabled and B is not, or when C is enabled.
        /// </summary>
        public string Dependence;
        public string Notes;
        public byte Broadcast;
        public int SamplingTime;
        public bool GatewaySelected;
        public List<LanguageDescription> LanguageDescriptionList = new List<LanguageDescription>();
        public List<LanguageDescription> LanguageTextValueList = new List<LanguageDescription>();
    }

    /// <summary>
    /// A status variable as the gateway writers see it: a Parameter with the description of its
    /// group.
    /// </summary>
    public class TParameter_ex : Parameter
    {
        /// <summary>
        /// Sets the eWon group "Status Var/&lt;group&gt;" and names a status variable that has no
        /// VariableName from its group and 1-based position: group "Pumps" at position 7 gives
        /// "Pumps_007".
        /// </summary>
        public string GroupDescription;
    }

    public class Alarm
    {
        public string Label;
        public string Description;
        public string VariableName;
        public string VarMask;
        /// <summary>
        /// Compared as text: the eWon writer emits the tag only for "1", yet every alarm whose
        /// dependence holds still takes a packed bit position.
        /// </summary>
        public string AlarmEnabled;
        public string ResetType;
        public string SemiAutoPeriod;
        public string StartupDelay;
        public string SteadyDelay;
        public bool ActiveWithUnitOff;
        public bool AlarmRele;
        public bool WarningRele;
        public bool Buzzer;
        public int CircuitOrSystem;
        public string Compressors;
        public string FanOrPumpEvap;
        public string FanOrPumpCond;
        public string Heaters;
        public string Dependence;
        /// <summary>
        /// In packed mode the first visible alarm's ModbusIndex starts the array and each 32
        /// visible alarms take two registers: an alarm within the first 88 of the list that is the
        /// 33rd visible one lands at start+2, bit 0, mask 0x00000001 in RBit mode and 0x01000000
        /// otherwise.
        /// </summary>
        public int ModbusIndex;
        public List<LanguageDescription> LanguageDescriptionList = new List<LanguageDescription>();
    }

    public class DefineElement
    {
        public string Name;
        public string Value;
        public string Description;
        public string Dependence;
        /// <summary>
        /// A define with Enabled false fails every alternative that names it without "!".
        /// </summary>
        public bool Enabled;
        public bool Available;
        public bool LockedFromDependence;
    }

    public class OptionElement
    {
        public string Name;
        public string Value;
    }

    public class IOFunction
    {
        public int FunctionID;
        public string FunctionCode;
        public string FunctionDefine;
        public string FunctionDescription;
        public string Dependence;
        public List<LanguageDescription> LanguageDescriptionList = new List<LanguageDescription>();
    }

    public class AnalogInputConfig
    {
        public int Index;
        public string VariableName;
        /// <summary>
        /// "NO" makes the eWon writer skip the input, as an empty name or "AI_Not_Used" does.
        /// </summary>
        public string TypeCode;
        /// <summary>
        /// Gives the eWon Coef 10^-DecimalNumber: 2 decimals give 0.01.
        /// </summary>
        public int DecimalNumber;
        public string MinValue;
        public string MaxValue;
        public float RangeMinPerc;
        public float RangeMaxPerc;
        public int Filter;
        public bool Overrange;
    }

    public class AnalogOutputConfig
    {
        public int Index;
        public string VariableName;
        public string TypeCode;
    }

    public class DigitalIOConfig
    {
        public int Index;
        public string VariableName;
        public byte Polarity;
    }

    public class AvailableAIType
    {
        public string TypeCode;
    }

    public class AvailableAOType
    {
        public string TypeCode;
    }

    public class AnalogIOType
    {
        public int TypeID;
        public string TypeCode;
        public string DefineName;
    }

    public class ParamTextValue
    {
        public string TextValue;
        public int StartIndex;
        public int EndIndex;
    }

    public class DescriptionStructure
    {
        public int CodeID;
        public string Name;
        public string VariableName;
        public List<LanguageDescription> LanguageDescriptionList = new List<LanguageDescription>();
    }

    public class THideVar
    {
        /// <summary>
        /// The eWon writer reads a hidden range as half-open, [address, address+count): address 100
        /// with count 3 hides 100, 101 and 102, and count 0 hides nothing.
        /// </summary>
        public int address;
        public int count;
    }

    public class TExportedVar
    {
        public string VariableName;
    }

    public class AnalogInputs
    {
        /// <summary>
        /// The eWon writer reads AIConfigList at positions 1 up to this count, so the list needs at
        /// least this many entries; the tag address comes from the position, not from Index.
        /// </summary>
        public int AvailableAnalogInputNumber;
        public List<AnalogInputConfig> AIConfigList = new List<AnalogInputConfig>();
        public List<IOFunction> AIFunctionList = new List<IOFunction>();
    }

    public class AnalogOutputs
    {
        public int AvailableAnalogOutputNumber;
        public List<AnalogOutputConfig> AOConfigList = new List<AnalogOutputConfig>();
        public List<IOFunction> AOFunctionList = new List<IOFunction>();
    }

    public class DigitalInputs
    {
        /// <summary>
        /// In the eWon file all digital inputs share one U32: 1-based input i takes bit (i-1)%8 of
        /// byte 3-(i-1)/8, so input 10 gets mask 0x00020000.
        /// </summary>
        public int AvailableDigitalInputNumber;
        public List<DigitalIOConfig> DIConfigList = new List<DigitalIOConfig>();
        public List<IOFunction> DIFunctionList = new List<IOFunction>();
    }

    public class DigitalOutputs
    {
        public int AvailableDigitalOutputNumber;
        public List<DigitalIOConfig> DOConfigList = new List<DigitalIOConfig>();
        public List<IOFunction> DOFunctionList = new List<IOFunction>();
    }

    public class GeneralStrings
    {
        public List<DescriptionStructure> AppStringList = new List<DescriptionStructure>();
    }
}
