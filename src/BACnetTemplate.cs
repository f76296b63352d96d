/*
 * Builds a text configuration for a gateway that polls a Modbus RTU device and exposes its data as
 * BACnet objects. Beside that file it writes CSV companions: unit codes, object-type codes, state
 * texts, one description per point and, when enabled, an EDE point list. SaveToBACnet is the only
 * public entry. It counts the dependency-valid parameters, alarms and status variables, then
 * writes the companion CSVs. EdeStateFile must come first because it fills EdeStateData, which
 * setEdeDataFile reads to resolve state-text references. For each device it then writes client
 * arrays, server arrays, moves, connections, nodes and map descriptors, and the BACnet instance
 * counters keep running across all sections and devices.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MCXShape
{
    // Helper class to create a BACnet template for MCX Shape BACnet gateway
    public class BACnetTemplate
    {

        // Unit texts reference for EDE file - used only in EDE
        private string[,] UnitTextsReference =
        {
        {"0","1","2","3","4","5","6","7","8","9",
         "10","11","12","13","14","15","16","17","18","19",
         "20","21","22","23","24","25","26","27","28","29",
         "30","31","32","33","34","35","36","37","38","39",
         "40","41","42","43","44","45","46","47","48","49",
         "50","51","52","53","54","55","56","57","58","59",
         "60","61","62","63","64","65","66","67","68","69",
         "70","71","72","73","74","75","76","77","78","79",
         "80","81","82","83","84","85","86","87","88","89",
         "90","91","92","93","94","95","96","97","98","99",
         "100","101","102","103","104","105","106","107","108","109",
         "110","111","112","113","114","115","116","117","118","119",
         "120","121","122","123","124","125","126","127","128","129",
         "130","131","132","133","134","135","136","137","138","139",
         "140","141","142","146","151","152","153","154","155","156",
         "157","159","143","144",""},
        {         "SQUARE-METERS",
                  "SQUARE-FEET",
                  "MILLIAMPERES",
                  "AMPERES",
                  "OHMS",
                  "VOLTS",
                  "KILOVOLTS",
                  "MEGAVOLTS",
                  "KILOVOLT-AMPERES",
                  "VOLT-AMPERES",
                  "MEGAVOLT-AMPERES",
                  "VOLT-AMPERES-REACTIVE",
                  "KILOVOLT-AMPERES-REACTIVE",
                  "MEGAVOLT-AMPERES-REACTIVE",
                  "DEGREES-PHASE",
                  "POWER-FACTOR",
                  "JOULES",
                  "KILOJOULES",
                  "WATT-HOURS",
                  "KILOWATT-HOURS",
                  "BTUS",
                  "THERMS",
                  "TON-HOURS",
                  "JOULES-PER-KG-DRY-AIR",
                  "BTUS-PER-LB-DRY-AIR",
                  "CYCLES-PER-HOUR",
                  "CYCLES-PER-MINUTE",
                  "HERTZ",
                  "GRAMS-OF-WATER-PER-KG",
                  "RELATIVE-HUMIDITY",
                  "MILLIMETERS",
                  "METERS",
                  "INCHES",
                  "FEET " ,
                  "WATTS-PER-SQUARE-FOOT",
                  "WATTS-PER-SQUARE-METER",
                  "LUMENS",
                  "LUXES",
                  "FOOT-CANDLES",
                  "KILOGRAMS",
                  "POUNDS-MASS",
                  "TONS",
                  "KG-PER-SECOND",
                  "KG-PER-MINUTE",
                  "KG-PER-HOUR",
                  "LBS-MASS-PER-MINUTE",
                  "LBS-MASS-PER-HOUR",

                  "WATTS",
                  "KILOWATTS",
                  "MEGAWATTS",
                  "BTUS-PER-HOUR",
                  "HORSEPOWER",
                  "TONS-REFRIGERATION",
                  "PASCALS",
                  "KILOPASCALS",
                  "BARS",
                  "POUNDS-FORCE-PER-SQUARE-INCH",

                  "CENTIMETERS-OF-WATER",
                  "INCHES-OF-WATER",
                  "MILLIMETERS-OF-MERCURY",
                  "CENTIMETERS-OF-MERCURY",
                  "INCHES-OF-MERCURY",
                  "DEGREES-CELSIUS",
                  "DEGREES-KELVIN",
                  "DEGREES-FAHRENHEIT",
                  "DEGREE-DAYS-CELSIUS",
                  "DEGREE-DAYS-FAHRENHEIT",
                  "YEARS",
                  "MONTHS",
                  "WEEKS",
                  "DAYS",
                  "HOURS",
                  "MINUTES",
                  "SECONDS",
                  "METERS-PER-SECOND",
                  "KILOMETERS-PER-HOUR",
                  "FEET-PER-SECOND",
                  "FEET-PER-MINUTE",
                  "MILES-PER-HOUR",
                  "CUBIC-FEET",
                  "CUBIC-METERS",
                  "IMPERIAL-GALLONS",
                  "LITERS",
                  "US-GALLONS",
                  "CUBIC-FEET-PER-MINUTE",
                  "CUBIC-METERS-PER-SECOND",
                  "IMPERIAL-GALLONS-PER-MINUTE",
                  "LITERS-PER-SECOND",
                  "LITERS-PER-MINUTE",
                  "US-GALLONS-PER-MINUTE",
                  "DEGREES-ANGULAR",
                  "DEGREES-CELSISUS-PER-HOUR",
                  "DEGREES-CELSISUS-PER-MINUTE",
                  "DEGREES-FAHRENHEIT-PER-HOUR",


                  "DEGREES-FAHRENHEIT-PER-MINUTE",
                  "NO-UNITS",
                  "PARTS-PER-MILLION",
                  "PARTS-PER-BILLION",
                  "PERCENT",
                  "PERCENT-PER-SECOND",
                  "PER-MINUTE",
                  "PER-SECOND",
                  "PSI-PER-DEGREE-FAHRENHEIT",
                  "RADIANS",
                  "REVOLUTIONS-PER-MIN",
                  "CURRENCY1",
                  "CURRENCY2",
                  "CURRENCY3",
                  "CURRENCY4",
                  "CURRENCY5",
                  "CURRENCY6",
                  "CURRENCY7",
                  "CURRENCY8",
                  "CURRENCY9",

                  "CURRENCY10",
                  "SQARE-INCHES",
                  "SQARE-CENTIMETERS",
                  "BTUS-PER-POUND",
                  "CENTIMETERS",
                  "POUNDS-MASS-PER-SECOND",
                  "DELTA-DEGREES-FAHRENHEIT",
                  "DELTA-DEGREES-KELVIN",
                  "KILOHMS",
                  "MEGOHMS",
                  "MILLIVOLTS",
                  "KILOJOULES-PER-KG",
                  "MEGAJOULES",
                  "JOULES-PER-DEGREE-KELVIN",
                  "JOULES-PER-KG-DEGREE-KELVIN",
                  "KILOHERTZ",
                  "MEGAHERTZ",
                  "PER-HOUR",
                  "MILLIWATTS",
                  "HECTOPASCALS",
                  "MILLIBARS",
                  "CUBIC-METERS-PER-HOUR",

                  "LITERS-PER-HOUR",
                  "KWATT-HOURS-PER-SQUARE-METER",
                  "KWATT-HOURS-PER-SQUARE-FOOT",
                  "MEGAJOULES-PER-SQUARE-METER",
                  "MEGAJOULES-PER-SQUARE-FOOT",
                  "WATTS-PER-SQUARE-METERSì-DEGREE-KELVIN",
                  "CUBIC-FEET-PER-SECOND",

                  "MEGAWATT-HOURS",
                  "KILO-BTUS",
                  "MEGA-BTUS",
                  "KILOJOULES-PER-KILOGRAM-DRY-AIR",
                  "MEGAJOULES-PER-KILOGRAM-DRY-AIR",
                  "KILOJOULES-PER-KELVIN",
                  "KELVIN",
                  "KELVIN-HOUR",

                  "MILLISECONDS",

                  "PERCENT-OBSCURATION-PER-FOOT",
                  "PERCENT-OBSCURATION-PER-METER",
                  ""}
        };

        // Same unit texts but association between Unit ID and Unit Description in EDE files
        private string[,] UnitTextsReferenceAssociation =
        {
             {"DEGREES-CELSIUS","KELVIN","BARS","PERCENT","","POUNDS-FORCE-PER-SQUARE-INCH","RELATIVE-HUMIDITY","CUBIC-METERS-PER-HOUR","PASCALS","SECONDS","HOURS","MINUTES","KELVIN-HOUR","MILLISECONDS",""},
             {"°C","K","bar","%","Time","Psi","Rh%","m3/h","Pa","s","h","min","Kh","ms",""}
        };

        // Unit texts collected from the configuration
        private string[][] UnitTextsFromConfig;

        // EStandard encoding of BACnet object types
        private string[] EncodingOfBACnetObjectTypes =
        {
            "Analog Input",
            "Analog Output",
            "Analog Value",
            "Binary Input",
            "Binary Output",
            "Binary Value",
            "Calendar",
            "Command",
            "Device",
            "Event-Enrollment",
            "File",
            "Group",
            "Loop",
            "Multistate Input",
            "Multistate Output",
            "Notification Class",
            "Program",
            "Schedule",
            "Averaging",
            "Multistate Value",
            "Trendlog",
            "",
        };


        // Delimiters for text value table
        char[] delimiterChars = { ';' };

        // Text values state for EDE
        private string[][] EdeStateData;
        /// <summary>
        /// Return codes for this class. SaveToBACnet returns one of the two, and printHeader
        /// returns OK on every path.
        /// </summary>
        private int OK = 1;
        private int FAIL = -1;

        /// <summary>
        /// Source of StatusVars, HideVars, the Base*Index register offsets and the two alarm export
        /// flags read throughout generation; it starts as a fresh instance.
        /// </summary>
        public NetBiterTemplate.NetBiterTemplateConfig Config = new NetBiterTemplate.NetBiterTemplateConfig();

        public bool TranslatePaScale;
        public bool found;
        /// <summary>
        /// Scratch range values. setAIRangeValues sets them, and the next analog-input server
        /// descriptor reads them as node low/high and array low/high scale. Because they are
        /// fields, each call overwrites what the previous input left.
        /// </summary>
        private float valA;
        private float valB;
        private float valC;
        private float valD;

        /// <summary>
        /// Get unit reference
        /// </summary>
        /// <param name="sData"></param>
        /// <returns></returns>
        private string getUnitTextsReference(string sData)
        {
            // Turns a unit as written in the configuration into its numeric code string from
            // UnitTextsReference, comparing case-insensitively through ToUpper. A short symbol is
            // first mapped to a long name, then the long name is looked up. For example "bar"
            // becomes "BARS", which sits at position 55 and returns "55", and "°C" becomes
            // "DEGREES-CELSIUS", which returns "62". Each loop stops at the trailing "" entry of
            // its table, so those sentinels must stay.
            int ix = 0;
            string tmpString = "";

            // Null or empty input leaves the unit-code field of the EDE row blank.
            if (sData == null || sData == "")
                return "";

            // If no symbol matches, tmpString stays "". No long name before the sentinel is empty,
            // so the next loop finds nothing and the direct lookup decides.
            while (UnitTextsReferenceAssociation[1, ix] != "")
            {
                if (UnitTextsReferenceAssociation[1, ix].ToUpper() == sData.ToUpper())
                {
                    tmpString = UnitTextsReferenceAssociation[0, ix];
                    break;
                }
                ix++;
            }

            ix = 0;

            while (UnitTextsReference[1, ix] != "")
            {
                if (UnitTextsReference[1, ix].ToUpper() == tmpString.ToUpper())
                    return UnitTextsReference[0, ix];
                ix++;
            }

            // Fallback that accepts a long unit name given directly, for example "PERCENT",
            // without going through the symbol table.
            ix = 0;
            while (UnitTextsReference[1, ix] != "")
            {
                if (UnitTextsReference[1, ix].ToUpper() == sData.ToUpper())
                    return UnitTextsReference[0, ix];
                ix++;
            }
            // Neither the symbol nor the long-name lookup matched, so the unit column is left
            // empty.
            return "";
        }

        /// <summary>
        /// Save standard unit reference text for generation of EDE files
        /// </summary>
        /// <param name="sFilePath"></param>
        private void saveUnitTextsReferenceFile(string sFilePath)
        {
            // Writes EDE_Unit.csv into sFilePath as one "code;name" line per pair of
            // UnitTextsReference, in table order. The path is joined with a backslash, and
            // File.CreateText replaces any existing file. An I/O error throws, and the catch in
            // SaveToBACnet turns it into FAIL.
            int ix = 0;

            // Save file
            StreamWriter sw = File.CreateText(sFilePath + "\\EDE_Unit.csv");
            if (sw == null)
                return;  // Failed

            // The loop ends at the first empty code in row 0, the sentinel at the end of the
            // table.
            sw.WriteLine("# Unit Texts Reference");
            while (UnitTextsReference[0, ix] != "")
            {
                sw.WriteLine(UnitTextsReference[0, ix] + ";" + UnitTextsReference[1, ix]);
                ix++;
            }
            sw.Close();
        }

        /// <summary>
        /// Return BACnet object reference type from its coding table
        /// </summary>
        /// <param name="sData"></param>
        /// <returns></returns>
        private string getEncodingOfBACnetObjectTypes(string sData)
        {
            // The code of an object type is its position in EncodingOfBACnetObjectTypes, returned
            // as text. For example "Analog Value" gives "2" and "Binary Input" gives "3". An
            // unknown name or "" reaches the sentinel and yields "". Callers pass
            // EncodingOfBACnetObjectTypes[BACnetObjectType], so the result is BACnetObjectType as
            // a string.
            for (int ix = 0; EncodingOfBACnetObjectTypes[ix] != ""; ix++)
                if (EncodingOfBACnetObjectTypes[ix] == sData)
                    return ix.ToString();

            return "";
        }


        /// <summary>
        /// Save BACnet object reference type from its coding table
        /// </summary>
        /// <param name="sFilePath"></param>
        private void EncodingOfBACnetObjectTypesFile(string sFilePath)
        {
            // Writes EDEObject-Types.csv with two header lines and then "name;position" lines. It
            // uses the same positional numbering as getEncodingOfBACnetObjectTypes, so the codes
            // in EDE.csv can be looked up in this file.
            int ix = 0;

            // Save file
            StreamWriter sw = File.CreateText(sFilePath + "\\EDEObject-Types.csv");
            if (sw == null)
                return;  // Failed

            sw.WriteLine("#Encoding of BACnet Object Types;;");
            sw.WriteLine("#Object Type;Code;");
            while (EncodingOfBACnetObjectTypes[ix] != "")
            {
                sw.WriteLine(EncodingOfBACnetObjectTypes[ix] + ";" + ix.ToString());
                ix++;
            }
            sw.Close();
        }

        /// <summary>
        /// Get text value reference from table
        /// </summary>
        /// <param name="tv"></param>
        /// <returns></returns>
        private string getEdeStateData(string tv)
        {
            // Finds the EdeStateData row whose stored texts equal the ';'-split of tv and returns
            // that row index as text. For example, if "Off;On" was stored as row 0, then "Off;On"
            // returns "0" while "On;Off" does not match. A row matches only when the lengths agree
            // and every element compares equal. EdeStateData must already be filled by
            // EdeStateFile; otherwise the Length access fails.
            int ix = 0;
            int iy = 0;
            bool boEqual = false;

            // A null text list gives an empty state-text reference.
            if (tv == null)
                return "";

            string[] ssTV = tv.Split(delimiterChars);

            // The state-text reference is the row number under which an identical split text list
            // was stored in EdeStateData. Row number and file reference number match because both
            // come from the same stateRow counter.
            for (ix=0; ix < EdeStateData.Length; ix++)
            {
                if (EdeStateData[ix] != null)
                {
                    if (EdeStateData[ix].Length == ssTV.Length)
                    {
                        for (iy = 0; iy < ssTV.Length; iy++)
                        {
                            if (EdeStateData[ix][iy] != null)
                            {
                                if (EdeStateData[ix][iy] == ssTV[iy])
                                    boEqual = true;
                                else
                                {
                                    boEqual = false;
                                    break;
                                }
                            }
                        }
                    }
                }

                if (boEqual)
                    return ix.ToString();
            }

            return "";
        }


        /// <summary>
        /// Check if new item should be added to state value table
        /// </summary>
        /// <param name="tvv"></param>
        /// <returns></returns>
        private int checkAddNewValue(string[] tvv)
        {
            // Array overload. Returns 0 when an identical text list is already stored, which means
            // skip it, and 1 when it is new. EdeStateFile therefore writes each distinct list
            // once. For example, two variables both using "Off;On" share row 0: the second call
            // returns 0, and both later resolve to reference "0".
            int ix = 0;
            int iy = 0;
            bool boEqual = false;

            for (ix = 0; ix < EdeStateData.Length; ix++)
            {
                if (EdeStateData[ix] != null)
                {
                    if (EdeStateData[ix].Length == tvv.Length)
                    {
                        for (iy = 0; iy < EdeStateData[ix].Length; iy++)
                        {
                            if (EdeStateData[ix][iy] != null)
                            {
                                if (EdeStateData[ix][iy] == tvv[iy])
                                    boEqual = true;
                                else
                                {
                                    boEqual = false;
                                    break;
                                }
                            }
                        }
                    }
                }

                if (boEqual)
                    return 0;
            }
            return 1;
        }


        /// <summary>
        /// Check if new item should be added to state value table
        /// </summary>
        /// <param name="tv"></param>
        /// <returns></returns>
        private int checkAddNewValue(string tv)
        {
            // Unit overload. Returns 0 when UnitTextsFromConfig already holds tv in a slot that
            // passes the nested null and length guards, otherwise 1. Only element 0 of each slot
            // is compared, because units are stored as one-element rows. tv must be non-null and
            // non-empty; both callers check this first.
            int ix = 0;
            bool boEqual = false;

            for (ix = 0; ix < UnitTextsFromConfig.Length; ix++)
            {
                if (UnitTextsFromConfig[ix] != null)
                    if (EdeStateData[ix] != null)
                        if (EdeStateData[ix][0] != null)
                            if (EdeStateData[ix][0].Length == tv.Length)
                            {  // Single value --> SCAN INTERVAL and MIN/MAX PRESENT values
                                if (UnitTextsFromConfig[ix][0] == tv)
                                    boEqual = true;
                                else
                                    boEqual = false;
                        }
                if (boEqual)
                    return 0;
            }


            return 1;
        }

        /// <summary>
        /// Save csv file with values for EDE files
        /// </summary>
        /// <param name="sFilePath"></param>
        /// <param name="mcxdata"></param>
        /// <param name="countStatusVars"></param>
        /// <param name="countParams"></param>
        private void EdeStateFile(MCXShapeData mcxdata, string sFilePath, int countStatusVars, int countParams)
        {
            // Writes EDEState.csv and rebuilds the two lookup tables used later by setEdeDataFile.
            // Each distinct status-variable or parameter text list becomes one row: its reference
            // number followed by its texts, padded to the widest list. Status variables come
            // first, then parameters, so reference numbers follow that order.
            int ix = 0;
            int iy = 0;
            string[] ssTV;
            int stateRow = 0;
            int unitRow = 0;

            // Save file
            StreamWriter sw = File.CreateText(sFilePath + "\\EDEState.csv");

            int countCollum = 0;
            if (sw == null)
                return;  // Failed

            // The column count is the largest number of texts in any list. The status-variable
            // scan covers the first countStatusVars entries by position, and the parameter scan
            // covers the first countParams entries of ParamList.
            countCollum = getNumOfDiffTextValue(countStatusVars);          // Status vars
            countCollum += getNumOfDiffTextValue(mcxdata, countParams);      // Params

            sw.WriteLine("#State Text Reference");
            sw.Write("#Reference Number");
            // Text column headers go out with ';' between them and none after the last. For
            // countCollum 3 this gives "Text 0;Text 1;Text 2".
            for (iy=0; iy < countCollum; iy++)
            {
                sw.Write("Text " + iy.ToString());
                if (iy < countCollum - 1)
                    sw.Write(";");
            }
            sw.WriteLine("");

            // Status variables
            EdeStateData = new string[countStatusVars + countParams][];
            // Both tables are sized to the number of dependency-valid status variables plus
            // parameters, since each such item adds at most one text row and one unit slot. They
            // are rebuilt on every call, so reference numbers start again at 0.
            UnitTextsFromConfig = new string[countStatusVars + countParams][];

            // Go trough status vars
            for (ix = 0; ix < Config.StatusVars.Count; ix++)
            {
                // Uses the same dependence filter as the counts in SaveToBACnet, so items excluded
                // there get no state row either.
                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, Config.StatusVars[ix].Dependence))
                {
                    if (Config.StatusVars[ix].TextValues != null)
                        if (Config.StatusVars[ix].TextValues != "")
                        {
                            // A list such as "Low;Mid;High" splits into three texts, one per
                            // column.
                            ssTV = Config.StatusVars[ix].TextValues.Split(delimiterChars);

                            if (checkAddNewValue(ssTV) == 1)
                            {   // OK to add to list
                                EdeStateData[stateRow] = new string[ssTV.Length];

                                // Writes the reference number first, then each text, and keeps a
                                // copy in EdeStateData so later lookups can find this row.
                                sw.Write(stateRow.ToString() + ";");
                                for (iy = 0; iy < ssTV.Length; iy++)
                                {
                                    sw.Write(ssTV[iy]);
                                    EdeStateData[stateRow][iy] = ssTV[iy];
                                    if (iy < countCollum - 1)
                                        sw.Write(";");
                                }

                                // Fills the remaining columns with separators so every row has
                                // countCollum text fields. For example, with countCollum 4 and
                                // texts "Off;On" the row is "0;Off;On;;".
                                for (; iy < countCollum; iy++)
                                {
                                    if (iy < countCollum - 1)
                                        sw.Write(";");
                                }

                                sw.WriteLine("");
                                // stateRow is the number that getEdeStateData later returns for
                                // this list, because both use the same row index.
                                stateRow++; // Update counter
                            }
                        }

                    // Collects each distinct unit symbol once in UnitTextsFromConfig.
                    if (Config.StatusVars[ix].Unit != null)
                        if (Config.StatusVars[ix].Unit != "")
                            if (checkAddNewValue(Config.StatusVars[ix].Unit) == 1)
                            {   // OK to add to list
                                UnitTextsFromConfig[unitRow] = new string[1];
                                UnitTextsFromConfig[unitRow][0] = Config.StatusVars[ix].Unit;
                                unitRow++;
                            }
                }
            }

            // Go trough parameters
            for (ix = 0; ix < mcxdata.ParamList.Count; ix++)
            {
                // Parameters get the same treatment as status variables, continuing the row
                // numbering where the status variables stopped.
                Parameter paramLocal = mcxdata.ParamList[ix];

                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, paramLocal.Dependence))
                {
                    if (paramLocal.TextValues != null)
                        if (paramLocal.TextValues != "")
                        {
                            ssTV = paramLocal.TextValues.Split(delimiterChars);

                            if (checkAddNewValue(ssTV) == 1)
                            {   // OK to add to list
                                EdeStateData[stateRow] = new string[ssTV.Length];
                                sw.Write(stateRow.ToString() + ";");
                                for (iy = 0; iy < ssTV.Length; iy++)
                                {
                                    sw.Write(ssTV[iy]);
                                    EdeStateData[stateRow][iy] = ssTV[iy];
                                    if (iy < countCollum - 1)
                                        sw.Write(";");
                                }

                                for (; iy < countCollum; iy++)
                                {
                                    if (iy < countCollum - 1)
                                        sw.Write(";");
                                }
                                sw.WriteLine("");
                                stateRow++; // Update counter
                            }
                        }
                    if (paramLocal.Unit != null)
                        if (paramLocal.Unit != "")
                        {
                            if (checkAddNewValue(paramLocal.Unit) == 1)
                            {    // OK to add to table
                                UnitTextsFromConfig[unitRow] = new string[1];
                                UnitTextsFromConfig[unitRow][0] = paramLocal.Unit;
                            }
                            unitRow++; // Count Unit anyway
                        }
                                
                }
            }

            // The file ends once both passes are done; callers are not told which rows were
            // written.
            sw.Close();
        }

        /// <summary>
        /// Find number of diffrent text values for status variables
        /// </summary>
        /// <param name="countStatusVars"></param>
        /// <returns></returns>
        private int getNumOfDiffTextValue(int countStatusVars)
        {            
            // Returns the greatest number of ';'-separated texts among the first countStatusVars
            // status variables, or 0 when none has text values. For example, "Off;On" and
            // "Low;Mid;High" give 3.
            string[] ssTV;
            int iMaximum = 0;
            int ix;

            for (ix = 0; ix < countStatusVars; ix++)
                if (Config.StatusVars[ix].TextValues != null)
                    if (Config.StatusVars[ix].TextValues != "")
                    {
                        ssTV = Config.StatusVars[ix].TextValues.Split(delimiterChars);
                        if (ssTV.Length > iMaximum)
                            iMaximum = ssTV.Length;
                    }
            return iMaximum;
        }

        /// <summary>
        /// Find  number of diffrent text values for parameters
        /// </summary>
        /// <param name="mcxdata"></param>
        /// <param name="countStatusVars"></param>
        /// <returns></returns>
        private int getNumOfDiffTextValue(MCXShapeData mcxdata, int countStatusVars)
        {
            // Same maximum over the first countStatusVars entries of ParamList, here the count of
            // valid parameters. It indexes the list by position, so the list must hold at least
            // that many entries.
            string[] ssTV;
            int iMaximum = 0;

            for (int ix = 0; ix < countStatusVars; ix++)
            {
                Parameter paramLocal = mcxdata.ParamList[ix];
                if (paramLocal.TextValues != null)
                    if (paramLocal.TextValues != "")
                    {
                        ssTV = paramLocal.TextValues.Split(delimiterChars);
                        if (ssTV.Length > iMaximum)
                            iMaximum = ssTV.Length;
                    }
            }
            return iMaximum;
        }

        /// <summary>
        /// Print header in csv file
        /// </summary>
        /// <param name="columns"></param>
        /// <param name="sw"></param>
        /// <param name="Pad"></param>
        /// <param name="Sep"></param>
        /// <returns></returns>
        private int printHeader(String[] columns, StreamWriter sw, int Pad, string Sep)
        {
            // Writes the column names on one line, each padded to Pad, with Sep between
            // neighbours. The array must end with a "" sentinel: it stops the loop, and the
            // look-ahead to columns[i + 1] relies on it to drop the trailing separator. For
            // example, {"A","B",""} with Sep ", " writes "A, B".
            int i = 0;

            while(true)
            {
                if(columns[i] != "")
                {
                    sw.Write(columns[i].PadRight(Pad));
                    if(columns[i + 1] != "")
                    {
                        sw.Write(Sep);
                    }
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
        /// Check if the variable is hidden
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private Boolean isHiddenVar(int a)                                              // index
        {
            // True when address a lies in any hidden range [address, address + count). For
            // example, address 100 with count 3 hides 100, 101 and 102 but not 103. An empty
            // HideVars list hides nothing.
            for (int i = 0; i < Config.HideVars.Count; i++)
            {
                if (a >= Config.HideVars[i].address && a < (Config.HideVars[i].address + Config.HideVars[i].count))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Generate range values for analoge values
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        private Int32 setAIRangeValues(AnalogInputConfig x)
        {
            // An ON/OFF input maps 0..1 onto 0..1. Any other type maps node scale 0..100 against
            // array scale 0..10^(2 + DecimalNumber). For example, DecimalNumber 1 gives 0..100
            // against 0..1000, a ratio of 10. The results go to valA..valD, and the return value
            // is always 0.
            if (x.TypeCode == "ONOFF")
            {
                valA = 0;
                valB = 1;
                valC = 0;
                valD = 1;
            }
            else
            {
                valA = 0;
                valB = 100;
                valC = 0;
                valD = (Int32)Math.Pow(10, (2 + x.DecimalNumber));
            }
            return 0;
        }

        /// <summary>
        /// Check MCX Shape NodeID
        /// </summary>
        /// <param name="mcxdata"></param>
        /// <returns></returns>
        private String getNodeIDFromMCXData(MCXShapeData mcxdata)
        {
            // Takes the DefaultValue of the first parameter matching either label or the node-ID
            // variable name, and falls back to "1". The caller converts it with Convert.ToInt32,
            // so a non-numeric default throws and SaveToBACnet returns FAIL.
            String result = "1";
            for (int i = 0; i < mcxdata.ParamList.Count; i++)
            {
                if(mcxdata.ParamList[i].Label == "ssa" || mcxdata.ParamList[i].Label == "SEr" || mcxdata.ParamList[i].VariableName == "Params_Sys_NodeID")
                {
                    result = mcxdata.ParamList[i].DefaultValue;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Check serial port setting
        /// </summary>
        /// <param name="mcxdata"></param>
        /// <returns></returns>
        private String[] GetMCXSerialSettings(MCXShapeData mcxdata)
        {
            // Defaults are baud "192", 8 data bits, parity None and 1 stop bit. Each matching
            // parameter's DefaultValue is an index into baud or sett. An index at or past the
            // table end keeps the default, and text that fails to parse leaves x at 0, which
            // selects entry 0.
            string[] result = { "192", "8", "None", "1" };
            string[] sett = { "8N1", "8E1", "8N2" };
            string[] baud = { "0", "12", "24", "48", "96", "144", "192", "288", "384" };
            for(int i = 0; i < mcxdata.ParamList.Count; i++)
            {
                if (mcxdata.ParamList[i].VariableName == "Params_Sys_SerialBaud")
                {
                    int x = 0;
                    Int32.TryParse(mcxdata.ParamList[i].DefaultValue, out x);
                    if (x >= baud.Length)
                    {
                        break;
                    }
                    // The baud entry is written later with "00" appended, so index 6, "192",
                    // becomes 19200 in the connection line.
                    result[0] = baud[x];
                    break;
                }
            }

            for (int i = 0; i < mcxdata.ParamList.Count; i++)
            {
                if (mcxdata.ParamList[i].VariableName == "Params_Sys_SerialSet")
                {
                    int x = 0;
                    Int32.TryParse(mcxdata.ParamList[i].DefaultValue, out x);
                    if (x >= sett.Length)
                    {
                        break;
                    }
                    // The setting string is split by character. For example, index 1, "8E1", gives
                    // data bits "8", parity "Even" and stop bits "1". Any second character other
                    // than 'N' is treated as Even.
                    string tmp = sett[x];
                    result[1] = tmp.Substring(0, 1);
                    result[2] = tmp.Substring(1,1) == "N" ? "None" : "Even";
                    result[3] = tmp.Substring(2, 1);
                    break;
                }
            }
            //parameters: 8N1,8E1,8N2 - Serial Settings; 0,12,24,48,96,144,192,288,384 - UART speed
            return result;
        }

        /// <summary>
        /// Save header for EDE files
        /// </summary>
        /// <param name="sw"></param>
        private void setHeaderEDEFile(StreamWriter sw)
        {
            // With a null writer, which happens when EDE saving is off, nothing is written. The
            // two final header lines name the sixteen columns that setEdeDataFile fills in the
            // same order.
            if (sw != null)
            {
                sw.WriteLine("# Dorrevia_Engineering-Data-Exchange");
                sw.WriteLine("PROJECT_NAME;McxShape");
                sw.WriteLine("VERSION_OF_REFERENCEFILE;1");
                sw.WriteLine("TIMESTAMP_OF_LAST_CHANGE;");
                sw.WriteLine("AUTHOR_OF_LAST_CHANGE;");
                sw.WriteLine("VERSION_OF_LAYOUT;");

                sw.WriteLine("#mandatory;mandatory;mandatory;mandatory;mandatory;optional;optional;optional;optional;optional;optional;optional;optional;optional;optional;optional");
                sw.WriteLine("# keyname;device obj.-instance;object-name;object-type;object-instance;description;present-value-default;min-present-value;max-present-value;settable;supports COV;hi-limit;low-limit;state-text-reference;unit-code;vendor-specific-address");
            }
        }

        /// <summary>
        /// Save values for verbose information in EDE files
        /// </summary>
        /// <param name="sKeyName"></param>
        /// <param name="sdeviceObjInstance"></param>
        /// <param name="sObjectName"></param>
        /// <param name="sObjectType"></param>
        /// <param name="iObjectIstance"></param>
        /// <param name="sDescription"></param>
        /// <param name="sPresentValueDefault"></param>
        /// <param name="sPresentValueMin"></param>
        /// <param name="sPresentValueMax"></param>
        /// <param name="iSettable"></param>
        /// <param name="sSupportCOV"></param>
        /// <param name="sHiLimit"></param>
        /// <param name="sLowLimit"></param>
        /// <param name="sStateTextReference"></param>
        /// <param name="sUnitCode"></param>
        /// <param name="iVendor"></param>
        private void setEdeDataFile(StreamWriter sw,
            string sKeyName,            // mandatory
            string sdeviceObjInstance,  // mandatory
            string sObjectName,         // mandatory
            string sObjectType,         // mandatory
            int iObjectIstance,         // mandatory
            string sDescription,        // optional
            string sPresentValueDefault, // optinal
            string sPresentValueMin,    // optianl
            string sPresentValueMax,    // optional
            int iSettable,      // Writable or read only
            string sSupportCOV,         // optional
            string sHiLimit,            // optional
            string sLowLimit,           // optional
            string sStateTextReference, // optional
            string sUnitCode,           // optional
            int iVendor)                // optional
        {

            // swEDE is null when EDE saving is disabled, so every caller can call this without
            // checking.
            if (sw == null)
                return;  // Failed

            // Joins the fields in header order. The unit symbol and the text list are resolved to
            // their reference codes, and the object-type name is turned back into its numeric
            // code.
            string line = "";
            string sHealthInformation = "";
            // RW 0 marks a writable item, so it gets "Y". Alarms and I/O pass 1 and are written as
            // not settable.
            string sReadable = (iSettable == 0 ? "Y" : "N");        

            // Unit reference
            string sUnitsReference = getUnitTextsReference(sUnitCode);
            
            // Text value reference
            string sStateTextReferenceTable = getEdeStateData(sStateTextReference);

            // Build text value txt reference string
            line =
                sKeyName + ";" +
                sdeviceObjInstance + ";" +
                sObjectName + ";" +
                getEncodingOfBACnetObjectTypes(sObjectType) + ";" +
                iObjectIstance.ToString() + ";" + 
                sDescription + ";" +
                sPresentValueDefault + ";" +
                sPresentValueMin + ";" +
                sPresentValueMax + ";" +
                sReadable + ";" +
                sSupportCOV + ";" +
                sHiLimit + ";" +
                sLowLimit + ";" +
                sStateTextReferenceTable + ";" + 
                sUnitsReference + ";" +
                sHealthInformation;

            // One EDE line per BACnet object, written in the same order as the server map
            // descriptors.
            sw.WriteLine(line);
        }

        /// <summary>
        /// Check if the variable is 32 bit
        /// </summary>
        private Boolean get32bitType(int pointID)
        {
            // pointID is 1-based, so StatusVars[pointID - 1] is the variable. Only the four listed
            // spellings count as 32-bit, so "s32" is true while "S16", null or "" are false.
            // pointID must lie between 1 and the number of status variables.
            if (Config.StatusVars[pointID -1].VarType == null || Config.StatusVars[pointID - 1].VarType.Length == 0)
            {
                return false;
            }
            switch (Config.StatusVars[pointID - 1].VarType)
            {
                case "S32":
                case "U32":
                case "s32":
                case "u32":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Save template for BACnet
        /// </summary>
        /// <param name="mcxdata"></param>
        /// <param name="cFileName"></param>
        /// <returns></returns>
        public int SaveToBACnet(MCXShapeData mcxdata, string cFileName)
        {
            // With Pad 1, PadRight only widens empty strings, so fields are written unpadded and
            // joined by Sep.
            int Pad = 1;           // Padding for generation of configuration file
            string Sep = ", ";
            // Cntr numbers binary objects. Digital inputs and outputs share it, and it is never
            // reset between devices.
            int Cntr = 0;          // Instance counter for binary objects

            // Checking IO 
            int NrOfAI = mcxdata.AnalogInputInstance.AvailableAnalogInputNumber;     
            // Available I/O counts size the client and server arrays and bound the I/O descriptor
            // loops.
            int NrOfAO = mcxdata.AnalogOutputInstance.AvailableAnalogOutputNumber;     
            int NrOfDI = mcxdata.DigitalInputInstance.AvailableDigitalInputNumber;
            int NrOfDO = mcxdata.DigitalOutputInstance.AvailableDigitalOutputNumber;

            // Parameters
            int NrOfParams = 0;
            // FirstParamAddress is the ModbusIndex of the first dependency-valid parameter in list
            // order. Because 0 means unset, a first parameter at index 0 lets the next one replace
            // it. The parameter read blocks start here and assume the valid parameters occupy
            // consecutive registers.
            int FirstParamAddress = 0;
            for (int i = 0; i < mcxdata.ParamList.Count; i++)
            {
                Parameter paramLocal = mcxdata.ParamList[i];
                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, paramLocal.Dependence))
                {
                    NrOfParams++;
                    if (FirstParamAddress == 0)
                    {
                        FirstParamAddress = paramLocal.ModbusIndex;
                    }
                }
            }

            // Alarms
            int NrOfAlarm = 0;
            // Keeps the lowest ModbusIndex among valid alarms, again using 0 as unset. The packed
            // layout reads from this address, and the coil bit positions are measured from it.
            int FirstAlarmAddress = 0;
            for (int i = 0; i < mcxdata.AlarmList.Count; i++)
            {
                Alarm x = mcxdata.AlarmList[i];
                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, x.Dependence))
                {
                    NrOfAlarm++;
                    if (FirstAlarmAddress == 0)
                    {
                        FirstAlarmAddress = x.ModbusIndex;
                    }
                    else if (x.ModbusIndex < FirstAlarmAddress)
                    {
                        FirstAlarmAddress = x.ModbusIndex;
                    }
                }
            }

            // Status variables
            int nNrOfStatusVariables = 0;
            // Counts dependency-valid status variables, whether or not they are enabled. The
            // 16/32-bit split and the end-of-list checks in the client descriptors use this count.
            for (int i = 0; i < Config.StatusVars.Count; i++)
            {
                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, Config.StatusVars[i].Dependence))
                {
                    nNrOfStatusVariables++;
                }
            }
            // The 16-bit count is derived later as the valid total minus the 32-bit count.
            int countStatusVars16 = 0;                      // 16 bit status variables
            int countStatusVars32 = 0;                      // 32 bit status variables

            // BACnet
            int writableAnalogVariables = 0;                // Instances of Analog Value objects
            // Running instance numbers for AV and AI objects. Parameters, alarms, inputs, outputs
            // and status variables draw from them in that order across all devices, so within one
            // file each number appears once per object type.
            int readableAnalogVariables = 0;                // Instances of Analog Input objects
            // Numeric object type for the current EDE row: 0 for AI, 2 for AV, 3 for BI, matching
            // the order of EncodingOfBACnetObjectTypes.
            int BACnetObjectType = 0;

            // BACnet Device
            string BACnet_DeviceID = mcxdata.GatewayData.BacnetSerialNumberEDE;
            // Written as the Scan_Interval column of every client descriptor.
            const int ModbusScanInterval = 30;
            // Maximum number of consecutive registers grouped into one client read for parameters
            // and status variables.
            const int ModbusBlockLength = 30;            // Block length when reading registers from MCX

            // This forces en-US so that number formatting through ToString on this thread uses the
            // invariant-style digits and separators the gateway file expects. The previous culture
            // is restored when the method returns.
            System.Globalization.CultureInfo oldCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US", false);
 
            try
            {
                // Directory that receives every companion CSV.
                string edeDirPath = String.Empty;
                // Output stream
                using (StreamWriter nos = new StreamWriter(cFileName))
                {
                    // The directory is the text before the last backslash. With no backslash it
                    // becomes "", and the companion paths then begin with a backslash.
                    int lastSeparator = cFileName.LastIndexOf("\\");
                    if (lastSeparator < 0)
                        lastSeparator = 0;
                    edeDirPath = cFileName.Substring(0, lastSeparator);

                    // Save unit text definition
                    saveUnitTextsReferenceFile(edeDirPath);

                    // Save BACnet Type Definitions
                    EncodingOfBACnetObjectTypesFile(edeDirPath);

                    // Text values for state variables  
                    EdeStateFile(mcxdata, edeDirPath, nNrOfStatusVariables, NrOfParams);

                    // BACnetDescription.csv gets one "key;description" line per server map
                    // descriptor, keyed by the same name used in the gateway file. It is opened
                    // after EdeStateFile, which must run first to fill EdeStateData.
                    StreamWriter swDescr = File.CreateText(edeDirPath + "\\BACnetDescription.csv");
                    if (swDescr == null)
                        return FAIL;  // Failed

                    // Create EDE file
                    StreamWriter swEDE = null;
                    // EDE.csv is created only when enabled. Otherwise swEDE stays null and every
                    // setEdeDataFile call does nothing.
                    if (mcxdata.GatewayData.EnableBACnetEdeFileSaving) {
                        swEDE = File.CreateText(edeDirPath + "\\EDE.csv");
                    
                        if (swEDE == null)
                            return FAIL;  // Failed

                        // Save in file
                        setHeaderEDEFile(swEDE);
                    }

                    // Count 32 bit status variables
                    for (int i = 1; i <= Config.StatusVars.Count; i++)
                    {
                        // Uses the same dependence filter and the same four type spellings as
                        // get32bitType, so this count matches the variables later routed to the
                        // 32-bit arrays.
                        if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, Config.StatusVars[i - 1].Dependence))
                        {
                            if (Config.StatusVars[i - 1].VarType != null && Config.StatusVars[i - 1].VarType.Length != 0)
                            {
                                switch (Config.StatusVars[i - 1].VarType)
                                {
                                    case "S32":
                                    case "U32":
                                    case "s32":
                                    case "u32":
                                        countStatusVars32++;
                                        break;
                                }
                            }
                        }
                    }
                    // Everything not counted as 32-bit, including disabled variables, counts
                    // toward the 16-bit arrays.
                    countStatusVars16 = nNrOfStatusVariables - countStatusVars32;

                    // Creating mcx coil/analog in config
                    nos.WriteLine("//");
                    // The header warns that each generation rewrites the file completely.
                    nos.WriteLine("// ProtoCessor BACnet configuration file");
                    nos.WriteLine("// Created by MCXShape ver. " + Program.AppVer);
                    nos.WriteLine("// WARNING: This file is automatically generated and overwritten !");
                    nos.WriteLine("//");
                    nos.WriteLine();
                    nos.WriteLine();
                    nos.WriteLine("//--------------------------------------------------------------------------------");
                    nos.WriteLine("// Common Information");
                    nos.WriteLine("//");
                    // Bridge section with fixed title, station address and network number.
                    nos.WriteLine("Bridge");
                    nos.WriteLine("Title         , System_Station_Address , Network_Number");
                    nos.WriteLine("FS_BACnet_1   , 11                     , 1");
                    nos.WriteLine();

                    // Device info
                    int numOfDevices = 1;
                    List<int> unitsList = new List<int>();
                    // In multi-unit mode the list is split on ';' or ','. For example, "1;2,5"
                    // gives three devices with Modbus node IDs 1, 2 and 5. Each entry must parse
                    // as an integer: an empty entry from a trailing separator throws, and the
                    // method returns FAIL.
                    if (mcxdata.GatewayData.BacnetEnableMultiUnit && mcxdata.GatewayData.BacnetUnitList.Trim() != string.Empty)
                    {
                        string[] units = mcxdata.GatewayData.BacnetUnitList.Split(new char[] { ';', ',' });
                        if (units.Length > 0)
                        {
                            for(int i = 0; i < units.Length; i++)
                            {
                                unitsList.Add(Convert.ToInt32(units[i].Trim()));
                            }
                            numOfDevices = unitsList.Count;
                        }
                    }
                    else
                    {
                        // A single device uses the node ID taken from the parameters.
                        unitsList.Add(Convert.ToInt32(getNodeIDFromMCXData(mcxdata)));
                    }

                    // Each device gets a full, independent set of arrays, moves and descriptors,
                    // with names suffixed by its two-digit number, for example "03". Parameter,
                    // alarm and I/O counts are the same for every device.
                    for (int devInd = 1; devInd <= numOfDevices; devInd++)
                    {
                        // Device data
                        string sBACnetDevice = "BAC_DEV_" + devInd.ToString("00").PadRight(Pad);
                        string sMbusDevice = "MOD_DEV_" + devInd.ToString("00").PadRight(Pad);

                        //
                        // Device array address definitions
                        //
                        nos.WriteLine("//--------------------------------------------------------------------------------");
                        nos.WriteLine("// Device #" + devInd.ToString("00").PadRight(Pad));
                        nos.WriteLine("//");

                        //
                        // Client side data arrays
                        //
                        nos.WriteLine("//--------------------------------------------------------------------------------");
                        nos.WriteLine("// Client Side - ModBus");
                        nos.WriteLine("//");
                        // Client arrays hold raw Modbus registers, one array per kind of data.
                        nos.WriteLine("Data_Arrays");
                        nos.WriteLine("Data_Array_Name".PadRight(Pad) + Sep + "Data_Format".PadRight(Pad) + Sep + "Data_Array_Length".PadRight(Pad));


                        nos.WriteLine("DA_M_IO_W_PA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "Sint16".PadRight(Pad) + Sep + NrOfParams.ToString("00").PadRight(Pad));
                        // Packed alarm arrays hold whole words. The coil layout allows 32-bit
                        // words as two registers, (1 + N/32) * 2, and the other allows 1 + N/16
                        // registers. For example, N = 20 gives 2 registers in both packed layouts
                        // and 20 entries unpacked.
                        if(Config.ExportAlarmsAsPackedArray)
                        {

                            if(Config.ExportAlarmsAsCoil)
                            {
                                nos.WriteLine("DA_M_IO_W_AA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "Sint16".PadRight(Pad) + Sep + ((1 + NrOfAlarm / 32) * 2).ToString("00").PadRight(Pad));
                            }
                            else
                            {
                                nos.WriteLine("DA_M_IO_W_AA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "Sint16".PadRight(Pad) + Sep + (1 + NrOfAlarm / 16).ToString("00").PadRight(Pad));
                            }
                        }
                        else
                        {
                            nos.WriteLine("DA_M_IO_W_AA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "Sint16".PadRight(Pad) + Sep + NrOfAlarm.ToString("00").PadRight(Pad));
                        }
                        nos.WriteLine("DA_M_IO_W_AI_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "Sint16".PadRight(Pad) + Sep + NrOfAI.ToString("00").PadRight(Pad));
                        nos.WriteLine("DA_M_IO_W_AO_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "Sint16".PadRight(Pad) + Sep + NrOfAO.ToString("00").PadRight(Pad));
                        // Digital inputs and outputs are each read as two registers, 32 bits,
                        // matching the 32-entry bit arrays on the server side.
                        nos.WriteLine("DA_M_IO_W_DI_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "Sint16".PadRight(Pad) + Sep + "2".PadRight(Pad));
                        nos.WriteLine("DA_M_IO_W_DO_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "Sint16".PadRight(Pad) + Sep + "2".PadRight(Pad));
                        if (countStatusVars16 > 0)
                        {
                            nos.WriteLine("DA_M_IO_W_SA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "Sint16".PadRight(Pad) + Sep + countStatusVars16.ToString("00").PadRight(Pad));
                        }
                        if (countStatusVars32 > 0)
                        {
                            // Each 32-bit status variable occupies two 16-bit registers here and
                            // one Sint32 entry on the server side.
                            nos.WriteLine("DA_M_IO_W_SB_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "Sint16".PadRight(Pad) + Sep + (countStatusVars32 * 2).ToString("00").PadRight(Pad));
                        }
                        nos.WriteLine();


                        //
                        // Server side data arrays
                        //
                        nos.WriteLine("//--------------------------------------------------------------------------------");
                        nos.WriteLine("// Server Side - BacNet");
                        nos.WriteLine("//");
                        // Server arrays hold what the BACnet objects read. Bit arrays receive the
                        // unpacked alarm and I/O bits.
                        nos.WriteLine("Data_Arrays");
                        nos.WriteLine("Data_Array_Name".PadRight(Pad) + Sep + "Data_Format".PadRight(Pad) + Sep + "Data_Array_Length".PadRight(Pad));


                        nos.WriteLine("DA_B_IO_W_PA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "Sint16".PadRight(Pad) + Sep + NrOfParams.ToString("00").PadRight(Pad));
                        if(Config.ExportAlarmsAsPackedArray)
                        {
                            if(Config.ExportAlarmsAsCoil)
                            {
                                // Server bit arrays round the alarm count up to whole words: 32 *
                                // (1 + N/32) or 16 * (1 + N/16). For example, N = 20 gives 32 bits
                                // either way.
                                nos.WriteLine("DA_B_IO_W_AA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "Bit".PadRight(Pad) + Sep + (32 * (1 + NrOfAlarm / 32)).ToString("00").PadRight(Pad));
                            }
                            else
                            {
                                nos.WriteLine("DA_B_IO_W_AA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "Bit".PadRight(Pad) + Sep + (16 * (1 + NrOfAlarm / 16)).ToString("00").PadRight(Pad));
                            }
                        }
                        else
                        {
                            nos.WriteLine("DA_B_IO_W_AA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "Sint16".PadRight(Pad) + Sep + NrOfAlarm.ToString("00").PadRight(Pad));
                        }
                        nos.WriteLine("DA_B_IO_W_AI_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "Sint16".PadRight(Pad) + Sep + NrOfAI.ToString("00").PadRight(Pad));
                        nos.WriteLine("DA_B_IO_W_AO_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "Sint16".PadRight(Pad) + Sep + NrOfAO.ToString("00").PadRight(Pad));
                        nos.WriteLine("DA_B_IO_W_DI_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "Bit".PadRight(Pad) + Sep + "32".PadRight(Pad));
                        nos.WriteLine("DA_B_IO_W_DO_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "Bit".PadRight(Pad) + Sep + "32".PadRight(Pad));
                        if (countStatusVars16 > 0)
                        {
                            nos.WriteLine("DA_B_IO_W_SA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "Sint16".PadRight(Pad) + Sep + countStatusVars16.ToString("00").PadRight(Pad));
                        }
                        if (countStatusVars32 > 0)
                        {
                            nos.WriteLine("DA_B_IO_W_SB_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "Sint32".PadRight(Pad) + Sep + countStatusVars32.ToString("00").PadRight(Pad));
                        }
                        nos.WriteLine();


                        //
                        // Translations between client and server arrays
                        //
                        nos.WriteLine("//--------------------------------------------------------------------------------");
                        nos.WriteLine("// Translations");
                        nos.WriteLine("//");
                        // Moves copy each client array into its server array every cycle. Their
                        // lengths must match the array sizes declared above.
                        nos.WriteLine("Moves");
                        String[] columnsMoves = { "Function", "Source_Data_Array", "Source_Offset", "Target_Data_Array", "Target_Offset", "Length", "" };
                        printHeader(columnsMoves, nos, Pad, Sep);

                        // Setpoint
                        nos.WriteLine("Move_Only".PadRight(Pad) + Sep + "DA_M_IO_W_PA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + "DA_B_IO_W_PA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + NrOfParams.ToString("00").PadRight(Pad));
                        if (!Config.ExportAlarmsAsPackedArray)
                        {
                            nos.WriteLine("Move_Only".PadRight(Pad) + Sep + "DA_M_IO_W_AA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + "DA_B_IO_W_AA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + NrOfAlarm.ToString("00").PadRight(Pad));
                        }
                        else if (Config.ExportAlarmsAsCoil)
                        {
                            // Bit_Extract spreads packed register words into one server entry per
                            // bit. Its length counts bits, matching the bit array size.
                            nos.WriteLine("Bit_Extract".PadRight(Pad) + Sep + "DA_M_IO_W_AA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + "DA_B_IO_W_AA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + (32 * (1 + NrOfAlarm / 32)).ToString("00").PadRight(Pad));
                        }
                        else
                        {
                            nos.WriteLine("Bit_Extract".PadRight(Pad) + Sep + "DA_M_IO_W_AA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + "DA_B_IO_W_AA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + (16 * (1 + NrOfAlarm / 16)).ToString("00").PadRight(Pad));
                        }
                        nos.WriteLine("Move_Only".PadRight(Pad) + Sep + "DA_M_IO_W_AI_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + "DA_B_IO_W_AI_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + NrOfAI.ToString("00").PadRight(Pad));
                        nos.WriteLine("Move_Only".PadRight(Pad) + Sep + "DA_M_IO_W_AO_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + "DA_B_IO_W_AO_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + NrOfAO.ToString("00").PadRight(Pad));
                        nos.WriteLine("Bit_Extract".PadRight(Pad) + Sep + "DA_M_IO_W_DI_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + "DA_B_IO_W_DI_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + "32".PadRight(Pad));
                        nos.WriteLine("Bit_Extract".PadRight(Pad) + Sep + "DA_M_IO_W_DO_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + "DA_B_IO_W_DO_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + "32".PadRight(Pad));
                        if (countStatusVars16 > 0)
                        {
                            nos.WriteLine("Move_Only".PadRight(Pad) + Sep + "DA_M_IO_W_SA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + "DA_B_IO_W_SA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + countStatusVars16.ToString("00").PadRight(Pad));
                        }
                        if (countStatusVars32 > 0)
                        {
                            // Source length counts 16-bit registers, two per 32-bit variable,
                            // which matches the client SB array length.
                            nos.WriteLine("2.i16-1.i32-sw".PadRight(Pad) + Sep + "DA_M_IO_W_SB_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + "DA_B_IO_W_SB_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + (countStatusVars32 * 2).ToString("00").PadRight(Pad));
                        }
                        nos.WriteLine();


                        // 
                        // Serial port definition for ModBus comm (only one serial for all devices - set it up only for 1st!)
                        // 
                        if (devInd == 1)
                        {
                            // The serial connection is shared by all devices, so it is written
                            // only in the first device's pass.
                            String[] settings = GetMCXSerialSettings(mcxdata);
                            nos.WriteLine("//--------------------------------------------------------------------------------");
                            nos.WriteLine("// Client Side Connections");
                            nos.WriteLine("//");
                            nos.WriteLine("Connections");
                            nos.WriteLine("Port , Baud  , Parity , Data_Bits , Stop_Bits , Protocol    , Poll_Delay");
                            // Baud is the table entry plus "00", for example "192" gives 19200.
                            // Parity, data bits and stop bits come from the decoded setting
                            // string, and protocol and poll delay are fixed.
                            nos.WriteLine("S1   , " + settings[0] /*Baud speed*/ + "00 , " + settings[2] /*Parity*/ + "    , " + settings[1]/*Data_Bits*/ + "       , " + settings[3] /*Stop_Bits*/ + "  , Modbus_RTU  , 0.200s");
                            nos.WriteLine();
                        }

                        //
                        // Client side nodes definition
                        //
                        nos.WriteLine("//--------------------------------------------------------------------------------");
                        nos.WriteLine("// Client Side Nodes (Address_Type: PDU: 0 - 65535, ADU: 1 - 65536)");
                        nos.WriteLine("//");
                        nos.WriteLine("Nodes");
                        nos.WriteLine("Node_Name   , Node_ID  , Protocol   , Port , Address_Type , Timeout , Retries , Recovery_Interval");
                        // The node ID is the device's entry from unitsList. Addressing is ADU, and
                        // timeout, retries and recovery interval are fixed values.
                        nos.WriteLine(sMbusDevice + "  , " + unitsList[devInd - 1] + "       , Modbus_RTU , S1   , ADU          , 2       , 3       , 10");
                        nos.WriteLine();


                        //
                        // Client side map descriptors
                        //
                        nos.WriteLine("//--------------------------------------------------------------------------------");
                        nos.WriteLine("// Client Side Map Descriptors");
                        nos.WriteLine("//");
                        nos.WriteLine("// Parameters");
                        nos.WriteLine("Map_Descriptors");
                        String[] columnsName = { "Map_Descriptor_Name", "Data_Array_Name", "Data_Array_Offset", "Function", "Node_Name", "Data_Type", "Address", "Length", "Scan_Interval", "" };
                        // descriptorCounter numbers the parameter read blocks. blockLength stays
                        // 30 until the last, shorter block.
                        int descriptorCounter = 0;
                        int blockLength = ModbusBlockLength;
                        printHeader(columnsName, nos, Pad, Sep);

                        // Parameters
                        for (int i = 1; i <= NrOfParams;)
                        {
                            // Valid parameters are read in blocks of up to 30 consecutive holding
                            // registers. For example, with 70 parameters from address 100 the
                            // blocks are offset 0 address 100 length 30, offset 30 address 130
                            // length 30, and offset 60 address 160 length 10. With 0 parameters no
                            // block is written.
                            if (i + ModbusBlockLength > NrOfParams)
                            {
                                blockLength = NrOfParams - (i - 1);
                            }

                            nos.WriteLine(("CMD_PA_" + devInd.ToString("00").PadRight(Pad) + "_" + descriptorCounter.ToString("00")).PadRight(Pad) + Sep +
                                   "DA_M_IO_W_PA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep +
                                   (i - 1).ToString("00").PadRight(Pad) + Sep +
                                   "RDBC".PadRight(Pad) + Sep +
                                   sMbusDevice.PadRight(Pad) + Sep +
                                   "Holding_Register".PadRight(Pad) + Sep +
                                   (FirstParamAddress - 1 + i).ToString("00").PadRight(Pad) + Sep +
                                   blockLength.ToString("00").PadRight(Pad) + Sep +
                                   ModbusScanInterval.ToString("00").PadRight(Pad));

                            // The array offset i - 1 and the register address advance together, so
                            // array entry k holds register FirstParamAddress + k.
                            i += ModbusBlockLength;
                            descriptorCounter++;
                        }
                        nos.WriteLine();


                        // Alarms
                        nos.WriteLine("// Alarm Active");
                        nos.WriteLine("Map_Descriptors");
                        printHeader(columnsName, nos, Pad, Sep);
                        // Packed alarms are read as one block of 1 + N/16 registers starting at
                        // the lowest alarm address.
                        if (Config.ExportAlarmsAsPackedArray)
                        {
                            nos.WriteLine("CMD_AA_" + devInd.ToString("00").PadRight(Pad) + "_00".PadRight(Pad) + Sep + "DA_M_IO_W_AA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + "RDBC".PadRight(Pad) + Sep + sMbusDevice.PadRight(Pad) + Sep + "Holding_Register".PadRight(Pad) + Sep + FirstAlarmAddress.ToString("00").PadRight(Pad) + Sep + (1 + NrOfAlarm / 16).ToString("00").PadRight(Pad) + Sep + ModbusScanInterval.ToString("00").PadRight(Pad));
                        }
                        else
                        {
                            int alarmOffset = 0;
                            for(int i = 1; i <= mcxdata.AlarmList.Count; i++)
                            {
                                Alarm x = mcxdata.AlarmList[i - 1];
                                // NrOfAlarm counts every dependency-valid alarm, but only enabled
                                // and unhidden ones get a descriptor. For example, with 10 valid
                                // alarms of which 2 are disabled, the array has 10 entries and
                                // offsets 0 to 7 are filled.
                                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, x.Dependence) && x.AlarmEnabled == "1" && !isHiddenVar(x.ModbusIndex))
                                {
                                    // In the unpacked layout each alarm is read on its own, and
                                    // its array offset is its position among the exported
                                    // alarms, so every offset fits in the NrOfAlarm entries of
                                    // the array.
                                    nos.WriteLine(("CMD_AA_" + devInd.ToString("00").PadRight(Pad) + "_" + x.Label).PadRight(Pad) + Sep + "DA_M_IO_W_AA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad)+ Sep + (alarmOffset++).ToString("00").PadRight(Pad) + Sep + "RDBC".PadRight(Pad) + Sep + sMbusDevice.PadRight(Pad) + Sep + "Holding_Register".PadRight(Pad) + Sep + x.ModbusIndex.ToString("00").PadRight(Pad) + Sep + "01".PadRight(Pad) + Sep + ModbusScanInterval.ToString("00").PadRight(Pad));
                                }
                            }
                        }
                        nos.WriteLine();


                        // Analog inputs
                        nos.WriteLine("// Analog Input");
                        nos.WriteLine("Map_Descriptors");
                        printHeader(columnsName, nos, Pad, Sep);
                        // Analog inputs are read as one block of NrOfAI registers starting one
                        // past BaseAIIndex.
                        nos.WriteLine(("CMD_AI_" + devInd.ToString("00").PadRight(Pad) + "_" + 0.ToString("00")).PadRight(Pad) + Sep + "DA_M_IO_W_AI_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + "RDBC".PadRight(Pad) + Sep + sMbusDevice.PadRight(Pad) + Sep + "Holding_Register".PadRight(Pad) + Sep + (Config.BaseAIIndex + 1).ToString("00").PadRight(Pad) + Sep + NrOfAI.ToString("00").PadRight(Pad) + Sep + ModbusScanInterval.ToString("00").PadRight(Pad));
                        nos.WriteLine();

                        // Digital Input
                        nos.WriteLine("// Digital Input");
                        nos.WriteLine("Map_Descriptors");
                        printHeader(columnsName, nos, Pad, Sep);
                        // Digital inputs are two registers starting one past BaseDIIndex, giving
                        // 32 bits for Bit_Extract.
                        nos.WriteLine("CMD_DI_" + devInd.ToString("00").PadRight(Pad) + "_00".PadRight(Pad) + Sep + "DA_M_IO_W_DI_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + "RDBC".PadRight(Pad) + Sep + sMbusDevice.PadRight(Pad) + Sep + "Holding_Register".PadRight(Pad) + Sep + (Config.BaseDIIndex + 1).ToString("00").PadRight(Pad) + Sep + "2".PadRight(Pad) + Sep + ModbusScanInterval.ToString("00").PadRight(Pad));
                        nos.WriteLine();

                        // Analog output
                        nos.WriteLine("// Analog Output");
                        nos.WriteLine("Map_Descriptors");
                        printHeader(columnsName, nos, Pad, Sep);
                        // The register address advances only for used outputs, while the array
                        // offset keeps the output's position. For example, with AO1 used, AO2
                        // unused and AO3 used, offsets 0 and 2 read BaseAOIndex + 1 and
                        // BaseAOIndex + 2.
                        int aoAddress = 1;
                        for (int i = 1; i <= NrOfAO; i++)
                        {
                            AnalogOutputConfig AOConfigListItem = mcxdata.AnalogOutputInstance.AOConfigList[i - 1];
                            if (AOConfigListItem.VariableName != "" && AOConfigListItem.VariableName != "AO_Not_Used")
                            {
                                nos.WriteLine(("CMD_AO_" + devInd.ToString("00").PadRight(Pad) + "_" + i.ToString("00")).PadRight(Pad) + Sep + "DA_M_IO_W_AO_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + (i - 1).ToString("00").PadRight(Pad) + Sep + "RDBC".PadRight(Pad) + Sep + sMbusDevice.PadRight(Pad) + Sep + "Holding_Register".PadRight(Pad) + Sep + (Config.BaseAOIndex + aoAddress++).ToString("00").PadRight(Pad) + Sep + "01".PadRight(Pad) + Sep + ModbusScanInterval.ToString("00").PadRight(Pad));
                            }
                        }
                        nos.WriteLine();

                        // Digital Output
                        nos.WriteLine("// Digital Output");
                        nos.WriteLine("Map_Descriptors");
                        printHeader(columnsName, nos, Pad, Sep);
                        // Digital outputs are two registers starting one past BaseDOIndex.
                        nos.WriteLine("CMD_DO_" + devInd.ToString("00").PadRight(Pad) + "_00".PadRight(Pad) + Sep + "DA_M_IO_W_DO_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + "00".PadRight(Pad) + Sep + "RDBC".PadRight(Pad) + Sep + sMbusDevice.PadRight(Pad) + Sep + "Holding_Register".PadRight(Pad) + Sep + (Config.BaseDOIndex + 1).ToString("00").PadRight(Pad) + Sep + "2".PadRight(Pad) + Sep + ModbusScanInterval.ToString("00").PadRight(Pad));
                        nos.WriteLine();

                        // Status variables - 16 bit values
                        if (countStatusVars16 > 0)
                        {
                            nos.WriteLine("// Status Variables");
                            nos.WriteLine("Map_Descriptors");
                            printHeader(columnsName, nos, Pad, Sep);

                            // VarsLimit is the SA array offset of the next block. scanInterval is
                            // the length of the run now open. validCounter counts valid variables
                            // so the last one can flush the run.
                            int statusVarsCounter = 0;
                            int VarsLimit = 0;
                            int scanInterval = 1;
                            int validCounter = 0;

                            for (int i = 1; i <= Config.StatusVars.Count; i++)
                            {
                                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, Config.StatusVars[i - 1].Dependence))
                                {
                                    validCounter++;
                                    // A 16-bit run grows while the next list entry is enabled, not
                                    // 32-bit, at ModbusIndex one higher, and the run is shorter
                                    // than 30. The look-ahead checks the next entry as stored,
                                    // whatever its dependence. A block starts at StatusVars[i -
                                    // scanInterval], the first member of the run.
                                    if (Config.StatusVars[i - 1].Enabled && !get32bitType(i))
                                    {
                                        if (validCounter == nNrOfStatusVariables)
                                        {
                                            // Last one - flush out
                                            statusVarsCounter++;
                                            // For example, enabled 16-bit variables at 200, 201,
                                            // 202 and 210 give address 200 length 3 at offset 0,
                                            // then, as the last variable, address 210 length 1 at
                                            // offset 3.
                                            nos.WriteLine(("CMD_SVA_" + devInd.ToString("00").PadRight(Pad) + "_" + statusVarsCounter.ToString("00")).PadRight(Pad) + Sep + "DA_M_IO_W_SA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + VarsLimit.ToString("00").PadRight(Pad) + Sep + "RDBC".PadRight(Pad) + Sep + sMbusDevice.PadRight(Pad) + Sep + "Holding_Register".PadRight(Pad) + Sep + Config.StatusVars[i - scanInterval].ModbusIndex.ToString("00").PadRight(Pad) + Sep + scanInterval.ToString("00").PadRight(Pad) + Sep + ModbusScanInterval.ToString("00").PadRight(Pad));
                                        }
                                        else if ((Config.StatusVars[i].ModbusIndex != Config.StatusVars[i - 1].ModbusIndex + 1 || !Config.StatusVars[i].Enabled) || (get32bitType(i + 1) || scanInterval == ModbusBlockLength))
                                        {
                                            // End of a continuous block
                                            statusVarsCounter++;
                                            nos.WriteLine(("CMD_SVA_" + devInd.ToString("00").PadRight(Pad) + "_" + statusVarsCounter.ToString("00")).PadRight(Pad) + Sep + "DA_M_IO_W_SA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + VarsLimit.ToString("00").PadRight(Pad) + Sep + "RDBC".PadRight(Pad) + Sep + sMbusDevice.PadRight(Pad) + Sep + "Holding_Register".PadRight(Pad) + Sep + Config.StatusVars[i - scanInterval].ModbusIndex.ToString("00").PadRight(Pad) + Sep + scanInterval.ToString("00").PadRight(Pad) + Sep + ModbusScanInterval.ToString("00").PadRight(Pad));
                                            // The next block's array offset follows directly after
                                            // this one, so SA entries stay packed in read order.
                                            VarsLimit = VarsLimit + scanInterval;
                                            scanInterval = 1;
                                        }
                                        else
                                        {
                                            scanInterval++;
                                        }
                                    }
                                }
                            }
                        }

                        // Status variables - 32 bit values
                        if (countStatusVars32 > 0)
                        {
                            nos.WriteLine("// Status Variables");
                            nos.WriteLine("Map_Descriptors");
                            printHeader(columnsName, nos, Pad, Sep);

                            // extraLength adds one register per variable in the run, so each
                            // 32-bit block reads twice as many registers as it has variables.
                            // VarsLimit advances by the same amount.
                            int statusVarsCounter = 0;
                            int extraLength = 0;
                            int VarsLimit = 0;
                            int scanInterval = 1;
                            int validCounter = 0;

                            for (int i = 1; i <= Config.StatusVars.Count; i++)
                            {
                                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, Config.StatusVars[i - 1].Dependence))
                                {
                                    validCounter++;
                                    // A 32-bit run continues only while the next entry is also
                                    // 32-bit, enabled and at ModbusIndex one higher. For example,
                                    // three such variables at 300, 301 and 302 produce one
                                    // descriptor at address 300 with length 6.
                                    if (Config.StatusVars[i - 1].Enabled && get32bitType(i))
                                    {
                                        if (validCounter == nNrOfStatusVariables)
                                        {
                                            // Last one - flush out
                                            extraLength++;
                                            statusVarsCounter++;
                                            nos.WriteLine(("CMD_SVB_" + devInd.ToString("00").PadRight(Pad) + "_" + statusVarsCounter.ToString("00")).PadRight(Pad) + Sep + "DA_M_IO_W_SB_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + VarsLimit.ToString("00").PadRight(Pad) + Sep + "RDBC".PadRight(Pad) + Sep + sMbusDevice.PadRight(Pad) + Sep + "Holding_Register".PadRight(Pad) + Sep + Config.StatusVars[i - scanInterval].ModbusIndex.ToString("00").PadRight(Pad) + Sep + (scanInterval + extraLength).ToString("00").PadRight(Pad) + Sep + ModbusScanInterval.ToString("00").PadRight(Pad));
                                        }
                                        else if ((Config.StatusVars[i].ModbusIndex != Config.StatusVars[i - 1].ModbusIndex + 1 || !Config.StatusVars[i].Enabled) || (!get32bitType(i + 1) || scanInterval == ModbusBlockLength))
                                        {
                                            // End of a continuous block
                                            statusVarsCounter++;
                                            extraLength++;
                                            nos.WriteLine(("CMD_SVB_" + devInd.ToString("00").PadRight(Pad) + "_" + statusVarsCounter.ToString("00")).PadRight(Pad) + Sep + "DA_M_IO_W_SB_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + VarsLimit.ToString("00").PadRight(Pad) + Sep + "RDBC".PadRight(Pad) + Sep + sMbusDevice.PadRight(Pad) + Sep + "Holding_Register".PadRight(Pad) + Sep + Config.StatusVars[i - scanInterval].ModbusIndex.ToString("00").PadRight(Pad) + Sep + (scanInterval + extraLength).ToString("00").PadRight(Pad) + Sep + ModbusScanInterval.ToString("00").PadRight(Pad));
                                            VarsLimit = VarsLimit + scanInterval + extraLength;
                                            scanInterval = 1;
                                            extraLength = 0;
                                        }
                                        else
                                        {
                                            scanInterval++;
                                            extraLength++;
                                        }
                                    }
                                }
                            }
                        }

                        // Any BACnet connection to add?
                        if (devInd == 1) {                                  // ...connection is a common for all BACacNet devices - add only once!
                            // Server connections are shared by all BACnet devices and are written
                            // only once. Any connection type other than the two handled leaves
                            // just the section header.
                            nos.WriteLine("//--------------------------------------------------------------------------------");
                            nos.WriteLine("// Server Side Connections - BACnet MS/TP");
                            nos.WriteLine("//");
                            nos.WriteLine("Connections");

                            if (mcxdata.GatewayData.BacnetTypeOfConnection == "MSTP")
                            {
                                // The serial settings are split on ';' as data bits, parity letter
                                // and stop bits. For example, "8;E;1" writes Even parity with 8
                                // data bits and 1 stop bit. Fewer than three parts throws, and the
                                // method returns FAIL. Letters other than E or O mean None.
                                string[] SerialOptions = mcxdata.GatewayData.BacnetSerialSettings.Split(new char[] { ';' });

                                nos.WriteLine("Port , Baud , Parity , Data_Bits , Stop_Bits , Protocol    , Max_Info_Frames");
                                string TmpPar = "None";
                                if (SerialOptions[1]=="E")
                                {
                                    TmpPar = "Even";
                                }
                                else if (SerialOptions[1] == "O")
                                {
                                    TmpPar = "Odd";
                                }
                                nos.WriteLine("R1 , " + mcxdata.GatewayData.BacnetSerialBaudrate + " , " + TmpPar + " , " + SerialOptions[0] + " , " + SerialOptions[2] + " , BACnet_MSTP , 10");
                            }
                            else if (mcxdata.GatewayData.BacnetTypeOfConnection == "IP")
                            {
                                // BACnet/IP uses a single adapter line and needs no serial
                                // settings.
                                nos.WriteLine("Adapter , Protocol");
                                nos.WriteLine("N1  , Bacnet_IP");
                            }
                        }


                        //
                        // Server side nodes for BACnet
                        //
                        nos.WriteLine();
                        nos.WriteLine("//--------------------------------------------------------------------------------");
                        nos.WriteLine("// Server Side Nodes - BACnet MS/TP");
                        nos.WriteLine("//");
                        nos.WriteLine("Nodes");
                        nos.WriteLine("Node_Name   , Node_ID , Protocol");
                        if (mcxdata.GatewayData.BacnetTypeOfConnection == "MSTP")
                        {
                            // The BACnet node ID is the device's sequence number, for example
                            // "02", not its Modbus node ID.
                            nos.WriteLine(sBACnetDevice + "  , " + devInd.ToString("00") + "      , BACnet_MSTP");
                        }
                        else if (mcxdata.GatewayData.BacnetTypeOfConnection == "IP")
                        {
                            nos.WriteLine(sBACnetDevice + "  , " + devInd.ToString("00") + "      , BACnet_IP");
                        }
                        nos.WriteLine();


                        //
                        // Server side map descriptors
                        //
                        nos.WriteLine("//--------------------------------------------------------------------------------");
                        nos.WriteLine("// Server Side Map Descriptors - BACnet");
                        nos.WriteLine("//");
                        nos.WriteLine("// Parameters");
                        nos.WriteLine("Map_Descriptors");
                        // Analog server descriptors carry four scale columns that map raw array
                        // values onto BACnet values.
                        String[] columnsName2 = { "Map_Descriptor_Name", "Data_Array_Name", "Data_Array_Offset", "Function", "Node_Name", "Object_Type", "Object_Instance", "Units", "Length", "Node_Low_Scale", "Node_High_Scale", "Data_Array_Low_Scale", "Data_Array_High_Scale", "" };
                        printHeader(columnsName2, nos, Pad, Sep);


                        // Maps a unit symbol from the configuration to the name written in the
                        // Units column. The loop stops at the column where both entries are empty.
                        // An unknown symbol leaves "No-Units".
                        string[,] phisicalUnitText = { {"%","°C","bar","h","K","Kh","min","ms","s","" }, { "Percent","Degrees-Celsius","Bars","hours","Degrees-Kelvin","degrees-Kelvin-per-Hour","minutes","milliseconds","seconds","" } };
                        // Setup parameters

                        int paramID = 0;

                        // paramID counts every dependency-valid parameter, including those not
                        // exported, so offset paramID - 1 matches the parameter's position in the
                        // consecutive client read.
                        for (int i = 1; i <= mcxdata.ParamList.Count; i ++)
                        {
                            Parameter paramLocal = mcxdata.ParamList[i-1];
                            string phName = "No-Units";
                            string BACnetName = "AV";
                            int BACNetAddress = 0;
                            if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, paramLocal.Dependence))
                                {
                                    paramID++;
                                    // Only enabled, unhidden and gateway-selected parameters
                                    // become BACnet objects. The rest still consume an array slot.
                                    if (paramLocal.Enabled && !isHiddenVar(paramLocal.ModbusIndex) && paramLocal.GatewaySelected)
                                    {
                                        int kk = 0;
                                        while (phisicalUnitText[0, kk].Length != 0 || phisicalUnitText[1, kk].Length != 0)
                                        {
                                            if (paramLocal.Unit == phisicalUnitText[0, kk])
                                            {
                                                phName = (phisicalUnitText[1, kk]);
                                            }
                                            kk++;
                                        }

                                        // RW 0 makes a writable Analog Value, type 2, numbered
                                        // from the AV counter. Anything else makes a read-only
                                        // Analog Input, type 0, numbered from the AI counter.
                                        if (paramLocal.RW == 0)
                                        {
                                            BACNetAddress = writableAnalogVariables; // writable holding register = 1 (access = 'W')    (output)
                                            writableAnalogVariables++;
                                            BACnetName = "AV";
                                            BACnetObjectType = 2;
                                        }
                                        else
                                        {
                                            BACNetAddress = readableAnalogVariables; // writable holding register = 0 (access = 'R')
                                            readableAnalogVariables ++;
                                            BACnetName = "AI";
                                            BACnetObjectType = 0;
                                        }

                                        string descr_name = ("Params_" + paramLocal.Label).PadRight(Pad);
                                        string descriptionRef = ("SMD_PA_" + devInd.ToString("00").PadRight(Pad) + "_" + paramLocal.Label).PadRight(Pad);
                                        // Length is 1, node scale 0..100 and array scale 0..10^(2
                                        // + Decimals). For example, Decimals 1 gives 0..100
                                        // against 0..1000.
                                        nos.WriteLine(descriptionRef + Sep + "DA_B_IO_W_PA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + (paramID - 1).ToString("00").PadRight(Pad) + Sep + "Passive".PadRight(Pad) + Sep + sBACnetDevice.PadRight(Pad) + Sep + BACnetName.PadRight(Pad) + Sep + BACNetAddress.ToString("00").PadRight(Pad) + Sep + phName.PadRight(Pad) + Sep + "1".PadRight(Pad) + Sep + "0".PadRight(Pad) + Sep + "100".PadRight(Pad) + Sep + "0".PadRight(Pad) + Sep + ((Int32)Math.Pow(10, (2 + paramLocal.Decimals))).ToString("00").PadRight(Pad));
                                        swDescr.WriteLine(descriptionRef + ";" + paramLocal.Description);

                                        // The EDE row reuses the descriptor name as key and the
                                        // instance just assigned. Its state reference and unit are
                                        // resolved from TextValues and Unit through the tables
                                        // built by EdeStateFile.
                                        setEdeDataFile(swEDE, descriptionRef /* key name */, BACnet_DeviceID /* device id */, descr_name /* object name */, EncodingOfBACnetObjectTypes[BACnetObjectType] /* object type */, BACNetAddress /* obj. instance */, paramLocal.Description, paramLocal.DefaultValue /* present value default */, paramLocal.Min /* present value min */, paramLocal.Max /* present value max */, paramLocal.RW /* settable */, "N" /* COV */, "" /* hi limit */, "" /* low limit */, paramLocal.TextValues /* state text ref */, paramLocal.Unit /*Phisical unit defined in xml file*/, paramLocal.ModbusIndex /* Vendor Specific Address */);
                                    }
                                }

                        }
                        nos.WriteLine();


                        // Alarms
                        nos.WriteLine("// Alarm Active");
                        nos.WriteLine("Map_Descriptors");
                        String[] columnsName3 = { "Map_Descriptor_Name", "Data_Array_Name", "Data_Array_Offset", "Function", "Node_Name", "Object_Type", "Object_Instance", "Units", "Length", "" };
                        printHeader(columnsName3, nos, Pad, Sep);

                        // Starting at -1 lets both branches pre-increment to 0 for the first
                        // alarm.
                        int alarmCounter = -1;
                        BACnetObjectType = 0;
                        // Packed layout: every dependency-valid alarm advances alarmCounter,
                        // whether exported or not, so bit positions follow the order of the source
                        // words.
                        if (Config.ExportAlarmsAsPackedArray)
                        {
                            for(int i = 0; i < mcxdata.AlarmList.Count; i++)
                            {
                                Alarm x = mcxdata.AlarmList[i];
                                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, x.Dependence))
                                {
                                    alarmCounter++;
                                    int bpos = 0;
                                    if (Config.ExportAlarmsAsCoil)
                                    {
                                        // Coil layout: the bit position is the word distance from
                                        // the first alarm address times 16, plus the counter
                                        // modulo 16. For example, an alarm at FirstAlarmAddress +
                                        // 1 with counter 3 lands at bit 19.
                                        bpos = ((x.ModbusIndex - FirstAlarmAddress) * 16) + (alarmCounter % 16);
                                    }
                                    else if ((alarmCounter % 16) < 8) // allocate alarms in BACnet frame so that we could read it as boolean
                                    {
                                        bpos = 8 + alarmCounter;
                                    }
                                    else
                                    {
                                        bpos = alarmCounter - 8;
                                    }

                                    if (x.AlarmEnabled == "1" && !isHiddenVar(x.ModbusIndex))
                                    {
                                        string sAlarmName = ("Alarm" + x.Label).PadRight(Pad);
                                        string sAlarmID = ("SMD_AA_" + devInd.ToString("00").PadRight(Pad) + "_" + x.Label).PadRight(Pad);
                                        // Each exported alarm becomes an AI object, length 1, with
                                        // the next AI instance, reading its bit from the alarm bit
                                        // array.
                                        nos.WriteLine(sAlarmID + Sep + "DA_B_IO_W_AA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + bpos.ToString("00").PadRight(Pad) + Sep + "Passive".PadRight(Pad) + Sep + sBACnetDevice.PadRight(Pad) + Sep + "AI".PadRight(Pad) + Sep + readableAnalogVariables.ToString("00").PadRight(Pad) + Sep + "No-Units".PadRight(Pad) + Sep + "1".PadRight(Pad));
                                        swDescr.WriteLine(sAlarmID + ";" + x.Description);
                                        // In the packed layout every alarm's EDE row carries
                                        // FirstAlarmAddress as its address, and settable 1 writes
                                        // "N".
                                        setEdeDataFile(swEDE, sAlarmID, BACnet_DeviceID, sAlarmName, EncodingOfBACnetObjectTypes[BACnetObjectType], readableAnalogVariables, x.Description, "", "", "", 1, "N", "", "", "", "", FirstAlarmAddress);
                                        readableAnalogVariables++;
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < mcxdata.AlarmList.Count; i++)
                            {
                                Alarm x = mcxdata.AlarmList[i];
                                if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, x.Dependence) && x.AlarmEnabled == "1" && !isHiddenVar(x.ModbusIndex))
                                {
                                    // The unpacked layout uses the alarm's position among the
                                    // exported alarms as its offset, matching the client descriptors.
                                    string sAlarmName = ("Alarm" + x.Label).PadRight(Pad);
                                    string sAlarmID = ("SMD_AA_" + devInd.ToString("00").PadRight(Pad) + "_" + x.Label).PadRight(Pad);
                                    nos.WriteLine(sAlarmID + Sep + "DA_B_IO_W_AA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + (++alarmCounter).ToString("00").PadRight(Pad) + Sep + "Passive".PadRight(Pad) + Sep + sBACnetDevice.PadRight(Pad) + Sep + "AI".PadRight(Pad) + Sep + readableAnalogVariables.ToString("00").PadRight(Pad) + Sep + "No-Units".PadRight(Pad) + Sep + "1".PadRight(Pad));
                                    swDescr.WriteLine(sAlarmID + ";" + x.Description);
                                    // In the unpacked layout the EDE address is the alarm's own
                                    // register.
                                    setEdeDataFile(swEDE, sAlarmID, BACnet_DeviceID, sAlarmName, EncodingOfBACnetObjectTypes[BACnetObjectType], readableAnalogVariables, x.Description, "", "", "", 1, "N", "", "", "", "", x.ModbusIndex);
                                    readableAnalogVariables++;
                                }
                            }
                        }
                        nos.WriteLine();


                        // Analog inputs
                        nos.WriteLine("// Analog Input");
                        nos.WriteLine("Map_Descriptors");
                        printHeader(columnsName2, nos, Pad, Sep);

                        // Analog inputs are EDE type 0, AI.
                        BACnetObjectType = 0;

                        // Analog input devices
                        for (int i = 1; i <= NrOfAI; i++)
                        {
                            AnalogInputConfig AIConfigListItem = mcxdata.AnalogInputInstance.AIConfigList[i - 1];
                            // Skipped inputs keep their array position, because offset i - 1
                            // follows the input number and not the count of exported inputs.
                            if (AIConfigListItem.VariableName != "AI_Not_Used" && AIConfigListItem.TypeCode != "NO") // NO is used for unable to handle HRV units...
                            {
                                // Must run before the descriptor line below, which reads
                                // valA..valD.
                                setAIRangeValues(AIConfigListItem);

                                String sAIInstance = ("AnalogInput_" + i).PadRight(Pad);
                                String sAISource_ID = ("SMD_AI_" + devInd.ToString("00").PadRight(Pad) + "_" + i.ToString("00")).PadRight(Pad);
                                String sSource_Description = Utils.GetIODescr(mcxdata.AnalogInputInstance.AIFunctionList, AIConfigListItem.VariableName);

                                // Scale values are floats formatted with "00". For example, 1000
                                // prints "1000" and 0 prints "00".
                                nos.WriteLine(sAISource_ID + Sep + "DA_B_IO_W_AI_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + (i - 1).ToString("00").PadRight(Pad) + Sep + "Passive".PadRight(Pad) + Sep + sBACnetDevice.PadRight(Pad) + Sep + "AI".PadRight(Pad) + Sep + readableAnalogVariables.ToString("00").PadRight(Pad) + Sep + "No-Units".PadRight(Pad) + Sep + "1".PadRight(Pad) + Sep + valA.ToString("00").PadRight(Pad) + Sep + valB.ToString("00").PadRight(Pad) + Sep + valC.ToString("00").PadRight(Pad) + Sep + valD.ToString("00").PadRight(Pad));
                                swDescr.WriteLine(sAISource_ID + ";" + sSource_Description);
                                // The EDE row uses TypeCode as the unit. getUnitTextsReference
                                // resolves it only when it matches a known symbol or long name,
                                // otherwise the unit field is blank.
                                setEdeDataFile(swEDE, sAISource_ID /* key name */, BACnet_DeviceID, sAIInstance /* object name */,
                                    EncodingOfBACnetObjectTypes[BACnetObjectType] /* object type */, readableAnalogVariables /* obj. instance */, AIConfigListItem.VariableName, "",
                                    AIConfigListItem.MinValue /* present value min */, AIConfigListItem.MaxValue /* present value max */, 1 /* settable */, "N" /* cov */,
                                    "" /* hi limit */, "" /* low limit */, "" /* state text ref */, AIConfigListItem.TypeCode /* unit code */,
                                    Config.BaseAIIndex + i /* Vendor Specific Address */);
                                readableAnalogVariables++;
                            }
                        }
                        nos.WriteLine();

                        // Digital Input
                        nos.WriteLine("// Digital Input");
                        nos.WriteLine("Map_Descriptors");
                        printHeader(columnsName3, nos, Pad, Sep);

                        // Digital inputs and outputs are EDE type 3, Binary Input, numbered from
                        // Cntr.
                        BACnetObjectType = 3;
                        
                        // Digital input devices
                        if (NrOfDI > 0)
                        {
                            
                            // Inputs 1 to 8 sit at bit offset i + 8, which places them in the high
                            // byte of the first word. For example, DI3 reads bit 10.
                            for (int i = 0; i < NrOfDI; i++)
                            {
                                if (i < 8)
                                {
                                    if (mcxdata.DigitalInputInstance.DIConfigList[i].VariableName != "" && mcxdata.DigitalInputInstance.DIConfigList[i].VariableName != "DI_Not_Used")
                                    {
                                        string sDISource_Description;
                                        string sDIInstance = ("DigitalInput" + (i + 1)).PadRight(Pad);
                                        string sDISource_ID = ("SMD_DI_" + devInd.ToString("00").PadRight(Pad) + "_" + (1 + i).ToString("00").PadRight(Pad));
                                        sDISource_Description = Utils.GetIODescr(mcxdata.DigitalInputInstance.DIFunctionList, mcxdata.DigitalInputInstance.DIConfigList[i].VariableName);

                                        nos.WriteLine(sDISource_ID + Sep + "DA_B_IO_W_DI_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + (i + 8).ToString("00").PadRight(Pad) + Sep + "Passive".PadRight(Pad) + Sep + sBACnetDevice.PadRight(Pad) + Sep + "BI".PadRight(Pad) + Sep + Cntr.ToString("00").PadRight(Pad) + Sep + "No-Units".PadRight(Pad) + Sep + "1".PadRight(Pad));
                                        swDescr.WriteLine((("SMD_DI_" + devInd.ToString("00").PadRight(Pad) + "_" + (1 + i).ToString("00")).PadRight(Pad))+ ";" + sDISource_Description);
                                        setEdeDataFile(swEDE, sDISource_ID, BACnet_DeviceID, sDIInstance /* object name */, EncodingOfBACnetObjectTypes[BACnetObjectType], Cntr++, sDISource_Description, "", "", "", 1, "N", "", "", "", "", Config.BaseDIIndex + (1 + i));
                                    }
                                }
                                else
                                { break; }
                            }
                            // Inputs 9 to 16 sit at bit offset i - 8, the low byte. For example,
                            // DI10 reads bit 1.
                            for (int i = 8; i < NrOfDI; i++)
                            { 
                                if ((i >= 8) && (i < 16))
                                {
                                    if (mcxdata.DigitalInputInstance.DIConfigList[i].VariableName != "" && mcxdata.DigitalInputInstance.DIConfigList[i].VariableName != "DI_Not_Used")
                                    {
                                        string sDISourceDescr;
                                        sDISourceDescr = Utils.GetIODescr(mcxdata.DigitalInputInstance.DIFunctionList, mcxdata.DigitalInputInstance.DIConfigList[i].VariableName);
                                        string sDIInstance2 = ("DigitalInput" + (i + 1)).PadRight(Pad);
                                        string sDISource_ID2 = ("SMD_DI_" + devInd.ToString("00").PadRight(Pad) + "_" + (1 + i).ToString("00").PadRight(Pad));
                                        nos.WriteLine(sDISource_ID2 + Sep + "DA_B_IO_W_DI_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + (i - 8).ToString("00").PadRight(Pad) + Sep + "Passive".PadRight(Pad) + Sep + sBACnetDevice.PadRight(Pad) + Sep + "BI".PadRight(Pad) + Sep + Cntr.ToString("00").PadRight(Pad) + Sep + "No-Units".PadRight(Pad) + Sep + "1".PadRight(Pad));
                                        swDescr.WriteLine((("SMD_DI_" + devInd.ToString("00").PadRight(Pad) + "_" + (1 + i).ToString("00")).PadRight(Pad))+ ";" + sDISourceDescr);
                                        setEdeDataFile(swEDE, sDISource_ID2, BACnet_DeviceID, sDIInstance2, EncodingOfBACnetObjectTypes[BACnetObjectType], Cntr++, sDISourceDescr, "", "", "", 1, "N", "", "", "", "", Config.BaseDIIndex + (i - 8));
                                    }
                                }
                                else { break; }
                            }
                            // Inputs from 17 on sit at bit offset i + 8. For example, DI17 reads
                            // bit 24.
                            for (int i = 16; i < NrOfDI; i++)
                            {
                                if (i >= 16)
                                {
                                    if (mcxdata.DigitalInputInstance.DIConfigList[i].VariableName != "" && mcxdata.DigitalInputInstance.DIConfigList[i].VariableName != "DI_Not_Used")
                                    {
                                        string sDI3SourceDescr;
                                        string sDIInstance3 = ("DigitalInput" + (i + 1)).PadRight(Pad);
                                        string sDISource_ID3 = ("SMD_DI_" + devInd.ToString("00").PadRight(Pad) + "_" + (1 + i).ToString("00").PadRight(Pad));
                                        sDI3SourceDescr = Utils.GetIODescr(mcxdata.DigitalInputInstance.DIFunctionList, mcxdata.DigitalInputInstance.DIConfigList[i].VariableName);
                                        nos.WriteLine(sDISource_ID3 + Sep + "DA_B_IO_W_DI_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + (i + 8).ToString("00").PadRight(Pad) + Sep + "Passive".PadRight(Pad) + Sep + sBACnetDevice.PadRight(Pad) + Sep + "BI".PadRight(Pad) + Sep + Cntr.ToString("00").PadRight(Pad) + Sep + "No-Units".PadRight(Pad) + Sep + "1".PadRight(Pad));
                                        swDescr.WriteLine((("SMD_DI_" + devInd.ToString("00").PadRight(Pad) + "_" + (1 + i).ToString("00")).PadRight(Pad))+ ";" + sDI3SourceDescr);
                                        setEdeDataFile(swEDE, sDISource_ID3, BACnet_DeviceID, sDIInstance3, EncodingOfBACnetObjectTypes[BACnetObjectType], Cntr++, sDI3SourceDescr, "", "", "", 1, "N", "", "", "", "", Config.BaseDIIndex + (i - 8));
                                    }
                                }
                                else { break; }
                            }
                        }
                        nos.WriteLine();


                        // Analog output
                        nos.WriteLine("// Analog Output");
                        nos.WriteLine("Map_Descriptors");
                        printHeader(columnsName3, nos, Pad, Sep);

                        // Analog outputs are published as read-only AI objects, type 0, taking AI
                        // instances after the analog inputs.
                        BACnetObjectType = 0;

                        // Analog output devices
                        for (int i = 1; i <= NrOfAO; i++)
                        {
                            AnalogOutputConfig AOConfigListItem = mcxdata.AnalogOutputInstance.AOConfigList[i - 1];
                            if (AOConfigListItem.VariableName != "" && AOConfigListItem.VariableName != "AO_Not_Used")
                            {
                                String sAO_SourceDescription = Utils.GetIODescr(mcxdata.AnalogOutputInstance.AOFunctionList, AOConfigListItem.VariableName);
                                String sAOInstance = ("AnalogOutput" + (i + 1)).PadRight(Pad);
                                String sAOSource_ID = ("SMD_AO_" + devInd.ToString("00").PadRight(Pad) + "_" + i.ToString("00")).PadRight(Pad);

                                nos.WriteLine(sAOSource_ID + Sep + "DA_B_IO_W_AO_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + (i - 1).ToString("00").PadRight(Pad) + Sep + "Passive".PadRight(Pad) + Sep + sBACnetDevice.PadRight(Pad) + Sep + "AI".PadRight(Pad) + Sep + readableAnalogVariables.ToString("00").PadRight(Pad) + Sep + "No-Units".PadRight(Pad) + Sep + "1".PadRight(Pad));
                                swDescr.WriteLine((("SMD_AO_" + devInd.ToString("00").PadRight(Pad) + "_" + i.ToString("00")).PadRight(Pad))+ ";" + sAO_SourceDescription);
                                setEdeDataFile(swEDE, sAOSource_ID /* key name */, BACnet_DeviceID, sAOInstance /* object name */,
                                    EncodingOfBACnetObjectTypes[BACnetObjectType], readableAnalogVariables, sAO_SourceDescription, "", "", "", 1, "N", "", "", "", AOConfigListItem.TypeCode,
                                    Config.BaseAOIndex + i);
                                readableAnalogVariables++;
                            }
                        }
                        nos.WriteLine();

                        // Digital Outputs
                        nos.WriteLine("// Digital Output");
                        nos.WriteLine("Map_Descriptors");
                        // Digital outputs add a Relinquish_Default column, filled from each
                        // output's Polarity.
                        String[] columnsName7 = { "Map_Descriptor_Name", "Data_Array_Name", "Data_Array_Offset", "Function", "Node_Name", "Object_Type", "Object_Instance", "Units", "Length", "Relinquish_Default", "" };
                        printHeader(columnsName7, nos, Pad, Sep);

                        BACnetObjectType = 3;

                        // Digital output devices
                        if (NrOfDO > 0)
                        {

                            // Outputs use the same byte-swapped bit offsets as the digital inputs
                            // and take BI instances from the shared Cntr.
                            for (int i = 0; i < NrOfDO; i++)
                            {
                                if (i < 8)
                                {
                                    if (mcxdata.DigitalOutputInstance.DOConfigList[i].VariableName != "" && mcxdata.DigitalOutputInstance.DOConfigList[i].VariableName != "DO_Not_Used")
                                    {
                                        String sDO_SourceDescription = Utils.GetIODescr(mcxdata.DigitalOutputInstance.DOFunctionList, mcxdata.DigitalOutputInstance.DOConfigList[i].VariableName);
                                        string sDOInstance = ("DigitalOutput" + (i + 1)).PadRight(Pad);
                                        string sDOSource_ID = ("SMD_DO_" + devInd.ToString("00").PadRight(Pad) + "_" + (1 + i).ToString("00").PadRight(Pad));
                                        // Polarity is written with "00", so 1 becomes "01".
                                        nos.WriteLine(sDOSource_ID + Sep + "DA_B_IO_W_DO_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + (i + 8).ToString("00").PadRight(Pad) + Sep + "Passive".PadRight(Pad) + Sep + sBACnetDevice.PadRight(Pad) + Sep + "BI".PadRight(Pad) + Sep + Cntr.ToString("00").PadRight(Pad) + Sep + "No-Units".PadRight(Pad) + Sep + "1".PadRight(Pad) + Sep + mcxdata.DigitalOutputInstance.DOConfigList[i].Polarity.ToString("00").PadRight(Pad));
                                        swDescr.WriteLine((("SMD_DO_" + devInd.ToString("00").PadRight(Pad) + "_" + (1 + i).ToString("00")).PadRight(Pad))+ ";" + sDO_SourceDescription);
                                        setEdeDataFile(swEDE, sDOSource_ID, BACnet_DeviceID, sDOInstance, EncodingOfBACnetObjectTypes[BACnetObjectType], Cntr++, sDO_SourceDescription, "", "", "", 1, "N", "", "", "", "", Config.BaseDOIndex + i + 1);
                                    }
                                }
                                else
                                { break; }
                            }
                            for (int i = 8; i < NrOfDO; i++)
                            {
                                if ((i >= 8) && (i < 16))
                                {
                                    if (mcxdata.DigitalOutputInstance.DOConfigList[i].VariableName != "" && mcxdata.DigitalOutputInstance.DOConfigList[i].VariableName != "DO_Not_Used")
                                    {
                                        String sDOSourceDescr;
                                        sDOSourceDescr = Utils.GetIODescr(mcxdata.DigitalOutputInstance.DOFunctionList, mcxdata.DigitalOutputInstance.DOConfigList[i].VariableName);
                                        string sDOInstance2 = ("DigitalOutput" + (i - 8)).PadRight(Pad);
                                        string sDOSource_ID2 = ("SMD_DO_" + devInd.ToString("00").PadRight(Pad) + "_" + (1 + i).ToString("00").PadRight(Pad));
                                        nos.WriteLine(sDOSource_ID2 + Sep + "DA_B_IO_W_DO_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + (i - 8).ToString("00").PadRight(Pad) + Sep + "Passive".PadRight(Pad) + Sep + sBACnetDevice.PadRight(Pad) + Sep + "BI".PadRight(Pad) + Sep + Cntr.ToString("00").PadRight(Pad) + Sep + "No-Units".PadRight(Pad) + Sep + "1".PadRight(Pad) + Sep + mcxdata.DigitalOutputInstance.DOConfigList[i].Polarity.ToString("00").PadRight(Pad));
                                        swDescr.WriteLine((("SMD_DO_" + devInd.ToString("00").PadRight(Pad) + "_" + (1 + i).ToString("00")).PadRight(Pad))+ ";" + sDOSourceDescr);
                                        setEdeDataFile(swEDE, sDOSource_ID2, BACnet_DeviceID, sDOInstance2, EncodingOfBACnetObjectTypes[BACnetObjectType], Cntr++, sDOSourceDescr, "", "", "", 1, "N", "", "", "", "", Config.BaseDOIndex + i + 1);
                                    }
                                }
                                else { break; }
                            }
                            for (int i = 16; i < NrOfDO; i++)
                            {
                                if (i >= 16)
                                {
                                    if (mcxdata.DigitalOutputInstance.DOConfigList[i].VariableName != "" && mcxdata.DigitalOutputInstance.DOConfigList[i].VariableName != "DO_Not_Used")
                                    {
                                        String sDO3SourceDescr;
                                        sDO3SourceDescr = Utils.GetIODescr(mcxdata.DigitalOutputInstance.DOFunctionList, mcxdata.DigitalOutputInstance.DOConfigList[i].VariableName);
                                        string sDOInstance3 = ("DigitalOutput" + (i - 8)).PadRight(Pad);
                                        string sDOSource_ID3 = ("SMD_DO_" + devInd.ToString("00").PadRight(Pad) + "_" + (1 + i).ToString("00").PadRight(Pad));
                                        nos.WriteLine(sDOSource_ID3 + Sep + "DA_B_IO_W_DO_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + (i + 8).ToString("00").PadRight(Pad) + Sep + "Passive".PadRight(Pad) + Sep + sBACnetDevice.PadRight(Pad) + Sep + "BI".PadRight(Pad) + Sep + Cntr.ToString("00").PadRight(Pad) + Sep + "No-Units".PadRight(Pad) + Sep + "1".PadRight(Pad) + Sep + mcxdata.DigitalOutputInstance.DOConfigList[i].Polarity.ToString("00").PadRight(Pad));
                                        swDescr.WriteLine((("SMD_DO_" + devInd.ToString("00").PadRight(Pad) + "_" + (1 + i).ToString("00")).PadRight(Pad))+ ";" + sDO3SourceDescr);
                                        setEdeDataFile(swEDE, sDOSource_ID3, BACnet_DeviceID, sDOInstance3, EncodingOfBACnetObjectTypes[BACnetObjectType], Cntr++, sDO3SourceDescr, "", "", "", 1, "N", "", "", "", "", Config.BaseDOIndex + i + 1);
                                    }
                                }
                                else { break; }
                            }
                        }
                        nos.WriteLine();

                        // Status variables
                        int VarsLimitA = 1;
                        int VarsLimitB = 1;
                        nos.WriteLine("// Status Variables");
                        nos.WriteLine("Map_Descriptors");
                        printHeader(columnsName2, nos, Pad, Sep);

                        // Server side of the status variables. Each enabled variable takes the
                        // next slot in its array, in the order the client blocks filled them.
                        for (int i = 1; i <= Config.StatusVars.Count; i++)
                        {
                            if (UsefulFunctions.IsValidForDependence(mcxdata.DefineList, Config.StatusVars[i - 1].Dependence))
                            {
                                int scan_int = 0;
                                string sBACnetDataType = "AV"; // inital type is set for output
                                // Enabled variables that are not gateway-selected get no object
                                // but still advance their cursor, so later variables stay aligned.
                                // Disabled variables take no slot, just as the client blocks never
                                // read them.
                                if (Config.StatusVars[i - 1].Enabled && Config.StatusVars[i - 1].GatewaySelected)
                                {
                                    String StatVarName = ("StatusVar" + (i).ToString()).PadRight(Pad);
                                    String StatVarID = ("SMD_SV_" + devInd.ToString("00").PadRight(Pad) + "_" + (i).ToString("00")).PadRight(Pad);

                                    // RW 0 makes a writable AV, other values a read-only AI,
                                    // drawing on the same counters as the parameters.
                                    if (Config.StatusVars[i - 1].RW == 0)
                                    {
                                        scan_int = writableAnalogVariables;
                                        writableAnalogVariables ++;
                                        sBACnetDataType = "AV";
                                        BACnetObjectType = 2;
                                    }
                                    else
                                    {
                                        scan_int = readableAnalogVariables;
                                        readableAnalogVariables ++;
                                        sBACnetDataType = "AI";
                                        BACnetObjectType = 0;
                                    }

                                    // 32 bit variables are taken from their own array
                                    if (get32bitType(i))
                                    {
                                        // A 32-bit variable takes one Sint32 slot in SB, the
                                        // server array that the 2.i16-1.i32-sw move fills from
                                        // register pairs. The scale columns follow the same 0..100
                                        // against 0..10^(2 + Decimals) pattern.
                                        nos.WriteLine(StatVarID + Sep + "DA_B_IO_W_SB_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + (VarsLimitB - 1).ToString("00").PadRight(Pad) + Sep + "Passive".PadRight(Pad) + Sep + sBACnetDevice.PadRight(Pad) + Sep + sBACnetDataType.PadRight(Pad) + Sep + scan_int.ToString("00").PadRight(Pad) + Sep + "No-Units".PadRight(Pad) + Sep + "1".PadRight(Pad) + Sep + "0".PadRight(Pad) + Sep + "100".PadRight(Pad) + Sep + "0".PadRight(Pad) + Sep + ((Int32)Math.Pow(10, (2 + Config.StatusVars[i - 1].Decimals))).ToString("00").PadRight(Pad));
                                        VarsLimitB++;
                                    }
                                    else
                                    {
                                        nos.WriteLine(StatVarID + Sep + "DA_B_IO_W_SA_" + devInd.ToString("00").PadRight(Pad).PadRight(Pad) + Sep + (VarsLimitA - 1).ToString("00").PadRight(Pad) + Sep + "Passive".PadRight(Pad) + Sep + sBACnetDevice.PadRight(Pad) + Sep + sBACnetDataType.PadRight(Pad) + Sep + scan_int.ToString("00").PadRight(Pad) + Sep + "No-Units".PadRight(Pad) + Sep + "1".PadRight(Pad) + Sep + "0".PadRight(Pad) + Sep + "100".PadRight(Pad) + Sep + "0".PadRight(Pad) + Sep + ((Int32)Math.Pow(10, (2 + Config.StatusVars[i - 1].Decimals))).ToString("00").PadRight(Pad));
                                        VarsLimitA++;
                                    }

                                    swDescr.WriteLine(StatVarID + ";" + Config.StatusVars[i - 1].Description);
                                    // The EDE row carries the variable's default, limits,
                                    // writability, state texts and unit, resolved through the
                                    // tables built by EdeStateFile.
                                    setEdeDataFile(swEDE, /* key name */ StatVarID, BACnet_DeviceID, /* object name */ StatVarName, EncodingOfBACnetObjectTypes[BACnetObjectType], scan_int, Config.StatusVars[i - 1].Description, Config.StatusVars[i - 1].DefaultValue,
                                                  /* min */ Config.StatusVars[i - 1].Min,
                                                  /* max */ Config.StatusVars[i - 1].Max,
                                                  /* settable */ Config.StatusVars[i - 1].RW,
                                                  /* support COV */ "N",
                                                  /* hi limit */ "",
                                                  /* low limit */ "",
                                                  Config.StatusVars[i - 1].TextValues,
                                                  Config.StatusVars[i - 1].Unit,
                                                  Config.StatusVars[i - 1].ModbusIndex);
                                }
                                else if (Config.StatusVars[i - 1].Enabled)
                                {
                                    // Keeps the SA/SB cursors in step for enabled variables that
                                    // are not exported.
                                    if (get32bitType(i))
                                        VarsLimitB++;
                                    else
                                        VarsLimitA++;
                                }
                            }
                        }
                        nos.WriteLine();
                    }

                    // Closing flushes all three outputs. The using block also disposes nos.
                    nos.Close();
                    swDescr.Close();
                    if (swEDE != null)
                        swEDE.Close();
                }
            }
            catch
            {
                // Any exception during generation, such as a failed parse, a short settings string
                // or a file error, is reported as FAIL instead of propagating.
                return FAIL;
            }
            finally
            {
                // Runs on every exit path, including the early FAIL returns, so the caller's
                // culture is always restored.
                System.Threading.Thread.CurrentThread.CurrentCulture = oldCulture;
            }

            // Reached only when every file was written and closed without an exception.
            return OK;
        }
    }
}
