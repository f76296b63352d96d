/*
 * Fills the function and configuration grids for the four kinds of I/O (analog inputs, analog
 * outputs, digital inputs and digital outputs) from the matching lists in mcxData. Each Draw
 * method follows the same order of steps. It rebuilds the function drop-down of its config grid
 * from the functions whose Dependence passes UsefulFunctions.IsValidForDependence. It then lists
 * every function in the functions grid and greys out the ones that fail that check. Next it writes
 * one config entry per config-grid row and gives any rows left over default values. A per-grid
 * m_ChangeValueGridConfig flag is false while all of this runs.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Reporting.WinForms;


namespace MCXShape
{
	public partial class frmOne : System.Windows.Forms.Form
	{
		/// <summary>
		/// Rebuilds the analog-input grids. The row count of dataGridViewAIConfig is not changed
		/// here, so the number of config entries shown is capped by that row count. Functions whose
		/// dependence fails are left out of the drop-down but still listed, in grey italics, in
		/// dataGridViewAIFunctions.
		/// </summary>
		private void DrawAIFunctionsGrid()
		{
            int i;
		    int param1 = 0;
              

			// This flag stays false for the whole fill. It is set back to true after the catch, so
			// it is restored even when an exception is shown.
			m_ChangeValueGridConfigAI = false;
			
			try
			{
				System.Windows.Forms.DataGridViewComboBoxColumn comboBox = (System.Windows.Forms.DataGridViewComboBoxColumn) dataGridViewAIConfig.Columns[2];
				// The drop-down holds only the functions that pass the dependence check, kept in
				// list order. The function lookup in the config loop below counts positions the
				// same way, so the two must keep the same filter.
				comboBox.Items.Clear();
				
				if(mcxData.AnalogInputInstance.AIFunctionList.Count > 0)
				{
					for(i = 0; i < mcxData.AnalogInputInstance.AIFunctionList.Count; i++)
					{
						if( UsefulFunctions.IsValidForDependence(mcxData.DefineList, mcxData.AnalogInputInstance.AIFunctionList[i].Dependence) == true )
						{
							comboBox.Items.Add(mcxData.AnalogInputInstance.AIFunctionList[i].FunctionDescription);
						}
					}
				}

				// A DataGridView cannot make a cell in a hidden column its current cell. Column 3
				// is therefore shown before the loop moves CurrentCell onto it, and it is hidden
				// again afterwards by permission level.
				dataGridViewAIFunctions.Columns[3].Visible = true;

				// Clears all rows. The loop then adds one row per function, so the row index is
				// always param1 - 1.
				dataGridViewAIFunctions.RowCount = param1;
				foreach(IOFunction function in mcxData.AnalogInputInstance.AIFunctionList)
				{
					param1 += 1;
					dataGridViewAIFunctions.RowCount = param1;

					// A function that fails the dependence check still gets a row, but that row is
					// drawn in italic silver instead of regular black.
					if( UsefulFunctions.IsValidForDependence(mcxData.DefineList, function.Dependence) == true )
					{
						dataGridViewAIFunctions.Rows[param1 - 1].DefaultCellStyle.Font = new Font(System.Windows.Forms.Control.DefaultFont, FontStyle.Regular);
						dataGridViewAIFunctions.Rows[param1 - 1].DefaultCellStyle.ForeColor = Color.Black;
					}
					else
					{
						dataGridViewAIFunctions.Rows[param1 - 1].DefaultCellStyle.Font = new Font(System.Windows.Forms.Control.DefaultFont, FontStyle.Italic);
						dataGridViewAIFunctions.Rows[param1 - 1].DefaultCellStyle.ForeColor = Color.Silver;
					}

					// Each value is written by first moving CurrentCell to the target cell. Every
					// assignment therefore also moves the grid's selection.
					dataGridViewAIFunctions.CurrentCell = dataGridViewAIFunctions[0, param1 - 1];
					dataGridViewAIFunctions.CurrentCell.Value = function.FunctionCode;
					dataGridViewAIFunctions.CurrentCell = dataGridViewAIFunctions[1, param1 - 1];
					dataGridViewAIFunctions.CurrentCell.Value = function.FunctionDescription;
					dataGridViewAIFunctions.CurrentCell = dataGridViewAIFunctions[2, param1 - 1];
					dataGridViewAIFunctions.CurrentCell.Value = function.FunctionDefine;
					dataGridViewAIFunctions.CurrentCell = dataGridViewAIFunctions[3, param1 - 1];
					// A null Dependence is replaced with an empty string on the function object
					// itself, not only in the cell.
					if(function.Dependence == null)
					function.Dependence = string.Empty;
					dataGridViewAIFunctions.CurrentCell.Value = function.Dependence;
				}
				
				// Moves the selection back to the first row after the fill left it on the last.
				// This is skipped when the list is empty and there is no row 0.
				if(param1 > 0)
						dataGridViewAIFunctions.CurrentCell = dataGridViewAIFunctions[0, 0];

				// Column 3 (Dependence) stays visible only at permission level 4.
				if(m_PermissionLevel == 4)
				{
					dataGridViewAIFunctions.Columns[3].Visible = true;
				}
				else
				{
					dataGridViewAIFunctions.Columns[3].Visible = false;
				}

				if(mcxData.ApplicationType != 2)
				{
					dataGridViewAIConfig.Columns[6].HeaderText = "Percent %";
				}
				else
				{
					dataGridViewAIConfig.Columns[6].HeaderText = "Range Min%";
				}
					
				// Columns 7 and 9 are shown before the loop for the same CurrentCell reason as
				// above. They may be hidden again after the loop, depending on ApplicationType and
				// FilteredAnalogInputs.
				dataGridViewAIConfig.Columns[7].Visible = true;
				dataGridViewAIConfig.Columns[9].Visible = true;
				i = 0;
				foreach(AnalogInputConfig analogInput in mcxData.AnalogInputInstance.AIConfigList)
				{
					i ++;
					// If there are more config entries than grid rows, the extra entries are
					// skipped. In that case i ends at RowCount + 1, which also skips the
					// default-fill block below.
					if(i > dataGridViewAIConfig.RowCount)
					{
						break;
					}
					dataGridViewAIConfig.CurrentCell = dataGridViewAIConfig[0, i - 1];
					dataGridViewAIConfig.CurrentCell.Value = i;
					
					dataGridViewAIConfig.CurrentCell = dataGridViewAIConfig[3, i - 1];
					// Min and max are formatted with the entry's own DecimalNumber. The same
					// number is also looked up below as the text of a column 5 drop-down item.
					dataGridViewAIConfig.CurrentCell.Value = FormatParameterValue(analogInput.MinValue, (byte) analogInput.DecimalNumber);
					dataGridViewAIConfig.CurrentCell = dataGridViewAIConfig[4, i - 1];
					dataGridViewAIConfig.CurrentCell.Value = FormatParameterValue(analogInput.MaxValue, (byte) analogInput.DecimalNumber);
					
					System.Windows.Forms.DataGridViewComboBoxCell comboBoxCell2 = (System.Windows.Forms.DataGridViewComboBoxCell) dataGridViewAIConfig[5, i - 1]; //acha a célula para marcar a opção correta
					int indice = -1;
					for(int j = 0; j < comboBoxCell2.Items.Count; j++)
					{
						if(analogInput.DecimalNumber.ToString() == comboBoxCell2.Items[j].ToString())
						{
							indice = j;
							break;
						}
					}
					// When no item text equals DecimalNumber, the first item is selected.
					if(indice > -1)
					{
						comboBoxCell2.Value = comboBoxCell2.Items[indice];
					}
					else
					{
						comboBoxCell2.Value = comboBoxCell2.Items[0];
					}

					dataGridViewAIConfig.CurrentCell = dataGridViewAIConfig[6, i - 1];
					dataGridViewAIConfig.CurrentCell.Value = analogInput.RangeMinPerc;
					
					dataGridViewAIConfig.CurrentCell = dataGridViewAIConfig[7, i - 1];
					dataGridViewAIConfig.CurrentCell.Value = analogInput.RangeMaxPerc;

					dataGridViewAIConfig.CurrentCell = dataGridViewAIConfig[8, i - 1];
					dataGridViewAIConfig.CurrentCell.Value = analogInput.Overrange;
					
					
					dataGridViewAIConfig.CurrentCell = dataGridViewAIConfig[9, i - 1];
					dataGridViewAIConfig.CurrentCell.Value = analogInput.Filter;

					System.Windows.Forms.DataGridViewComboBoxCell comboBoxCell = (System.Windows.Forms.DataGridViewComboBoxCell) dataGridViewAIConfig[1, i - 1]; //acha a célula para marcar a opção correta
					indice = -1;
					// Takes the first item that either equals TypeCode or, when TypeCode is "NTC",
					// equals "NTC-10K". If an exact "NTC" item comes earlier in the list, that
					// item wins.
					for(int j = 0; j < comboBoxCell.Items.Count; j++)
					{
						if( analogInput.TypeCode == "NTC" && comboBoxCell.Items[j].ToString() == "NTC-10K" )
						{
							indice = j;
							break;
						}
						if(analogInput.TypeCode == comboBoxCell.Items[j].ToString())
						{
							indice = j;
							break;
						}
					}
					if(indice > -1)
					{
						comboBoxCell.Value = comboBoxCell.Items[indice];

						// The background is only recoloured when a type item was matched. A result
						// of 1 keeps the row's Khaki if it has it and uses PowderBlue otherwise.
						// Any other result marks the cell Red. When no item matches, the cell
						// keeps its previous style.
						if(AnalogInputTypeVerify(i, analogInput.TypeCode) == 1)
						{
							if(dataGridViewAIConfig.Rows[i - 1].DefaultCellStyle.BackColor == Color.Khaki)
							{
								comboBoxCell.Style.BackColor = Color.Khaki;
							}
							else
							{
								comboBoxCell.Style.BackColor = Color.PowderBlue;
							}
						}
						else
						{
							comboBoxCell.Style.BackColor = Color.Red;
						}
					}
					else
					{
						comboBoxCell.Value = comboBoxCell.Items[0];
					}

					comboBoxCell = (System.Windows.Forms.DataGridViewComboBoxCell) dataGridViewAIConfig[2, i - 1]; //acha a célula para marcar a opção correta
					indice = -1;
					// aux counts only the functions that pass the dependence check, so it matches
					// the item's position in the filtered drop-down. Example: if functions A
					// (fails), B and C pass, and the variable name matches C, then aux is 1 and
					// Items[1] is C.
					int aux = 0;
					foreach(IOFunction function in mcxData.AnalogInputInstance.AIFunctionList)
					{
						if( UsefulFunctions.IsValidForDependence(mcxData.DefineList, function.Dependence) == true )
						{
							if( function.FunctionDefine == analogInput.VariableName )
							{
								indice = aux;
								break;
							}

							aux++;
						}
					}
					if(indice > -1)
					{
						comboBoxCell.Value = comboBoxCell.Items[indice];
					}
					else
					{
						// With no match, the first function is selected. If no function passed the
						// check the drop-down is empty, and Items[0] throws; the catch below then
						// reports the error.
						comboBoxCell.Value = comboBoxCell.Items[0];
					}
				}
				// Rows past the last config entry get defaults. Example: with 8 rows and 5
				// entries, i is 5 and param2 is 3, so rows 6 to 8 get these values and i ends at
				// 8.
				if(i < dataGridViewAIConfig.RowCount)
				{
					int param2 = dataGridViewAIConfig.RowCount - i;
					for(int j = 0; j < param2; j++)
					{
						i ++;
						dataGridViewAIConfig.CurrentCell = dataGridViewAIConfig[0, i - 1];
						dataGridViewAIConfig.CurrentCell.Value = i;

						System.Windows.Forms.DataGridViewComboBoxCell comboBoxCell = (System.Windows.Forms.DataGridViewComboBoxCell) dataGridViewAIConfig[1, i - 1];
						comboBoxCell.Value = comboBoxCell.Items[0];

						comboBoxCell = (System.Windows.Forms.DataGridViewComboBoxCell) dataGridViewAIConfig[2, i - 1];
						comboBoxCell.Value = comboBoxCell.Items[0];

						dataGridViewAIConfig.CurrentCell = dataGridViewAIConfig[3, i - 1];
						// Min and max are stored as the strings "0" and "100", while columns 6 to
						// 9 receive ints.
						dataGridViewAIConfig.CurrentCell.Value = "0";
						dataGridViewAIConfig.CurrentCell = dataGridViewAIConfig[4, i - 1];
						dataGridViewAIConfig.CurrentCell.Value = "100";

						comboBoxCell = (System.Windows.Forms.DataGridViewComboBoxCell) dataGridViewAIConfig[5, i - 1];
						comboBoxCell.Value = comboBoxCell.Items[0];

						dataGridViewAIConfig.CurrentCell = dataGridViewAIConfig[6, i - 1];
						dataGridViewAIConfig.CurrentCell.Value = 0;
						dataGridViewAIConfig.CurrentCell = dataGridViewAIConfig[7, i - 1];
						dataGridViewAIConfig.CurrentCell.Value = 100;
						dataGridViewAIConfig.CurrentCell = dataGridViewAIConfig[8, i - 1];
						dataGridViewAIConfig.CurrentCell.Value = 0;
						dataGridViewAIConfig.CurrentCell = dataGridViewAIConfig[9, i - 1];
						dataGridViewAIConfig.CurrentCell.Value = 1;
					}
				}
				// When ApplicationType is not 2, column 7 is hidden. Column 9 is also hidden
				// unless FilteredAnalogInputs is set. Otherwise both columns stay visible from
				// before the loop.
				if(mcxData.ApplicationType != 2)
				{
					dataGridViewAIConfig.Columns[7].Visible = false;
					if(mcxData.FilteredAnalogInputs == false)
					{
						dataGridViewAIConfig.Columns[9].Visible = false;
					}
				}

				// i is greater than 0 whenever the grid has rows or entries were written, so the
				// selection returns to the top-left cell.
				if(i > 0)
						dataGridViewAIConfig.CurrentCell = dataGridViewAIConfig[0, 0];
			}
			catch(Exception Ex)
			{
				// Any exception stops the rest of the fill and is only shown in a message box
				// prefixed with the method name. Rows already written keep their new values.
				System.Windows.Forms.MessageBox.Show("DrawAIFunctionsGrid: " + Ex.Message);
			}
			m_ChangeValueGridConfigAI = true;
		}

		/// <summary>
		/// Rebuilds the analog-output grids in the same order as the analog-input version. The
		/// differences are that type selection depends on the model chosen in comboBoxMcxModel and
		/// the output number, and that leftover rows only get their two drop-downs and row number
		/// set.
		/// </summary>
		private void DrawAOFunctionsGrid()
		{
            int i;
		    int param1 = 0;
              

			// This flag is false during the fill and is restored after the catch, as in the
			// analog-input method.
			m_ChangeValueGridConfigAO = false;

			try
			{
				// The drop-down keeps only the functions that pass the dependence check. The aux
				// counter in the config loop relies on this same filtering and order.
				System.Windows.Forms.DataGridViewComboBoxColumn comboBox = (System.Windows.Forms.DataGridViewComboBoxColumn) dataGridViewAOConfig.Columns[2];
				comboBox.Items.Clear();
				
				if(mcxData.AnalogOutputInstance.AOFunctionList.Count > 0)
				{
					for(i = 0; i < mcxData.AnalogOutputInstance.AOFunctionList.Count; i++)
					{
						if( UsefulFunctions.IsValidForDependence(mcxData.DefineList, mcxData.AnalogOutputInstance.AOFunctionList[i].Dependence) == true )
						{
							comboBox.Items.Add(mcxData.AnalogOutputInstance.AOFunctionList[i].FunctionDescription);
						}
					}
				}

				// Shown so CurrentCell can move into column 3. Its final visibility is set by
				// permission level after the loop.
				dataGridViewAOFunctions.Columns[3].Visible = true;

				dataGridViewAOFunctions.RowCount = param1;
				foreach(IOFunction function in mcxData.AnalogOutputInstance.AOFunctionList)
				{
					param1 += 1;
					dataGridViewAOFunctions.RowCount = param1;

					if( UsefulFunctions.IsValidForDependence(mcxData.DefineList, function.Dependence) == true )
					{
						dataGridViewAOFunctions.Rows[param1 - 1].DefaultCellStyle.Font = new Font(System.Windows.Forms.Control.DefaultFont, FontStyle.Regular);
						dataGridViewAOFunctions.Rows[param1 - 1].DefaultCellStyle.ForeColor = Color.Black;
					}
					else
					{
						dataGridViewAOFunctions.Rows[param1 - 1].DefaultCellStyle.Font = new Font(System.Windows.Forms.Control.DefaultFont, FontStyle.Italic);
						dataGridViewAOFunctions.Rows[param1 - 1].DefaultCellStyle.ForeColor = Color.Silver;
					}

					dataGridViewAOFunctions.CurrentCell = dataGridViewAOFunctions[0, param1 - 1];
					dataGridViewAOFunctions.CurrentCell.Value = function.FunctionCode;
					dataGridViewAOFunctions.CurrentCell = dataGridViewAOFunctions[1, param1 - 1];
					dataGridViewAOFunctions.CurrentCell.Value = function.FunctionDescription;
					dataGridViewAOFunctions.CurrentCell = dataGridViewAOFunctions[2, param1 - 1];
					dataGridViewAOFunctions.CurrentCell.Value = function.FunctionDefine;
					dataGridViewAOFunctions.CurrentCell = dataGridViewAOFunctions[3, param1 - 1];
					if(function.Dependence == null)
					function.Dependence = string.Empty;
					dataGridViewAOFunctions.CurrentCell.Value = function.Dependence;
				}
				
				// Returns the selection to the first function row when at least one row was added.
				if(param1 > 0)
						dataGridViewAOFunctions.CurrentCell = dataGridViewAOFunctions[0, 0];

				if(m_PermissionLevel == 4)
				{
					dataGridViewAOFunctions.Columns[3].Visible = true;
				}
				else
				{
					dataGridViewAOFunctions.Columns[3].Visible = false;
				}
				
				i = 0;
				foreach(AnalogOutputConfig analogOutput in mcxData.AnalogOutputInstance.AOConfigList)
				{
					i ++;
					// Entries beyond the grid's row count are ignored. i is then RowCount + 1 and
					// the default fill is skipped.
					if(i > dataGridViewAOConfig.RowCount)
					{
						break;
					}

					dataGridViewAOConfig.CurrentCell = dataGridViewAOConfig[0, i - 1];
					dataGridViewAOConfig.CurrentCell.Value = i;
					
					System.Windows.Forms.DataGridViewComboBoxCell comboBoxCell = (System.Windows.Forms.DataGridViewComboBoxCell)dataGridViewAOConfig[1, i - 1]; //acha a célula para marcar a opção correta
					int indice = -1;
					for(int j = 0; j < comboBoxCell.Items.Count; j++)
					{
						if(analogOutput.TypeCode == comboBoxCell.Items[j].ToString())
						{
							indice = j;
							break;
						}
					}
					if(indice > -1)
					{
						// A match at index 0 is overridden for two particular model names in
						// comboBoxMcxModel. For those models, output 4 of one and outputs 7 and 8
						// of the other select Items[8] instead. Every other output keeps item 0.
						if(indice == 0)
						{
							if (comboBoxMcxModel.Text == "MCX061V" && i == 4)
								comboBoxCell.Value = comboBoxCell.Items[8];
							else if (comboBoxMcxModel.Text == "MCX152V" && (i == 7 || i == 8))
								comboBoxCell.Value = comboBoxCell.Items[8];
							else comboBoxCell.Value = comboBoxCell.Items[0];
							
						}
						else
						{
							comboBoxCell.Value = comboBoxCell.Items[indice];
						}

						// Recolouring uses AnalogOutputTypeVerify with the stored TypeCode, not
						// the item that may have been substituted above. A result of 1 keeps Khaki
						// or uses PowderBlue; anything else gives Red.
						if(AnalogOutputTypeVerify(i, analogOutput.TypeCode) == 1)
						{
							if(dataGridViewAOConfig.Rows[i - 1].DefaultCellStyle.BackColor == Color.Khaki)
							{
								comboBoxCell.Style.BackColor = Color.Khaki;
							}
							else
							{
								comboBoxCell.Style.BackColor = Color.PowderBlue;
							}
						}
						else
						{
							comboBoxCell.Style.BackColor = Color.Red;
						}
					}
					else
					{
						// With no matching type item, the same model and output cases select
						// Items[5], and all others fall back to Items[0]. Cell colours are left
						// unchanged on this path.
						if (comboBoxMcxModel.Text == "MCX061V" && i == 4)
							comboBoxCell.Value = comboBoxCell.Items[5];
						else if (comboBoxMcxModel.Text == "MCX152V" && (i == 7 || i == 8))
							comboBoxCell.Value = comboBoxCell.Items[5];
						else comboBoxCell.Value = comboBoxCell.Items[0];
					}

					comboBoxCell = (System.Windows.Forms.DataGridViewComboBoxCell) dataGridViewAOConfig[2, i - 1]; //acha a célula para marcar a opção correta
					indice = -1;
					// As in the analog-input loop, aux counts only the functions that pass the
					// dependence check, so it indexes the filtered drop-down.
					int aux = 0;
					foreach(IOFunction function in mcxData.AnalogOutputInstance.AOFunctionList)
					{
						if( UsefulFunctions.IsValidForDependence(mcxData.DefineList, function.Dependence) == true )
						{
							if( function.FunctionDefine == analogOutput.VariableName )
							{
								indice = aux;
								break;
							}

							aux++;
						}
					}
					if(indice > -1)
					{
						comboBoxCell.Value = comboBoxCell.Items[indice];
					}
					else
					{
						// No matching function selects the first item. An empty drop-down makes
						// this throw, and the catch then reports it.
						comboBoxCell.Value = comboBoxCell.Items[0];
					}
				}
				// Leftover rows get a type value, the first function and their number. The type
				// value is Items[8] for the same model and output cases as above, and Items[0]
				// otherwise. No other columns are reset.
				if(i < dataGridViewAOConfig.RowCount)
				{
					int param2 = dataGridViewAOConfig.RowCount - i;
					for(int j = 0; j < param2; j++)
					{
						i ++;

						System.Windows.Forms.DataGridViewComboBoxCell comboBoxCell = (System.Windows.Forms.DataGridViewComboBoxCell)dataGridViewAOConfig[1, i - 1];
						if (comboBoxMcxModel.Text == "MCX061V" && i == 4)
							comboBoxCell.Value = comboBoxCell.Items[8];
						else if (comboBoxMcxModel.Text == "MCX152V" && (i == 7 || i == 8))
							comboBoxCell.Value = comboBoxCell.Items[8];
						else comboBoxCell.Value = comboBoxCell.Items[0];

						comboBoxCell = (System.Windows.Forms.DataGridViewComboBoxCell) dataGridViewAOConfig[2, i - 1];
						comboBoxCell.Value = comboBoxCell.Items[0];
						// The row number is written last, after both drop-downs. This moves
						// CurrentCell onto the row's first cell.
						dataGridViewAOConfig.CurrentCell = (System.Windows.Forms.DataGridViewCell) dataGridViewAOConfig[0, i - 1];
						dataGridViewAOConfig.CurrentCell.Value = i;
					}
				}

				// Moves the selection back to the first config row once at least one row was
				// handled.
				if(i > 0)
						dataGridViewAOConfig.CurrentCell = dataGridViewAOConfig[0, 0];
			}
			catch(Exception Ex)
			{
				// An exception ends the fill and is shown with the method name. Rows already
				// filled are left as they are.
				System.Windows.Forms.MessageBox.Show("DrawAOFunctionsGrid: " + Ex.Message);
			}
			// Restored after the catch, so it is true again on both the success and the failure
			// path.
			m_ChangeValueGridConfigAO = true;

		}

		/// <summary>
		/// Rebuilds the digital-input grids. Each config row holds a polarity drop-down and a
		/// function drop-down, and the function list is filtered by dependence as in the analog
		/// methods.
		/// </summary>
		private void DrawDIFunctionsGrid()
		{
		    int i;
              int param1 = 0;
              
              // This flag is false during the fill and true again after the catch.
              m_ChangeValueGridConfigDI = false;
              
              try
              {
                     System.Windows.Forms.DataGridViewComboBoxColumn comboBox = (System.Windows.Forms.DataGridViewComboBoxColumn) dataGridViewDIConfig.Columns[2];
                     // Only functions that pass the dependence check are added, in list order. The
                     // config loop's aux index assumes exactly this list.
                     comboBox.Items.Clear();
                     
                     if(mcxData.DigitalInputInstance.DIFunctionList.Count > 0)
                     {
                            for(i = 0; i < mcxData.DigitalInputInstance.DIFunctionList.Count; i++)
                            {
                                   if( UsefulFunctions.IsValidForDependence(mcxData.DefineList, mcxData.DigitalInputInstance.DIFunctionList[i].Dependence) == true )
                                   {
                                          comboBox.Items.Add(mcxData.DigitalInputInstance.DIFunctionList[i].FunctionDescription);
                                   }
                            }
                     }
                     
                     // Needed so CurrentCell can be placed in column 3 while the rows are written.
                     // Its visibility is reset by permission level below.
                     dataGridViewDIFunctions.Columns[3].Visible = true;
                     
                     dataGridViewDIFunctions.RowCount = param1;
                     foreach(IOFunction function in mcxData.DigitalInputInstance.DIFunctionList)
                     {
                            param1 += 1;
                            dataGridViewDIFunctions.RowCount = param1;
                            
                            if( UsefulFunctions.IsValidForDependence(mcxData.DefineList, function.Dependence) == true )
                            {
                                   dataGridViewDIFunctions.Rows[param1 - 1].DefaultCellStyle.Font = new Font(System.Windows.Forms.Control.DefaultFont, FontStyle.Regular);
                                   dataGridViewDIFunctions.Rows[param1 - 1].DefaultCellStyle.ForeColor = Color.Black;
                            }
                            else
                            {
                                   dataGridViewDIFunctions.Rows[param1 - 1].DefaultCellStyle.Font = new Font(System.Windows.Forms.Control.DefaultFont, FontStyle.Italic);
                                   dataGridViewDIFunctions.Rows[param1 - 1].DefaultCellStyle.ForeColor = Color.Silver;
                            }
                            
                            dataGridViewDIFunctions.CurrentCell = dataGridViewDIFunctions[0, param1 - 1];
                            dataGridViewDIFunctions.CurrentCell.Value = function.FunctionCode;
                            dataGridViewDIFunctions.CurrentCell = dataGridViewDIFunctions[1, param1 - 1];
                            dataGridViewDIFunctions.CurrentCell.Value = function.FunctionDescription;
                            dataGridViewDIFunctions.CurrentCell = dataGridViewDIFunctions[2, param1 - 1];
                            dataGridViewDIFunctions.CurrentCell.Value = function.FunctionDefine;
                            dataGridViewDIFunctions.CurrentCell = dataGridViewDIFunctions[3, param1 - 1];
                            if(function.Dependence == null)
                            function.Dependence = string.Empty;
                            dataGridViewDIFunctions.CurrentCell.Value = function.Dependence;
                     }
                     
                     // RowCount equals the number of functions added here, so this is the same
                     // test as param1 > 0.
                     if(dataGridViewDIFunctions.RowCount > 0)
                            dataGridViewDIFunctions.CurrentCell = dataGridViewDIFunctions[0, 0];
                    
                     if(m_PermissionLevel == 4)
                     {
                            dataGridViewDIFunctions.Columns[3].Visible = true;
                     }
                     else
                     {
                            dataGridViewDIFunctions.Columns[3].Visible = false;
                     }

                     i = 0;
                     foreach(DigitalIOConfig dig in mcxData.DigitalInputInstance.DIConfigList)
                     {
	                     i ++;
                         // Config entries beyond the grid's rows are dropped. i is then one past
                         // RowCount, so no default fill runs.
                         if(i > dataGridViewDIConfig.RowCount)
                         {
	                         break;
                         }

                         dataGridViewDIConfig.CurrentCell = dataGridViewDIConfig[0, i - 1];
                         dataGridViewDIConfig.CurrentCell.Value = i;

                         System.Windows.Forms.DataGridViewComboBoxCell comboBoxCell = (System.Windows.Forms.DataGridViewComboBoxCell) dataGridViewDIConfig[1, i - 1];
                         // Polarity is cast to int and used directly as the item index. For
                         // example, a polarity of 1 selects the second item. A value outside the
                         // item range throws, and the catch reports it.
                         comboBoxCell.Value = comboBoxCell.Items[(int)dig.Polarity];

                         comboBoxCell = (System.Windows.Forms.DataGridViewComboBoxCell) dataGridViewDIConfig[2, i - 1];
                         //acha a célula para marcar a opção correta
                         int indice = -1;
                         int aux = 0;
                         // Counts positions among the functions that pass the dependence check
                         // only. This keeps the found index in line with the filtered drop-down
                         // built above.
                         foreach(IOFunction function in mcxData.DigitalInputInstance.DIFunctionList)
                         {
	                         if( UsefulFunctions.IsValidForDependence(mcxData.DefineList, function.Dependence) == true )
	                         {
		                         if( function.FunctionDefine == dig.VariableName )
		                         {
			                         indice = aux;
			                         break;
		                         }

		                         aux++;
	                         }
                         }
                         if(indice > -1)
                         {
	                         comboBoxCell.Value = comboBoxCell.Items[indice];
                         }
                         else
                         {
	                         // Falls back to the first function when the variable name matches
	                         // none. This throws if the drop-down is empty.
	                         comboBoxCell.Value = comboBoxCell.Items[0];
                         }
                     }
                     // Unused rows get their number, the first polarity item and the first
                     // function. Example: 6 rows and 4 entries leave param2 at 2, so rows 5 and 6
                     // are filled.
                     if(i < dataGridViewDIConfig.RowCount)
                     {
	                     int param2 = dataGridViewDIConfig.RowCount - i;
	                     for(int j = 0; j < param2; j++)
	                     {
		                     i ++;
		                     dataGridViewDIConfig.CurrentCell = dataGridViewDIConfig[0, i - 1];
		                     dataGridViewDIConfig.CurrentCell.Value = i;

		                     System.Windows.Forms.DataGridViewComboBoxCell comboBoxCell = (System.Windows.Forms.DataGridViewComboBoxCell) dataGridViewDIConfig[1, i - 1];
		                     comboBoxCell.Value = comboBoxCell.Items[0];
		                     comboBoxCell = (System.Windows.Forms.DataGridViewComboBoxCell) dataGridViewDIConfig[2, i - 1];
		                     comboBoxCell.Value = comboBoxCell.Items[0];
	                     }
                     }
                     
                     // Unlike the other config grids, this selects column 1 of the first row.
                     if(dataGridViewDIConfig.RowCount > 0)
                            dataGridViewDIConfig.CurrentCell = dataGridViewDIConfig[1, 0];
              }
              catch(Exception Ex)
              {
                     // Shows the exception text with the method name and stops filling. The flag
                     // below is still restored.
                     System.Windows.Forms.MessageBox.Show("DrawDIFunctionsGrid: " + Ex.Message);
              }
              m_ChangeValueGridConfigDI = true;
		}

		/// <summary>
		/// Rebuilds the digital-output grids with the same steps as the digital-input method.
		/// Polarity is read from each DigitalIOConfig in DOConfigList, and function matching uses
		/// the filtered DOFunctionList.
		/// </summary>
		private void DrawDOFunctionsGrid()
		{
            int i;
		    int param1 = 0;
              
              // This flag is false for the fill and set back to true after the catch.
              m_ChangeValueGridConfigDO = false;
              
              try
              {
                     System.Windows.Forms.DataGridViewComboBoxColumn comboBox = (System.Windows.Forms.DataGridViewComboBoxColumn) dataGridViewDOConfig.Columns[2];
                     // The drop-down is rebuilt from functions passing the dependence check. The
                     // aux index used below depends on this same filter and order.
                     comboBox.Items.Clear();
                     
                     if(mcxData.DigitalOutputInstance.DOFunctionList.Count > 0)
                     {
                            for(i = 0; i < mcxData.DigitalOutputInstance.DOFunctionList.Count; i++)
                            {
                                   if( UsefulFunctions.IsValidForDependence(mcxData.DefineList, mcxData.DigitalOutputInstance.DOFunctionList[i].Dependence) == true )
                                   {
                                          comboBox.Items.Add(mcxData.DigitalOutputInstance.DOFunctionList[i].FunctionDescription);
                                   }
                            }
                     }
                     
                     // Made visible so CurrentCell can be set in column 3, then shown or hidden by
                     // permission level after the loop.
                     dataGridViewDOFunctions.Columns[3].Visible = true;
                     
                     // Starts from zero rows and grows the grid one row per function in the loop.
                     dataGridViewDOFunctions.RowCount = param1;
                     foreach(IOFunction function in mcxData.DigitalOutputInstance.DOFunctionList)
                     {
                            param1 += 1;
                            dataGridViewDOFunctions.RowCount = param1;
                            
                            if( UsefulFunctions.IsValidForDependence(mcxData.DefineList, function.Dependence) == true )
                            {
                                   dataGridViewDOFunctions.Rows[param1 - 1].DefaultCellStyle.Font = new Font(System.Windows.Forms.Control.DefaultFont, FontStyle.Regular);
                                   dataGridViewDOFunctions.Rows[param1 - 1].DefaultCellStyle.ForeColor = Color.Black;
                            }
                            else
                            {
                                   dataGridViewDOFunctions.Rows[param1 - 1].DefaultCellStyle.Font = new Font(System.Windows.Forms.Control.DefaultFont, FontStyle.Italic);
                                   dataGridViewDOFunctions.Rows[param1 - 1].DefaultCellStyle.ForeColor = Color.Silver;
                            }
                            
                            dataGridViewDOFunctions.CurrentCell = dataGridViewDOFunctions[0, param1 - 1];
                            dataGridViewDOFunctions.CurrentCell.Value = function.FunctionCode;
                            dataGridViewDOFunctions.CurrentCell = dataGridViewDOFunctions[1, param1 - 1];
                            dataGridViewDOFunctions.CurrentCell.Value = function.FunctionDescription;
                            dataGridViewDOFunctions.CurrentCell = dataGridViewDOFunctions[2, param1 - 1];
                            dataGridViewDOFunctions.CurrentCell.Value = function.FunctionDefine;
                            dataGridViewDOFunctions.CurrentCell = dataGridViewDOFunctions[3, param1 - 1];
                            if(function.Dependence == null)
                            	function.Dependence = string.Empty;
                            dataGridViewDOFunctions.CurrentCell.Value = function.Dependence;
                     }
                     								
                     // Selects column 1 of the first function row rather than column 0.
                     if(param1 > 0)
                            dataGridViewDOFunctions.CurrentCell = dataGridViewDOFunctions[1, 0];
				
                     if(m_PermissionLevel == 4)
                     {
                            dataGridViewDOFunctions.Columns[3].Visible = true;
                     }
                     else
                     {
                            dataGridViewDOFunctions.Columns[3].Visible = false;
                     }

                     i = 0;
                     foreach(DigitalIOConfig dig in mcxData.DigitalOutputInstance.DOConfigList)
                     {
	                     i ++;
                         // Excess config entries are ignored once i passes the row count.
                         if(i > dataGridViewDOConfig.RowCount)
	                         break;

                         dataGridViewDOConfig.CurrentCell = dataGridViewDOConfig[0, i - 1];
                         dataGridViewDOConfig.CurrentCell.Value = i;

                         System.Windows.Forms.DataGridViewComboBoxCell comboBoxCell = (System.Windows.Forms.DataGridViewComboBoxCell) dataGridViewDOConfig[1, i - 1];
                         // The polarity value is the item index directly. Values outside the item
                         // list throw, and the catch reports them.
                         comboBoxCell.Value = comboBoxCell.Items[(int)dig.Polarity];

                         comboBoxCell = (System.Windows.Forms.DataGridViewComboBoxCell) dataGridViewDOConfig[2, i - 1];
                         //acha a célula para marcar a opção correta
                         int indice = -1;
                         int aux = 0;
                         // Only functions passing the dependence check advance aux, so the match
                         // position indexes the filtered drop-down.
                         foreach(IOFunction function in mcxData.DigitalOutputInstance.DOFunctionList)
                         {
	                         if( UsefulFunctions.IsValidForDependence(mcxData.DefineList, function.Dependence) == true )
	                         {
		                         if( function.FunctionDefine == dig.VariableName )
		                         {
			                         indice = aux;
			                         break;
		                         }

		                         aux++;
	                         }
                         }
                         if(indice > -1)
                         {
	                         comboBoxCell.Value = comboBoxCell.Items[indice];
                         }
                         else
                         {
	                         comboBoxCell.Value = comboBoxCell.Items[0];
                         }
                     }
                     // Remaining rows get their number, the first polarity item and the first
                     // function.
                     if(i < dataGridViewDOConfig.RowCount)
                     {
                         int param2 = dataGridViewDOConfig.RowCount - i;
                         for(int j = 0; j < param2; j++)
	                     {
		                     i ++;
		                     dataGridViewDOConfig.CurrentCell = dataGridViewDOConfig[0, i - 1];
		                     dataGridViewDOConfig.CurrentCell.Value = i;

		                     System.Windows.Forms.DataGridViewComboBoxCell comboBoxCell = (System.Windows.Forms.DataGridViewComboBoxCell) dataGridViewDOConfig[1, i - 1];
		                     comboBoxCell.Value = comboBoxCell.Items[0];

		                     comboBoxCell = (System.Windows.Forms.DataGridViewComboBoxCell) dataGridViewDOConfig[2, i - 1];
		                     comboBoxCell.Value = comboBoxCell.Items[0];
	                     }
                     }
                    
                     // Returns the selection to the first config row when any row was handled.
                     if(i > 0)
                            dataGridViewDOConfig.CurrentCell = dataGridViewDOConfig[0, 0];
              }
              catch(Exception Ex)
              {
                     // Any exception during the fill is reported with the method name, and the
                     // remaining rows are not written.
                     System.Windows.Forms.MessageBox.Show("DrawDOFunctionsGrid: " + Ex.Message);
              }
              // Restored on both the normal path and after an exception has been shown.
              m_ChangeValueGridConfigDO = true;
		}
	}
}
