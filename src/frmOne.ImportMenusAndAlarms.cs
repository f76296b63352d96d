/*
 * Builds the in-memory configuration from an open Excel workbook through Office Interop: a menu
 * tree, a parameter list and an alarm list, all appended to lists on mcxData.
 * DecodeMenuParameterSheet reads "Main_Menu" first, then "Parameters". The parameter pass needs
 * the menu elements just built, because it attaches parameters and extra submenus to them by
 * MenuID and OutCodeRef. DecodeAlarmSheet reads "Alarms" on its own. Both methods overwrite the
 * shared worksheet field, read from theSheets, and add one translated text per language by finding
 * the language's position in mcxAppCfg.LanguageInportList.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;


namespace MCXShape
{
    public partial class frmOne : Form
    {
        /// <summary>
        /// Reads the menu hierarchy from "Main_Menu", then the parameters and their extra submenus
        /// from "Parameters", appending to mcxData.MenuList and mcxData.ParamList. MenuIDs come
        /// from one running counter across both sheets, so a MenuID equals the order in which the
        /// element was added. Nothing is cleared first, so calling this twice appends a second copy
        /// with the counter restarted at 1.
        /// </summary>
        private void DecodeMenuParameterSheet()
        {
            int i, PageID;
            // j2, A4, A3, A2 and A1 hold the MenuID of the most recent element at each depth; a
            // row's parent is whatever was last recorded one level up.
            int j2 = 0, A4 = 0, A3 = 0, A2 = 0, A1 = 0;
            // MenuID of the last depth-1 or depth-2 element whose OutCodeID is 114; zero means no
            // such element, and then column-1 groups on the Parameters sheet create no menu entry.
            int serviceMenuID = 0;
            // Despite its name, this is the running MenuID counter; it is bumped once per
            // Main_Menu row and once per submenu added from the Parameters sheet.
            int AlarmID;
            string Label;
            Range range;
            Parameter parameter;
            MenuElement menuElement;
            string theValue;
            string S1, S2, S3, S4, S5, S6;
            int ModbusIndex;
            string VariableName;
            byte prw, pBroadcast, pDecimals;
            string Notes = string.Empty;
            int index;
            // While a column-1 group is active, this holds the MenuID that column-2 subgroups
            // should hang under; zero means none is known yet.
            int showEnabled = 0;
            // Parent MenuID given to each parameter; it keeps its value across rows until the next
            // column-2 row changes it, and 1 (the root) is the fallback.
            int paramParentID = 1;
            string T1 = string.Empty, T2, T3;
            byte pMdExtra = 0;
            byte level;    


            // Replaces the shared worksheet field; later reads in this method depend on it
            // pointing at the sheet just selected.
            worksheet = (Worksheet)theSheets.get_Item("Main_Menu");
            
            AlarmID = 0;

            // The increment at the top of the loop makes the first data row 2, so row 1 is treated
            // as a header.
            i = 1;
            while (true)
            {
                i++;
                range = worksheet.Cells[i, 7] as Range;
                theValue = (range.Text).ToString();
                // Column 7 holds the description, and the first row where it is blank ends the
                // menu sheet, even if other columns still hold labels.
                if (theValue.Trim() == string.Empty) break;
                S6 = theValue.Trim();

                // One entry per language in mcxData.LanguageList, in list order. Languages not
                // found in the import list get an empty description, so the list length always
                // matches the language count.
                List<LanguageDescription> theLanguageDescriptionList = new List<LanguageDescription>();
                for (int l = 0; l < mcxData.LanguageList.Count; l++)
                {
                    LanguageDescription languageDescription = new LanguageDescription();

                    languageDescription.LanguageID = GetLanguageCode(l);
                    languageDescription.Description = string.Empty;

                    // languages import
                    int which = -1;
                    for (int k = 0; k < mcxAppCfg.LanguageInportList.Count; k++)
                    {
                        if (mcxAppCfg.LanguageInportList[k] == languageDescription.LanguageID)
                        {
                            which = k;
                            break;
                        }
                    }
                    if (which >= 0)
                    {
                        // Each imported language uses two columns, starting at column 11: the
                        // language at import position 0 is read from column 11, position 1 from
                        // column 13, position 2 from column 15.
                        range = worksheet.Cells[i, 11 + which * 2] as Range;
                        languageDescription.Description = (range.Text).ToString();
                    }
                    theLanguageDescriptionList.Add(languageDescription);
                }

                range = worksheet.Cells[i, 8] as Range;
                theValue = (range.Text).ToString();

                // Column 8 must hold a whole number from 0 to 255. Convert.ToByte throws on blank
                // or non-numeric text, which stops the whole import.
                level = (Byte)Convert.ToByte(theValue);

                range = worksheet.Cells[i, 9] as Range;
                theValue = (range.Text).ToString();
                if (theValue != string.Empty)
                {
                    byte outCodeID = 0;
                    // A numeric column 9 becomes OutCodeID with no OutCodeRef; any other text
                    // becomes OutCodeRef with OutCodeID 0. For example, "114" sets OutCodeID 114,
                    // while a text code is kept for the Substring(1) matches in the parameter
                    // pass.
                    if (byte.TryParse(theValue, out outCodeID))
                    {
                        pMdExtra = outCodeID;
                        S1 = string.Empty;
                    }
                    else
                    {
                        pMdExtra = 0;
                        S1 = theValue;
                    }
                }
                else
                {
                    pMdExtra = 0;
                    S1 = string.Empty;
                }

                menuElement = new MenuElement();

                // Incremented before the branch, so row 2 gives AlarmID 1, which matches the
                // MenuID of 1 fixed for the root.
                AlarmID++;
                // Only the first data row may define the root, taken from column 1 with ParentID
                // 0. A label in column 1 on any later row is ignored.
                if (i == 2)
                {
                    range = worksheet.Cells[i, 1] as Range;
                    theValue = (range.Text).ToString();
                    if (theValue.Trim() != string.Empty)
                    {
                        menuElement.MenuID = 1;
                        menuElement.Label = theValue.Trim();
                        menuElement.ParentID = 0;
                        menuElement.Description = S6;
                        menuElement.LanguageDescriptionList = theLanguageDescriptionList;
                        menuElement.OutCodeID = pMdExtra;
                        menuElement.OutCodeRef = S1;
                        menuElement.Level = level;
                        j2 = menuElement.MenuID;
                    }
                }
                else
                {
                    // The first non-blank of columns 2 to 6 sets the depth. For example, after the
                    // root, a row with text in column 2 gets MenuID 2 and parent 1. A next row
                    // with text in column 3 gets MenuID 3 and parent 2. A row after that with text
                    // in column 3 gets MenuID 4 and parent 2 again, because A4 is still 2.
                    range = worksheet.Cells[i, 2] as Range;
                    theValue = (range.Text).ToString();
                    if (theValue.Trim() != string.Empty)
                    {
                        menuElement.MenuID = AlarmID;
                        menuElement.Label = theValue.Trim();
                        menuElement.ParentID = j2;
                        menuElement.Description = S6;
                        menuElement.LanguageDescriptionList = theLanguageDescriptionList;
                        menuElement.OutCodeID = pMdExtra;
                        menuElement.OutCodeRef = S1;
                        menuElement.Level = level;
                        A4 = menuElement.MenuID;
                        // A later match overwrites an earlier one, so the last 114 element at
                        // depth 1 or 2 becomes the service menu.
                        if (menuElement.OutCodeID == 114)
                        {
                            serviceMenuID = menuElement.MenuID;                            
                        }
                    }
                    else
                    {
                        range = worksheet.Cells[i, 3] as Range;
                        theValue = (range.Text).ToString();
                        if (theValue.Trim() != string.Empty)
                        {
                            menuElement.MenuID = AlarmID;
                            menuElement.Label = theValue.Trim();
                            menuElement.ParentID = A4;
                            menuElement.Description = S6;
                            menuElement.LanguageDescriptionList = theLanguageDescriptionList;
                            menuElement.OutCodeID = pMdExtra;
                            menuElement.OutCodeRef = S1;
                            menuElement.Level = level;
                            A3 = menuElement.MenuID;
                            if (menuElement.OutCodeID == 114)
                            {
                                serviceMenuID = menuElement.MenuID;
                            }
                        }
                        else
                        {
                            range = worksheet.Cells[i, 4] as Range;
                            theValue = (range.Text).ToString();
                            if (theValue.Trim() != string.Empty)
                            {
                                menuElement.MenuID = AlarmID;
                                menuElement.Label = theValue.Trim();
                                menuElement.ParentID = A3;
                                menuElement.Description = S6;
                                menuElement.LanguageDescriptionList = theLanguageDescriptionList;
                                menuElement.OutCodeID = pMdExtra;
                                menuElement.OutCodeRef = S1;
                                menuElement.Level = level;
                                A2 = menuElement.MenuID;
                            }
                            else
                            {
                                range = worksheet.Cells[i, 5] as Range;
                                theValue = (range.Text).ToString();
                                if (theValue.Trim() != string.Empty)
                                {
                                    menuElement.MenuID = AlarmID;
                                    menuElement.Label = theValue.Trim();
                                    menuElement.ParentID = A2;
                                    menuElement.Description = S6;
                                    menuElement.LanguageDescriptionList = theLanguageDescriptionList;
                                    menuElement.OutCodeID = pMdExtra;
                                    menuElement.OutCodeRef = S1;
                                    menuElement.Level = level;
                                    A1 = menuElement.MenuID;
                                }
                                else
                                {
                                    // Column 6 is the deepest level; its MenuID is not recorded,
                                    // because no column lies below it.
                                    range = worksheet.Cells[i, 6] as Range;
                                    theValue = (range.Text).ToString();
                                    if (theValue.Trim() != string.Empty)
                                    {
                                        menuElement.MenuID = AlarmID;
                                        menuElement.Label = theValue.Trim();
                                        menuElement.ParentID = A1;
                                        menuElement.Description = S6;
                                        menuElement.LanguageDescriptionList = theLanguageDescriptionList;
                                        menuElement.OutCodeID = pMdExtra;
                                        menuElement.OutCodeRef = S1;
                                        menuElement.Level = level;
                                    }
                                }
                            }
                        }
                    }
                }
                // The element is added even when no label column matched. In that case it keeps
                // default fields but still uses up the row's AlarmID, so MenuIDs stay equal to row
                // order.
                menuElement.Enabled = true;
                mcxData.MenuList.Add(menuElement);
                // Pauses one millisecond per row, so the time spent in this loop grows by at least
                // that much for each row.
                Thread.Sleep(1);
            }
            //********************************
            // Read the parameters
            //********************************
            worksheet = (Worksheet)theSheets.get_Item("Parameters");

            // Snapshot of the count taken before any Parameters-sheet submenus are added, so the
            // OutCodeRef searches below only scan elements from Main_Menu.
            int maxMenuElements = mcxData.MenuList.Count;

            PageID = 0;
            // Row 2 is the header row checked below; the loop's increment makes row 3 the first
            // parameter row.
            i = 2;

            bool broadcastEnabled = false;
            range = worksheet.Cells[i, 12] as Range;
            theValue = (range.Text).ToString();
            // The header test is exact apart from case, so "Broadcast" or "BROADCAST" enables it
            // but extra spaces do not. When enabled, every column from 12 onward moves one place
            // to the right, which is why most reads below pick between two column numbers.
            if (theValue.ToUpper() == "BROADCAST") // sheet has that column
            {
                broadcastEnabled = true;
            }
                
            while (true)
            {
                i++;
                // IsValidRow decides where the sheet ends, so a blank row inside the sheet stops
                // the import only if that method says so.
                if (!IsValidRow(worksheet, i)) break;

                range = worksheet.Cells[i, 4] as Range;
                theValue = (range.Text).ToString();
                S6 = theValue.Trim();

                List<LanguageDescription> theLanguageDescriptionList = new List<LanguageDescription>();
                for (int l = 0; l < mcxData.LanguageList.Count; l++)
                {
                    LanguageDescription languageDescription = new LanguageDescription();

                    languageDescription.LanguageID = GetLanguageCode(l);
                    languageDescription.Description = string.Empty;

                    // languages import
                    int which = -1;
                    for (int k = 0; k < mcxAppCfg.LanguageInportList.Count; k++)
                    {
                        if (mcxAppCfg.LanguageInportList[k] == languageDescription.LanguageID)
                        {
                            which = k;
                            break;
                        }
                    }
                    if (which >= 0)
                    {
                        int xColumn;
                        // Row descriptions use two columns per language starting at column 19, or
                        // column 20 with broadcast. For example, import position 1 reads column
                        // 21, or 22 with broadcast.
                        if (broadcastEnabled)
                        {
                            xColumn = 20 + which * 2;
                        }
                        else
                        {
                            xColumn = 19 + which * 2;
                        }

                        range = worksheet.Cells[i, xColumn] as Range;
                        languageDescription.Description = (range.Text).ToString();
                    }
                    theLanguageDescriptionList.Add(languageDescription);
                }

                bool pEnabled = true;
                range = worksheet.Cells[i, 6] as Range;
                theValue = (range.Text).ToString();
                // An exact "K" in column 6 disables both the row's submenu and its parameter; any
                // other text, including blank, leaves them enabled.
                if (theValue.ToUpper().Trim() == "K")
                {
                    pEnabled = false;
                }

                if (broadcastEnabled)
                {
                    range = worksheet.Cells[i, 15] as Range;
                }
                else
                {
                    range = worksheet.Cells[i, 14] as Range;
                }
                theValue = (range.Text).ToString();
                // TryParse sets level to 0 when the cell is blank or not a byte, so unlike column
                // 8 of Main_Menu this never throws.
                byte.TryParse(theValue.Trim(), out level);


                range = worksheet.Cells[i, 1] as Range;
                theValue = (range.Text).ToString();
                S5 = theValue.Trim();
                // A column-1 value starts a new group: its name is kept in T1 for later lookups
                // and the active parent is cleared. It becomes a menu entry only when a service
                // menu was found on Main_Menu.
                if (S5 != string.Empty)
                {
                    T1 = S5;
                    showEnabled = 0;
                    if (serviceMenuID > 0)
                    {
                        AlarmID++;
                        menuElement = new MenuElement();
                        menuElement.MenuID = AlarmID;
                        menuElement.Label = S5; 
                        menuElement.Description = S6;
                        menuElement.LanguageDescriptionList = theLanguageDescriptionList;
                        menuElement.ParentID = serviceMenuID;
                        menuElement.Level = level;
                        menuElement.Enabled = pEnabled;
                        showEnabled = menuElement.MenuID;
                        mcxData.MenuList.Add(menuElement);
                    }
                }
                else
                {
                    range = worksheet.Cells[i, 2] as Range;
                    theValue = (range.Text).ToString();
                    S2 = theValue.Trim();
                    if (S2 != string.Empty)
                    {
                        // When no service submenu exists, the group is looked up among Main_Menu
                        // elements whose OutCodeRef, minus its first character, equals the group
                        // name. For example, an OutCodeRef of "xAB" matches a group named "AB".
                        // The first match wins.
                        if (showEnabled == 0)
                        {
                            for (int x = 0; x < maxMenuElements; x++)
                            {
                                if (mcxData.MenuList[x].OutCodeRef != string.Empty)
                                {
                                    // Substring(1) on a one-character OutCodeRef gives an empty
                                    // string; since T1 starts empty, such a reference could match
                                    // before any group row sets T1.
                                    if (T1 == (mcxData.MenuList[x].OutCodeRef).Substring(1))
                                    {
                                        showEnabled = mcxData.MenuList[x].MenuID;
                                        break;
                                    }
                                }
                            }
                        }
                        // Reset on every column-2 row, so a subgroup with no menu to attach to
                        // sends its parameters to the root.
                        paramParentID = 1;
                        if (showEnabled == 0)
                        {
                            // Used only when no group parent was found: the subgroup name itself
                            // is matched against the trimmed OutCodeRefs, and the matching menu
                            // element becomes the parameters' parent directly, with no new
                            // submenu.
                            for (int y = 0; y < maxMenuElements; y++)
                            {
                                if (mcxData.MenuList[y].OutCodeRef != string.Empty)
                                {
                                    if (S2 == (mcxData.MenuList[y].OutCodeRef).Substring(1))
                                    {
                                        paramParentID = mcxData.MenuList[y].MenuID;
                                        break;
                                    }
                                }
                            }
                        }
                        // With a known group parent, the subgroup becomes a new submenu under it,
                        // with the next MenuID, and later parameters attach to that new submenu.
                        if (showEnabled > 0)
                        {
                            AlarmID++;
                            menuElement = new MenuElement();

                            menuElement.MenuID = AlarmID;
                            menuElement.Label = S2;
                            menuElement.Description = S6;
                            menuElement.LanguageDescriptionList = theLanguageDescriptionList;
                            menuElement.ParentID = showEnabled;
                            menuElement.Level = level;
                            menuElement.Enabled = pEnabled;
                            paramParentID = menuElement.MenuID;
                            mcxData.MenuList.Add(menuElement);
                        }
                    }
                }
                range = worksheet.Cells[i, 3] as Range;
                theValue = (range.Text).ToString();
                Label = theValue.Trim();
                // Only rows with a label in column 3 produce a parameter. PageID counts those rows
                // and becomes ParamID, so ParamIDs run 1, 2, 3 and so on in sheet order.
                if (Label != string.Empty)
                {
                    PageID++;                    
                    
                    range = worksheet.Cells[i, 7] as Range;
                    theValue = (range.Text).ToString();
                    S1 = theValue.Trim();

                    range = worksheet.Cells[i, 8] as Range;
                    theValue = (range.Text).ToString();
                    S2 = theValue.Trim();

                    range = worksheet.Cells[i, 9] as Range;
                    theValue = (range.Text).ToString();
                    S3 = theValue.Trim();

                    range = worksheet.Cells[i, 10] as Range;
                    theValue = (range.Text).ToString();
                    S4 = theValue.Trim();

                    range = worksheet.Cells[i, 11] as Range;
                    theValue = (range.Text).ToString();
                    if (theValue.Trim() == string.Empty)
                    {
                        pDecimals = 0;
                    }
                    else
                    {
                        // A non-blank decimals cell must be a byte, or Convert.ToByte throws; the
                        // same rule applies to the broadcast and read/write cells below.
                        pDecimals = (Byte)Convert.ToByte(theValue.Trim());
                    }

                    pBroadcast = 0;

                    // Without the broadcast column, Broadcast stays 0 on every parameter.
                    if (broadcastEnabled)
                    {
                        range = worksheet.Cells[i, 12] as Range;
                        theValue = (range.Text).ToString();
                        if (theValue.Trim() == string.Empty)
                            pBroadcast = 0;
                        else
                            pBroadcast = (Byte)Convert.ToByte(theValue.Trim());                        
                    }

                    // Column map without broadcast, and with it: RW in 12 or 13, visibility in 13
                    // or 14, level in 14 or 15, text values in 15 or 16, Modbus index in 16 or 17,
                    // variable name in 17 or 18.
                    if (broadcastEnabled)
                    {
                        range = worksheet.Cells[i, 13] as Range;
                    }
                    else
                    {
                        range = worksheet.Cells[i, 12] as Range;
                    }
                    theValue = (range.Text).ToString();
                    if (theValue.Trim() == string.Empty)
                        prw = 0;
                    else
                        prw = (Byte)Convert.ToByte(theValue.Trim());

                    if (broadcastEnabled)
                    {
                        range = worksheet.Cells[i, 14] as Range;
                    }
                    else
                    {
                        range = worksheet.Cells[i, 13] as Range;
                    }
                    theValue = (range.Text).ToString();
                    T3 = theValue.Trim();

                    if (broadcastEnabled)
                    {
                        range = worksheet.Cells[i, 16] as Range;
                    }
                    else
                    {
                        range = worksheet.Cells[i, 15] as Range;
                    }
                    theValue = (range.Text).ToString();
                    T2 = theValue.Trim();


                    // Translated text values use one column per language, not two, starting at 31,
                    // or 32 with broadcast. Import position 2 therefore reads column 33, or 34
                    // with broadcast.
                    List<LanguageDescription> theLanguageTextValueList = new List<LanguageDescription>();
                    for (int l = 0; l < mcxData.LanguageList.Count; l++)
                    {
                        LanguageDescription languageDescription = new LanguageDescription();

                        languageDescription.LanguageID = GetLanguageCode(l);
                        languageDescription.Description = string.Empty;

                        // languages import
                        int which = -1;
                        for (int k = 0; k < mcxAppCfg.LanguageInportList.Count; k++)
                        {
                            if (mcxAppCfg.LanguageInportList[k] == languageDescription.LanguageID)
                            {
                                which = k;
                                break;
                            }
                        }
                        if (which >= 0)
                        {
                            int xColumn;
                            if (broadcastEnabled)
                            {
                                xColumn = 32 + which;
                            }
                            else
                            {
                                xColumn = 31 + which;
                            }
                            range = worksheet.Cells[i, xColumn] as Range;
                            languageDescription.Description = (range.Text).ToString();
                        }
                        theLanguageTextValueList.Add(languageDescription);
                    }


                    if (broadcastEnabled) // may had previous broadcast and thus will have one more mobus index each entry.. 
                        range = worksheet.Cells[i, 17] as Range;
                    else
                        range = worksheet.Cells[i, 16] as Range;

                    theValue = (range.Text).ToString();
                    // The Modbus index cell must hold an integer; Convert.ToInt32 throws on blank
                    // or non-numeric text.
                    index = Convert.ToInt32(theValue.Trim());

                    if (broadcastEnabled)
                        range = worksheet.Cells[i, 18] as Range;
                    else
                        range = worksheet.Cells[i, 17] as Range;

                    theValue = (range.Text).ToString();
                    VariableName = theValue.Trim();

                    ModbusIndex = index;


                    range = worksheet.Cells[i, 5] as Range;
                    theValue = (range.Text).ToString();
                    Notes = theValue.Trim();

                    double doubleValue;
                    parameter = new Parameter();
                    parameter.ParamID = PageID;
                    parameter.Label = Label;
                    parameter.Description = S6;
                    parameter.LanguageDescriptionList = theLanguageDescriptionList;
                    // A non-empty text-values cell makes the parameter enumerated. Min, max and
                    // default are then parsed as numbers, truncated to whole values and stored
                    // without decimals, and the decimals column is ignored.
                    if (T2 != string.Empty)
                    {
                        double.TryParse(S1, out doubleValue);
                        // The cast drops the fraction, so "12.7" becomes 12 and "-3.9" becomes -3.
                        // Text that fails to parse leaves doubleValue at 0, so the stored string
                        // is "0".
                        short minInShort = (short)doubleValue;
                        double.TryParse(S2, out doubleValue);
                        short maxInShort = (short)doubleValue;
                        double.TryParse(S3, out doubleValue);
                        short defaultInShort = (short)doubleValue;

                        parameter.Min = minInShort.ToString("0");
                        parameter.Max = maxInShort.ToString("0");
                        parameter.DefaultValue = defaultInShort.ToString("0");
                        parameter.Decimals = 0;
                    }
                    else
                    {
                        // Without text values, min, max and default are kept exactly as trimmed
                        // cell text, and their format is not checked here.
                        parameter.DefaultValue = S3;
                        parameter.Min = S1;
                        parameter.Max = S2;
                        parameter.Decimals = (Byte)pDecimals;
                    }
                    parameter.Unit = S4;                    
                    parameter.Enabled = pEnabled;
                    parameter.RW = (Byte)prw;
                    parameter.Visibility = T3;
                    parameter.Level = (Byte)level;
                    parameter.TextValues = T2;
                    parameter.LanguageTextValueList = theLanguageTextValueList;
                    parameter.ModbusIndex = (int)ModbusIndex;
                    parameter.VariableName = VariableName;
                    parameter.Notes = Notes;
                    // Takes whatever parent was last set by a column-2 row, or 1 if none has been
                    // set yet.
                    parameter.ParentID = paramParentID;
                    parameter.Broadcast = pBroadcast;

                    mcxData.ParamList.Add(parameter);
                }

                // One-millisecond pause per row, including rows that produced no parameter.
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Reads the "Alarms" sheet into mcxData.AlarmList, one Alarm per row. XlsImportType
        /// selects the layout: 0 reads the circuit and load columns 14 to 18 and puts translations
        /// at column 20; 1 and 2 skip them and put translations at column 14.
        /// </summary>
        private void DecodeAlarmSheet(int XlsImportType)
        {
            int i;
            string Label;
            string theValue = string.Empty;
            string L2 = string.Empty;

            worksheet = (Worksheet)theSheets.get_Item("Alarms");

            // Rows 1 and 2 are headers; the increment makes row 3 the first alarm.
            i = 2;

            while (true)
            {
                i++;
                Range range = worksheet.Cells[i, 1] as Range;
                theValue = (range.Text).ToString();
                // A blank label in column 1 ends the sheet.
                if (theValue.Trim() == string.Empty) break;
                Label = theValue.Trim();

                Alarm alarm = new Alarm();
                alarm.Label = Label;					// Column 1

                range = worksheet.Cells[i, 2] as Range;
                theValue = (range.Text).ToString();
                L2 = theValue.Trim();
                alarm.Description = L2;		// Column 2

                range = worksheet.Cells[i, 3] as Range;
                theValue = (range.Text).ToString();
                // Columns 3 to 7 are stored as raw cell text, untrimmed and unparsed.
                alarm.AlarmEnabled = theValue;			// Column 3

                range = worksheet.Cells[i, 4] as Range;
                theValue = (range.Text).ToString();
                alarm.ResetType = theValue;				// Column 4

                range = worksheet.Cells[i, 5] as Range;
                theValue = (range.Text).ToString();
                alarm.SemiAutoPeriod = theValue;		// Column 5

                range = worksheet.Cells[i, 6] as Range;
                theValue = (range.Text).ToString();
                alarm.StartupDelay = theValue;			// Column 6

                range = worksheet.Cells[i, 7] as Range;
                theValue = (range.Text).ToString();
                alarm.SteadyDelay = theValue;			// Column 7

                range = worksheet.Cells[i, 8] as Range;
                theValue = (range.Text).ToString();
                // Flags are true only for an exact, case-sensitive "SI", "YES" or "ON" after
                // trimming; "yes", "1" or blank give false.
                if (theValue.Trim() == "SI" || theValue.Trim() == "YES" || theValue.Trim() == "ON")	// Column 8
                    alarm.ActiveWithUnitOff = true;
                else
                    alarm.ActiveWithUnitOff = false;

                range = worksheet.Cells[i, 9] as Range;
                theValue = (range.Text).ToString();
                if (theValue.Trim() == "SI" || theValue.Trim() == "YES" || theValue.Trim() == "ON")	// Column 9
                    alarm.AlarmRele = true;
                else
                    alarm.AlarmRele = false;
                
                range = worksheet.Cells[i, 10] as Range;        
                theValue = (range.Text).ToString();
                if (theValue.Trim() == "SI" || theValue.Trim() == "YES" || theValue.Trim() == "ON")	// Column 10
                    alarm.WarningRele = true;
                else
                    alarm.WarningRele = false;
                
                range = worksheet.Cells[i, 11] as Range;
                theValue = (range.Text).ToString();
                if (theValue.Trim() == "SI" || theValue.Trim() == "YES" || theValue.Trim() == "ON")	// Column 11
                    alarm.Buzzer = true;
                else
                    alarm.Buzzer = false;

                range = worksheet.Cells[i, 12] as Range;
                theValue = (range.Text).ToString();
                alarm.VariableName = theValue;	                // Column 12

                
                
                // Column 13 is never read, in either layout.
                if (XlsImportType == 0)
                {
                    range = worksheet.Cells[i, 14] as Range;
                    theValue = (range.Text).ToString();
                    // "S" maps to 1, "C" to 2, and "C1" to "C8" map to 3 to 10; for example, "C4"
                    // gives 6. Any other text, including blank or lower case, gives 0.
                    if (theValue.Trim() == "S")
                        alarm.CircuitOrSystem = 1;
                    else if (theValue.Trim() == "C")
                        alarm.CircuitOrSystem = 2;
                    else if (theValue.Trim() == "C1")
                        alarm.CircuitOrSystem = 3;
                    else if (theValue.Trim() == "C2")
                        alarm.CircuitOrSystem = 4;
                    else if (theValue.Trim() == "C3")
                        alarm.CircuitOrSystem = 5;
                    else if (theValue.Trim() == "C4")
                        alarm.CircuitOrSystem = 6;
                    else if (theValue.Trim() == "C5")
                        alarm.CircuitOrSystem = 7;
                    else if (theValue.Trim() == "C6")
                        alarm.CircuitOrSystem = 8;
                    else if (theValue.Trim() == "C7")
                        alarm.CircuitOrSystem = 9;
                    else if (theValue.Trim() == "C8")
                        alarm.CircuitOrSystem = 10;
                    else
                        alarm.CircuitOrSystem = 0;
                    
                    range = worksheet.Cells[i, 15] as Range;
                    theValue = (range.Text).ToString();
                    alarm.Compressors = theValue;			// Column 15

                    range = worksheet.Cells[i, 16] as Range;
                    theValue = (range.Text).ToString();
                    alarm.FanOrPumpEvap = theValue;         // Column 16

                    range = worksheet.Cells[i, 17] as Range;
                    theValue = (range.Text).ToString();
                    alarm.FanOrPumpCond = theValue;			// Column 17

                    range = worksheet.Cells[i, 18] as Range;
                    theValue = (range.Text).ToString();
                    alarm.Heaters = theValue;				// Column 18
                }
                else // no circuit or system
                {
                    // Layouts other than 0 leave circuit and load fields at neutral values, so
                    // later code sees the same fields in every layout.
                    alarm.CircuitOrSystem = 0;
                    alarm.Compressors = string.Empty;		
                    alarm.FanOrPumpEvap = string.Empty;     
                    alarm.FanOrPumpCond = string.Empty;		
                    alarm.Heaters = string.Empty;		
                }
                

                List<LanguageDescription> theLanguageDescriptionList = new List<LanguageDescription>();
                // The count comes from mcxAppCfg.LanguageList here, while the menu and parameter
                // passes use mcxData.LanguageList; both index into GetLanguageCode the same way.
                for (int l = 0; l < mcxAppCfg.LanguageList.Count; l++)
                {
                    LanguageDescription languageDescription = new LanguageDescription();

                    languageDescription.LanguageID = GetLanguageCode(l);
                    languageDescription.Description = string.Empty;

                    // languages import
                    int which = -1;
                    for (int k = 0; k < mcxAppCfg.LanguageInportList.Count; k++)
                    {
                        if (mcxAppCfg.LanguageInportList[k] == languageDescription.LanguageID)
                        {
                            which = k;
                            break;
                        }
                    }
                    if (which >= 0)
                    {
                        int xColumn = 0;
                        // Two columns per language in every layout. For example, import position 1
                        // reads column 22 in layout 0 and column 16 in layouts 1 and 2.
                        if (XlsImportType == 0)
                        {
                            xColumn = 20 + which * 2;
                        }
                        else if (XlsImportType == 1)
                        {
                            xColumn = 14 + which * 2;
                        }
                        else if (XlsImportType == 2)
                        {
                            xColumn = 14 + which * 2;
                        }
                        range = worksheet.Cells[i, xColumn] as Range;
                        languageDescription.Description = (range.Text).ToString();
                    }
                    theLanguageDescriptionList.Add(languageDescription);
                }
                alarm.LanguageDescriptionList = theLanguageDescriptionList;

                // Alarms are appended, not merged, so rows repeating a label produce separate
                // entries.
                mcxData.AlarmList.Add(alarm);

                Thread.Sleep(1);
            }
        }
    }
}
