/*
 * Implements the form's context-menu actions for its data grids and the helpers they rely on. On
 * tabs 3 to 6 it edits the digital/analog input/output function grids, picked by tab index;
 * separate handlers cover the app strings and alarms grids. Copy only records a row index in
 * p_RowToCopy, and paste later copies that row's current cell values onto the selected row through
 * CopyRows. Update rebuilds the matching mcxData function list from the grid and restores the old
 * list if any row is incomplete. The rest looks up mcxData lists, walks treeViewMenu to place
 * parameters relative to menu nodes, formats parameter values, splits paths, compares versions and
 * keeps settings under the current user's registry key.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using Microsoft.Win32;
using Microsoft.Office.Interop.Excel;
using System.Data;
using Microsoft.Reporting.WinForms;

namespace MCXShape
{
	public partial class frmOne : System.Windows.Forms.Form {
		
		/////////  menu voce functions-IO digitale  //////////////
		private void toolStripMenuItemCopy_Click(object sender, System.EventArgs e)
		{
			// Tab indices 3, 4, 5 and 6 select the DI, AI, DO and AO grids; any other tab does
			// nothing. Only the row index is stored, not the cell values, so paste reads whatever
			// that row holds when paste runs.
			switch (tabControlMcx.SelectedIndex){
				case 3:
					if (dataGridViewDIFunctions.CurrentCell == null)
						return;
					p_RowToCopy = dataGridViewDIFunctions.CurrentCell.RowIndex;
					break;
				case 4:
					if (dataGridViewAIFunctions.CurrentCell == null)
						return;
					p_RowToCopy = dataGridViewAIFunctions.CurrentCell.RowIndex;
					break;
				case 5:
					if (dataGridViewDOFunctions.CurrentCell == null)
						return;
					p_RowToCopy = dataGridViewDOFunctions.CurrentCell.RowIndex;
					break;
				case 6:
					if (dataGridViewAOFunctions.CurrentCell == null)
						return;
					p_RowToCopy = dataGridViewAOFunctions.CurrentCell.RowIndex;
					break;
				default:
					return;
			}
		}
		void toolStripMenuItemPaste_Click(object sender, System.EventArgs e)
		{
			// Uses the same tab-to-grid mapping as copy; the row last copied is overwritten in
			// place, and no row is added.
			switch (tabControlMcx.SelectedIndex){
				case 3:
					if (dataGridViewDIFunctions.CurrentCell == null)
						return;
					p_RowToPaste = dataGridViewDIFunctions.CurrentCell.RowIndex;
					// p_RowToCopy is shared with the alarm and app string grids and is not
					// cleared, so pasting after copying on another grid reuses that index here; an
					// index outside this grid's rows copies nothing.
					CopyRows(dataGridViewDIFunctions, p_RowToCopy, p_RowToPaste);
					break;
				case 4:
					if (dataGridViewAIFunctions.CurrentCell == null)
						return;
					p_RowToPaste = dataGridViewAIFunctions.CurrentCell.RowIndex;
					CopyRows(dataGridViewAIFunctions, p_RowToCopy, p_RowToPaste);
				break;
				case 5:
					if (dataGridViewDOFunctions.CurrentCell == null)
						return;
					p_RowToPaste = dataGridViewDOFunctions.CurrentCell.RowIndex;
					CopyRows(dataGridViewDOFunctions, p_RowToCopy, p_RowToPaste);
					break;
				case 6:
					if (dataGridViewAOFunctions.CurrentCell == null)
						return;
					p_RowToPaste = dataGridViewAOFunctions.CurrentCell.RowIndex;
					CopyRows(dataGridViewAOFunctions, p_RowToCopy, p_RowToPaste);
					break;
				default:
					return;
			}
		}
		
		/// <summary>
		/// Removes the current row at once, with no confirmation, unlike the strings and alarms
		/// remove handlers.
		/// </summary>
		private void toolStripMenuItemRem_Click(object sender, System.EventArgs e)
		{
			switch (tabControlMcx.SelectedIndex){
				case 3:
					if (dataGridViewDIFunctions.CurrentCell == null)
						return;
					dataGridViewDIFunctions.Rows.RemoveAt(dataGridViewDIFunctions.CurrentCell.RowIndex);
					break;
				case 4:
					if (dataGridViewAIFunctions.CurrentCell == null)
						return;
					dataGridViewAIFunctions.Rows.RemoveAt(dataGridViewAIFunctions.CurrentCell.RowIndex);
					break;
				case 5:
					if (dataGridViewDOFunctions.CurrentCell == null)
						return;
					dataGridViewDOFunctions.Rows.RemoveAt(dataGridViewDOFunctions.CurrentCell.RowIndex);
					break;
				case 6:
					if (dataGridViewAOFunctions.CurrentCell == null)
						return;
					dataGridViewAOFunctions.Rows.RemoveAt(dataGridViewAOFunctions.CurrentCell.RowIndex);
					break;
				default:
					return;
			}
		}
		
		/// <summary>
		/// Rebuilds one function list in mcxData from the selected tab's grid. Each row needs
		/// non-empty code, description and definition cells in columns 0 to 2. The first incomplete
		/// row stops the loop and brings back the list saved before clearing. Example: with three
		/// rows where row 1 has no description, row 0 is added, the loop breaks at i=1, the saved
		/// list is restored and the message is shown.
		/// </summary>
		void toolStripMenuItemUpdate_Click(object sender, System.EventArgs e)
		{
			IOFunction funTmp;
			bool errorField = false;
			IOFunction[] savedFunctions;
			switch (tabControlMcx.SelectedIndex){
				case 3:
					// The list is cleared before validation; if a row fails, the previous
					// contents are put back and the grid is not redrawn from it.
					savedFunctions = mcxData.DigitalInputInstance.DIFunctionList.ToArray();
					mcxData.DigitalInputInstance.DIFunctionList.Clear();
					for (int i=0; i<dataGridViewDIFunctions.RowCount; i++) {
						// Reset per row so that only a row that breaks the loop leaves errorField
						// set when the loop ends.
						errorField = false;
						funTmp = new IOFunction();
						// IDs are renumbered from 0 on every update, so they always follow the
						// current grid order rather than any earlier IDs.
						funTmp.FunctionID = i;
						//codice
						dataGridViewDIFunctions.CurrentCell = dataGridViewDIFunctions[0,i];
						if (dataGridViewDIFunctions.CurrentCell.Value != null)
							funTmp.FunctionCode = dataGridViewDIFunctions.CurrentCell.Value.ToString();
						else
							funTmp.FunctionCode = String.Empty;
						//descrizione
						dataGridViewDIFunctions.CurrentCell = dataGridViewDIFunctions[1,i];
						if (dataGridViewDIFunctions.CurrentCell.Value != null)
							funTmp.FunctionDescription = dataGridViewDIFunctions.CurrentCell.Value.ToString();
						else
							funTmp.FunctionDescription = String.Empty;
						//definizione
						dataGridViewDIFunctions.CurrentCell = dataGridViewDIFunctions[2,i];
						if (dataGridViewDIFunctions.CurrentCell.Value != null)
							funTmp.FunctionDefine = dataGridViewDIFunctions.CurrentCell.Value.ToString();
						else
							funTmp.FunctionDefine = String.Empty;

						// Only an exactly empty string is rejected; a cell holding just spaces
						// still counts as filled.
						if (funTmp.FunctionCode != String.Empty && funTmp.FunctionDescription != String.Empty
							 && funTmp.FunctionDefine != String.Empty)
							mcxData.DigitalInputInstance.DIFunctionList.Add(funTmp);
						else {
							errorField = true;
							break;
						}
					}
					// On success the grid is redrawn from the new list, so it shows exactly what
					// was accepted.
					if (!errorField)
						DrawDIFunctionsGrid();
					else {
						mcxData.DigitalInputInstance.DIFunctionList.Clear();
						mcxData.DigitalInputInstance.DIFunctionList.AddRange(savedFunctions);
						MessageBox.Show("Errors in datagrid!", "Attention");
					}
					break;
				// Same steps as the DI case, applied to the analog input list and grid.
				case 4:
					savedFunctions = mcxData.AnalogInputInstance.AIFunctionList.ToArray();
					mcxData.AnalogInputInstance.AIFunctionList.Clear();
					for (int i=0; i<dataGridViewAIFunctions.RowCount; i++) {
						errorField = false;
						funTmp = new IOFunction();
						funTmp.FunctionID = i;
						//codice
						dataGridViewAIFunctions.CurrentCell = dataGridViewAIFunctions[0,i];
						if (dataGridViewAIFunctions.CurrentCell.Value != null)
							funTmp.FunctionCode = dataGridViewAIFunctions.CurrentCell.Value.ToString();
						else
							funTmp.FunctionCode = String.Empty;
						//descrizione
						dataGridViewAIFunctions.CurrentCell = dataGridViewAIFunctions[1,i];
						if (dataGridViewAIFunctions.CurrentCell.Value != null)
							funTmp.FunctionDescription = dataGridViewAIFunctions.CurrentCell.Value.ToString();
						else
							funTmp.FunctionDescription = String.Empty;
						//definizione
						dataGridViewAIFunctions.CurrentCell = dataGridViewAIFunctions[2,i];
						if (dataGridViewAIFunctions.CurrentCell.Value != null)
							funTmp.FunctionDefine = dataGridViewAIFunctions.CurrentCell.Value.ToString();
						else
							funTmp.FunctionDefine = String.Empty;

						if (funTmp.FunctionCode != String.Empty && funTmp.FunctionDescription != String.Empty
							 && funTmp.FunctionDefine != String.Empty)
							mcxData.AnalogInputInstance.AIFunctionList.Add(funTmp);
						else {
							errorField = true;
							break;
						}
					}
					if (!errorField)
						DrawAIFunctionsGrid();
					else {
						mcxData.AnalogInputInstance.AIFunctionList.Clear();
						mcxData.AnalogInputInstance.AIFunctionList.AddRange(savedFunctions);
						MessageBox.Show("Errors in datagrid!", "Attention");
					}
					break;
				// Same steps as the DI case, applied to the digital output list and grid.
				case 5:
					savedFunctions = mcxData.DigitalOutputInstance.DOFunctionList.ToArray();
					mcxData.DigitalOutputInstance.DOFunctionList.Clear();
					for (int i=0; i<dataGridViewDOFunctions.RowCount; i++) {
						errorField = false;
						funTmp = new IOFunction();
						funTmp.FunctionID = i;
						//codice
						dataGridViewDOFunctions.CurrentCell = dataGridViewDOFunctions[0,i];
						if (dataGridViewDOFunctions.CurrentCell.Value != null)
							funTmp.FunctionCode = dataGridViewDOFunctions.CurrentCell.Value.ToString();
						else
							funTmp.FunctionCode = String.Empty;
						//descrizione
						dataGridViewDOFunctions.CurrentCell = dataGridViewDOFunctions[1,i];
						if (dataGridViewDOFunctions.CurrentCell.Value != null)
							funTmp.FunctionDescription = dataGridViewDOFunctions.CurrentCell.Value.ToString();
						else
							funTmp.FunctionDescription = String.Empty;
						//definizione
						dataGridViewDOFunctions.CurrentCell = dataGridViewDOFunctions[2,i];
						if (dataGridViewDOFunctions.CurrentCell.Value != null)
							funTmp.FunctionDefine = dataGridViewDOFunctions.CurrentCell.Value.ToString();
						else
							funTmp.FunctionDefine = String.Empty;

						if (funTmp.FunctionCode != String.Empty && funTmp.FunctionDescription != String.Empty
							 && funTmp.FunctionDefine != String.Empty)
							mcxData.DigitalOutputInstance.DOFunctionList.Add(funTmp);
						else {
							errorField = true;
							break;
						}
					}
					if (!errorField)
						DrawDOFunctionsGrid();
					else {
						mcxData.DigitalOutputInstance.DOFunctionList.Clear();
						mcxData.DigitalOutputInstance.DOFunctionList.AddRange(savedFunctions);
						MessageBox.Show("Errors in datagrid!", "Attention");
					}
					break;
				// Same steps as the DI case, applied to the analog output list and grid.
				case 6:
					savedFunctions = mcxData.AnalogOutputInstance.AOFunctionList.ToArray();
					mcxData.AnalogOutputInstance.AOFunctionList.Clear();
					for (int i=0; i<dataGridViewAOFunctions.RowCount; i++) {
						errorField = false;
						funTmp = new IOFunction();
						funTmp.FunctionID = i;
						//codice
						dataGridViewAOFunctions.CurrentCell = dataGridViewAOFunctions[0,i];
						if (dataGridViewAOFunctions.CurrentCell.Value != null)
							funTmp.FunctionCode = dataGridViewAOFunctions.CurrentCell.Value.ToString();
						else
							funTmp.FunctionCode = String.Empty;
						//descrizione
						dataGridViewAOFunctions.CurrentCell = dataGridViewAOFunctions[1,i];
						if (dataGridViewAOFunctions.CurrentCell.Value != null)
							funTmp.FunctionDescription = dataGridViewAOFunctions.CurrentCell.Value.ToString();
						else
							funTmp.FunctionDescription = String.Empty;
						//definizione
						dataGridViewAOFunctions.CurrentCell = dataGridViewAOFunctions[2,i];
						if (dataGridViewAOFunctions.CurrentCell.Value != null)
							funTmp.FunctionDefine = dataGridViewAOFunctions.CurrentCell.Value.ToString();
						else
							funTmp.FunctionDefine = String.Empty;

						if (funTmp.FunctionCode != String.Empty && funTmp.FunctionDescription != String.Empty
							 && funTmp.FunctionDefine != String.Empty)
							mcxData.AnalogOutputInstance.AOFunctionList.Add(funTmp);
						else {
							errorField = true;
							break;
						}
					}
					if (!errorField)
						DrawAOFunctionsGrid();
					else {
						mcxData.AnalogOutputInstance.AOFunctionList.Clear();
						mcxData.AnalogOutputInstance.AOFunctionList.AddRange(savedFunctions);
						MessageBox.Show("Errors in datagrid!", "Attention");
					}
					break;
				// On any other tab no list is touched.
				default:
					return;
			}
		}
		#region Copy functions		
		void CopyRows(DataGridView DGV,int sourceRowID, int destinationRowID){
			// Copies every cell by value, including the first column; a source row outside DGV
			// is ignored and the destination row must exist in DGV.
			if (sourceRowID < 0 || sourceRowID >= DGV.RowCount)
				return;
			for (int i = 0; i < DGV.Rows[sourceRowID].Cells.Count; i++)
                DGV.Rows[destinationRowID].Cells[i].Value = DGV.Rows[sourceRowID].Cells[i].Value;
        }
		/// <summary>
		/// Columns 0 and the last column are never written. Example: with five cells and colID 1,
		/// cells 1, 2 and 3 take cell 1's value, while cells 0 and 4 keep theirs.
		/// </summary>
		void CopySelectedColToAllForRow(DataGridView DGV, int colID, int rowID){
			//starting from column 1 to column count-2 (important for app strings)
			for (int i = 1; i < DGV.Rows[rowID].Cells.Count-1; i++)
                DGV.Rows[rowID].Cells[i].Value = DGV.Rows[rowID].Cells[colID].Value;
        }
		/// <summary>
		/// Both ends of the range are inclusive, and every index must exist in the row. Example:
		/// start 3 and end 4 copy colIndex into cells 3 and 4.
		/// </summary>
		void CopySelectedColToFieldsForRow(DataGridView DGV, int colIndex, int rowIndex, 
		                                   int startColIndex, int endColIndex){
			for (int i = startColIndex; i <= endColIndex; i++)
                DGV.Rows[rowIndex].Cells[i].Value = DGV.Rows[rowIndex].Cells[colIndex].Value;
        }
		/// <summary>
		/// Adds one row, then shifts values down from the end to rowIndex, so the new row at
		/// rowIndex starts as a copy of the row above. Example: rows A,B,C with rowIndex 1 become
		/// A,A,B,C. rowIndex must be at least 1, because row rowIndex-1 is read.
		/// </summary>
		void InsertNewRow(DataGridView DGV, int rowIndex){
			DGV.RowCount++;
			for (int i = DGV.RowCount - 1; i >= rowIndex; i--){
				for (int j = 0; j < DGV.Rows[i].Cells.Count; j++)
					DGV.Rows[i].Cells[j].Value = DGV.Rows[i - 1].Cells[j].Value;
			}
		}		
		/// <summary>
		/// Each Find helper returns the index of the first match in its list, or -1 when nothing
		/// matches.
		/// </summary>
		int FindParameterIndex(int id){
			return mcxData.ParamList.FindIndex(delegate(Parameter param){	return (param.ParamID == id); });
		}
		int FindMenuIndex(int id){
			return mcxData.MenuList.FindIndex(delegate(MenuElement menuEl){	return (menuEl.MenuID == id); });
		}
		int FindAlarmIndex(String label){
			return mcxData.AlarmList.FindIndex(delegate(Alarm alarmEl){	return (alarmEl.Label == label); });
		}
		int FindGeneralStringIndex(int id){
			return mcxData.GeneralStringsInstance.AppStringList.FindIndex(delegate(DescriptionStructure strEl){	return (strEl.CodeID == id); });
		}
		/// <summary>
		/// Returns the position just after the last parameter whose ParentID matches, falling back
		/// to a tree search. Example: matches at indices 2 and 5 give 6. When both searches find
		/// nothing, -1+1 gives 0, the start of ParamList.
		/// </summary>
		int CalculateParameterIndex(int parentID){
			int paramIndex = -1;
			paramIndex = mcxData.ParamList.FindLastIndex(delegate(Parameter param) { return (param.ParentID == parentID); });
			//if the node doesn't have parameters look into treeview
			if (paramIndex < 0)
				paramIndex = GetIndexParamFromTreeView(parentID);
			//the position is useful to insert new parameter or (in export) to find the index of the element
			return paramIndex+1;
		}
		/// <summary>
		/// Adds one to the tree-search result, so a failed search (-1) also gives position 0.
		/// </summary>
		int CalculateParameterPosition(int parentID, int targetMenuID, bool insertFlag){
			int paramIndex = -1;
			paramIndex = GetIndexParamFromNodeTreeView(parentID, targetMenuID, insertFlag);
			return paramIndex + 1;
		}
		/// <summary>
		/// Treats any child whose name starts with "KEY_" as a menu sub-node. useMode 0 or 1 picks
		/// the warning shown; other values stay silent. Every child name must have at least four
		/// characters, or Substring throws.
		/// </summary>
		bool IsNodeWithMenuSubNodes(TreeNode tmpNode, int useMode) {
			bool retVal = false;
			//tool to find parameter or menu index for tree nodes
			if (tmpNode.Nodes.Count > 0){
				for (int i = 0; i < tmpNode.Nodes.Count; i++){
					if (tmpNode.Nodes[i].Name.Substring(0, 4) == "KEY_"){
						retVal = true;
						if (useMode == 0)
							MessageBox.Show("Here you can not add a parameter!", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						else if (useMode == 1)
							MessageBox.Show("Here you can not add a menu with subnodes!", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						break;
					}
				}
			}
			return retVal;
		}
		/// <summary>
		/// Same scan as the menu check, but for "PAR_" parameter children and with no message.
		/// </summary>
		bool IsNodeWithParameterSubNodes(TreeNode tmpNode) {
			bool retVal = false;
			//tool to find parameter or menu index for tree nodes
			if (tmpNode.Nodes.Count > 0){
				for (int i = 0; i < tmpNode.Nodes.Count; i++){
					if (tmpNode.Nodes[i].Name.Substring(0, 4) == "PAR_"){
						retVal = true;
						break;
					}
				}
			}
			return retVal;	
		}
		
		/// <summary>
		/// Walks the root's top-level nodes in order and keeps, in paramID, the last parameter ID
		/// seen before the menu whose Tag equals menuID. A node with its own parameters contributes
		/// its last one. A node without parameters is searched recursively, and that search
		/// returning 0 means the menu was found. The result is that parameter's index in ParamList,
		/// or -1 if none was seen.
		/// </summary>
		int GetIndexParamFromTreeView(int menuID){
			int paramIndex = 0;
			int paramID = -1;
			TreeNode oneNode;
			oneNode = treeViewMenu.Nodes[0];
			
			for(int i=0; i < oneNode.Nodes.Count; i++) {
				// Menu nodes must hold an int in Tag for this cast.
				if (oneNode.Nodes[i].Name.Substring(0,4) == "KEY_" && (int)oneNode.Nodes[i].Tag == menuID)
					break;
				int lastParamIDInNode = GetLastParamIDForNode(oneNode.Nodes[i]);
				// Only IDs above 0 are recorded; a node whose last parameter ID is 0 is neither
				// recorded nor searched into.
				if (lastParamIDInNode > 0)
					paramID = lastParamIDInNode;
				if (lastParamIDInNode == -1){
					int retVal = SearchInTreeViewMenu(menuID, oneNode.Nodes[i], ref paramID);
					if (retVal == 0) break;
				}
			}
			
			if (paramID == -1)
				paramIndex = -1;
			else
				paramIndex = FindParameterIndex(paramID); //current parameter index in mcxdata.paramlist
			return paramIndex;
		}
		/// <summary>
		/// Same walk as GetIndexParamFromTreeView, aimed at targetMenuID. With insertFlag set, the
		/// walk stops on reaching the target menu before its contents are counted, which gives the
		/// position before it. Without it, the top level never stops early, and nested levels stop
		/// only after the target's own parameters are included.
		/// </summary>
		int GetIndexParamFromNodeTreeView(int menuID, int targetMenuID, bool insertFlag){
			int paramIndex = 0;
			int paramID = -1;
			TreeNode oneNode;
			int lastParamIDInNode;
			oneNode = treeViewMenu.Nodes[0];
			
			for(int i=0; i < oneNode.Nodes.Count; i++) {
				if (insertFlag && oneNode.Nodes[i].Name.Substring(0,4) == "KEY_" && (int)oneNode.Nodes[i].Tag == targetMenuID)
					break;
				if (insertFlag)
					lastParamIDInNode = GetLastParamIDForNode(oneNode.Nodes[i]);
				else
					lastParamIDInNode = GetLastParamIDForNode(oneNode.Nodes[i]);
				if (lastParamIDInNode > 0)
					paramID = lastParamIDInNode;
				if (lastParamIDInNode == -1){
					int retVal = SearchParamIndexInTreeViewMenu(targetMenuID, oneNode.Nodes[i], ref paramID, insertFlag);
					if (retVal == 0) break;
				}
			}
			
			if (paramID == -1)
				paramIndex = -1;
			else
				paramIndex = FindParameterIndex(paramID);
			return paramIndex;
		}
		/// <summary>
		/// Returns 0 once the target menu is reached, telling every caller up the recursion to
		/// stop, and returns 1 when the subtree is exhausted. paramID carries the last parameter
		/// seen across all levels. Nested menus are matched by the number after "KEY_" in the node
		/// name, not by Tag, so that text must parse as an int.
		/// </summary>
		int SearchParamIndexInTreeViewMenu(int menuID, TreeNode itemNode, ref int paramID, bool insertFlag){
			if (itemNode.Nodes.Count > 0){
				for (int i = 0; i < itemNode.Nodes.Count; i++){
					int lastParamIDInNode;
					if (insertFlag && itemNode.Nodes[i].Name.Substring(0,4) == "KEY_" && Convert.ToInt32(itemNode.Nodes[i].Name.Substring(4)) == menuID)
						return 0;
					if (insertFlag)
						lastParamIDInNode = GetLastParamIDForNode(itemNode.Nodes[i]);
					else
						lastParamIDInNode = GetLastParamIDForNode(itemNode.Nodes[i]);
					if (lastParamIDInNode > 0)
						paramID = lastParamIDInNode;
					if (lastParamIDInNode == -1){
						int retVal = SearchParamIndexInTreeViewMenu(menuID, itemNode.Nodes[i], ref paramID, insertFlag);
						if (retVal == 0)
							return 0;
					}
					// Without insertFlag, the match is tested after the node has been processed,
					// so the target menu's own parameters are already in paramID.
					if (!insertFlag && itemNode.Nodes[i].Name.Substring(0,4) == "KEY_" && Convert.ToInt32(itemNode.Nodes[i].Name.Substring(4)) == menuID)
						return 0;
				}
			}
			return 1;
		}
		/// <summary>
		/// Same 0/1 stop convention as SearchParamIndexInTreeViewMenu, but it matches menus by Tag
		/// and always stops before the target.
		/// </summary>
		int SearchInTreeViewMenu(int menuID, TreeNode itemNode, ref int paramID){
			if (itemNode.Nodes.Count > 0){
				for (int i = 0; i < itemNode.Nodes.Count; i++){
					if (itemNode.Nodes[i].Name.Substring(0,4) == "KEY_" && (int)itemNode.Nodes[i].Tag == menuID)
						return 0;
					int lastParamIDInNode = GetLastParamIDForNode(itemNode.Nodes[i]);
					if (lastParamIDInNode > 0)
						paramID = lastParamIDInNode;
					if (lastParamIDInNode == -1){
						int retVal = SearchInTreeViewMenu(menuID, itemNode.Nodes[i], ref paramID);
						if (retVal == 0)
							return 0;
					}
				}
			}
			return 1;
		}
		/// <summary>
		/// Looks only at direct children and returns the Tag of the last "PAR_" child, or -1 when
		/// there is none.
		/// </summary>
		int GetLastParamIDForNode(TreeNode itemNode){
			int paramID = -1;
			for (int i = 0; i < itemNode.Nodes.Count; i++){
				if (itemNode.Nodes[i].Name.Substring(0,4) == "PAR_")
					paramID = (int)itemNode.Nodes[i].Tag;
			}
			return paramID;
		}
		/// <summary>
		/// Like GetLastParamIDForNode but stops at the first "PAR_" child.
		/// </summary>
		int GetFirstParamIDForNode(TreeNode itemNode){
			int paramID = -1;
			for (int i = 0; i < itemNode.Nodes.Count; i++){
				if (itemNode.Nodes[i].Name.Substring(0,4) == "PAR_"){
					paramID = (int)itemNode.Nodes[i].Tag;
					break;
				}
			}
			return paramID;
		}
		#endregion Copy functions
		#region language
		String GetLanguageCode(int index){
			string langID= String.Empty;
			// index must be within LanguageList, or the indexer throws.
			langID = mcxData.LanguageList[index].Code;
			return langID;
		}
		#endregion language
		#region for parameter
		/// <summary>
		/// Returns a number formatted to the given decimals, or the Label of the parameter whose
		/// VariableName equals the input. It returns "0" for blank input and an empty string when
		/// neither a number nor a known variable matches. Example: "3,5" with decimals 2 becomes
		/// "3.5", parses to 3.5 and is formatted as "3.50". The output's decimal separator follows
		/// the current culture.
		/// </summary>
		String FormatParameterValue(String sInput, byte decimals){
			String sVal = String.Empty;
			String sFormat = String.Empty;
			
			///////from string to double////////
			if (sInput.Trim() == String.Empty)
				return "0";
			//Actually by default you don't need the NumberFormatInfo class.
			//We don't even use NumberStyles.AllowDecimalPoint, but just to be safe
			//instead of decimal you can also decide what depending from language...
			sFormat = "0";
			// Example: decimals 3 builds "0.000"; decimals 0 keeps "0", which rounds to a whole
			// number.
			if (decimals > 0){
				sFormat += ".";
				for (int i=0; i<decimals; i++)
					sFormat += "0";
			}
			NumberStyles styles = NumberStyles.AllowLeadingWhite |
				NumberStyles.AllowTrailingWhite |
					NumberStyles.AllowLeadingSign |
						NumberStyles.AllowTrailingSign |
							NumberStyles.AllowDecimalPoint | 
								NumberStyles.AllowThousands |
									NumberStyles.AllowCurrencySymbol;
			
			// A fixed culture makes '.' the decimal point whatever the machine's regional settings
			// are.
			CultureInfo culture = CultureInfo.CreateSpecificCulture("en-GB");
			// Commas become dots before parsing, so "2,5" reads as 2.5.
			sInput = sInput.Replace(",",".");
			if (Double.TryParse(sInput, styles, culture, out double sValD)) {
				//read MCXProgram to understand offsets values and formats
				sVal = sValD.ToString(sFormat);
				return sVal;
			} else {
				//the value is a variable so we need to return the variable name
				int paramIndex = 0;
				// The lookup uses the input after commas were replaced, so a variable name
				// containing commas would not match.
				paramIndex = mcxData.ParamList.FindIndex(delegate(Parameter param){ return param.VariableName == sInput; });
				if (paramIndex >=0 ) {
					sVal = mcxData.ParamList[paramIndex].Label;
					return sVal;
				} else {
					return sVal;
				}
			}
		}
		#endregion parameters
		#region for directory and files
		/// <summary>
		/// Splits only on the last backslash. Example: "C:\a\b.xml" gives "C:\a". With no
		/// backslash, it falls back to FileInfo.DirectoryName, which resolves a relative name
		/// against the current directory.
		/// </summary>
		String GetDirPathFromFilePath(String filePath){
			String dirPath = String.Empty;
			int separatorPos = filePath.LastIndexOf("\\");
			if (separatorPos < 0){
				FileInfo aFile = new FileInfo(filePath);
				dirPath = aFile.DirectoryName;
				return dirPath;
			} else {
				dirPath = filePath.Substring(0, separatorPos);
				return dirPath;
			}
		}
		String GetFileFromFileDirPath(String filePath){
			String fileName = String.Empty;
			// Mono's paths use '/', so it counts as a separator too; else the whole path came back.
			int separatorPos = filePath.LastIndexOfAny(new char[] { '\\', '/' });
			int lenFilePath = filePath.Length;
			if (separatorPos < 0){
				fileName = filePath;
				return fileName;
			} else {
				// Example: "dir\f.xml" has its separator at 3 and length 9, so Substring(4, 5)
				// gives "f.xml".
				fileName = filePath.Substring(separatorPos+1, lenFilePath-separatorPos-1);	
				return fileName;
			}
		}
		String GetExtFromFileDirPath(String filePath){
			String extFile = String.Empty;
			// Takes the last dot anywhere in the path, so "a.b\c" returns "b\c"; the result has no
			// leading dot.
			int dotPos = filePath.LastIndexOf(".");
			int lenFilePath = filePath.Length;
			if (dotPos < 0){
				extFile = String.Empty;
				return extFile;
			} else {
				extFile = filePath.Substring(dotPos+1, lenFilePath-dotPos-1);	
				return extFile;
			}
		}
		String RemoveExtFromFileDirPath(String filePath){
			String newFilePath = String.Empty;
			// Cuts at the last dot, so "x.tar.gz" gives "x.tar"; a path with no dot comes back
			// unchanged.
			int dotPos = filePath.LastIndexOf(".");
			int lenFilePath = filePath.Length;
			if (dotPos < 0){
				newFilePath = filePath;
				return newFilePath;
			} else {
				newFilePath = filePath.Substring(0, dotPos);
				return newFilePath;
			}
		}
		void KillFile(String filepath){
			FileInfo aFile = new FileInfo(filepath);
			// FileInfo.Delete does not throw when the file is already missing.
			aFile.Delete();
		}
		/// <summary>
		/// Creates the directory only when missing, then reports whether it exists.
		/// </summary>
		bool DirectoryManager(String dirpath){
			DirectoryInfo di = new DirectoryInfo(dirpath);
			if (!di.Exists)
				di.Create();
			return di.Exists;
		}
		bool DirectoryExist(String dirpath){
			DirectoryInfo di = new DirectoryInfo(dirpath);
			return di.Exists;
		}
		#endregion directory and files
		#region Check MCXSHAPE version
		/// <summary>
		/// Packs major.minor.patch into one number, with fields choosing how many parts count.
		/// Example: "1.2.3" gives 10200 with fields 2 and 10203 with fields 3. A string without
		/// exactly three dot-separated parts gives -1, and a non-numeric part makes Convert throw.
		/// Minor and patch values above 99 overlap the next part.
		/// </summary>
		int GetVersionValue(String sVersion, int fields){
			int versionValue = 0;
			string[] versionFields = sVersion.Split(new Char[] {'.'});
			if (versionFields.Length != 3)
				return -1;
			if (fields > 0)
				versionValue = Convert.ToInt32(versionFields[0]) * 10000;
			if (fields > 1)
				versionValue = versionValue + Convert.ToInt32(versionFields[1]) * 100;
			if (fields > 2)
				versionValue = versionValue + Convert.ToInt32(versionFields[2]);
			return versionValue;
		}
		/// <summary>
		/// Compares major and minor only. Example: "1.3.0" gives 10300, above an app at "1.2.9"
		/// (10200), so the result is false. A malformed version or one packing to 0 is accepted.
		/// </summary>
		bool CheckMcxShapeVersion(String McxShapeVersion){
			int McxMinVersion;
			int McxShapeMinVer = GetVersionValue(McxShapeVersion, 2);
			if (McxShapeMinVer <= 0)
				return true;
			McxMinVersion = GetVersionValue(Program.AppVer, 2);
			
			if (McxShapeMinVer > McxMinVersion)
				return false;
			else
				return true;
		}
		#endregion Check MCXSHAPE version
		#region level item menu
		void ActionLanguageMenu(){
			// Settings are saved before the captions are refreshed for m_CurrentLanguage.
			SaveKeyLocalMachine();
			ApplyStringsForLanguage();
		}
		/// <summary>
		/// Writes every setting to SOFTWARE\MCXSHAPE under the current user, creating the key if
		/// needed. The import fields are first refreshed from mcxAppCfg, so the saved values come
		/// from the current configuration. Level and ID are always written as "0" and "999".
		/// </summary>
		void SaveKeyLocalMachine() {
			RegistryKey regKey = null;
			regKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\MCXSHAPE", true);
			if (regKey == null)
				regKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\MCXSHAPE");
			m_CurrentImportType = mcxAppCfg.ApplicationType;
			m_CurrentImportMCX = mcxAppCfg.MCXModel;
			m_CurrentImportExpansion = mcxAppCfg.MCXExpansion;
			regKey.SetValue("Language",m_CurrentLanguage);
			regKey.SetValue("Level","0");
			regKey.SetValue("ID","999");
			regKey.SetValue("ImportType",m_CurrentImportType.ToString());
			regKey.SetValue("ImportMCX",m_CurrentImportMCX);
			regKey.SetValue("ImportExpansion",m_CurrentImportExpansion);
			regKey.SetValue("CompilePath", m_CurrentCompilePath);
			regKey.SetValue("CompileBatchFileName", m_OptionsCompileBatchFileName);
			regKey.SetValue("UserType", m_PermissionsUserCode);
			// Path1 to Path5 come from m_LastFilePathList[0] to [4], so that list needs at least
			// five entries.
			for (int i=0; i<5; i++)
				regKey.SetValue("Path"+(i+1).ToString(),m_LastFilePathList[i]);
			regKey.Close();
		}
		/// <summary>
		/// Reads the settings written by SaveKeyLocalMachine, with defaults for missing values.
		/// When the key is absent, only the language is set, to English; the other fields keep
		/// their current values.
		/// </summary>
		void ReadKeyLocalMachine() {
			RegistryKey regKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\MCXSHAPE");
			if (regKey != null) {
				m_CurrentLanguage = (String)regKey.GetValue("Language","English");
				// ImportType is stored as text, so a non-numeric value makes Convert.ToByte throw.
				m_CurrentImportType = Convert.ToByte((String)regKey.GetValue("ImportType","0"));
				m_CurrentImportMCX = (String)regKey.GetValue("ImportMCX","MCX20");
				m_CurrentImportExpansion = (String)regKey.GetValue("ImportExpansion","NO");
				m_CurrentCompilePath = (String)regKey.GetValue("CompilePath","");
				m_OptionsCompileBatchFileName = (String)regKey.GetValue("CompileBatchFileName","compile.bat");
				if (m_OptionsCompileBatchFileName == String.Empty)
					m_OptionsCompileBatchFileName = "compile.bat";
				// Any value other than the three known user codes, blank included, falls back to
				// "CUSTOMER_A".
				m_PermissionsUserCode = ((String)regKey.GetValue("UserType","")).Trim();
				if (m_PermissionsUserCode == null || m_PermissionsUserCode == String.Empty || 
				    	(m_PermissionsUserCode != "CUSTOMER_A" &&  m_PermissionsUserCode != "EXPERT_W" && 
				    		m_PermissionsUserCode != "EXPERT_MAX"))
					m_PermissionsUserCode = "CUSTOMER_A";
				// Paths are passed from Path5 down to Path1, so Path1 is handed over last.
				AddToLastFilePathList((String)regKey.GetValue("Path5",""));
				AddToLastFilePathList((String)regKey.GetValue("Path4",""));
				AddToLastFilePathList((String)regKey.GetValue("Path3",""));
				AddToLastFilePathList((String)regKey.GetValue("Path2",""));
				AddToLastFilePathList((String)regKey.GetValue("Path1",""));
				regKey.Close();
			} else {
				m_CurrentLanguage = "English";
			}
		}
		void ReadMyResource(){
			// Opens a resource file named "ResourceSet", resolved against the current directory,
			// and shows each entry in its own message box.
			ResourceReader myReader = new ResourceReader("ResourceSet");
			IDictionaryEnumerator myEnumerator = myReader.GetEnumerator();
			while (myEnumerator.MoveNext ()) {
				MessageBox.Show(myEnumerator.Key + " - " + myEnumerator.Value);
			}
			myReader.Close();
		}
		//here we can modify strings for different languages
		void ApplyStringsForLanguage(){
			// Only English, Italian and Russian are handled; any other language leaves the
			// captions unchanged.
			if (m_CurrentLanguage == "English") {
				this.Text = "MCX Shape  -  Filename: "+m_CurrentXmlFile;
				groupBoxApp.Text = "Application Data";
			} else if (m_CurrentLanguage == "Italian") {
				this.Text = "MCX Shape - Nome del file: "+m_CurrentXmlFile;
				groupBoxApp.Text = "Dati dell'Applicativo";
			} else if (m_CurrentLanguage == "Russian") {
				this.Text = "MCX Shape - Параметры: "+m_CurrentXmlFile;
				groupBoxApp.Text = "Параметры";
			}
		}
		#endregion level item menu
		#region Strings Menu
		///////////////   menu app strings	//////////////////
		void toolStripMenuStringsAdd_Click(object sender, System.EventArgs e)
		{
			// Appends an empty row at the end.
			dataGridViewAppStrings.RowCount = dataGridViewAppStrings.RowCount + 1;
		}
		void toolStripMenuStringsCopy_Click(object sender, System.EventArgs e)
		{
			if (dataGridViewAppStrings.CurrentCell == null)
				return;
			// Shares p_RowToCopy with the function grids and the alarms grid.
			p_RowToCopy = dataGridViewAppStrings.CurrentCell.RowIndex;
		}
		void toolStripMenuStringsPaste_Click(object sender, System.EventArgs e)
		{
			if (dataGridViewAppStrings.CurrentCell == null)
				return;
			p_RowToPaste = dataGridViewAppStrings.CurrentCell.RowIndex;
			CopyRows(dataGridViewAppStrings, p_RowToCopy, p_RowToPaste);
		}
		void toolStripMenuStringsRemove_Click(object sender, System.EventArgs e)
		{
			if (dataGridViewAppStrings.CurrentCell == null)
				return;
			// Asks before removing; only a No answer cancels.
			DialogResult answerMsg = MessageBox.Show("Do you want to remove the selected row?", "MCXShape", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (answerMsg == DialogResult.No)
				return;
			dataGridViewAppStrings.Rows.RemoveAt(dataGridViewAppStrings.CurrentCell.RowIndex);
		}
		void toolStripMenuCopyFirstElement_Click(object sender, System.EventArgs e)
		{
			if (dataGridViewAppStrings.CurrentCell == null)
				return;
			// Also sets p_RowToCopy, so a later paste uses this row.
			p_RowToCopy = dataGridViewAppStrings.CurrentCell.RowIndex;
			// Copies column 1 across the row from column 1 up to the second-to-last column.
			CopySelectedColToAllForRow(dataGridViewAppStrings, 1, p_RowToCopy);
		}
		#endregion Strings Menu
		#region Alarms Menu
		//////menu alarms/////
		void toolStripMenuAlarmsAdd_Click(object sender, System.EventArgs e)
		{
			// Appends an empty row at the end.
			dataGridViewAlarms.RowCount = dataGridViewAlarms.RowCount + 1;
		}
		void toolStripMenuAlarmsInsert_Click(object sender, System.EventArgs e)
		{
			if (dataGridViewAlarms.CurrentCell == null)
				return;
			int currentRow = dataGridViewAlarms.CurrentCell.RowIndex;
			// Row 0 is refused because InsertNewRow copies from the row above.
			if (currentRow <= 0)
				return;
			InsertNewRow(dataGridViewAlarms, currentRow);
		}
		void toolStripMenuAlarmsCopy_Click(object sender, System.EventArgs e)
		{
			if (dataGridViewAlarms.CurrentCell == null)
				return;
			p_RowToCopy = dataGridViewAlarms.CurrentCell.RowIndex;
		}
		void toolStripMenuAlarmsPaste_Click(object sender, System.EventArgs e)
		{
			if (dataGridViewAlarms.CurrentCell == null)
				return;
			p_RowToPaste = dataGridViewAlarms.CurrentCell.RowIndex;
			// Uses the index from the last copy on any grid; CopyRows ignores it when it lies
			// outside the alarms rows.
			CopyRows(dataGridViewAlarms, p_RowToCopy, p_RowToPaste);
		}		
		void toolStripMenuAlarmsRemove_Click(object sender, System.EventArgs e)
		{
			if (dataGridViewAlarms.CurrentCell == null)
				return;
			// Asks before removing; only a No answer cancels.
			DialogResult answerMsg = MessageBox.Show("Do you want to remove the selected row?", "MCXShape", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (answerMsg == DialogResult.No)
				return;
			dataGridViewAlarms.Rows.RemoveAt(dataGridViewAlarms.CurrentCell.RowIndex);
		}
		void toolStripMenuAlarmsCopyDesc_Click(object sender, System.EventArgs e)
		{
			if (dataGridViewAlarms.CurrentCell == null)
				return;
			p_RowToCopy = dataGridViewAlarms.CurrentCell.RowIndex;
			// Fills one column per language, starting at m_AlarmFirstLanguageCol. Example: first
			// column 3 with two languages fills columns 3 and 4. With no languages the range is
			// empty and nothing changes.
			CopySelectedColToFieldsForRow(dataGridViewAlarms, 1, p_RowToCopy, 
			                              m_AlarmFirstLanguageCol, m_AlarmFirstLanguageCol+mcxData.LanguageList.Count-1);
		}
		#endregion Alarms Manu
	}
}
