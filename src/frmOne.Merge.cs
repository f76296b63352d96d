/*
 * Merges the values of a second loaded project (mcxMerge) into the currently open one (mcxData),
 * then reports the result in a timestamped log file. MergeProcedure first rejects a merge file
 * with a different AppName or an unsupported MCXShape version, and converts merge files older than
 * 1.9.0. It then copies the header fields, refreshes the form and saves. Next it matches menus,
 * parameters, alarms, general strings, I/O functions and defines by name, copying values as the
 * m_MergeOverwrite flags allow, and maps I/O configuration slots by index. Finally it redraws,
 * saves again, writes the log and opens it in Notepad.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using Microsoft.Reporting.WinForms;

namespace MCXShape
{
	public partial class frmOne : Form
	{

        #region EventMerge
        // All info for the merge function are written into the log file.
        private void MergeProcedure()
        {

            // The merge needs both projects to share the same AppName; on a mismatch the method
            // returns before anything in mcxData or the form has changed.
            if (mcxMerge.AppName != mcxData.AppName)
            {
                MessageBox.Show("File to merge is not compatible with the source file!", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // CheckMcxShapeVersion decides whether this build can read the merge file's version;
            // when it says no, the merge stops here, still with nothing changed.
            if (CheckMcxShapeVersion(mcxMerge.McxShapeVersion) == false)
            {
                MessageBox.Show("File is not compatible whit the current version of MCXShape! Please, install a newer version of MCXShape. Download it from www.vendor.example/mcx.", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only the result of GetVersionValue with argument 2 is compared, for the merge file's
            // version and for "1.9.0". A merge file that scores lower is passed through
            // CheckAndConvertMcxMerge before any of its data is read below.
            if (GetVersionValue(mcxMerge.McxShapeVersion, 2) < GetVersionValue("1.9.0", 2))
            {
                CheckAndConvertMcxMerge();
            }

            // From here on the current data is changed. Description, model and expansion are taken
            // from the merge file as they are, with no overwrite flag checked.
            mcxData.AppDescription = mcxMerge.AppDescription;

            // Three older model names are replaced in mcxMerge itself by their suffixed forms
            // before being copied. Any other model string is copied unchanged.
            switch (mcxMerge.MCXModel)
            {
                case "MCX08":
                    mcxMerge.MCXModel = "MCX08M";
                    break;
                case "MCX15":
                    mcxMerge.MCXModel = "MCX15B";
                    break;
                case "MCX20":
                    mcxMerge.MCXModel = "MCX20B";
                    break;
            }

            mcxData.MCXModel = mcxMerge.MCXModel;
            mcxData.MCXExpansion = mcxMerge.MCXExpansion;

            // The merge file's path replaces the current one only when it is neither null nor
            // whitespace. A blank path in the merge file keeps the path already set.
            if ((mcxMerge.MyKFilesPath != null) && (mcxMerge.MyKFilesPath.Trim() != string.Empty))
            {
                mcxData.MyKFilesPath = mcxMerge.MyKFilesPath;
            }

            // The merged header values are written back into the form controls so the UI matches
            // mcxData before the first save below.
            textBoxAppDescription.Text = mcxData.AppDescription;
            comboBoxMcxModel.Text = mcxData.MCXModel;
            comboBoxMcxExpansion.Text = mcxData.MCXExpansion;
            SetNumberIOConfig();

            //Write the new mcx file
            SaveXmlFile();

            #region Menu
            // ---------------------------------------------------------------
            // Start of Merge function
            // ---------------------------------------------------------------
            foreach (MenuElement newMenu in mcxData.MenuList)
            {
                // Menus in the current data with a null or empty VariableName are never matched
                // and keep all their values.
                if ((newMenu.VariableName != null) && (newMenu.VariableName != string.Empty))
                {
                    foreach (MenuElement mergeMenu in mcxMerge.MenuList)
                    {
                        // Matching is by VariableName. The inner loop breaks after the first
                        // match, so if several merge menus share a name only the first one is
                        // used.
                        if ((mergeMenu.VariableName != null) && (mergeMenu.VariableName == newMenu.VariableName))
                        {
                            //
                            // MenuList
                            //
                            if (m_MergeOverwriteLevel == true)
                            {
                                // Level, label and description are each copied only when their own
                                // overwrite flag is set. The language list is replaced together
                                // with the description.
                                newMenu.Level = mergeMenu.Level;
                            }
                            if (m_MergeOverwriteLabels == true)
                            {
                                newMenu.Label = mergeMenu.Label;
                            }
                            if (m_MergeOverwriteMenuDescriptions == true)
                            {
                                newMenu.Description = mergeMenu.Description;
                                newMenu.LanguageDescriptionList = mergeMenu.LanguageDescriptionList;
                            }
                            break;
                        }
                    }
                }
            }
            #endregion Menu

            #region Params
            //
            // ParamList
            //
            List<Parameter> modifiedSelectionParamsList = new List<Parameter>();
            // Two report lists are built here and written to the log at the end: parameters whose
            // default was changed by the merge, and selection parameters whose merged default had
            // to be clamped.
            modifiedSelectionParamsList.Clear();
            List<Parameter> modifiedDefaultParamsList = new List<Parameter>();
            modifiedDefaultParamsList.Clear();

            foreach (Parameter newParameter in mcxData.ParamList)
            {
                foreach (Parameter mergeParameter in mcxMerge.ParamList)
                {
                    // Parameters are matched by VariableName with string ==, so two null names
                    // also count as a match. As with menus, the break below stops at the first
                    // match.
                    if (mergeParameter.VariableName == newParameter.VariableName)
                    {
                        
                        if (m_MergeOverwriteLabels == true)
                        {
                            newParameter.Label = mergeParameter.Label;
                        }
                        if (m_MergeOverwriteParamsDescriptions == true)
                        {
                            newParameter.Description = mergeParameter.Description;
                            newParameter.LanguageDescriptionList = mergeParameter.LanguageDescriptionList;
                        }
                        // Min and Max are copied only for parameters whose TextValues in the
                        // current file is empty. Parameters with text values keep the current
                        // file's range, and the merged default is checked against that range
                        // further down.
                        if (newParameter.TextValues == string.Empty)
                        {
                            newParameter.Min = mergeParameter.Min;
                            newParameter.Max = mergeParameter.Max;
                        }

                        // The comparison runs before the assignment on the next line, so the list
                        // records exactly the parameters whose default differs between the two
                        // files. The default is then copied in every case.
                        if (newParameter.DefaultValue != mergeParameter.DefaultValue)
                        {
                            modifiedDefaultParamsList.Add(newParameter);
                        }
                        newParameter.DefaultValue = mergeParameter.DefaultValue;


                        // For a parameter with text values the default is read as a 16-bit integer
                        // and clamped into the current Min..Max. For example, Min "0", Max "3" and
                        // merged default "5" give default "3", and the parameter is listed in
                        // modifiedSelectionParamsList.
                        if (newParameter.TextValues != string.Empty)
                        {
                            if (Convert.ToInt16(newParameter.DefaultValue) < Convert.ToInt16(newParameter.Min))
                            {
                                newParameter.DefaultValue = newParameter.Min;
                                modifiedSelectionParamsList.Add(newParameter);
                            }
                            // This check uses the default that the previous check may already have
                            // raised to Min, so one parameter can be clamped and listed once or,
                            // if Min is above Max, twice.
                            if (Convert.ToInt16(newParameter.DefaultValue) > Convert.ToInt16(newParameter.Max))
                            {
                                newParameter.DefaultValue = newParameter.Max;
                                modifiedSelectionParamsList.Add(newParameter);
                            }
                        }

                        // Manage further fields
                        newParameter.Decimals = mergeParameter.Decimals;
                        // Decimals is always taken from the merge file. Level, Enabled, RW and
                        // Visibility are each taken only when their flag is set.
                        if (m_MergeOverwriteLevel == true)
                        {
                            newParameter.Level = mergeParameter.Level;
                        }
                        if (m_MergeOverwriteKappa == true)
                        {
                            // Even with m_MergeOverwriteKappa set, a parameter whose
                            // EnablingLocked is true keeps its current Enabled value.
                            if (!newParameter.EnablingLocked)
                            {
                                newParameter.Enabled = mergeParameter.Enabled;
                            }
                        }
                        if (m_MergeOverwriteRW == true)
                        {
                            newParameter.RW = mergeParameter.RW;
                        }
                        if (m_MergeOverwriteVisibility == true)
                        {
                            newParameter.Visibility = mergeParameter.Visibility;
                        }
                        break;
                    }
                }
            }
            #endregion Params

            #region Alarms
            //
            // AlarmList
            //
            foreach (Alarm newAlarm in mcxData.AlarmList)
            {
                foreach (Alarm mergeAlarm in mcxMerge.AlarmList)
                {
                    // Alarms are matched by VariableName with the first match winning. Only Label
                    // and Description depend on flags. The delay, reset, relay, buzzer and load
                    // settings below are always copied from the merge file.
                    if (mergeAlarm.VariableName == newAlarm.VariableName)
                    {                      
                        if (m_MergeOverwriteLabels == true)
                        {
                            newAlarm.Label = mergeAlarm.Label;
                        }
                        if (m_MergeOverwriteAlarmsDescriptions == true)
                        {
                            newAlarm.Description = mergeAlarm.Description;
                            newAlarm.LanguageDescriptionList = mergeAlarm.LanguageDescriptionList;
                        }
                        newAlarm.AlarmEnabled = mergeAlarm.AlarmEnabled;
                        newAlarm.ResetType = mergeAlarm.ResetType;
                        newAlarm.SemiAutoPeriod = mergeAlarm.SemiAutoPeriod;
                        newAlarm.StartupDelay = mergeAlarm.StartupDelay;
                        newAlarm.SteadyDelay = mergeAlarm.SteadyDelay;
                        newAlarm.ActiveWithUnitOff = mergeAlarm.ActiveWithUnitOff;
                        newAlarm.AlarmRele = mergeAlarm.AlarmRele;
                        newAlarm.WarningRele = mergeAlarm.WarningRele;
                        newAlarm.Buzzer = mergeAlarm.Buzzer;
                        newAlarm.CircuitOrSystem = mergeAlarm.CircuitOrSystem;
                        newAlarm.Compressors = mergeAlarm.Compressors;
                        newAlarm.FanOrPumpEvap = mergeAlarm.FanOrPumpEvap;
                        newAlarm.FanOrPumpCond = mergeAlarm.FanOrPumpCond;
                        newAlarm.Heaters = mergeAlarm.Heaters;
                        break;
                    }
                }
            }
            #endregion Alarms

            #region Strings
            //
            // GeneralStrings
            //
            if (m_MergeOverwriteStringsDescriptions == true)
            {
                // Strings are merged only when the strings-description flag is set, and they are
                // matched by CodeID. No break follows a match, so when several merge entries share
                // a CodeID the last one in the list decides.
                foreach (DescriptionStructure stringD in mcxData.GeneralStringsInstance.AppStringList)
                {
                    foreach (DescriptionStructure mergeStringD in mcxMerge.GeneralStringsInstance.AppStringList)
                    {
                        if (mergeStringD.CodeID == stringD.CodeID)
                        {
                            stringD.Name = mergeStringD.Name;
                            stringD.LanguageDescriptionList = mergeStringD.LanguageDescriptionList;
                        }
                    }
                }
            }
            #endregion Strings

            #region AnalogInput
            //
            // AnalogInputInstance
            //
            // function list
            if ((m_MergeOverwriteIODescriptions == true) ||
                (m_MergeOverwriteLabels == true))
            {
                // The function lists are entered only if labels or I/O descriptions may be
                // overwritten. Inside, each flag still guards its own fields. Matching is by
                // FunctionDefine with no break, so the last matching merge entry wins.
                foreach (IOFunction newIOFunction in mcxData.AnalogInputInstance.AIFunctionList)
                {
                    foreach (IOFunction mergeIOFunction in mcxMerge.AnalogInputInstance.AIFunctionList)
                    {
                        if (mergeIOFunction.FunctionDefine == newIOFunction.FunctionDefine)
                        {
                            if (m_MergeOverwriteLabels == true)
                            {
                                // Under the labels flag it is FunctionCode, not a Label field,
                                // that gets overwritten for I/O functions.
                                newIOFunction.FunctionCode = mergeIOFunction.FunctionCode;
                            }
                            if (m_MergeOverwriteIODescriptions == true)
                            {
                                newIOFunction.FunctionDescription = mergeIOFunction.FunctionDescription;
                                newIOFunction.LanguageDescriptionList = mergeIOFunction.LanguageDescriptionList;
                            }
                        }
                    }
                }
            }

            // config list
            for (int item = 0; item < mcxMerge.AnalogInputInstance.AIConfigList.Count; item++)
            {
                // Config slots are paired by index. The loop stops at the shorter of the two
                // lists. For example, 5 merge slots and 4 current ones leave merge slot 4 unused,
                // while 4 merge slots and 6 current ones leave current slots 4 and 5 untouched.
                if (item >= mcxData.AnalogInputInstance.AIConfigList.Count)
                {
                    break;
                }
                bool found = false;
                foreach (IOFunction newIOFunction in mcxData.AnalogInputInstance.AIFunctionList)
                {
                    // The merge slot's VariableName is looked up among the current file's
                    // FunctionDefine values. So a slot is kept only if its function still exists
                    // in the current data's function list.
                    if (newIOFunction.FunctionDefine == mcxMerge.AnalogInputInstance.AIConfigList[item].VariableName)
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    // When the function exists, the whole entry at this index is replaced by the
                    // merge file's entry. No field-by-field copy is made.
                    mcxData.AnalogInputInstance.AIConfigList[item] =
                        mcxMerge.AnalogInputInstance.AIConfigList[item];
                }
                else
                {
                    #region ConfigList default
                    // When the function is unknown, the current slot is reset field by field to
                    // "AI_Not_Used" values: type "NO", range 0 to 100, no decimals, full percent
                    // range, no overrange, filter 1.
                    mcxData.AnalogInputInstance.AIConfigList[item].TypeCode = "NO";
                    mcxData.AnalogInputInstance.AIConfigList[item].VariableName = "AI_Not_Used";
                    mcxData.AnalogInputInstance.AIConfigList[item].MinValue = "0";
                    mcxData.AnalogInputInstance.AIConfigList[item].MaxValue = "100";
                    mcxData.AnalogInputInstance.AIConfigList[item].DecimalNumber = 0;
                    mcxData.AnalogInputInstance.AIConfigList[item].RangeMinPerc = 0.0F;
                    mcxData.AnalogInputInstance.AIConfigList[item].RangeMaxPerc = 100.0F;
                    mcxData.AnalogInputInstance.AIConfigList[item].Overrange = false;
                    mcxData.AnalogInputInstance.AIConfigList[item].Filter = 1;
                    #endregion  ConfigList default                   
                }
            }
            #endregion AnalogInput

            #region AnalogOutput
            //
            // AnalogOutputInstance
            //
            // function list
            if ((m_MergeOverwriteIODescriptions == true) ||
                (m_MergeOverwriteLabels == true))
            {
                // Analog outputs use the same function-list rules as analog inputs: entries are
                // keyed by FunctionDefine and each field is guarded by its own flag.
                foreach (IOFunction newIOFunction in mcxData.AnalogOutputInstance.AOFunctionList)
                {
                    foreach (IOFunction mergeIOFunction in mcxMerge.AnalogOutputInstance.AOFunctionList)
                    {
                        if (mergeIOFunction.FunctionDefine == newIOFunction.FunctionDefine)
                        {
                            if (m_MergeOverwriteLabels == true)
                            {
                                newIOFunction.FunctionCode = mergeIOFunction.FunctionCode;
                            }
                            if (m_MergeOverwriteIODescriptions == true)
                            {
                                newIOFunction.FunctionDescription = mergeIOFunction.FunctionDescription;
                                newIOFunction.LanguageDescriptionList = mergeIOFunction.LanguageDescriptionList;
                            }
                        }
                    }
                }
            }

            // config list
            for (int item = 0; item < mcxMerge.AnalogOutputInstance.AOConfigList.Count; item++)
            {
                // Analog output slots are paired by index and trimmed to the shorter list, as for
                // analog inputs.
                if (item >= mcxData.AnalogOutputInstance.AOConfigList.Count)
                {
                    break;
                }
                bool found = false;
                foreach (IOFunction newIOFunction in mcxData.AnalogOutputInstance.AOFunctionList)
                {
                    if (newIOFunction.FunctionDefine == mcxMerge.AnalogOutputInstance.AOConfigList[item].VariableName)
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    // When the function exists in the current data, the merge file's analog output
                    // entry replaces the current entry at this index.
                    mcxData.AnalogOutputInstance.AOConfigList[item] =
                        mcxMerge.AnalogOutputInstance.AOConfigList[item];
                }
                else
                {
                    #region ConfigList default
                    // Only TypeCode and VariableName are reset here. Any other fields of the
                    // current analog output slot keep their values.
                    mcxData.AnalogOutputInstance.AOConfigList[item].TypeCode = "NO";
                    mcxData.AnalogOutputInstance.AOConfigList[item].VariableName = "AO_Not_Used";
                    #endregion  ConfigList default
                }
            }
            #endregion AnalogOutput

            #region DigitalInput
            //
            // DigitalInputInstance
            //
            // function list
            if ((m_MergeOverwriteIODescriptions == true) ||
                (m_MergeOverwriteLabels == true))
            {
                // Digital inputs follow the same FunctionDefine matching and flag rules as the
                // analog lists.
                foreach (IOFunction newIOFunction in mcxData.DigitalInputInstance.DIFunctionList)
                {
                    foreach (IOFunction mergeIOFunction in mcxMerge.DigitalInputInstance.DIFunctionList)
                    {
                        if (mergeIOFunction.FunctionDefine == newIOFunction.FunctionDefine)
                        {
                            if (m_MergeOverwriteLabels == true)
                            {
                                newIOFunction.FunctionCode = mergeIOFunction.FunctionCode;
                            }
                            if (m_MergeOverwriteIODescriptions == true)
                            {
                                newIOFunction.FunctionDescription = mergeIOFunction.FunctionDescription;
                                newIOFunction.LanguageDescriptionList = mergeIOFunction.LanguageDescriptionList;
                            }
                        }
                    }
                }
            }

            // config list
            for (int item = 0; item < mcxMerge.DigitalInputInstance.DIConfigList.Count; item++)
            {
                // Digital input slots are paired by index, stopping at the shorter of the two
                // lists.
                if (item >= mcxData.DigitalInputInstance.DIConfigList.Count)
                {
                    break;
                }
                bool found = false;
                foreach (IOFunction newIOFunction in mcxData.DigitalInputInstance.DIFunctionList)
                {
                    if (newIOFunction.FunctionDefine == mcxMerge.DigitalInputInstance.DIConfigList[item].VariableName)
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    mcxData.DigitalInputInstance.DIConfigList[item] =
                        mcxMerge.DigitalInputInstance.DIConfigList[item];
                }
                else
                {
                    #region ConfigList default
                    // For an unknown function the slot's Polarity is set to 0 and it is renamed
                    // "DI_Not_Used". Other fields are left as they were.
                    mcxData.DigitalInputInstance.DIConfigList[item].Polarity = 0;
                    mcxData.DigitalInputInstance.DIConfigList[item].VariableName = "DI_Not_Used";
                    #endregion  ConfigList default
                }
            }
            #endregion DigitalInput

            #region DigitalOutput
            //
            // DigitalOutputInstance
            //
            // function list
            if ((m_MergeOverwriteIODescriptions == true) ||
                (m_MergeOverwriteLabels == true))
            {
                // Digital outputs follow the same FunctionDefine matching and flag rules as the
                // other I/O lists.
                foreach (IOFunction newIOFunction in mcxData.DigitalOutputInstance.DOFunctionList)
                {
                    foreach (IOFunction mergeIOFunction in mcxMerge.DigitalOutputInstance.DOFunctionList)
                    {
                        if (mergeIOFunction.FunctionDefine == newIOFunction.FunctionDefine)
                        {
                            if (m_MergeOverwriteLabels == true)
                            {
                                newIOFunction.FunctionCode = mergeIOFunction.FunctionCode;
                            }
                            if (m_MergeOverwriteIODescriptions == true)
                            {
                                newIOFunction.FunctionDescription = mergeIOFunction.FunctionDescription;
                                newIOFunction.LanguageDescriptionList = mergeIOFunction.LanguageDescriptionList;
                            }
                        }
                    }
                }
            }

            // config list
            for (int item = 0; item < mcxMerge.DigitalOutputInstance.DOConfigList.Count; item++)
            {
                // Digital output slots are paired by index, stopping at the shorter of the two
                // lists.
                if (item >= mcxData.DigitalOutputInstance.DOConfigList.Count)
                {
                    break;
                }
                bool found = false;
                foreach (IOFunction newIOFunction in mcxData.DigitalOutputInstance.DOFunctionList)
                {
                    if (newIOFunction.FunctionDefine == mcxMerge.DigitalOutputInstance.DOConfigList[item].VariableName)
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    mcxData.DigitalOutputInstance.DOConfigList[item] =
                        mcxMerge.DigitalOutputInstance.DOConfigList[item];
                }
                else
                {
                    #region ConfigList default
                    // For an unknown function the slot's Polarity is set to 0 and it is renamed
                    // "DO_Not_Used".
                    mcxData.DigitalOutputInstance.DOConfigList[item].Polarity = 0;
                    mcxData.DigitalOutputInstance.DOConfigList[item].VariableName = "DO_Not_Used";
                    #endregion  ConfigList default
                }
            }
            #endregion DigitalOutput

            #region DefineList
            //
            // DefineList
            //
            foreach (DefineElement defineE in mcxData.DefineList)
            {
                foreach (DefineElement mergeDefineE in mcxMerge.DefineList)
                {
                    // Defines are matched by Name and the first match wins. Enabled is always
                    // copied. Value is replaced only when both the current and the merged value
                    // are non-empty, so a define without a value stays without one, and an empty
                    // merged value never clears a current one.
                    if (mergeDefineE.Name == defineE.Name)
                    {
                        defineE.Enabled = mergeDefineE.Enabled;
                        if ((defineE.Value != null) && (defineE.Value != string.Empty) &&
                            (mergeDefineE.Value != null) && (mergeDefineE.Value != string.Empty))
                        {
                            defineE.Value = mergeDefineE.Value;
                        }
                        break;
                    }
                }
            }

            // Refresh ComboBoxMenu
            m_SelectedParentID = 0;
            // The form is redrawn from the merged data and the I/O counts are recomputed before
            // the second save. That save writes the merged lists, while the earlier save held only
            // the header changes.
            DrawMcxData();
            SetNumberIOConfig();

            //Write the merged mcx file
            SaveXmlFile();
            #endregion DefineList

            #region File Creation
            //
            // Create file with the list of parameters not present in the new xml file
            //
            List<Parameter> undefinedParameterList = new List<Parameter>();
            // Merge-file parameters whose VariableName is missing from the current ParamList are
            // collected here. They were not merged and are reported in the log.
            undefinedParameterList.Clear();

            Predicate<Parameter> customPredicate;
            foreach (Parameter parM in mcxMerge.ParamList)
            {
                // A new predicate is built for each merge parameter so that FindIndex compares
                // against that parameter's name. An index below 0 means no current parameter has
                // that name.
                customPredicate = (param) => { return param.VariableName == parM.VariableName; };
                if (mcxData.ParamList.FindIndex(customPredicate) < 0)
                {
                    undefinedParameterList.Add(parM);
                }
            }
            StreamWriter logFile = null;
            string stringToWrite = string.Empty;

            DateTime computerDateTime = DateTime.Now;
            // The log goes in m_CurrentCompilePath and is named Merge_yyyyMMdd_HHmmss.log from the
            // local clock. The month, day and time fields are zero-padded to two digits, so names
            // sort by time. Passing false to the StreamWriter truncates any file with the same
            // name.
            string mergeLogFileName = m_CurrentCompilePath + "\\Merge_";
            mergeLogFileName += computerDateTime.Year.ToString();
            mergeLogFileName += computerDateTime.Month.ToString("00");
            mergeLogFileName += computerDateTime.Day.ToString("00");
            mergeLogFileName += "_";
            mergeLogFileName += computerDateTime.Hour.ToString("00");
            mergeLogFileName += computerDateTime.Minute.ToString("00");
            mergeLogFileName += computerDateTime.Second.ToString("00");
            mergeLogFileName += ".log";

            logFile = new StreamWriter(mergeLogFileName, false);
            if (logFile != null)
            {
                stringToWrite = string.Empty;
                logFile.WriteLine(stringToWrite);

                // The header names the current XML file as "New File" and the merge source as "Old
                // File".
                stringToWrite = "New File: " + m_CurrentXmlFile;
                logFile.WriteLine(stringToWrite);
                stringToWrite = "Old File: " + m_MergeXmlFile;
                logFile.WriteLine(stringToWrite);
                stringToWrite = string.Empty;
                logFile.WriteLine(stringToWrite);

                stringToWrite = string.Empty;
                logFile.WriteLine(stringToWrite);

                // Each listed entry is "Label - Description", passed to FillString with 50,
                // followed by the VariableName in brackets. The two parameter sections below use
                // the same layout.
                if (undefinedParameterList.Count > 0)
                {
                    stringToWrite = "The following parameters are not present in the new file:";
                    logFile.WriteLine(stringToWrite);
                    stringToWrite = string.Empty;
                    logFile.WriteLine(stringToWrite);
                    foreach (Parameter parU in undefinedParameterList)
                    {
                        stringToWrite = parU.Label + " - " + parU.Description;
                        FillString(ref stringToWrite, 50);
                        stringToWrite = stringToWrite + "[" + parU.VariableName + "]";
                        logFile.WriteLine(stringToWrite);
                    }
                }
                else
                {
                    stringToWrite = "All the parameters are present in the new file.";
                    logFile.WriteLine(stringToWrite);
                    stringToWrite = string.Empty;
                    logFile.WriteLine(stringToWrite);
                }

                stringToWrite = string.Empty;
                logFile.WriteLine(stringToWrite);
                stringToWrite = string.Empty;
                logFile.WriteLine(stringToWrite);

                // This section lists the selection parameters whose merged default fell outside
                // the current range and was clamped earlier. It is written only when at least one
                // parameter was clamped.
                if (modifiedSelectionParamsList.Count > 0)
                {
                    stringToWrite = "The value of these parameters can not be selected into the new file:";
                    logFile.WriteLine(stringToWrite);
                    stringToWrite = string.Empty;
                    logFile.WriteLine(stringToWrite);
                    foreach (Parameter par in modifiedSelectionParamsList)
                    {
                        stringToWrite = par.Label + " - " + par.Description;
                        FillString(ref stringToWrite, 50);
                        stringToWrite = stringToWrite + "[" + par.VariableName + "]";
                        logFile.WriteLine(stringToWrite);
                    }
                }

                stringToWrite = string.Empty;
                logFile.WriteLine(stringToWrite);
                stringToWrite = string.Empty;
                logFile.WriteLine(stringToWrite);

                // This section lists parameters whose default differed between the files before
                // the merge. It is written only when the list is not empty.
                if (modifiedDefaultParamsList.Count > 0)
                {
                    stringToWrite = "The value of the following parameters are changed after this operation:";
                    logFile.WriteLine(stringToWrite);
                    stringToWrite = string.Empty;
                    logFile.WriteLine(stringToWrite);
                    foreach (Parameter par in modifiedDefaultParamsList)
                    {
                        stringToWrite = par.Label + " - " + par.Description;
                        FillString(ref stringToWrite, 50);
                        stringToWrite = stringToWrite + "[" + par.VariableName + "]";
                        logFile.WriteLine(stringToWrite);
                    }
                }

                stringToWrite = string.Empty;
                logFile.WriteLine(stringToWrite);
                // The writer is closed before Notepad is started, so the full log has been written
                // by the time the editor opens it.
                logFile.Close();
            }

            // Open the log file with a file editor
            Process launchNotepad = new Process();
            // With UseShellExecute false, notepad.exe is started directly. The log path is quoted
            // so that a path with spaces reaches Notepad as one argument.
            launchNotepad.StartInfo.UseShellExecute = false;
            launchNotepad.StartInfo.FileName = @"notepad.exe";
            launchNotepad.StartInfo.WorkingDirectory = m_CurrentCompilePath;
            launchNotepad.StartInfo.Arguments = "\"" + mergeLogFileName + "\"";
            try
            {
                launchNotepad.Start();
            }
            catch (Exception exLaunchNotepad)
            {
                // If Notepad cannot be started, the exception message is shown, but the merge and
                // the saved file are already complete.
                MessageBox.Show(exLaunchNotepad.Message);
            }
            #endregion File Creation
        }
        #endregion MergeEvent
    }
}
