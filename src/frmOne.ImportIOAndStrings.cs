/*
 * Reads controller I/O and string tables from an Excel workbook through Office interop into the
 * shared mcxData model, then pushes that model into the form's controls. Each Decode method reuses
 * the form fields theSheets and worksheet, pointing worksheet at its own named sheet, so theSheets
 * must already hold the workbook's sheets. Each I/O sheet is read in two passes on the same rows:
 * a function table in columns 1 to 3, then a channel table from column 5 whose first row depends
 * on the import subtype and the configured model. The second pass matches column 7 against the
 * function list the first pass just filled, to resolve VariableName. DrawMcxData later renders the
 * result.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Office.Interop.Excel;
using System.Threading;

namespace MCXShape
{
    public partial class frmOne : System.Windows.Forms.Form
    {
        /// <summary>
        /// Entries are appended to AIFunctionList and AIConfigList and never cleared here, so a
        /// second call on the same mcxData adds a second copy of every row.
        /// </summary>
        private void DecodeAnalogInputSheet(int XlsImportType)
        {
			int		row = 0;
			string	CellValue="";
			string	FunctionCode="";
			string	FunctionDescription="";
			

			worksheet = (Worksheet) theSheets.get_Item("Analog_Input");
			// Incremented before the first read, so row 3 is the first data row and rows 1 and 2
			// are headers.
			row = 2;

			while(true)
			{
				++row;
				Range range_name_cell = (Range) worksheet.Cells[row, 1];
				CellValue = range_name_cell.Text.ToString();
				// Text is the displayed cell text. The first blank or whitespace-only code cell in
				// column 1 ends the function table; nothing else bounds the loop.
				if (CellValue.Trim() == string.Empty)
				{
					break;
				}
				
				FunctionCode = CellValue.Trim();
				
				range_name_cell = (Range) worksheet.Cells[row, 2];
				CellValue = range_name_cell.Text.ToString();
				FunctionDescription = CellValue.Trim();
				
				IOFunction AIFunction = new IOFunction();
				
				// Row 3 gives FunctionID 0 and row 7 gives 4, so IDs are zero-based positions in
				// the sheet, counting gaps as none since the loop stops at the first gap.
				AIFunction.FunctionID = row - 3;
				AIFunction.FunctionCode = FunctionCode;
				AIFunction.FunctionDescription = FunctionDescription;
				
				range_name_cell = (Range) worksheet.Cells[row, 3];
				CellValue = range_name_cell.Text.ToString();
				AIFunction.FunctionDefine = CellValue.Trim();

				mcxData.AnalogInputInstance.AIFunctionList.Add(AIFunction);
				// Pauses about a millisecond per row, so the import time grows with the row count.
				Thread.Sleep(1);
			}

			// The channel table's first row is MCXAnalogNumber + 1. For MCX_CONFIG an EXC06
			// expansion wins over any model; for example MCX15 gives 35, so reading starts at row
			// 36 and that row gets Index 1. CSTFR1, unlisted models and all other subtypes start
			// at row 3.
			int		MCXAnalogNumber = 0;
			if ( XlsImportType == (int) XLS_IMPORT_SUBTYPE.MCX_CONFIG)
			{
				if (mcxAppCfg.MCXExpansion == "EXC06" || mcxAppCfg.MCXModel == "MCX20")
					MCXAnalogNumber = 48;
				else if (mcxAppCfg.MCXModel == "MCX15")
					MCXAnalogNumber = 35;
				else if (mcxAppCfg.MCXModel == "MCX08")
					MCXAnalogNumber = 24;
				else if (mcxAppCfg.MCXModel == "MCX06D")
					MCXAnalogNumber = 17;
				else if (mcxAppCfg.MCXModel == "MCX06C")
					MCXAnalogNumber = 10;
				else if (mcxAppCfg.MCXModel == "CSTFR1")
					MCXAnalogNumber = 2;
				else
					MCXAnalogNumber = 2;
			}
			else
			{
				MCXAnalogNumber = 2;
			}

			int		index = 0;

			// Independent of where the function table ended: both tables share sheet rows but sit
			// in different columns.
			row = MCXAnalogNumber;
			while(true)
			{
				++row;
				Range range_name_cell = (Range) worksheet.Cells[row, 5];
				string  Index_cell = range_name_cell.Text.ToString();
				if (Index_cell.Trim() == string.Empty)
				{
					break;
				}
				
				AnalogInputConfig AnalogInputItem = new AnalogInputConfig();
				
				// Index counts from 1 at the first channel row regardless of the offset used.
				AnalogInputItem.Index = row - MCXAnalogNumber;

				range_name_cell = (Range) worksheet.Cells[row, 6];
				CellValue = range_name_cell.Text.ToString();
				AnalogInputItem.TypeCode = CellValue.Trim();

				range_name_cell = (Range) worksheet.Cells[row, 7];
				CellValue = range_name_cell.Text.ToString();
				AnalogInputItem.VariableName = string.Empty;
				// Takes the first function whose trimmed description equals the trimmed column 7
				// text exactly, case included; with no match VariableName stays empty.
				foreach (IOFunction CurrentItem in mcxData.AnalogInputInstance.AIFunctionList)
				{
					if (CurrentItem.FunctionDescription == CellValue.Trim())
					{
						AnalogInputItem.VariableName = CurrentItem.FunctionDefine;
						break;
					}
				}

				range_name_cell = (Range) worksheet.Cells[row, 8];
				CellValue = range_name_cell.Text.ToString();
				AnalogInputItem.MinValue= CellValue.Trim();
				
				range_name_cell = (Range) worksheet.Cells[row, 9];
				CellValue = range_name_cell.Text.ToString();
				AnalogInputItem.MaxValue= CellValue.Trim();
				
				// Decimal places are derived from the untrimmed MaxValue text only. "100.0" gives
				// index 3 and 5 - 4 = 1 decimal; "1,25" finds no dot, then a comma at 1, giving 2.
				// With neither separator, or one at position 0 followed by no comma, the result is
				// 0.
				index = CellValue.IndexOf(".");
				if (index <= 0)
					index = CellValue.IndexOf(",");
				if (index > 0)
				{
					AnalogInputItem.DecimalNumber = CellValue.Length - (index +1);
					if (AnalogInputItem.DecimalNumber < 0)
						AnalogInputItem.DecimalNumber = 0;
				}
				else
				{
					AnalogInputItem.DecimalNumber = 0;
				}

				// Only these three subtypes set range, overrange and filter; any other subtype
				// leaves them at AnalogInputConfig's defaults.
				if (XlsImportType == (int) XLS_IMPORT_SUBTYPE.MCX_CODESYS)
				{
					//Range Min % =
					range_name_cell = (Range) worksheet.Cells[row, 10];
					CellValue = range_name_cell.Text.ToString();
					// The text is not trimmed, so a whitespace-only cell takes this branch;
					// TryParse then fails and leaves 0, giving 0 to 100.
					if (CellValue != string.Empty)
					{
						float	MinPercentageRange;
						float.TryParse(CellValue, out MinPercentageRange);
						AnalogInputItem.RangeMinPerc = MinPercentageRange;
						// The range is symmetric: a minimum of 5 gives 5 to 95, and 50 gives 50 to
						// 50.
						AnalogInputItem.RangeMaxPerc = 100-MinPercentageRange;
					}
					else
					{
						AnalogInputItem.RangeMinPerc = 0;
						AnalogInputItem.RangeMaxPerc = 100;
					}
					
					//Overrange Check?"
					range_name_cell = (Range) worksheet.Cells[row, 11];
					CellValue = range_name_cell.Text.ToString();
					
					// The match is case-insensitive but untrimmed. Here "NO" sets Overrange true,
					// the opposite of the MCX_CONFIG branch below.
					if ((CellValue.ToUpper()) == "NO") //No=>Overrange Enabled
					{
						AnalogInputItem.Overrange = true;
					}
					else
					{
						AnalogInputItem.Overrange = false;
					}
					
					
					AnalogInputItem.Filter = 1;
				}
				else if (XlsImportType == (int) XLS_IMPORT_SUBTYPE.PLANT_SIMULATION)
				{
					AnalogInputItem.RangeMinPerc = 0;
					AnalogInputItem.RangeMaxPerc = 100;
					AnalogInputItem.Overrange = false;
					AnalogInputItem.Filter = 1;
				}
				else if (XlsImportType == (int) XLS_IMPORT_SUBTYPE.MCX_CONFIG)
				{
					//Range Min% =
					range_name_cell = (Range) worksheet.Cells[row, 10];
					// MCX_CONFIG reads minimum and maximum percentages independently from columns
					// 10 and 11, defaulting to 0 and 100 only when the text is empty; unparsable
					// text yields 0 for either.
					CellValue = range_name_cell.Text.ToString();
					if (CellValue != string.Empty)
					{
						float	MinPercentageRange;
						float.TryParse(CellValue, out MinPercentageRange);
						AnalogInputItem.RangeMinPerc = MinPercentageRange;
					}
					else
					{
						AnalogInputItem.RangeMinPerc = 0;
					}
					//Range Max% =
					range_name_cell = (Range) worksheet.Cells[row, 11];
					CellValue = range_name_cell.Text.ToString();
					if (CellValue != string.Empty)
					{
						float	MaxPercentageRange;
						float.TryParse(CellValue, out MaxPercentageRange);
						AnalogInputItem.RangeMaxPerc = MaxPercentageRange;
					}
					else
					{
						AnalogInputItem.RangeMaxPerc = 100;
					}
					
					//Overrange Check?"
					range_name_cell = (Range) worksheet.Cells[row, 12];
					CellValue = range_name_cell.Text.ToString();
					
					// Any text other than "NO", including an empty cell, leaves overrange enabled.
					if ((CellValue.ToUpper()) == "NO") //No=>Overrange Disabled
					{
						AnalogInputItem.Overrange = false;
					}
					else
					{
						AnalogInputItem.Overrange = true;
					}
					
					range_name_cell = (Range) worksheet.Cells[row, 13];
					CellValue = range_name_cell.Text.ToString();
					// TryParse writes straight into the Filter field; empty or non-integer text
					// sets it to 0.
					Int32.TryParse(CellValue, out AnalogInputItem.Filter);
				}

				this.mcxData.AnalogInputInstance.AIConfigList.Add(AnalogInputItem);

				Thread.Sleep(1);
			}
		}
		/// <summary>
		/// Same two passes as the analog input reader, on Analog_Output, but channel rows carry
		/// only Index, TypeCode and VariableName, so the subtype only chooses the start row: MCX08
		/// gives 16, so row 17 becomes Index 1.
		/// </summary>
		void DecodeAnalogOutputSheet(int	XlsImportType)
        {
			int		row = 0;
			string	CellValue="";
			string	FunctionCode="";
			string	FunctionDescription="";
			

			worksheet = (Worksheet) theSheets.get_Item("Analog_Output");

			row = 2;

			while(true)
			{
				++row;
				Range range_name_cell = (Range) worksheet.Cells[row, 1];
				CellValue = range_name_cell.Text.ToString();
				if (CellValue.Trim() == string.Empty)
				{
					break;
				}
				
				FunctionCode = CellValue.Trim();
				
				range_name_cell = (Range) worksheet.Cells[row, 2];
				CellValue = range_name_cell.Text.ToString();
				FunctionDescription = CellValue.Trim();
												
				range_name_cell = (Range) worksheet.Cells[row, 3];
				CellValue = range_name_cell.Text.ToString();

				IOFunction AOFunction = new IOFunction();
				// The first function row again gets ID 0.
				AOFunction.FunctionID = row - 3;
				AOFunction.FunctionCode = FunctionCode;
				AOFunction.FunctionDescription = FunctionDescription;
				AOFunction.FunctionDefine = CellValue.Trim();

				this.mcxData.AnalogOutputInstance.AOFunctionList.Add(AOFunction);

				Thread.Sleep(1);
			}

			int		MCXAnalogNumber = 0;
			if ( XlsImportType == (int) XLS_IMPORT_SUBTYPE.MCX_CONFIG)
			{
				if (mcxAppCfg.MCXExpansion == "EXC06" || mcxAppCfg.MCXModel == "MCX20")
					MCXAnalogNumber = 32;
				else if (mcxAppCfg.MCXModel == "MCX15")
					MCXAnalogNumber = 23;
				else if (mcxAppCfg.MCXModel == "MCX08")
					MCXAnalogNumber = 16;
				else if (mcxAppCfg.MCXModel == "MCX06D")
					MCXAnalogNumber = 10;
				else if (mcxAppCfg.MCXModel == "MCX06C")
					MCXAnalogNumber = 5;
				else if (mcxAppCfg.MCXModel == "CSTFR1")
					MCXAnalogNumber = 2;
				else
					MCXAnalogNumber = 2;
			}
			else
			{
				MCXAnalogNumber = 2;
			}



			row = MCXAnalogNumber;
			while(true)
			{
				++row;
				Range range_name_cell = (Range) worksheet.Cells[row, 5];
				string Index_cell = range_name_cell.Text.ToString();
				if (Index_cell.Trim() == string.Empty)
				{
					break;
				}
				
				AnalogOutputConfig AnalogOutputItem = new AnalogOutputConfig();
				
				AnalogOutputItem.Index = row - MCXAnalogNumber;

				range_name_cell = (Range) worksheet.Cells[row, 6];
				CellValue = range_name_cell.Text.ToString();
				AnalogOutputItem.TypeCode = CellValue.Trim();

				range_name_cell = (Range) worksheet.Cells[row, 7];
				CellValue = range_name_cell.Text.ToString();
				AnalogOutputItem.VariableName = string.Empty;
				foreach (IOFunction CurrentItem in this.mcxData.AnalogOutputInstance.AOFunctionList)
				{
					if (CurrentItem.FunctionDescription == CellValue.Trim())
					{
						AnalogOutputItem.VariableName = CurrentItem.FunctionDefine;
						break;
					}
				}

				this.mcxData.AnalogOutputInstance.AOConfigList.Add(AnalogOutputItem);

				Thread.Sleep(1);
			}
		}
		/// <summary>
		/// Same two passes on Digital_Input; the channel table yields DigitalIOConfig items with a
		/// polarity instead of type and range data.
		/// </summary>
		void DecodeDigitalInputSheet(int    XlsImportType)
        {
			int		row = 0;
			string	CellValue="";
			string	FunctionCode="";
			string	FunctionDescription="";
			

			worksheet = (Worksheet) theSheets.get_Item("Digital_Input");
			row = 2;

			while(true)
			{
				++row;
				Range range_name_cell = (Range) worksheet.Cells[row, 1];
				CellValue = range_name_cell.Text.ToString();
				if (CellValue.Trim() == string.Empty)
				{
					break;
				}
				
				FunctionCode = CellValue.Trim();
				
				range_name_cell = (Range) worksheet.Cells[row, 2];
				CellValue = range_name_cell.Text.ToString();
				FunctionDescription = CellValue.Trim();
				
				IOFunction DIFunction = new IOFunction();
				DIFunction.FunctionID = row - 3;
				DIFunction.FunctionCode = FunctionCode;
				DIFunction.FunctionDescription = FunctionDescription;
				
				range_name_cell = (Range) worksheet.Cells[row, 3];
				CellValue = range_name_cell.Text.ToString();
				DIFunction.FunctionDefine = CellValue.Trim();

				this.mcxData.DigitalInputInstance.DIFunctionList.Add(DIFunction);

				Thread.Sleep(1);
			}

				
			// Offsets differ from the analog sheets: MCX06D gives 18, so the first channel row is
			// 19.
			int		MCXDigitalNumber = 0;
			if ( XlsImportType == (int) XLS_IMPORT_SUBTYPE.MCX_CONFIG)
			{
				if (mcxAppCfg.MCXExpansion == "EXC06" || mcxAppCfg.MCXModel == "MCX20")
					MCXDigitalNumber = 61;
				else if (mcxAppCfg.MCXModel == "MCX15")
					MCXDigitalNumber = 40;
				else if (mcxAppCfg.MCXModel == "MCX08")
					MCXDigitalNumber = 29;
				else if (mcxAppCfg.MCXModel == "MCX06D")
					MCXDigitalNumber = 18;
				else if (mcxAppCfg.MCXModel == "MCX06C")
					MCXDigitalNumber = 9;
				else if (mcxAppCfg.MCXModel == "CSTFR1")
					MCXDigitalNumber = 2;
				else
					MCXDigitalNumber = 2;
			}
			else
			{
				MCXDigitalNumber = 2;
			}

			row = MCXDigitalNumber;
			while(true)
			{
				++row;
				Range range_name_cell = (Range) worksheet.Cells[row, 5];
				CellValue = range_name_cell.Text.ToString();
				if (CellValue.Trim() == string.Empty)
				{
					break;
				}
				
				DigitalIOConfig DiItem = new DigitalIOConfig();
				
				DiItem.Index = row - MCXDigitalNumber;
				

				range_name_cell = (Range) worksheet.Cells[row, 6];
				CellValue = range_name_cell.Text.ToString();
				// Trimmed, case-insensitive "OPEN" or "N.O." maps to active high; any other text,
				// blank included, maps to active low.
				if ((CellValue.ToUpper().Trim() == "OPEN") || (CellValue.ToUpper().Trim() == "N.O."))
				{
					DiItem.Polarity = (int) DIGITAL_POLARITY.DIGITAL_SET_ACTIVE_HIGH;
				}
				else
				{
					DiItem.Polarity = (int) DIGITAL_POLARITY.DIGITAL_SET_ACTIVE_LOW;
				}
				
				range_name_cell = (Range) worksheet.Cells[row, 7];
				CellValue = range_name_cell.Text.ToString();
				DiItem.VariableName = string.Empty;
				foreach (IOFunction CurrentItem in this.mcxData.DigitalInputInstance.DIFunctionList)
				{
					if (CurrentItem.FunctionDescription == CellValue.Trim())
					{
						DiItem.VariableName = CurrentItem.FunctionDefine;
						break;
					}
				}

				this.mcxData.DigitalInputInstance.DIConfigList.Add(DiItem);

				Thread.Sleep(1);
			}

		}
		/// <summary>
		/// Mirrors the digital input reader on Digital_Output, adding to DOFunctionList and
		/// DOConfigList.
		/// </summary>
		void DecodeDigitalOutputSheet(int    XlsImportType)
        {
			int		row = 0;
			string	CellValue="";
			string	FunctionCode="";
			string	FunctionDescription="";
			

			worksheet = (Worksheet) theSheets.get_Item("Digital_Output");

			row = 2;

			while(true)
			{
				++row;
				Range range_name_cell = (Range) worksheet.Cells[row, 1];
				CellValue = range_name_cell.Text.ToString();
				if (CellValue.Trim() == string.Empty)
				{
					break;
				}
				
				FunctionCode = CellValue.Trim();
				
				range_name_cell = (Range) worksheet.Cells[row, 2];
				CellValue = range_name_cell.Text.ToString();
				FunctionDescription = CellValue.Trim();
				
				IOFunction DOFunction = new IOFunction();

				DOFunction.FunctionID = row - 3;
				DOFunction.FunctionCode = FunctionCode;
				DOFunction.FunctionDescription = FunctionDescription;
				
				range_name_cell = (Range) worksheet.Cells[row, 3];
				CellValue = range_name_cell.Text.ToString();
				DOFunction.FunctionDefine = CellValue.Trim();

				// Aggiungiamo la voce di I/O cod->var
				this.mcxData.DigitalOutputInstance.DOFunctionList.Add(DOFunction);

				Thread.Sleep(1);
			}

				
			// MCX06D gives 19 here against 18 for inputs, so the first channel row is 20.
			int		MCXDigitalNumber = 0;
			if ( XlsImportType == (int) XLS_IMPORT_SUBTYPE.MCX_CONFIG)
			{
				if (mcxAppCfg.MCXExpansion == "EXC06" || mcxAppCfg.MCXModel == "MCX20")
					MCXDigitalNumber = 57;
				else if (mcxAppCfg.MCXModel == "MCX15")
					MCXDigitalNumber = 39;
				else if (mcxAppCfg.MCXModel == "MCX08")
					MCXDigitalNumber = 28;
				else if (mcxAppCfg.MCXModel == "MCX06D")
					MCXDigitalNumber = 19;
				else if (mcxAppCfg.MCXModel == "MCX06C")
					MCXDigitalNumber = 10;
				else if (mcxAppCfg.MCXModel == "CSTFR1")
					MCXDigitalNumber = 2;
				else
					MCXDigitalNumber = 2;
			}
			else
			{
				MCXDigitalNumber = 2;
			}

			row = MCXDigitalNumber;
			while(true)
			{
				++row;
				Range range_name_cell = (Range) worksheet.Cells[row, 5];
				CellValue = range_name_cell.Text.ToString();
				if (CellValue.Trim() == string.Empty)
				{
					break;
				}
				
				DigitalIOConfig DiItem = new DigitalIOConfig();

				DiItem.Index = row - MCXDigitalNumber;

				range_name_cell = (Range) worksheet.Cells[row, 6];
				CellValue = range_name_cell.Text.ToString();
				// The mapping is the reverse of the digital input sheet: "OPEN" or "N.O." gives
				// active low and anything else active high.
				if ((CellValue.ToUpper().Trim() == "OPEN") || (CellValue.ToUpper().Trim() == "N.O."))
				{
					DiItem.Polarity = (int)(DIGITAL_POLARITY.DIGITAL_SET_ACTIVE_LOW);
				}
				else
				{
					DiItem.Polarity = (int) (DIGITAL_POLARITY.DIGITAL_SET_ACTIVE_HIGH);
				}

				range_name_cell = (Range) worksheet.Cells[row, 7];
				CellValue = range_name_cell.Text.ToString();
				DiItem.VariableName = string.Empty;
				foreach (IOFunction CurrentItem in this.mcxData.DigitalOutputInstance.DOFunctionList)
				{
					if (CurrentItem.FunctionDescription == CellValue.Trim())
					{
						DiItem.VariableName = CurrentItem.FunctionDefine;
						break;
					}
				}

				this.mcxData.DigitalOutputInstance.DOConfigList.Add(DiItem);

                Thread.Sleep(1);
			}

		}
		/// <summary>
		/// Scans the range row by row, left to right, and returns the 1-based column of the first
		/// cell whose trimmed text equals Descr exactly; the matching row is not reported. Returns
		/// -1 when nothing matches.
		/// </summary>
		int FindColByDescr(Range range, string Descr)
		{
			int	col = -1;
			string	CellValue = string.Empty;

			for (int rowIdx = 1; rowIdx <= range.Rows.Count; rowIdx++)
			{
				for (int colIdx = 1; colIdx <= range.Columns.Count; colIdx++)
				{
					Range cell = range.Cells[rowIdx, colIdx] as Range;
					CellValue = cell.Text.ToString().Trim();
					if (CellValue == Descr)
						return colIdx;
				}
			}

			return col;
		}
		/// <summary>
		/// Reads App_Strings from row 3 into AppStringList, one entry per row, with a description
		/// per language. Any exception is swallowed, so rows read before the failure stay in the
		/// list, the rest are skipped, and no error reaches the caller.
		/// </summary>
		void DecodeGeneralStringsSheet(int    XlsImportType)
        {
			int		row = 0;
			string	CellValue="";
			string	temp="";
			int		fieldIdx = 0;

			string	CodeID="";
			DescriptionStructure singleDescr;
			LanguageDescription	LangDescription;

			try
			{
				worksheet = (Worksheet) theSheets.get_Item("App_Strings");

				// The range searched is row 1 from column 1 to column 12. Since it starts at
				// column 1, the column found is also the absolute sheet column used for
				// VariableName.
				Range range_name_cell = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[1, 12]);
				int ColumnPosition = FindColByDescr(range_name_cell,"Variable name");

				row = 2;

				while(true)
				{
					// The subtype comes from mcxAppCfg.DecodeXlsSubType, not the XlsImportType
					// argument. Plant simulation keeps the variable name in column 2, so the first
					// language column is 3; otherwise it is 2.
					if (mcxAppCfg.DecodeXlsSubType == (int) XLS_IMPORT_SUBTYPE.PLANT_SIMULATION)
					{
						fieldIdx = 3;
					}
					else
					{
						fieldIdx = 2;
					}

					++row;
					range_name_cell = (Range) worksheet.Cells[row, 1];
					CellValue = range_name_cell.Text.ToString();
					if (CellValue.Trim() == string.Empty)
					{
						break;
					}

					CodeID = CellValue.Trim();

					singleDescr = new DescriptionStructure();
					// Row 3 gives CodeID 1, so string IDs start at 1, unlike the zero-based
					// function IDs.
					singleDescr.CodeID = row - 2;
					singleDescr.Name = CodeID;

					if (mcxAppCfg.DecodeXlsSubType == (int) XLS_IMPORT_SUBTYPE.PLANT_SIMULATION)
					{
						range_name_cell = (Range) worksheet.Cells[row, 2];
						CellValue = range_name_cell.Text.ToString();
						singleDescr.VariableName = CellValue.Trim();
					}
					else
					{
                        // When the "Variable name" header was not found, ColumnPosition is -1 and
                        // VariableName keeps its default. The found value is not trimmed, unlike
                        // every other field.
                        if (ColumnPosition >= 0)
                        {
                            range_name_cell = (Range)worksheet.Cells[row, ColumnPosition];
                            singleDescr.VariableName = range_name_cell.Text.ToString();
                        }
					}

                    // Every language in mcxData.LanguageList gets an entry, even when the sheet
                    // lacks it, so each string's description list matches the language list in
                    // order.
                    for (int langIdx = 0; langIdx < mcxData.LanguageList.Count; langIdx++)
					{
						LangDescription = new LanguageDescription();
						LangDescription.LanguageID = this.GetLanguageCode((int) langIdx);
						LangDescription.Description = string.Empty;

						//Ricerca dell'indice della lingua nella lista
						int index=-1;
						for (int langReg = 0; langReg < mcxAppCfg.LanguageInportList.Count; langReg++)
						{
							if (mcxAppCfg.LanguageInportList[langReg] == LangDescription.LanguageID)
							{
								index = langReg;
								break;
							}
						}

						// A language at position k in LanguageInportList is read from column
						// fieldIdx + 2k, since languages are two columns apart: position 1 gives
						// column 4, or 5 for plant simulation. Languages absent from the import
						// list keep an empty description.
						if (index >= 0)
						{
							//Lingua contenuta nella lista
							range_name_cell = (Range) worksheet.Cells[row, (fieldIdx+(index*2))];
							CellValue = range_name_cell.Text.ToString();
							temp = CellValue.Trim();
							LangDescription.Description = temp;
						}

						singleDescr.LanguageDescriptionList.Add(LangDescription);
					}

					mcxData.GeneralStringsInstance.AppStringList.Add(singleDescr);
					Thread.Sleep(1);
				}
			}
			catch (System.Exception)
			{
			}
		}
		/// <summary>
		/// A row counts as empty only when columns 1, 2 and 3 are all blank after trimming; any one
		/// non-blank cell makes it valid.
		/// </summary>
		bool IsValidRow(Worksheet worksheet, int numRow)
		{
			string		strName="";
			string		strDescr="";
			string		strSubscription="";

			Range		range_name_cell;
			range_name_cell = (Range) worksheet.Cells[numRow, 1];
 			strName = range_name_cell.Text.ToString();
			range_name_cell = (Range) worksheet.Cells[numRow, 2];
 			strDescr = range_name_cell.Text.ToString();
			range_name_cell = (Range) worksheet.Cells[numRow, 3];
 			strSubscription = range_name_cell.Text.ToString();
            // Columns beyond 3 are not checked, so a row with data only further right is reported
            // as invalid.
            if (strName.Trim() == string.Empty && strDescr.Trim() == string.Empty && strSubscription.Trim() == string.Empty)
			{
				return false;
			}
			return true;
		}
		void DrawMcxData()
        {
			textBoxAppName.Text = mcxData.AppName;
			textBoxAppVersion.Text = this.mcxData.AppVersion;
			textBoxAppDescription.Text = this.mcxData.AppDescription;

			// These assignments rewrite the model names inside mcxData itself, not just the combo
			// box text, so a later save stores MCX08M, MCX15B or MCX20B.
			if (mcxData.MCXModel == "MCX08")
				mcxData.MCXModel = "MCX08M";
			else if (mcxData.MCXModel == "MCX15")
				mcxData.MCXModel = "MCX15B";
			else if (mcxData.MCXModel == "MCX20")
				mcxData.MCXModel = "MCX20B";
			comboBoxMcxModel.Text = this.mcxData.MCXModel;

			// Only the exact value "EXC" is rewritten; other expansion names pass through
			// unchanged.
			if (mcxData.MCXExpansion == "EXC")
				mcxData.MCXExpansion = "EXC06D";
			comboBoxMcxExpansion.Text = mcxData.MCXExpansion;

			// Cleared first so repeated calls do not add the language names twice.
			this.comboBoxLanguages.Items.Clear();
            for (int idx = 0; idx < this.mcxData.LanguageList.Count; idx++)
            {
                this.comboBoxLanguages.Items.Add(this.mcxData.LanguageList[idx].Name);
            }

			// SelectedLanguage must be -1 or a valid index into the list just filled; WinForms
			// throws ArgumentOutOfRangeException for any other value.
			this.comboBoxLanguages.SelectedIndex = (int) this.mcxData.SelectedLanguage;

			// Copied before the description and grid refreshes that follow, so they run after the
			// subtype and the language selection are already set.
			m_ApplicationSubtype = this.mcxData.ApplicationSubtype;

			SetAllDescriptionForLanguage();

            DrawMenuTreeView();
            DrawParameterGrid();
            DrawStatusVarGrid();
            DrawDIFunctionsGrid();
            DrawDOFunctionsGrid();
            DrawAIFunctionsGrid();
            DrawAOFunctionsGrid();
            DrawAlarmGrid();
            DrawAppStringsGrid();
			
			DrawFuctionalitiesPage();
		}

    }
}
