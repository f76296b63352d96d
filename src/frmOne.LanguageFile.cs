/*
 * Moves project text between the in-memory project data and Excel workbooks. It also runs the
 * parameter grid, a combo box laid over that grid, a timer that cycles an image index, and the
 * language selector. Export copies a template workbook to the chosen path and opens it through
 * Excel interop under the en-US culture. It fills sheets with two header rows and one item per row
 * from row 3, then saves and quits Excel. Import reads the same layout back until the first blank
 * ID cell, rebuilds each matched item's per-language lists and redraws. The grid handlers and the
 * combo box code share m_SelectedParentID, p_CurrRowParam, p_CurrColParam and
 * m_IsLoadingParamCombo.
 */
using System;
using System.Threading;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using System.Security.Cryptography;

using Microsoft.Win32;

using MCXShape;

using Microsoft.Office.Interop.Excel;

namespace MCXShape
{
	public partial class frmOne : System.Windows.Forms.Form
	{
		/// <summary>
		/// Writes menu, parameter, text value, alarm and string texts into a copy of
		/// LanguageModule.xls from the work directory. Language i goes in column 3+i*2 on Menu,
		/// Parameters, Alarms and Strings, and in column 3+i on TextValues; for i = 2 that is
		/// column 7 and column 5. Each element's language lists are read by index, so each needs at
		/// least LanguageList.Count entries, or the indexer throws and the catch shows the message.
		/// </summary>
		private void ExportFiletoolStripMenuItem_Click(object sender, EventArgs e)
		{

			// A project with one menu element or none counts as empty, and nothing is exported.
			if (mcxData.MenuList.Count <= 1)
			{
				MessageBox.Show("No valid project!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			string strFileName;
			// The template must exist in the work directory before the save dialog is shown.
			string strTemplatePath = m_CurrentWorkDirectory + ("\\LanguageModule.xls");
				
			if(!(UsefulFunctions.FileExist(strTemplatePath)))
			{
				MessageBox.Show("Error: file " + strTemplatePath + " not found!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			try
			{
				SaveFileDialog sfdLanguageFile = new SaveFileDialog();

				sfdLanguageFile.InitialDirectory = m_CurrentCompilePath;
				sfdLanguageFile.Filter = "XLS files (*.XLS)|*.XLS";
				sfdLanguageFile.FilterIndex = 2;
				sfdLanguageFile.RestoreDirectory = true ;

				if(sfdLanguageFile.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				{
					return;
				}

				//***************
				this.Cursor = Cursors.WaitCursor;
				// Refresh repaints the form so the wait cursor shows before the blocking Excel
				// work; Sleep(1) yields the thread briefly.
				this.Refresh();
				Thread.Sleep(1);
				//***************
						
				strFileName = sfdLanguageFile.FileName;

				string strWorkbookPath=strFileName;

				// The template is copied over the chosen file with overwrite on, so an existing
				// file there is replaced and then filled in, keeping the template's sheets.
				System.IO.File.Copy(strTemplatePath,strWorkbookPath,true);

				objExcelLanguage = new Microsoft.Office.Interop.Excel.Application();
			
				System.Globalization.CultureInfo oldCI = System.Threading.Thread.CurrentThread.CurrentCulture;
				// Excel calls run under en-US with user overrides off; the caller's culture is
				// kept in oldCI and put back after Excel quits.
				System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US",false);

				// Opened writable (third argument false) so Save at the end writes into the copied
				// file.
				theWorkbookLanguage = objExcelLanguage.Workbooks.Open(strWorkbookPath, 
					0, false, 5, "", "", true, XlPlatform.xlWindows, "\t", false, false, 0, true , 0, 0);

				theSheetsLanguage = theWorkbookLanguage.Worksheets;
				//*****************************************************************************************

				//MENU sheet
				worksheetLanguage = (Worksheet)theSheetsLanguage.get_Item("Menu");

				for(int i=0; i<mcxData.LanguageList.Count;i++)
				{
					// Row 1 holds the language name and row 2 the language code with a length
					// hint; data rows start at row 3.
					worksheetLanguage.Cells[1, 3+i*2] = mcxData.LanguageList[i].Name;
					worksheetLanguage.Cells[2, 3+i*2] = mcxData.LanguageList[i].Code + " Description (max 21 characters)"; 
				}

				// Starts at 2 and is incremented before each write, so the first item lands in row
				// 3.
				int iIndexRow=2;
				foreach(MenuElement mnuEl in mcxData.MenuList)
				{
					iIndexRow++;
					// Column 1 carries the ID that import matches on, and column 2 the base
					// description.
					worksheetLanguage.Cells[iIndexRow, 1] = mnuEl.MenuID.ToString(); 
					worksheetLanguage.Cells[iIndexRow, 2] = mnuEl.Description; 

					for(int i=0; i<mcxData.LanguageList.Count;i++)
					{
						worksheetLanguage.Cells[iIndexRow, 3+i*2] = mnuEl.LanguageDescriptionList[i].Description;
					}
				}

				//Parameters sheet
				worksheetLanguage = (Worksheet)theSheetsLanguage.get_Item("Parameters");
				for(int i=0; i<mcxData.LanguageList.Count;i++)
				{
					worksheetLanguage.Cells[1, 3+i*2] = mcxData.LanguageList[i].Name; 
					worksheetLanguage.Cells[2, 3+i*2] = mcxData.LanguageList[i].Code + " Description (max 42 characters)"; 
				}


				iIndexRow=2;
				foreach(Parameter param in mcxData.ParamList)
				{
					iIndexRow++;
					worksheetLanguage.Cells[iIndexRow, 1] = param.ParamID.ToString();
					worksheetLanguage.Cells[iIndexRow, 2] = param.Description;

					for(int i=0; i<mcxData.LanguageList.Count;i++)
					{
						worksheetLanguage.Cells[iIndexRow, 3+i*2] = param.LanguageDescriptionList[i].Description;
					}
				}
		

				//TextValues sheet
				worksheetLanguage = (Worksheet)theSheetsLanguage.get_Item("TextValues");
				// TextValues puts the languages in adjacent columns 3, 4, 5, while the other
				// sheets leave a column between languages.
				for(int i=0; i<mcxData.LanguageList.Count;i++)
				{
					worksheetLanguage.Cells[1, 3+i] = mcxData.LanguageList[i].Name; 
					worksheetLanguage.Cells[2, 3+i] = mcxData.LanguageList[i].Code + " Description"; 
				}

				iIndexRow=2;
				foreach(Parameter param in mcxData.ParamList)
				{
					iIndexRow++;
					worksheetLanguage.Cells[iIndexRow, 1] = param.ParamID.ToString();
					// Column 2 holds the parameter's TextValues string as is; the combo box code
					// later splits it on ';'.
					worksheetLanguage.Cells[iIndexRow, 2] = param.TextValues;

					for(int i=0; i<mcxData.LanguageList.Count;i++)
					{
						worksheetLanguage.Cells[iIndexRow, 3+i] = param.LanguageTextValueList[i].Description;
					}
				}
				
				//Alarms sheet
				worksheetLanguage = (Worksheet)theSheetsLanguage.get_Item("Alarms");
				for(int i=0; i<mcxData.LanguageList.Count;i++)
				{
					worksheetLanguage.Cells[1, 3+i*2] = mcxData.LanguageList[i].Name; 
					worksheetLanguage.Cells[2, 3+i*2] = mcxData.LanguageList[i].Code + " Description (max 42 characters)"; 
				}

				iIndexRow=2;
				foreach(Alarm alarm in mcxData.AlarmList)
				{
					iIndexRow++;
					// Alarms are keyed by their Label text rather than a numeric ID, and import
					// matches them through FindAlarmIndex.
					worksheetLanguage.Cells[iIndexRow, 1] = alarm.Label.ToString();
					worksheetLanguage.Cells[iIndexRow, 2] = alarm.Description;
					for(int i=0; i<mcxData.LanguageList.Count;i++)
					{
						worksheetLanguage.Cells[iIndexRow, 3+i*2] = alarm.LanguageDescriptionList[i].Description;
					}
				}

				//Strings sheet
				worksheetLanguage = (Worksheet)theSheetsLanguage.get_Item("Strings");
				for(int i=0; i<mcxData.LanguageList.Count;i++)
				{
					worksheetLanguage.Cells[1, 3+i*2] = mcxData.LanguageList[i].Name; 
					worksheetLanguage.Cells[2, 3+i*2] = mcxData.LanguageList[i].Code + " Description (max 21 characters)"; 
				}

				iIndexRow=2;
				// Rows come from the general string list, with each entry's Name in column 2.
				foreach(DescriptionStructure ds in mcxData.GeneralStringsInstance.AppStringList)
				{
					iIndexRow++;
					worksheetLanguage.Cells[iIndexRow, 1] = ds.CodeID.ToString();
					worksheetLanguage.Cells[iIndexRow, 2] = ds.Name;
					for(int i=0; i<mcxData.LanguageList.Count;i++)
					{
						worksheetLanguage.Cells[iIndexRow, 3+i*2] = ds.LanguageDescriptionList[i].Description;
					}
				}

				// Save writes to the copied path; Close with false then does no second save.
				theWorkbookLanguage.Save();
				theWorkbookLanguage.Close(false, "", false);

				// Quit ends the Excel instance started earlier in this method.
				objExcelLanguage.Quit();

				System.Threading.Thread.CurrentThread.CurrentCulture = oldCI;

				this.Cursor = Cursors.Default;
				MessageBox.Show("Export completed!", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			
			}
			catch(Exception ex)
			{
				this.Cursor = Cursors.Default;
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Reads a workbook in the export layout back into the project. A row whose ID matches an
		/// item clears and rebuilds that item's per-language list from the language columns. The
		/// rebuilt list then has exactly LanguageList.Count entries, in language order. Items that
		/// have no row keep their old texts.
		/// </summary>
		private void ImportFiletoolStripMenuItem_Click(object sender, EventArgs e)
		{
			string strFileName = string.Empty;
			string strFileSafeName = string.Empty;

			Microsoft.Office.Interop.Excel.Range currRange;
			string strVal = string.Empty;


			// As in export, a project with fewer than two menu elements is rejected.
			if (mcxData.MenuList.Count <= 1)
			{
				MessageBox.Show("No valid project!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}


			OpenFileDialog ofdLanguageFile = new OpenFileDialog();

			ofdLanguageFile.InitialDirectory = m_CurrentCompilePath;
			ofdLanguageFile.Filter = "XLS files (*.XLS)|*.XLS";
			ofdLanguageFile.FilterIndex = 2;
			ofdLanguageFile.RestoreDirectory = true ;

			if(ofdLanguageFile.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				return;
			}

			//***************
			this.Cursor = Cursors.WaitCursor;
			this.Refresh();
			Thread.Sleep(1);
			//***************
						
			strFileName = ofdLanguageFile.FileName;
			strFileSafeName = ofdLanguageFile.SafeFileName;

			string strWorkbookPath=strFileName;

			// Excel is started and the culture switched before the try, so the catch can call
			// objExcelLanguage and restore oldCI.
			objExcelLanguage = new Microsoft.Office.Interop.Excel.Application();
			System.Globalization.CultureInfo oldCI = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US",false);

			try
			{
			// The workbook is opened read-only. Rows with a non-numeric or unknown ID are skipped,
			// and any other error closes Excel and puts the culture back.
			theWorkbookLanguage = objExcelLanguage.Workbooks.Open(strWorkbookPath, 
				0, true, 5, "", "", true, XlPlatform.xlWindows, "\t", false, false, 0, true , 0, 0);

			theSheetsLanguage = theWorkbookLanguage.Worksheets;

			//*****************************************************************************************

			//MENU sheet
			worksheetLanguage = (Worksheet)theSheetsLanguage.get_Item("Menu");
			
			// The counter starts at 2 and is incremented first, so reading begins at row 3. Header
			// rows 1 and 2 are never read, so language columns are matched only by position.
			int iRow=2;
			while(true)
			{
				iRow++;
				currRange = (Microsoft.Office.Interop.Excel.Range)worksheetLanguage.Cells[iRow, 1];
				// Text is the cell as displayed, so an ID shown with decimals, such as 12.0, fails
				// TryParse below.
				strVal = currRange.Text.ToString();
				// The first blank ID cell ends the sheet, so rows after a gap are never read.
				if(strVal.Trim()==String.Empty)
				{
					break;
				}

				int iID;
				if(!int.TryParse(strVal, out iID)) continue;

				// An ID missing from the project is skipped.
				int iIndex = FindMenuIndex(iID);
				if(iIndex < 0) continue;
				// Clearing first makes the list a rebuild rather than an append, so repeated
				// imports don't grow it.
				mcxData.MenuList[iIndex].LanguageDescriptionList.Clear();

				currRange = (Microsoft.Office.Interop.Excel.Range)worksheetLanguage.Cells[iRow, 2];
				strVal = currRange.Text.ToString();

				// Column 2 replaces the base description even when the cell is empty.
				mcxData.MenuList[iIndex].Description = strVal;

				for(int j=0;j<mcxData.LanguageList.Count;j++)
				{

					// Language j is read from column 3+j*2, the column export wrote; j = 1 reads
					// column 5.
					currRange = (Microsoft.Office.Interop.Excel.Range)worksheetLanguage.Cells[iRow, 3+j*2];
					strVal = currRange.Text.ToString();

					LanguageDescription langDesc = new LanguageDescription();
					// LanguageID comes from GetLanguageCode for position j, so entries follow
					// LanguageList order and not the sheet's header text.
					langDesc.LanguageID = GetLanguageCode(j);
					langDesc.Description = strVal;

					mcxData.MenuList[iIndex].LanguageDescriptionList.Add(langDesc);
				}
			}

			//*****************************************************************************************

			//Parameters sheet
			worksheetLanguage = (Worksheet)theSheetsLanguage.get_Item("Parameters");
			
			iRow=2;
			while(true)
			{
				iRow++;
				currRange = (Microsoft.Office.Interop.Excel.Range)worksheetLanguage.Cells[iRow, 1];
				strVal = currRange.Text.ToString();
				if(strVal.Trim()==String.Empty)
				{
					break;
				}

				int iID;
				if(!int.TryParse(strVal, out iID)) continue;

				// Parameters are matched by ParamID; the TextValues sheet uses the same lookup.
				int iIndex = FindParameterIndex(iID);
				if(iIndex < 0) continue;
				mcxData.ParamList[iIndex].LanguageDescriptionList.Clear();

				currRange = (Microsoft.Office.Interop.Excel.Range)worksheetLanguage.Cells[iRow, 2];
				strVal = currRange.Text.ToString();

				mcxData.ParamList[iIndex].Description = strVal;

				for(int j=0;j<mcxData.LanguageList.Count;j++)
				{
					currRange = (Microsoft.Office.Interop.Excel.Range)worksheetLanguage.Cells[iRow, 3+j*2];
					strVal = currRange.Text.ToString();

					LanguageDescription langDesc = new LanguageDescription();
					langDesc.LanguageID = GetLanguageCode(j);
					langDesc.Description = strVal;

					mcxData.ParamList[iIndex].LanguageDescriptionList.Add(langDesc);
				}
			}
			//*****************************************************************************************

			//TextValues sheet
			worksheetLanguage = (Worksheet)theSheetsLanguage.get_Item("TextValues");
			
			iRow=2;
			while(true)
			{
				iRow++;
				currRange = (Microsoft.Office.Interop.Excel.Range)worksheetLanguage.Cells[iRow, 1];
				strVal = currRange.Text.ToString();
				if(strVal.Trim()==String.Empty)
				{
					break;
				}

				int iID;
				if(!int.TryParse(strVal, out iID)) continue;

				int iIndex = FindParameterIndex(iID);
				if(iIndex < 0) continue;
				// Only the text-value list is rebuilt here; the description list filled from the
				// Parameters sheet is untouched.
				mcxData.ParamList[iIndex].LanguageTextValueList.Clear();

				currRange = (Microsoft.Office.Interop.Excel.Range)worksheetLanguage.Cells[iRow, 2];
				strVal = currRange.Text.ToString();

				mcxData.ParamList[iIndex].TextValues = strVal;

				for(int j=0;j<mcxData.LanguageList.Count;j++)
				{
					// Adjacent columns on this sheet: language j is column 3+j.
					currRange = (Microsoft.Office.Interop.Excel.Range)worksheetLanguage.Cells[iRow, 3+j];
					strVal = currRange.Text.ToString();
					
					LanguageDescription langDesc = new LanguageDescription();
					langDesc.LanguageID = GetLanguageCode(j);
					langDesc.Description = strVal;

					mcxData.ParamList[iIndex].LanguageTextValueList.Add(langDesc);
				}
			}
			//*****************************************************************************************

			//Alarms sheet
			worksheetLanguage = (Worksheet)theSheetsLanguage.get_Item("Alarms");
			
			iRow=2;
			while(true)
			{
				iRow++;
				currRange = (Microsoft.Office.Interop.Excel.Range)worksheetLanguage.Cells[iRow, 1];
				strVal = currRange.Text.ToString();
				if(strVal.Trim()==String.Empty)
				{
					break;
				}

				// Alarm IDs are compared as trimmed text with no numeric parse, so any non-blank
				// label can match.
				string strID = strVal.Trim();

				int iIndex = FindAlarmIndex(strID);
				if(iIndex < 0) continue;
				mcxData.AlarmList[iIndex].LanguageDescriptionList.Clear();

				currRange = (Microsoft.Office.Interop.Excel.Range)worksheetLanguage.Cells[iRow, 2];
				strVal = currRange.Text.ToString();

				mcxData.AlarmList[iIndex].Description = strVal;

				for(int j=0;j<mcxData.LanguageList.Count;j++)
				{
					currRange = (Microsoft.Office.Interop.Excel.Range)worksheetLanguage.Cells[iRow, 3+j*2];
					strVal = currRange.Text.ToString();

					LanguageDescription langDesc = new LanguageDescription();
					langDesc.LanguageID = GetLanguageCode(j);
					langDesc.Description = strVal;

					mcxData.AlarmList[iIndex].LanguageDescriptionList.Add(langDesc);
				}
			}
			//*****************************************************************************************

			//Strings sheet
			worksheetLanguage = (Worksheet)theSheetsLanguage.get_Item("Strings");
			
			iRow=2;
			while(true)
			{
				iRow++;
				currRange = (Microsoft.Office.Interop.Excel.Range)worksheetLanguage.Cells[iRow, 1];
				strVal = currRange.Text.ToString();
				if(strVal.Trim()==String.Empty)
				{
					break;
				}

				int iID;
				if(!int.TryParse(strVal, out iID)) continue;

				int iIndex = FindGeneralStringIndex(iID);

				// Strings with no matching entry are skipped.
				if(iIndex>=0)
				{
					mcxData.GeneralStringsInstance.AppStringList[iIndex].LanguageDescriptionList.Clear();

					currRange = (Microsoft.Office.Interop.Excel.Range)worksheetLanguage.Cells[iRow, 2];
					strVal = currRange.Text.ToString();

					// Column 2 goes into Name, the field export wrote there.
					mcxData.GeneralStringsInstance.AppStringList[iIndex].Name = strVal;

					for(int j=0;j<mcxData.LanguageList.Count;j++)
					{
						currRange = (Microsoft.Office.Interop.Excel.Range)worksheetLanguage.Cells[iRow, 3+j*2];
						strVal = currRange.Text.ToString();
						
						LanguageDescription langDesc = new LanguageDescription();
						langDesc.LanguageID = GetLanguageCode(j);
						langDesc.Description = strVal;

						mcxData.GeneralStringsInstance.AppStringList[iIndex].LanguageDescriptionList.Add(langDesc);
					}
				}
			}
			//*****************************************************************************************

			}
			catch(Exception ex)
			{
				// Workbooks.Close acts on this Excel instance's collection, so it also works when
				// Open itself failed in this call.
				objExcelLanguage.Workbooks.Close();
				objExcelLanguage.Quit();
				System.Threading.Thread.CurrentThread.CurrentCulture = oldCI;
				this.Cursor = Cursors.Default;
				System.Windows.Forms.MessageBox.Show(ex.Message);
				return;
			}

			// The read-only workbook is closed without saving.
			theWorkbookLanguage.Close(false, "", false);
			objExcelLanguage.Quit();

			System.Threading.Thread.CurrentThread.CurrentCulture = oldCI;

			// Resets the selected parent ID to 0 before DrawMcxData and SetNumberIOConfig run on
			// the imported texts.
			m_SelectedParentID = 0;
			DrawMcxData();
			SetNumberIOConfig();

			this.Cursor = Cursors.Default;
			MessageBox.Show("Import completed!", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
		
		}

		private void ExportMenutoolStripMenuItem_Click(object sender, EventArgs e)
		{
			ExportMenuStructureToExcel();
		}

		/// <summary>
		/// Writes the tree in treeViewMenu into a copy of MenuStructure.xls, one node per row,
		/// depth first, with the node's depth below "KEY_1" (1 to 5) choosing the column. A root
		/// child A with its own child B puts A in row 3, column 1 and B in row 4, column 2. The
		/// root itself is not written, and nodes more than five levels down are not visited.
		/// </summary>
		private void ExportMenuStructureToExcel()
		{
			if (mcxData.MenuList.Count <= 1)
			{
				MessageBox.Show("No valid project!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			string strFileName;
			string strTemplatePath = m_CurrentWorkDirectory + ("\\MenuStructure.xls");
				
			if(!(UsefulFunctions.FileExist(strTemplatePath)))
			{
				MessageBox.Show("Error: file " + strTemplatePath + " not found!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			try
			{	
				string strText=string.Empty;
				int iRow;
				TreeNode rootNode;
				TreeNode firstLevelNode;
				TreeNode fishingModeNode;
				TreeNode reservedNode;
				TreeNode swimmingModeNode;

				SaveFileDialog sfdMenuStuructureFile = new SaveFileDialog();

				sfdMenuStuructureFile.InitialDirectory = m_CurrentCompilePath;
				sfdMenuStuructureFile.Filter = "XLS files (*.XLS)|*.XLS";
				sfdMenuStuructureFile.FilterIndex = 2;
				sfdMenuStuructureFile.RestoreDirectory=true;

				if(sfdMenuStuructureFile.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				{
					return;
				}

				//***************
				this.Cursor = Cursors.WaitCursor;
				this.Refresh();
				Thread.Sleep(1);
				//***************
						
				strFileName = sfdMenuStuructureFile.FileName;

				string strWorkbookPath=strFileName;

				// Same overwrite-copy of the template as in the language export.
				System.IO.File.Copy(strTemplatePath,strWorkbookPath,true);

				objExcelLanguage = new Microsoft.Office.Interop.Excel.Application();
			
				System.Globalization.CultureInfo oldCI = System.Threading.Thread.CurrentThread.CurrentCulture;
				System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US",false);

				theWorkbookLanguage = objExcelLanguage.Workbooks.Open(strWorkbookPath, 
					0, false, 5, "", "", true, XlPlatform.xlWindows, "\t", false, false, 0, true , 0, 0);

				theSheetsLanguage = theWorkbookLanguage.Worksheets;
				//*****************************************************************************************

				//MENU sheet
				worksheetLanguage = (Worksheet)theSheetsLanguage.get_Item("Menu");

				iRow=2;

				// The root is looked up by key; if no node has "KEY_1", the result is null and the
				// GetNodeCount call throws into the catch.
				rootNode = treeViewMenu.Nodes["KEY_1"];

				// GetNodeCount(false) counts only direct children; each nested loop handles one
				// more level.
				for(int i=0;i<rootNode.GetNodeCount(false);i++)
				{
					// Every node moves iRow on, so a parent sits in the row just above its first
					// child.
					iRow++;
					worksheetLanguage.Cells[iRow, 1] = rootNode.Nodes[i].Text;

					firstLevelNode = rootNode.Nodes[i];
					for(int j=0;j<firstLevelNode.GetNodeCount(false);j++)
					{
						iRow++;
						worksheetLanguage.Cells[iRow, 2] = firstLevelNode.Nodes[j].Text; 

						fishingModeNode = firstLevelNode.Nodes[j];
						for(int k=0;k<fishingModeNode.GetNodeCount(false);k++)
						{
							iRow++;
							worksheetLanguage.Cells[iRow, 3] = fishingModeNode.Nodes[k].Text;

							reservedNode = fishingModeNode.Nodes[k];
							for(int l=0;l<reservedNode.GetNodeCount(false);l++)
							{
								iRow++;
								worksheetLanguage.Cells[iRow, 4] = reservedNode.Nodes[l].Text;

								swimmingModeNode = reservedNode.Nodes[l];
								for(int m=0;m<swimmingModeNode.GetNodeCount(false);m++)
								{
									iRow++;
									worksheetLanguage.Cells[iRow, 5] = swimmingModeNode.Nodes[m].Text;
								}

							}
						}
					}
				}

				theWorkbookLanguage.Save();
				theWorkbookLanguage.Close(false, "", false);

				objExcelLanguage.Quit();

				System.Threading.Thread.CurrentThread.CurrentCulture = oldCI;

				this.Cursor = Cursors.Default;
				MessageBox.Show("Export completed!", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			
			}
			catch(Exception ex)
			{
				this.Cursor = Cursors.Default;
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}

		#region Controls events
		
		#region Parameters grid

		/// <summary>
		/// Entering and clicking a cell both go to ComboboxOnCellManager, which shows or hides the
		/// overlay combo box for that cell.
		/// </summary>
		private void dataGridViewParam_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			ComboboxOnCellManager(e.RowIndex, e.ColumnIndex);
		}

		/// <summary>
		/// The combo box position is taken from the cell rectangle only when it is shown, so any
		/// layout change hides it instead of leaving it misplaced.
		/// </summary>
		private void dataGridViewParam_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			comboBoxParam.Visible=false;
		}

		private void dataGridViewParam_Scroll(object sender, ScrollEventArgs e)
		{
			comboBoxParam.Visible =false;
		}

		private void dataGridViewParam_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			ComboboxOnCellManager(e.RowIndex, e.ColumnIndex);
		}

		/// <summary>
		/// A double-click on column 0 or 1 of a data row selects the matching node in treeViewMenu.
		/// The row Tag is an int: 0 does nothing, a negative value is a negated parent ID (-12
		/// selects parent 12), and a positive value is a ParamID whose ParentID is used.
		/// </summary>
		private void dataGridViewParam_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			int iPOS;
			TreeNode nodeLG;
			
			if(e.ColumnIndex>1) return;

			if(e.RowIndex<0) return;

			// Tag must hold a boxed int; the cast throws otherwise.
			int iParameterValueID = (int)dataGridViewParam.Rows[e.RowIndex].Tag;
					
			if(iParameterValueID == 0)
			{
				return;
			}

			if(iParameterValueID < 0)
			{
				m_SelectedParentID = -iParameterValueID;
			}
			else if(iParameterValueID > 0)
			{
				iPOS = mcxData.ParamList.FindIndex(delegate(Parameter param) 
					{ return param.ParamID == iParameterValueID; });

				m_SelectedParentID = mcxData.ParamList[iPOS].ParentID;
			}

				
			// A parent ID of 0 selects nothing. Otherwise the node from FindSelecteNode is
			// selected and expanded, and ProcedureOnSelectNode runs.
			if(m_SelectedParentID>0)
			{
				nodeLG = FindSelecteNode(m_SelectedParentID);

				if(nodeLG!=null)
				{
					treeViewMenu.SelectedNode = nodeLG;
					treeViewMenu.SelectedNode.Expand();
					ProcedureOnSelectNode();
				}
			}
		}

		private void dataGridViewParam_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			// RowIndex -1 is the column header row; clicking it hides the combo box.
			if (e.RowIndex == -1)
			{
				comboBoxParam.Visible=false;
			}
		}

		#endregion

		#region Combobox event

		/// <summary>
		/// Shows comboBoxParam over column 4 of a parameter row that has TextValues, and hides it
		/// in every other case. Those cases are: another column, column 4 scrolled out of view, the
		/// header row, an empty parameter list, a Tag of 0 or less, or empty TextValues.
		/// </summary>
		private void ComboboxOnCellManager(int rowIndex, int colIndex)
		{
			if((colIndex != 4) || (dataGridViewParam.FirstDisplayedScrollingColumnIndex>4))
			{
				comboBoxParam.Visible = false;
				return;
			}
			
			if(rowIndex<0)
			{
				comboBoxParam.Visible = false;
				return;
			}

			if(mcxData.ParamList.Count<=0)
			{
				comboBoxParam.Visible = false;
				return;
			}

			int iParameterValueID = (int)dataGridViewParam.Rows[rowIndex].Tag;
					
			if(iParameterValueID <= 0)
			{
				comboBoxParam.Visible = false;
				return;
			}

			int iPOS = mcxData.ParamList.FindIndex(delegate(Parameter param) 
				{ return param.ParamID == iParameterValueID; });
			
			Parameter currentParameter = mcxData.ParamList[iPOS];


			
			if((currentParameter.TextValues == String.Empty) || (currentParameter.TextValues == null))
			{
				comboBoxParam.Visible = false;
				return;
			}

			// While this flag is set, comboBoxParam_SelectedIndexChanged ignores the changes made
			// below, so filling the list doesn't write into the grid.
			m_IsLoadingParamCombo = true;

			comboBoxParam.Items.Clear();
					
			// TextValues "Off;On" gives the items "0 = Off" and "1 = On"; each item's number is
			// its position.
			string [] strSplitLines = currentParameter.TextValues.Split(new char [] {';'});

			int iCountElem=0;

			foreach(string strElem in strSplitLines)
			{
				comboBoxParam.Items.Add(iCountElem.ToString() + " = " + strElem); 
				iCountElem++;
			}
			
			int iValue = (int) Convert.ToSingle(currentParameter.DefaultValue);

			// Moves the grid's current cell to column 4 of this row.
			dataGridViewParam.CurrentCell = dataGridViewParam[4, rowIndex];

			string strCellValue = string.Empty;

			if(dataGridViewParam.CurrentCell.Value != null)
			{
				strCellValue = (string)dataGridViewParam.CurrentCell.Value;
				// The cell holds "n = text" as the combo box wrote it. For "1 = On", '=' is at
				// index 2, Substring(0, 1) is "1" and item 1 is chosen; going through
				// Convert.ToSingle lets "2.0" give 2.
				int iPos = strCellValue.IndexOf("=");
				if(iPos >0)
				{
					iValue = (int) Convert.ToSingle(strCellValue.Substring(0, iPos-1).Trim());
				}
				else
				{
					// A value with no '=' after its first character selects item 0.
					iValue = 0;
				}
			}
			else
			{
				iValue = 0;
			}

			// An out-of-range number, such as 5 with two items, falls back to item 0.
			if((iValue >= comboBoxParam.Items.Count) || (iValue<0))
			{
				iValue = 0;
			}

			comboBoxParam.SelectedIndex = iValue;

			m_IsLoadingParamCombo = false;
					
			// Records the cell the combo box edits, for the SelectedIndexChanged handler.
			p_CurrRowParam = rowIndex;
			p_CurrColParam = colIndex;

			// The combo box goes over the cell as the grid shows it. Mono never updates
			// FirstDisplayedScrollingColumnIndex/RowIndex on scrolling (0 unless set), so the
			// position worked out from them put the combo box over the Decimals column.
			System.Drawing.Rectangle cellRect = dataGridViewParam.GetCellDisplayRectangle(4, rowIndex, false);
			comboBoxParam.Left = dataGridViewParam.Left + cellRect.Left + 1;
			comboBoxParam.Top = dataGridViewParam.Top + cellRect.Top;
			comboBoxParam.Height = 18;
			// The combo box is fixed at 18 px high and matches column 4 in width.
			comboBoxParam.Width = dataGridViewParam.Columns[4].Width;

			comboBoxParam.Visible = true;
		}


		/// <summary>
		/// Writes the chosen item's text, such as "1 = On", into the recorded cell. Does nothing
		/// when m_ChangeValueGridParameters is false, before a cell is recorded, with an empty
		/// list, or while ComboboxOnCellManager is filling the list.
		/// </summary>
		private void comboBoxParam_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(m_ChangeValueGridParameters==false) return;

			if(p_CurrRowParam<0 || p_CurrColParam<0 ||comboBoxParam.Items.Count<=0)
			{
				return;
			}

			if(m_IsLoadingParamCombo)
			{
				return;
			}

			// CurrentCell is set first so the value goes into the recorded cell even if focus
			// moved.
			dataGridViewParam.CurrentCell = dataGridViewParam[p_CurrColParam, p_CurrRowParam];

			dataGridViewParam.CurrentCell.Value = comboBoxParam.Text;
		}

		#endregion


		/// <summary>
		/// Steps m_CurrentImageMCX through 0 to 6 and passes it to SelectImageMCX; after 6 it wraps
		/// to 0, giving seven steps per cycle.
		/// </summary>
		private void timerMCX_Tick(object sender, EventArgs e)
		{
			if(m_CurrentImageMCX<6)
			{
				m_CurrentImageMCX ++;
			}
			else
			{
				m_CurrentImageMCX = 0;
			}

			SelectImageMCX(m_CurrentImageMCX);
		}

		/// <summary>
		/// Stores the selected index as a byte in m_CurrentDescriptionLanguage and
		/// mcxData.SelectedLanguage, then redraws. Choosing the current language again returns
		/// early and skips the redraw.
		/// </summary>
		private void comboBoxLanguages_SelectedIndexChanged(object sender, EventArgs e)
		{
			int iSelectedIndex = comboBoxLanguages.SelectedIndex;	

			if(iSelectedIndex == m_CurrentDescriptionLanguage) return;

			m_CurrentDescriptionLanguage = (byte)iSelectedIndex;

			mcxData.SelectedLanguage = m_CurrentDescriptionLanguage;
			DrawMcxData();
			SetNumberIOConfig();
		}

		#endregion
	}// class frmOne
}
