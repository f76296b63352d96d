/*
 * Builds, once in the constructor, a flat list of report rows from an MCXShapeData object, in a
 * fixed order: a "PARAMETERS" heading with parameters grouped under menu-group rows, an "ALARMS"
 * heading with alarm rows, an "I/O CONFIGURATION" heading with AI, DI, AO and DO subheadings and
 * one row per available channel, then status variables grouped like parameters when the status
 * list is not empty. Parameters, alarms and status variables are kept only when their dependence
 * is satisfied against DefineList. Private helpers turn I/O variable names into function
 * descriptions and polarity codes into text. Each row has seven string columns whose meaning
 * changes from section to section. GetAllVariables hands out the finished list, and nothing
 * rebuilds it after construction.
 */
using System;
using System.Collections.Generic;

namespace MCXShape
{
    /// <summary>
    /// Classe per creare il contenuto da riportare nel report ("tutto var")
    /// </summary>
    public class AllVarManagerReport
    {
        /// <summary>
        /// lista tutte le variabili
        /// </summary>
        private List<McxsReportAllVar> m_allVariables;

        /// <summary>
        /// descrizione temporanea
        /// (utilizzato durante la compilazione della lista...)
        /// </summary>
        private string tmpDescription = string.Empty;

        /// <summary>
        /// crea una lista contente tutto var
        /// </summary>
        /// <param name="mcxDataReport"></param>
        public AllVarManagerReport(MCXShapeData mcxDataReport)
        {
            // The list is filled only inside this constructor; GetAllVariables returns this same
            // instance, so the object must be built after mcxDataReport is fully loaded.
            this.m_allVariables = new List<McxsReportAllVar>();
            this.m_allVariables.Clear();

            // voce "parametri"
            McxsReportAllVar tmpVarData = new McxsReportAllVar("", "PARAMETERS", "", "", "", "", "");
            // Section heading rows put the section name in the description column and leave the
            // other six columns empty.
            m_allVariables.Add(tmpVarData);

            // cerca la prima voce di menu
            int lastVariableParentIndex = -1;
            int paramCounter = 0;
            int tmpParentIndex;

            int tmpMenuIndex;

            string tmpVarLabel;
            string tmpVarDes;
            string tmpVarMin;
            string tmpVarMax;
            string tmpVarRW;
            int tmpMenuParentIndex;
            MenuElement menuContainer;

            // Group rows are emitted whenever ParentID differs from that of the previous included
            // parameter, so the list must be ordered by group: parents A, A, B, A produce three
            // group rows, with A appearing twice.
            foreach (Parameter param in mcxDataReport.ParamList)
            {
                // controllo la dipendenza...
                if (UsefulFunctions.IsValidForDependence(mcxDataReport.DefineList, param.Dependence))
                {
                    // faccio il controllo del gruppo e lo aggiungo se non c'è
                    if (param.ParentID != lastVariableParentIndex)
                    {
                        // FindIndex returns -1 when no menu element has this MenuID, and the
                        // MenuList indexing that follows then throws instead of skipping the
                        // parameter.
                        tmpMenuIndex = mcxDataReport.MenuList.FindIndex(delegate(MenuElement menuEl) { return menuEl.MenuID == param.ParentID; });

                        // Parent del parent
                        // necessario se devo predere il nome di un gruppo
                        // esempio del parente piu' il gruppo...
                        menuContainer = mcxDataReport.MenuList[tmpMenuIndex];
                        // Looks up the position of the group's own parent in MenuList; -1 if the
                        // parent is not in the list.
                        tmpMenuParentIndex = mcxDataReport.MenuList.FindIndex(delegate(MenuElement menuEl) { return menuEl.MenuID == menuContainer.ParentID; });

                        tmpVarLabel = mcxDataReport.MenuList[tmpMenuIndex].Label;
                        tmpVarDes = string.Empty;

                        /* Se il parent index è zero è un gruppo non è un padre 
                         * (zero è il nodo fittizio che contiene i parenet di MCX_Studio)
                        */
                        if (tmpMenuParentIndex > 0)
                        {
                            // The test is on the list position, not on MenuID: a parent at
                            // position 0 or not found (-1) leaves only the group's own
                            // description, otherwise both are joined, for example parent
                            // "Controls" and group "Fans" give "Controls > Fans".
                            tmpVarDes = mcxDataReport.MenuList[tmpMenuParentIndex].Description + " > " + mcxDataReport.MenuList[tmpMenuIndex].Description;
                        }
                        else
                        {
                            tmpVarDes = mcxDataReport.MenuList[tmpMenuIndex].Description;
                        }

                        tmpVarData = new McxsReportAllVar(tmpVarLabel, tmpVarDes, "", "", "", "", "");
                        m_allVariables.Add(tmpVarData);

                        lastVariableParentIndex = param.ParentID;
                    }

                    // Gestione del CODICE DI READ/WRITE
                    tmpVarRW = string.Empty;

                    if (param.RW == 0)
                    {
                        tmpVarRW = "RW";
                    }
                    else if (param.RW == 1)
                    {
                        tmpVarRW += "Read";
                    }

                    // Min and max text is produced by Conversion.FormatParameterValue from the raw
                    // value and the parameter's Decimals, with the whole parameter list passed in
                    // as well.
                    tmpVarMin = Conversion.FormatParameterValue(mcxDataReport.ParamList, param.Min, param.Decimals);
                    tmpVarMax = Conversion.FormatParameterValue(mcxDataReport.ParamList, param.Max, param.Decimals);

                    // Parameter row columns: label, description, min, max, access, unit, and the
                    // Modbus index written with the "0" format, so it appears as a plain integer.
                    tmpVarData = new McxsReportAllVar(param.Label, param.Description, tmpVarMin, tmpVarMax, tmpVarRW, param.Unit, param.ModbusIndex.ToString("0"));
                    m_allVariables.Add(tmpVarData);

                    paramCounter++;
                }
            }

            // voce alarmi
            tmpVarData = new McxsReportAllVar("", "ALARMS", "", "", "", "", "");
            m_allVariables.Add(tmpVarData);

            // alarmi
            string tmpValRW;
            foreach (Alarm alarm in mcxDataReport.AlarmList)
            {
                // controllo la dipendenza...
                if (UsefulFunctions.IsValidForDependence(mcxDataReport.DefineList, alarm.Dependence))
                {
                    // The alarm's index column is its Modbus index plus " ." and the mask when
                    // VarMask is not empty, for example index 12 with mask "3" gives "12 .3".
                    tmpVarLabel = alarm.ModbusIndex.ToString();

                    if (alarm.VarMask != string.Empty)
                    {
                        tmpVarLabel += " ." + alarm.VarMask;
                    }

                    // colonna reset
                    tmpVarRW = string.Empty;

                    // ResetType is compared as text: "-1" means automatic reset, "0" means manual
                    // reset, and any other text goes through FormatParameterValue with zero
                    // decimals.
                    if (alarm.ResetType == "-1")
                    {
                        tmpVarRW = "AUTO R.";
                    }
                    else if (alarm.ResetType == "0")
                    {
                        tmpVarRW = "MANUAL R.";
                    }
                    else
                    {
                        tmpVarRW = Conversion.FormatParameterValue(mcxDataReport.ParamList, alarm.ResetType, 0);
                    }

                    //valore in base alla modalità di report
                    tmpValRW = "0";

                    //controlla la modalità di esportazione
                    string exportMode = "1";
                    // The max column holds the export mode: "1" when alarms are exported as a
                    // packed array, "3" otherwise; the min column holds "0" in both cases.
                    if (!mcxDataReport.ExportAlarmsAsPackedArray)
                    {
                        //se è a 3 allora eredita il formato del test dell'alarm.
                        exportMode = "3";
                    }

                    // Alarm rows reuse the columns differently from parameters: the access column
                    // is always "Read", the unit column carries the reset text, and the last
                    // column carries the index label built above.
                    tmpVarData = new McxsReportAllVar(alarm.Label, alarm.Description, tmpValRW, exportMode, "Read", tmpVarRW, tmpVarLabel);
                    m_allVariables.Add(tmpVarData);

                    paramCounter++;
                }
            }

            // voce I/O
            tmpVarData = new McxsReportAllVar("", "I/O CONFIGURATION", "", "", "", "", "");
            m_allVariables.Add(tmpVarData);

            // analog input
            tmpVarData = new McxsReportAllVar("AI", "ANALOG INPUTS", string.Empty, "", "", "", "");
            m_allVariables.Add(tmpVarData);

            // The loop runs to AvailableAnalogInputNumber, so AIConfigList must hold at least that
            // many entries or the indexing below fails; the same holds for the DI, AO and DO
            // loops.
            for (int i = 0; i < mcxDataReport.AnalogInputInstance.AvailableAnalogInputNumber; i++)
            {
                // descrizione 
                tmpDescription = GetDescriptionFromFunctionList(mcxDataReport, 0, mcxDataReport.AnalogInputInstance.AIConfigList[i].VariableName);

                // lista id..
                tmpVarMin = (mcxDataReport.BaseAIIndex + mcxDataReport.AnalogInputInstance.AIConfigList[i].Index).ToString();

                // AI row: channel index, function description (empty if no function matches),
                // configured min and max, "Read", type code, and the register BaseAIIndex + Index,
                // for example base 100 and index 3 give "103".
                tmpVarData = new McxsReportAllVar(mcxDataReport.AnalogInputInstance.AIConfigList[i].Index.ToString(), tmpDescription,
                        mcxDataReport.AnalogInputInstance.AIConfigList[i].MinValue, mcxDataReport.AnalogInputInstance.AIConfigList[i].MaxValue, "Read",
                        mcxDataReport.AnalogInputInstance.AIConfigList[i].TypeCode, tmpVarMin);

                m_allVariables.Add(tmpVarData);
            }

            // digital input
            tmpVarData = new McxsReportAllVar("DI", "DIGITAL INPUTS", string.Empty, string.Empty, string.Empty, string.Empty, "");
            m_allVariables.Add(tmpVarData);

            for (int i = 0; i < mcxDataReport.DigitalInputInstance.AvailableDigitalInputNumber; i++)
            {
                // descrizione 
                tmpDescription = GetDescriptionFromFunctionList(mcxDataReport, 1, mcxDataReport.DigitalInputInstance.DIConfigList[i].VariableName);

                // 16° canale
                // lista id
                tmpParentIndex = (mcxDataReport.BaseDIIndex) + ((mcxDataReport.DigitalInputInstance.DIConfigList[i].Index - 1) / 16) + 1;
                // Digital channels are packed 16 per register: the register is BaseDIIndex +
                // (Index-1)/16 + 1 and the bit is (Index-1)%16 + 8, wrapped modulo 16 once it
                // passes 15; with base 200, index 1 gives 201.08, index 9 gives 201.00, and index
                // 17 gives 202.08.
                tmpMenuIndex = ((mcxDataReport.DigitalInputInstance.DIConfigList[i].Index - 1) % 16) + 8;
                if (tmpMenuIndex > 15)
                    tmpMenuIndex = tmpMenuIndex % 16;
                // The int register is joined to the bit, and the bit is padded to two digits by
                // the "00" format.
                tmpVarRW = tmpParentIndex + "." + tmpMenuIndex.ToString("00");

                // DI rows have a fixed range of "0" to "1", put the polarity text in the unit
                // column and the register.bit address in the last column.
                tmpVarData = new McxsReportAllVar(mcxDataReport.DigitalInputInstance.DIConfigList[i].Index.ToString(), tmpDescription, "0", "1", "Read",
                    GetDIPolarityDesc(mcxDataReport.DigitalInputInstance.DIConfigList[i].Polarity), tmpVarRW);

                m_allVariables.Add(tmpVarData);
            }

            // scriviamo gli analog output
            tmpVarData = new McxsReportAllVar("AO", "ANALOG OUTPUTS", string.Empty, "", "", "", "");
            m_allVariables.Add(tmpVarData);

            // AO rows follow the AI layout, but the range is fixed at "0 %" to "100 %" and the
            // register starts from BaseAOIndex.
            for (int i = 0; i < mcxDataReport.AnalogOutputInstance.AvailableAnalogOutputNumber; i++)
            {
                // descrizione 
                tmpDescription = GetDescriptionFromFunctionList(mcxDataReport, 2, mcxDataReport.AnalogOutputInstance.AOConfigList[i].VariableName);

                // lista id..
                tmpVarMin = (mcxDataReport.BaseAOIndex + mcxDataReport.AnalogOutputInstance.AOConfigList[i].Index).ToString();

                tmpVarData = new McxsReportAllVar(mcxDataReport.AnalogOutputInstance.AOConfigList[i].Index.ToString(), tmpDescription,
                        "0 %", "100 %", "Read",
                        mcxDataReport.AnalogOutputInstance.AOConfigList[i].TypeCode, tmpVarMin);

                m_allVariables.Add(tmpVarData);
            }

            // scriviamo i digital output
            tmpVarData = new McxsReportAllVar("DO", "DIGITAL OUTPUTS", string.Empty, "", "", "", "");
            m_allVariables.Add(tmpVarData);

            for (int i = 0; i < mcxDataReport.DigitalOutputInstance.AvailableDigitalOutputNumber; i++)
            {
                // descrizione 
                tmpDescription = GetDescriptionFromFunctionList(mcxDataReport, 3, mcxDataReport.DigitalOutputInstance.DOConfigList[i].VariableName);

                // 16° canale
                // lista id
                tmpParentIndex = (mcxDataReport.BaseDOIndex) + ((mcxDataReport.DigitalOutputInstance.DOConfigList[i].Index - 1) / 16) + 1;
                // DO addresses use the same 16-per-register packing and bit wrap as digital
                // inputs, starting from BaseDOIndex; for example index 9 gives bit 00.
                tmpMenuIndex = ((mcxDataReport.DigitalOutputInstance.DOConfigList[i].Index - 1) % 16) + 8;
                if (tmpMenuIndex > 15)
                    tmpMenuIndex = tmpMenuIndex % 16;
                tmpVarRW = tmpParentIndex + "." + tmpMenuIndex.ToString("00");

                // GetDOPolarityDesc maps codes the opposite way to GetDIPolarityDesc, so the same
                // code prints differently for inputs and outputs.
                tmpVarData = new McxsReportAllVar(mcxDataReport.DigitalOutputInstance.DOConfigList[i].Index.ToString(), tmpDescription, "0", "1", "Read",
                    GetDOPolarityDesc(mcxDataReport.DigitalOutputInstance.DOConfigList[i].Polarity), tmpVarRW);

                m_allVariables.Add(tmpVarData);
            }

            // check STATUS VARIABLES (se presenti)
            if (mcxDataReport.StatusVarList.Count>0)
            {
                // voce status variables
                tmpVarData = new McxsReportAllVar("", "STATUS VARIABLES", "", "", "", "", "");
                m_allVariables.Add(tmpVarData);

                // Reset so that the first included status variable emits a group row; the group
                // names now come from StatusVarGroupList, not MenuList.
                lastVariableParentIndex = -1;
                paramCounter = 0;

                foreach (Parameter param in mcxDataReport.StatusVarList)
                {
                    // controllo la dipendenza...
                    if (UsefulFunctions.IsValidForDependence(mcxDataReport.DefineList, param.Dependence))
                    {
                        // faccio il controllo del gruppo e lo aggiungo se non c'è
                        if (param.ParentID != lastVariableParentIndex)
                        {
                            // As with parameters, a ParentID with no match in StatusVarGroupList
                            // gives -1, and the index access that follows throws.
                            tmpMenuIndex = mcxDataReport.StatusVarGroupList.FindIndex(delegate(MenuElement menuEl) { return menuEl.MenuID == param.ParentID; });

                            // Parent del parent
                            // necessario se devo predere il nome di un gruppo
                            // esempio del parente piu' il gruppo...
                           tmpMenuParentIndex = mcxDataReport.StatusVarGroupList.FindIndex(delegate(MenuElement menuEl) { return menuEl.MenuID == mcxDataReport.StatusVarGroupList[tmpMenuIndex].ParentID; }) ;

                            tmpVarLabel = mcxDataReport.StatusVarGroupList[tmpMenuIndex].Label;
                            tmpVarDes = string.Empty;

                            /* Se il parent index è zero è un gruppo non è un padre 
                             * (zero è il nodo fittizio che contiene i parenet di MCX_Studio)
                            */
                            if (tmpMenuParentIndex > 0)
                            {
                                tmpVarDes = mcxDataReport.StatusVarGroupList[tmpMenuParentIndex].Description + " > " + mcxDataReport.StatusVarGroupList[tmpMenuIndex].Description;
                            }
                            else
                            {
                                tmpVarDes = mcxDataReport.StatusVarGroupList[tmpMenuIndex].Description;
                            }

                            // An empty group label is replaced with three spaces, so the group
                            // row's label column is never the empty string.
                            if (tmpVarLabel == string.Empty)
                                tmpVarLabel = "   ";

                            tmpVarData = new McxsReportAllVar(tmpVarLabel, tmpVarDes, "", "", "", "", "");
                            m_allVariables.Add(tmpVarData);

                            lastVariableParentIndex = param.ParentID;
                        }

                        // Gestione del CODICE DI READ/WRITE
                        tmpVarRW = string.Empty;

                        if (param.RW == 0)
                        {
                            tmpVarRW = "RW";
                        }
                        else if (param.RW == 1)
                        {
                            tmpVarRW += "Read";
                        }

                        // caso normale non DUT
                        tmpVarMin = param.Min;
                        // Unlike parameters, status variable Min and Max are copied as raw text
                        // without FormatParameterValue, and Decimals is not applied.
                        tmpVarMax = param.Max;

                        tmpVarData = new McxsReportAllVar(param.Label, param.Description, tmpVarMin, tmpVarMax, tmpVarRW, param.Unit, param.ModbusIndex.ToString("0"));
                        m_allVariables.Add(tmpVarData);

                        paramCounter++;
                    }
                }
            }
        }

        /// <summary>
        /// Restituisce la descrizione di una variabile di I/O
        /// </summary>
        /// <param name="type">tipo varibile: 0 analog input; 1 digital input; 2 analog output; 3 digital output</param>
        /// <param name="variableName"></param>
        /// <returns></returns>
        private string GetDescriptionFromFunctionList(MCXShapeData mcxDataReport, byte type, string variableName)
        {
            // Searches only the function list chosen by type (0 AI, 1 DI, 2 AO, 3 DO) and returns
            // the description of the first entry whose FunctionDefine equals variableName using
            // ordinal string equality; no match or any other type returns an empty string.
            string returnString = string.Empty;

            if (type == 0)
            {
                // analog input
                foreach (IOFunction tmpIOFunctionItem in mcxDataReport.AnalogInputInstance.AIFunctionList)
                {
                    if (tmpIOFunctionItem.FunctionDefine == variableName)
                    {
                        returnString = tmpIOFunctionItem.FunctionDescription;
                        break;
                    }
                }
            }
            else if (type == 1)
            {
                // digital input
                foreach (IOFunction tmpIOFunctionItem in mcxDataReport.DigitalInputInstance.DIFunctionList)
                {
                    if (tmpIOFunctionItem.FunctionDefine == variableName)
                    {
                        returnString = tmpIOFunctionItem.FunctionDescription;
                        break;
                    }
                }
            }
            else if (type == 2)
            {
                // analog output
                foreach (IOFunction tmpIOFunctionItem in mcxDataReport.AnalogOutputInstance.AOFunctionList)
                {
                    if (tmpIOFunctionItem.FunctionDefine == variableName)
                    {
                        returnString = tmpIOFunctionItem.FunctionDescription;
                        break;
                    }
                }
            }
            else if (type == 3)
            {
                // digital output
                foreach (IOFunction tmpIOFunctionItem in mcxDataReport.DigitalOutputInstance.DOFunctionList)
                {
                    if (tmpIOFunctionItem.FunctionDefine == variableName)
                    {
                        returnString = tmpIOFunctionItem.FunctionDescription;
                        break;
                    }
                }
            }

            return returnString;
        }

        /// <summary>
        /// Restituisce la polarita' (string) di un digital input
        /// </summary>
        /// <param name="polCode"></param>
        /// <returns></returns>
        private string GetDIPolarityDesc(byte polCode)
        {
            string retVal = string.Empty;

            // Only code 0 gives "N.C." for a digital input; every other code gives "N.O.".
            if (polCode == 0)
            {
                retVal = "N.C.";
            }
            else
            {
                retVal = "N.O.";
            }

            return retVal;
        }

        /// <summary>
        /// Restituisce la polarita' (string) di un digital output
        /// </summary>
        /// <param name="polCode"></param>
        /// <returns></returns>
        private string GetDOPolarityDesc(byte polCode)
        {
            string retVal = string.Empty;

            // For a digital output, code 0 gives "N.O." and every other code gives "N.C.", the
            // reverse of the input mapping.
            if (polCode == 0)
            {
                retVal = "N.O.";
            }
            else
            {
                retVal = "N.C.";
            }

            return retVal;
        }

        /// <summary>
        /// Restutusice la lista con tutte le variabili
        /// </summary>
        /// <returns></returns>
        public List<McxsReportAllVar> GetAllVariables()
        {
            // Returns the internal list itself, not a copy, so changes made by a caller change
            // this object's rows.
            return this.m_allVariables;
        }
    }
}
