/*
 * Merges settings from a workbook exported by an earlier configuration into the parameters, alarms
 * and I/O lists held in mcxData. The workbook is opened read-only in a separate Excel instance,
 * and cell A1 of the "Generate" sheet must match the application name. The sheets are then read in
 * a fixed order: Parameters, Alarms, Analog_Input, Analog_Output, Digital_Input and
 * Digital_Output. Each sheet's rows are read until an empty key cell is found, and matching
 * entries are overwritten in place. After Excel quits, the form is redrawn and a timestamped log
 * is written listing unmatched parameters and clamped values, then opened in Notepad.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Xml.Xsl;
using System.Xml.XPath;
using MCXShape;

using Excel = Microsoft.Office.Interop.Excel;

namespace MCXShape
{
#region   =====  Class frmOne  =====
public partial class frmOne : System.Windows.Forms.Form
{
    /// <summary>
    /// Returns early, with only a warning, when the workbook belongs to another application.
    /// Otherwise it overwrites mcxData in place, so anything not present in the sheet keeps its
    /// current value.
    /// </summary>
    private void MergeWithExcelFile(string filename) 
    {
		string strTemp = string.Empty;
		string strFunc = string.Empty;
		string strMin = string.Empty;
		string strMax = string.Empty;
		string strDefVal = string.Empty;
		string strTag = string.Empty;
		string strUnit = string.Empty;
		string strfrom = string.Empty;
		string strout = string.Empty;
		double dVal;
		// Lets a cell such as " 1,234.5 " or "12-" parse as a number, including thousands
		// separators, a trailing sign and surrounding spaces. The en-GB culture fixes '.' as the
		// decimal point whatever the machine's locale is.
		NumberStyles style = NumberStyles.Integer | NumberStyles.AllowThousands | NumberStyles.AllowDecimalPoint | NumberStyles.AllowTrailingSign | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingWhite | NumberStyles.AllowCurrencySymbol;
		CultureInfo provider = CultureInfo.CreateSpecificCulture("en-GB");
		
		// The Excel application, workbook and sheet references are form fields, so both exit paths
		// below must call Close and Quit on them.
		objExcelMerge = new Excel.Application();
		// The third argument opens the file read-only, and the first Close argument later discards
		// changes, so the merged file is never modified.
		theWorkbookMerge = objExcelMerge.Workbooks.Open(filename, 0, true, 5, "", "", true,Excel.XlPlatform.xlWindows, 
														"\t", false, false, 0, true, 0, 0);
														
		theSheetsMerge = theWorkbookMerge.Worksheets;
		worksheetMerge = (Excel.Worksheet)theSheetsMerge["Generate"];
		Excel.Range range = worksheetMerge.Cells[1, 1] as Excel.Range;
		strTemp = range.Text.ToString();	

		// A1 is trimmed before the comparison, so surrounding spaces in the cell are tolerated,
		// but case must match exactly.
		if(strTemp.Trim() != mcxData.AppName)
		{
			theWorkbookMerge.Close(false, "", false);
			objExcelMerge.Quit();		
			MessageBox.Show("Excel File to merge is not compatible with the current application!", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return;
		}

		// notExist collects tags from the sheet that have no matching parameter. badChoice
		// collects parameters whose default had to be clamped. Both lists feed the log written at
		// the end.
		List<string> notExist = new List<string> ();
		notExist.Clear();
		List<Parameter> badChoice = new List<Parameter> ();
		badChoice.Clear();

		worksheetMerge = (Excel.Worksheet)theSheetsMerge["Parameters"];
		// The "BROADCAST" marker in L2 shifts three columns one place to the right: tag 17→18,
		// level 14→15 and read/write 12→13. The other columns stay fixed.
		bool broadcast = false;
		range = worksheetMerge.Cells[2, 12] as Excel.Range;
		strTemp = range.Text.ToString();
		if(strTemp.ToUpper() == "BROADCAST")
		{
			broadcast = true;
		}

		// Data starts at row 3, under two header rows, and the loop only ends when IsValidRow
		// reports a row that should not be read. A row with an empty tag is skipped rather than
		// ending the loop.
		for (int currRow = 3; ; currRow++)
		{	// Match the existing parameter from row 3
			if (!IsValidRow(worksheetMerge, currRow))
				break;
			if(broadcast)
				range = worksheetMerge.Cells[currRow, 18] as Excel.Range;
			else
				range = worksheetMerge.Cells[currRow, 17] as Excel.Range;
			strTag = range.Text.ToString().Trim();
			if (strTag != string.Empty)
			{
				bool set = false;
				// Matching is exact and case-sensitive on VariableName, and only the first
				// parameter with that name is updated.
				foreach (Parameter px in mcxData.ParamList)
				{
					if (strTag == px.VariableName)
					{	
						// An empty TextValues marks a numeric parameter, so only these take Min
						// and Max from columns G and H. Parameters with text values keep their
						// current limits.
						if (px.TextValues == string.Empty)
						{	// Select min and max value only for not alarms
							range = worksheetMerge.Cells[currRow, 7] as Excel.Range;
							strMin = range.Text.ToString().Trim();
							range = worksheetMerge.Cells[currRow, 8] as Excel.Range;
							strMax = range.Text.ToString().Trim();

							dVal = 0.0;
							px.Min = string.Empty;
							// Commas are turned into points before parsing, so "1,5" becomes "1.5"
							// and is stored in that form. Text that is not a number is treated as
							// a parameter label, and the matching parameter's VariableName is
							// stored instead. If no label matches, Min stays empty.
							strMin = strMin.Replace(",", ".");
							if (double.TryParse(strMin, style, provider, out dVal)) 
							{ // The number is a numeric value
								px.Min = strMin;
							}
							else
							{
								int fx = mcxData.ParamList.FindIndex(param => param.Label == strMin);
								if (fx >= 0)
									px.Min = mcxData.ParamList[fx].VariableName;
							}
							dVal = 0.0;
							px.Max = string.Empty;
							strMax = strMax.Replace(",", ".");
							if (double.TryParse(strMax, style, provider, out dVal)) 
							{ // The number is a numeric value
								px.Max = strMax;
							}
							else
							{
								int fx = mcxData.ParamList.FindIndex(param => param.Label == strMax);
								if (fx >= 0)
									px.Max = mcxData.ParamList[fx].VariableName;
							}
						}
						// The default value is copied as raw trimmed text for every parameter. For
						// numeric parameters it is not validated.
						range = worksheetMerge.Cells[currRow, 9] as Excel.Range;
						strDefVal = range.Text.ToString().Trim();
						px.DefaultValue = strDefVal;
						// For parameters with text values, min, max and default are truncated to
						// short and the default is clamped into [min, max]. Example: min "0", max
						// "3" and default "5" give k = 5 > 3, so the default becomes "3" and the
						// parameter is logged in badChoice. Unparsable text counts as 0.
						if (px.TextValues != string.Empty)
						{ // Parameter with text values: put value for min. max and default in the correct range
							short i, j, k;
							double.TryParse(px.Min, out dVal);
							i = (short)dVal;
							double.TryParse(px.Max, out dVal);
							j = (short)dVal;
							double.TryParse(px.DefaultValue, out dVal);
							k = (short)dVal;
							if(k < i)
							{
								k = i;
								badChoice.Add(px);
							}
							if(k > j)
							{
								k = j;
								badChoice.Add(px);
							}
							px.Min = i.ToString("0");
							px.Max = j.ToString("0");
							px.DefaultValue = k.ToString("0");
						}
						
						range = worksheetMerge.Cells[currRow, 10] as Excel.Range;
						strUnit = range.Text.ToString().Trim();
						px.Unit = strUnit;
							
						range = worksheetMerge.Cells[currRow, 6] as Excel.Range;
						// "K" in column F, in any case, disables the parameter. Any other content,
						// including an empty cell, enables it.
						if(range.Text.ToString().Trim().ToUpper() == "K")
							px.Enabled = false;
						else
							px.Enabled = true;
						
						// Convert.ToByte throws on text that is not a whole number from 0 to 255.
						// Because the exception is not caught here, the merge stops with Excel
						// still open. An empty cell gives 0.
						range = worksheetMerge.Cells[currRow, 11] as Excel.Range;
						strTemp = range.Text.ToString();
						if(strTemp.Trim() == string.Empty)
							px.Decimals = 0;
						else
							px.Decimals =  Convert.ToByte(strTemp.Trim());
						
						// Column K is still read first, so a bad value there can throw even though
						// the result is then forced to 0.
						if(px.TextValues != string.Empty)
							px.Decimals =  0;	// No decimals for parameters with text values

						if(broadcast)
							range = worksheetMerge.Cells[currRow, 15] as Excel.Range;
						else
							range = worksheetMerge.Cells[currRow, 14] as Excel.Range;
						strTemp = range.Text.ToString();
						if(strTemp.Trim() == string.Empty)
							px.Level = 0;
						else
							px.Level = Convert.ToByte(strTemp.Trim());

						if(broadcast)
							range = worksheetMerge.Cells[currRow, 13] as Excel.Range;
						else
							range = worksheetMerge.Cells[currRow, 12] as Excel.Range;
						strTemp = range.Text.ToString();
						if(strTemp.Trim() == string.Empty)
							px.RW = 0;
						else
							px.RW = Convert.ToByte(strTemp.Trim());
						set = true;
						break;
					}
				}	// end foreach
				// The tag came from the sheet but has no counterpart in mcxData.ParamList. It is
				// recorded for the log, and nothing else changes.
				if(!set)
				{	// A parameter in the read file is not present in the old file
					notExist.Add(strTag);
				}
			}
		}	// end for

		worksheetMerge = (Excel.Worksheet)theSheetsMerge["Alarms"];

		int val = 0;
		// Alarm rows also start at row 3, and the first empty tag in column L ends the sheet. Tags
		// with no matching alarm are silently ignored, and no log entry is written for them.
		for (int currRow = 3; ; currRow++)
		{	// Match the existing parameter from the row 3
			range = worksheetMerge.Cells[currRow, 12] as Excel.Range;
			strTag = range.Text.ToString().Trim();
			if (strTag == string.Empty)
				break;
			foreach (Alarm ax in mcxData.AlarmList)
			{
				if (strTag == ax.VariableName)
				{
					// Each of the five numeric fields follows the same pattern. A default is set
					// first, then an integer cell keeps its text. Otherwise the text is looked up
					// as a parameter label and that parameter's VariableName is stored. If no
					// label matches, the default stays. Example: an empty cell leaves
					// SemiAutoPeriod at "90".
					val = 0;
					ax.AlarmEnabled = "1";
					range = worksheetMerge.Cells[currRow, 3] as Excel.Range;
					strTemp = range.Text.ToString().Trim();
					if (int.TryParse(strTemp, out val))
						ax.AlarmEnabled = strTemp;
					else
					{
						int fx = mcxData.ParamList.FindIndex(param => param.Label == strTemp);
						if (fx >= 0)
							ax.AlarmEnabled = mcxData.ParamList[fx].VariableName;
					}

					val = 0;
					ax.ResetType = "-1";
					range = worksheetMerge.Cells[currRow, 4] as Excel.Range;
					strTemp = range.Text.ToString().Trim();
					if (int.TryParse(strTemp, out val))
						ax.ResetType = strTemp;
					else
					{
						int fx = mcxData.ParamList.FindIndex(param => param.Label == strTemp);
						if (fx >= 0)
							ax.ResetType = mcxData.ParamList[fx].VariableName;
					}

					val = 0;
					ax.SemiAutoPeriod = "90";
					range = worksheetMerge.Cells[currRow, 5] as Excel.Range;
					strTemp = range.Text.ToString().Trim();
					if (int.TryParse(strTemp, out val))
						ax.SemiAutoPeriod = strTemp;
					else
					{
						int fx = mcxData.ParamList.FindIndex(param => param.Label == strTemp);
						if (fx >= 0)
							ax.SemiAutoPeriod = mcxData.ParamList[fx].VariableName;
					}

					val = 0;
					ax.StartupDelay = "0";
					range = worksheetMerge.Cells[currRow, 6] as Excel.Range;
					strTemp = range.Text.ToString().Trim();
					if (int.TryParse(strTemp, out val))
						ax.StartupDelay = strTemp;
					else
					{
						int fx = mcxData.ParamList.FindIndex(param => param.Label == strTemp);
						if (fx >= 0)
							ax.StartupDelay = mcxData.ParamList[fx].VariableName;
					}

					val = 0;
					ax.SteadyDelay = "0";
					range = worksheetMerge.Cells[currRow, 7] as Excel.Range;
					strTemp = range.Text.ToString().Trim();
					if (int.TryParse(strTemp, out val))
						ax.SteadyDelay = strTemp;
					else
					{
						int fx = mcxData.ParamList.FindIndex(param => param.Label == strTemp);
						if (fx >= 0)
							ax.SteadyDelay = mcxData.ParamList[fx].VariableName;
					}

					// The flag columns H–K accept "SI", "YES" or "ON" in any case as true.
					// Anything else, including an empty cell, is false.
					range = worksheetMerge.Cells[currRow, 8] as Excel.Range;
					strTemp = range.Text.ToString().Trim();
					if (strTemp.ToUpper() == "SI" || strTemp.ToUpper() == "YES" || strTemp.ToUpper() == "ON")
						ax.ActiveWithUnitOff = true;
					else
						ax.ActiveWithUnitOff = false;
						
					range = worksheetMerge.Cells[currRow, 9] as Excel.Range;
					strTemp = range.Text.ToString().Trim();
					if (strTemp.ToUpper() == "SI" || strTemp.ToUpper() == "YES" || strTemp.ToUpper() == "ON")
						ax.AlarmRele = true;
					else
						ax.AlarmRele = false;
						
					range = worksheetMerge.Cells[currRow, 10] as Excel.Range;
					strTemp = range.Text.ToString().Trim();
					if (strTemp.ToUpper() == "SI" || strTemp.ToUpper() == "YES" || strTemp.ToUpper() == "ON")
						ax.WarningRele = true;
					else
						ax.WarningRele = false;
					range = worksheetMerge.Cells[currRow, 11] as Excel.Range;
					strTemp = range.Text.ToString().Trim();
					// An empty Buzzer cell leaves the alarm's current Buzzer value unchanged
					// instead of clearing it.
					if (strTemp.ToUpper() != string.Empty)
					{	// Some applications does not need the active field 
						if (strTemp.ToUpper() == "SI" || strTemp.ToUpper() == "YES" || strTemp.ToUpper() == "ON")
							ax.Buzzer = true;
						else
							ax.Buzzer = false;
					}
					
					// This break leaves the foreach. For ApplicationType other than 0, the circuit
					// and load columns N–R are therefore never read, and those fields keep their
					// existing values.
					if (mcxData.ApplicationType != 0) 
						break;
					// Column N maps "S" to 1, "C" to 2, and "C1"…"C8" to 3…10. Any other text,
					// including an empty cell, gives 0. The comparison is exact after trimming.
					range = worksheetMerge.Cells[currRow, 14] as Excel.Range;
					strFunc = range.Text.ToString();
					if (strFunc.Trim() == "S") 
						ax.CircuitOrSystem = 1;
					else if (strFunc.Trim() == "C")
						ax.CircuitOrSystem = 2;
					else if (strFunc.Trim() == "C1")
						ax.CircuitOrSystem = 3;	
					else if (strFunc.Trim() == "C2")
						ax.CircuitOrSystem = 4;	
					else if (strFunc.Trim() == "C3")
						ax.CircuitOrSystem = 5;
					else if (strFunc.Trim() == "C4")
						ax.CircuitOrSystem = 6;
					else if (strFunc.Trim() == "C5")	
						ax.CircuitOrSystem = 7;
					else if (strFunc.Trim() == "C6")	
						ax.CircuitOrSystem = 8;
					else if (strFunc.Trim() == "C7")	
						ax.CircuitOrSystem = 9;
					else if (strFunc.Trim() == "C8")	
						ax.CircuitOrSystem = 10;
					else
						ax.CircuitOrSystem = 0;
					
					range = worksheetMerge.Cells[currRow, 15] as Excel.Range;
					strTemp = range.Text.ToString().Trim();
					ax.Compressors = strTemp;
					range = worksheetMerge.Cells[currRow, 16] as Excel.Range;
					strTemp = range.Text.ToString().Trim();
					ax.FanOrPumpEvap = strTemp;
					range = worksheetMerge.Cells[currRow, 17] as Excel.Range;
					strTemp = range.Text.ToString().Trim();
					ax.FanOrPumpCond = strTemp;
					range = worksheetMerge.Cells[currRow, 18] as Excel.Range;
					strTemp = range.Text.ToString().Trim();
					ax.Heaters = strTemp;
					break;
				}
			}	// end foreach
		}	// end for

		worksheetMerge = (Excel.Worksheet)theSheetsMerge["Analog_Input"];

		// For ApplicationType 2, the sheet's first data row depends on the expansion and model.
		// "EXC06" takes priority over the model check. first is the last row to skip, so reading
		// starts at first + 1, and list index = currRow − (first + 1). Example: an MCX20 gives
		// first = 48, so row 49 maps to AIConfigList[0].
		int first;
		if(mcxData.ApplicationType == 2)
		{
			 if (mcxAppCfg.MCXExpansion == "EXC06"|| mcxAppCfg.MCXModel == "MCX20")
				first = 2 + 46;
			 else if (mcxAppCfg.MCXModel == "MCX15")
				first = 2 + 33;
			 else if (mcxAppCfg.MCXModel == "MCX08")
				first = 2 + 22;
			 else if (mcxAppCfg.MCXModel == "MCX06D")
				first = 2 + 15;
			 else if (mcxAppCfg.MCXModel == "MCX06C")
				first = 2 + 8;
			 else if (mcxAppCfg.MCXModel == "CSTFR1")
				first = (2 + 0);
			 else
				first = (2 + 0);
		}
		else
			first = (2 + 0);		
		
		// The loop stops at the first empty column E cell or after AIConfigList.Count rows.
		// Example: Count 10 and first 2 read rows 3…12, which are indices 0…9, and this keeps the
		// index inside the list.
		for (int currRow = first + 1; ; currRow++)
		{	// Analog_Input from the row after first
			range = worksheetMerge.Cells[currRow, 5] as Excel.Range;
			strfrom = range.Text.ToString().Trim();
			if (strfrom == string.Empty)
				break;
			if(currRow > (mcxData.AnalogInputInstance.AIConfigList.Count + first))
				break;
			range = worksheetMerge.Cells[currRow, 7] as Excel.Range;
			strFunc = range.Text.ToString().Trim();
			bool set = false;
			// The description in column G is translated to its FunctionDefine by exact match. An
			// unknown description resets the channel to the unused defaults in the else branch.
			foreach (IOFunction fx in mcxData.AnalogInputInstance.AIFunctionList)
			{
				if (fx.FunctionDescription == strFunc)
				{	// It's all OK
					strout = fx.FunctionDefine;
					set = true;
					break;
				}
			}
			if(set)
			{
				mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].VariableName = strout;
				range = worksheetMerge.Cells[currRow, 6] as Excel.Range;
				strTemp = range.Text.ToString();
				mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].TypeCode = strTemp.Trim();
				range = worksheetMerge.Cells[currRow, 8] as Excel.Range;
				strTemp = range.Text.ToString();
				mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].MinValue = strTemp.Trim();
				range = worksheetMerge.Cells[currRow, 9] as Excel.Range;
				strTemp = range.Text.ToString();
				mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].MaxValue = strTemp.Trim();   
				
				// The number of decimals comes from the max-value text, not from a format.
				// Example: "12.50" has '.' at position 2, giving 5 − 3 = 2 decimals. A comma is
				// searched for when no '.' is found, or when '.' is the first character. A value
				// without a separator gives 0.
				int pos = strTemp.IndexOf(".");
				if(pos <= 0)
					pos = strTemp.IndexOf(",");
				if(pos > 0)
				{
					mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].DecimalNumber = strTemp.Length - (pos + 1);
					if(mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].DecimalNumber < 0)
						mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].DecimalNumber = 0;	
				}
				else
					mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].DecimalNumber = 0;
						
				// How the range columns are read depends on the application type. Type 0 reads a
				// single margin from column J and mirrors it: "10" gives min 10 and max 90. Type 1
				// always uses 0–100. Type 2 reads min and max separately from J and K. A failed
				// float parse yields 0.
				if(mcxData.ApplicationType == 0)
				{	
					// Range MIN
					range = worksheetMerge.Cells[currRow, 10] as Excel.Range;
					strTemp = range.Text.ToString();
					if(strTemp != string.Empty)
					{
						float dOut;
						float.TryParse(strTemp, out dOut);
						mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].RangeMinPerc = dOut;
						mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].RangeMaxPerc = 100.0f - dOut;
					}
					else
					{
						mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].RangeMinPerc = 0.0f;
						mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].RangeMaxPerc = 100.0f;
					}	
					
					// Overrange
					range = worksheetMerge.Cells[currRow, 11] as Excel.Range;
					strTemp = range.Text.ToString();
					// For type 0, the text "NO" in column K sets Overrange to true, and any other
					// text sets it false.
					if(strTemp.ToUpper() == "NO")
						mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].Overrange = true;
					else
						mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].Overrange = false;
					// Filter
					mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].Filter = 1;
				}
				else if(mcxData.ApplicationType == 1)
				{	
					// Range MIN
					mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].RangeMinPerc = 0.0f;
					mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].RangeMaxPerc = 100.0f;
					
					// Overrange
					mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].Overrange = false;
					// Filter
					mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].Filter = 1;
				}
				else  if(mcxData.ApplicationType == 2)
				{	
					// Range MIN
					range = worksheetMerge.Cells[currRow, 10] as Excel.Range;
					strTemp = range.Text.ToString();
					if(strTemp != string.Empty)
					{
						float dIn;
						float.TryParse(strTemp, out dIn);
						mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].RangeMinPerc = dIn;
					}
					else 
						mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].RangeMinPerc = 0.0f;
					// Range MAX
					range = worksheetMerge.Cells[currRow, 11] as Excel.Range;
					strTemp = range.Text.ToString();
					if(strTemp != string.Empty)
					{
						float dIn;
						float.TryParse(strTemp, out dIn);
						mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].RangeMaxPerc = dIn;
					}
					else 
						mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].RangeMaxPerc = 100.0f;
						
					// Overrange
					range = worksheetMerge.Cells[currRow, 12] as Excel.Range;
					strTemp = range.Text.ToString();
					// For type 2 the mapping is the reverse of type 0: "NO" in column L sets
					// Overrange to false, and any other text, including an empty cell, sets it
					// true. This comparison is not trimmed.
					if(strTemp.ToUpper() == "NO")
						mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].Overrange = false;
					else
						mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].Overrange = true;
					// Filter
					range = worksheetMerge.Cells[currRow, 13] as Excel.Range;
					strTemp = range.Text.ToString();
					// The filter value is parsed directly into the config field. Text that is not
					// an integer, including an empty cell, stores 0.
					int.TryParse(strTemp, out mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].Filter);
				}
			}
			else
			{
				// A function description that is not recognised turns the channel into an unused
				// input, with a full set of neutral values.
				mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].TypeCode = "NO";
				mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].VariableName = "AI_Not_Used";
				mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].MinValue = "0";
				mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].MaxValue = "100";
				mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].DecimalNumber = 0;
				mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].RangeMinPerc = 0.0f;
				mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].RangeMaxPerc = 100.0f;
				mcxData.AnalogInputInstance.AIConfigList[currRow - (first +1 )].Overrange = false;
				mcxData.AnalogInputInstance.AIConfigList[currRow - (first + 1)].Filter = 1;
			}
		}

		// Analog outputs use the same row offset, index mapping and stop rules as the inputs, but
		// with their own offsets per model. Only the function and the type code from column F are
		// merged.
		worksheetMerge = (Excel.Worksheet)theSheetsMerge["Analog_Output"];
		if(mcxData.ApplicationType == 2)
		{
			 if (mcxAppCfg.MCXExpansion == "EXC06"|| mcxAppCfg.MCXModel == "MCX20")
				first = 2 + 30;
			 else if (mcxAppCfg.MCXModel == "MCX15")
				first = 2 + 21;
			 else if (mcxAppCfg.MCXModel == "MCX08")
				first = 2 + 14;
			 else if (mcxAppCfg.MCXModel == "MCX06D")
				first = 2 + 8;
			 else if (mcxAppCfg.MCXModel == "MCX06C")
				first = 2 + 3;
			 else if (mcxAppCfg.MCXModel == "CSTFR1")
				first = (2 + 0);
			 else
				first = (2 + 0);
		}
		else
			first = (2 + 0);		
		for (int currRow = first + 1; ; currRow++)
		{	// Analog_Output from the row after first
			range = worksheetMerge.Cells[currRow, 5] as Excel.Range;
			strfrom = range.Text.ToString().Trim();
			if (strfrom == string.Empty)
				break;
			if(currRow > (mcxData.AnalogOutputInstance.AOConfigList.Count + first))
				break;
			range = worksheetMerge.Cells[currRow, 7] as Excel.Range;
			strFunc = range.Text.ToString().Trim();
			bool set = false;
			foreach (IOFunction fx in mcxData.AnalogOutputInstance.AOFunctionList)
			{
				if (fx.FunctionDescription == strFunc)
				{	// The read function have the correct name
					strout = fx.FunctionDefine;
					set = true;
					break;
				}
			}
			if(set)
			{
				mcxData.AnalogOutputInstance.AOConfigList[currRow - (first + 1)].VariableName = strout;
				range = worksheetMerge.Cells[currRow, 6] as Excel.Range;
				strTemp = range.Text.ToString();
				mcxData.AnalogOutputInstance.AOConfigList[currRow - (first + 1)].TypeCode = strTemp.Trim();
			}
			else
			{
				mcxData.AnalogOutputInstance.AOConfigList[currRow - (first + 1)].TypeCode = "NO";
				mcxData.AnalogOutputInstance.AOConfigList[currRow - (first + 1)].VariableName = "AO_Not_Used";
			}
		}

		// Digital inputs follow the same pattern. Column F sets Polarity to 1 for "OPEN" or "N.O."
		// in any case, and to 0 for anything else.
		worksheetMerge = (Excel.Worksheet)theSheetsMerge["Digital_Input"];

		if(mcxData.ApplicationType == 2)
		{
			 if (mcxAppCfg.MCXExpansion == "EXC06"|| mcxAppCfg.MCXModel == "MCX20")
				first = 2 + 59;
			 else if (mcxAppCfg.MCXModel == "MCX15")
				first = 2 + 38;
			 else if (mcxAppCfg.MCXModel == "MCX08")
				first = 2 + 27;
			 else if (mcxAppCfg.MCXModel == "MCX06D")
				first = 2 + 16;
			 else if (mcxAppCfg.MCXModel == "MCX06C")
				first = 2 + 7;
			 else if (mcxAppCfg.MCXModel == "CSTFR1")
				first = (2 + 0);
			 else
				first = (2 + 0);
		}
		else
			first = (2 + 0);		
		for (int currRow = first + 1; ; currRow++)
		{	// Digital_Input from the row after first
			range = worksheetMerge.Cells[currRow, 5] as Excel.Range;
			strfrom = range.Text.ToString().Trim();
			if (strfrom == string.Empty)
				break;
			if(currRow > (mcxData.DigitalInputInstance.DIConfigList.Count + first))
				break;
			range = worksheetMerge.Cells[currRow, 7] as Excel.Range;
			strFunc = range.Text.ToString().Trim();
			bool set = false;
			foreach (IOFunction fx in mcxData.DigitalInputInstance.DIFunctionList)
			{
				if (fx.FunctionDescription == strFunc)
				{	// The read function have the correct name
					strout = fx.FunctionDefine;
					set = true;
					break;
				}
			}
			if(set)
			{
				mcxData.DigitalInputInstance.DIConfigList[currRow - (first + 1)].VariableName = strout;
				range = worksheetMerge.Cells[currRow, 6] as Excel.Range;
				strTemp = range.Text.ToString();
				if(strTemp.ToUpper().Trim() == "OPEN" || strTemp.ToUpper().Trim() == "N.O.")
					mcxData.DigitalInputInstance.DIConfigList[currRow - (first + 1)].Polarity = 1;
				else
					mcxData.DigitalInputInstance.DIConfigList[currRow - (first + 1)].Polarity =  0;
			}
			else
			{
				mcxData.DigitalInputInstance.DIConfigList[currRow - (first + 1)].Polarity = 0;
				mcxData.DigitalInputInstance.DIConfigList[currRow - (first + 1)].VariableName = "DI_Not_Used";
			}
		}

		// Digital outputs use the opposite polarity to the inputs. "OPEN" or "N.O." gives 0, and
		// anything else gives 1. An unrecognised function gives polarity 0 and "DO_Not_Used".
		worksheetMerge = (Excel.Worksheet)theSheetsMerge["Digital_Output"];
		if(mcxData.ApplicationType == 2)
		{
			 if (mcxAppCfg.MCXExpansion == "EXC06"|| mcxAppCfg.MCXModel == "MCX20")
				first = 2 + 55;
			 else if (mcxAppCfg.MCXModel == "MCX15")
				first = 2 + 37;
			 else if (mcxAppCfg.MCXModel == "MCX08")
				first = 2 + 26;
			 else if (mcxAppCfg.MCXModel == "MCX06D")
				first = 2 + 17;
			 else if (mcxAppCfg.MCXModel == "MCX06C")
				first = 2 + 8;
			 else if (mcxAppCfg.MCXModel == "CSTFR1")
				first = (2 + 0);
			 else
				first = (2 + 0);
		}
		else
			first = (2 + 0);		
		for (int currRow = first + 1; ; currRow++)
		{	// Digital_Output from the row after first
			range = worksheetMerge.Cells[currRow, 5] as Excel.Range;
			strfrom = range.Text.ToString().Trim();
			if (strfrom == string.Empty)
				break;
			if(currRow > (mcxData.DigitalOutputInstance.DOConfigList.Count + first))
				break;
			range = worksheetMerge.Cells[currRow, 7] as Excel.Range;
			strFunc = range.Text.ToString().Trim();
			bool set = false;
			foreach (IOFunction fx in mcxData.DigitalOutputInstance.DOFunctionList)
			{
				if (fx.FunctionDescription == strFunc)
				{	// The read function have the correct name
					strout = fx.FunctionDefine;
					set = true;
					break;
				}
			}
			if(set)
			{
				mcxData.DigitalOutputInstance.DOConfigList[currRow - (first + 1)].VariableName = strout;
				range = worksheetMerge.Cells[currRow, 6] as Excel.Range;
				strTemp = range.Text.ToString();
				if(strTemp.ToUpper().Trim() == "OPEN" || strTemp.ToUpper().Trim() == "N.O.")
					mcxData.DigitalOutputInstance.DOConfigList[currRow - (first + 1)].Polarity = 0;
				else
					mcxData.DigitalOutputInstance.DOConfigList[currRow - (first + 1)].Polarity = 1;
			}
			else
			{
				mcxData.DigitalOutputInstance.DOConfigList[currRow - (first + 1)].Polarity = 0;
				mcxData.DigitalOutputInstance.DOConfigList[currRow - (first + 1)].VariableName = "DO_Not_Used";
			}
		}

		// All sheets have been read by this point, so Excel can be closed before the form is
		// refreshed from the merged data.
		theWorkbookMerge.Close(false, "", false);
		objExcelMerge.Quit();

		// The selection is reset before DrawMcxData repaints the data. SetNumberIOConfig then runs
		// on the merged I/O lists.
		m_SelectedParentID = 0;
		DrawMcxData();
        SetNumberIOConfig();

		StreamWriter file = null;
		string oneLine = string.Empty;

		DateTime date1 = DateTime.Now;
		// The log name is built from the local time as "Merge_" + year + two-digit month and day +
		// "_" + two-digit hour, minute and second + ".log". Two merges within the same second
		// overwrite the same file, because the second argument false means overwrite.
		string filename3 = m_CurrentCompilePath + "\\Merge_";
		filename3 += date1.Year.ToString() + date1.Month.ToString("00") + date1.Day.ToString("00") + "_";
		filename3 += date1.Hour.ToString("00") + date1.Minute.ToString("00") + date1.Second.ToString("00") + ".log";
		file = new StreamWriter(filename3, false);

		if (file != null) 
		{
			oneLine = string.Empty;
			file.WriteLine(oneLine);
			
			oneLine = "New File: " + m_CurrentXmlFile;
			file.WriteLine(oneLine);
			
			// The workbook that was merged from is logged as the old file, and the currently
			// loaded XML file as the new one.
			oneLine = "Old File: " + filename;
			file.WriteLine(oneLine);

			oneLine = string.Empty;
			file.WriteLine(oneLine);
			oneLine = string.Empty;
			file.WriteLine(oneLine);

			// When every tag from the Parameters sheet matched, the log states that all parameters
			// are present instead of writing an empty list.
			if (notExist.Count > 0) 
			{
				oneLine = "The following parameters are not present in the new file:";
				file.WriteLine(oneLine);
			
				oneLine = string.Empty;
				file.WriteLine(oneLine);

				foreach ( string s in notExist )
				{	
					oneLine = "[" + s  + "]";
					file.WriteLine(oneLine);
				}
			} 
			else
			{
				oneLine = "All the parameters are present in the new file.";
				file.WriteLine(oneLine);
				oneLine = string.Empty;
				file.WriteLine(oneLine);
			}
			oneLine = string.Empty;
			file.WriteLine(oneLine);
			oneLine = string.Empty;
			file.WriteLine(oneLine);
			
			if (badChoice.Count > 0) 
			{
				oneLine = "The value of these parameters can not be selected into the new file:";
				file.WriteLine(oneLine);
				
				oneLine = string.Empty;
				file.WriteLine(oneLine);

				foreach ( Parameter px in badChoice )
				{	
					// Each clamped parameter is logged as "label - description", passed through
					// FillString with 50, and followed by its variable name in brackets.
					oneLine = px.Label + " - " + px.Description;
					FillString(ref oneLine, 50);
					oneLine += "[" + px.VariableName  + "]";
					file.WriteLine(oneLine);
				}
			} 
			oneLine = string.Empty;
			file.WriteLine(oneLine);
			file.Close();
		}
		try 
		{
		    // Notepad is started directly, without the shell, and is given the log path. A failure
		    // to start it only shows the exception message, because the merge itself has already
		    // finished.
		    Process temp = new Process();
			temp.StartInfo.UseShellExecute = false;
			temp.StartInfo.FileName = "notepad.exe";
            temp.StartInfo.WorkingDirectory = m_CurrentCompilePath;
			temp.StartInfo.Arguments = filename3;
			temp.Start();
	    } 
	    catch (Exception e) 
	    {
        	MessageBox.Show(e.Message);
	    }
	}
}
#endregion .. Class frmOne ..
}
