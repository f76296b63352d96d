/*
 * Runs the main window's menu, tree and dialog handlers by name and checks the in-memory project,
 * the saved file, the recent-file list and the registry settings. The constructor writes the
 * sample project to Test.mcxs in a fresh folder, and most tests open it before acting. Click goes
 * through Answering, so each dialog a handler opens is answered or accepted, and its text is
 * returned for assertions on messages. TypeDescription writes straight into a parameter cell and
 * Description reads the data back, so together they check that tree commands carry pending grid
 * edits into the project.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MCXShape;
using Xunit;

namespace MCXShape.Tests
{
    /// <summary>
    /// The main window's jobs, run through the handlers its menus and buttons call.
    /// </summary>
    public class WindowTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder, and the save-as and merge tests write more files
        /// into it.
        /// </summary>
        readonly string folder = SampleProject.NewFolder();
        readonly string project;
        readonly MainWindow window = new MainWindow();

        /// <summary>
        /// Writes the unchanged sample before any test body runs. A test that needs other content
        /// overwrites this file before loading it.
        /// </summary>
        public WindowTests()
        {
            project = Path.Combine(folder, "Test.mcxs");
            SampleProject.Save(SampleProject.Build(), project);
        }

        public void Dispose()
        {
            window.Dispose();
        }

        /// <summary>
        /// Calls the named handler with a null sender and empty event args, as a menu click would.
        /// It returns one title-and-texts line for each dialog shown, which tests search for
        /// expected messages.
        /// </summary>
        List<string> Click(string handler, Action<Form> answer = null)
        {
            return window.Answering(() => window.Call(handler, null, EventArgs.Empty), answer);
        }

        T Control<T>(string name)
        {
            return (T)window.Field(name);
        }

        /// <summary>
        /// Sets the Text of a dialog's private control, found by field name among instance
        /// non-public fields.
        /// </summary>
        static void Type(Form dialog, string field, string text)
        {
            ((Control)dialog.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = text;
        }

        void Select(string nodeName)
        {
            TreeView tree = Control<TreeView>("treeViewMenu");
            // Node names are keys such as KEY_1 for a menu and PAR_2 for a parameter. Find
            // searches every level, and Single requires exactly one match.
            tree.SelectedNode = tree.Nodes.Find(nodeName, true).Single();
        }

        // A description typed into the parameter grid, which a tree command must not lose.
        void TypeDescription(int paramID, string text)
        {
            DataGridView grid = Control<DataGridView>("dataGridViewParam");
            // The row is found by its Tag holding the parameter ID, not by position, so reordering
            // does not change which parameter is edited. The value goes straight into column 1
            // with no edit session, so the test shows whether a later command reads the grid back
            // into the data.
            grid[1, grid.Rows.Cast<DataGridViewRow>().First(r => (int)r.Tag == paramID).Index].Value = text;
        }

        string Description(int paramID)
        {
            // Reads the in-memory project, so it shows what a command kept before any save.
            return window.Data.ParamList.Single(p => p.ParamID == paramID).Description;
        }

        [Fact]
        public void StartOpensANewProjectAtLevelZeroOrTheFileGiven()
        {
            // A fresh window starts with one menu at permission level 0, and at that level New
            // project and Merge are disabled.
            Assert.Single(window.Data.MenuList);
            Assert.Equal(0, (int)window.Field("m_PermissionLevel"));
            Assert.False(Control<ToolStripMenuItem>("newProjectToolStripMenuItem").Enabled);
            Assert.False(Control<ToolStripMenuItem>("mergeToolStripMenuItem").Enabled);

            // The load handler opens a file given as the first command-line argument.
            window.Form.args = new string[] { project };
            window.Call("frmOne_Load", window.Form, EventArgs.Empty);
            Assert.Equal("TestApp", window.Data.AppName);
            // The sample has two parameters, P01 and St1, so 3 here means two menus: 2 + 2 - 1.
            Assert.Equal(3, window.Data.MenuList.Count + window.Data.ParamList.Count - 1);
            Assert.Contains("Test.mcxs", window.Form.Text);
        }

        [Fact]
        public void SaveAsOpenAndRecentFiles()
        {
            window.Form.LoadProjectFile(project);
            string copy = Path.Combine(folder, "Copy.mcxs");
            Control<TextBox>("textBoxAppDescription").Text = "Saved copy";
            // Choosing types the copy's path into the save dialog, and the changed description
            // must reach the new file.
            Click("saveAsToolStripMenuItem_Click", MainWindow.Choosing(copy));
            Assert.Equal("Saved copy", SampleProject.Load(copy).AppDescription);

            // Opening the copy and then the original puts both on the recent list, the last one
            // opened first.
            Click("openToolStripMenuItem_Click", MainWindow.Choosing(copy));
            Click("openToolStripMenuItem_Click", MainWindow.Choosing(project));
            Assert.Equal("Test application", window.Data.AppDescription);
            Control<TextBox>("textBoxAppDescription").Text = "Saved again";
            Click("saveToolStripMenuItem_Click");
            Assert.Equal("Saved again", SampleProject.Load(project).AppDescription);

            List<string> recent = (List<string>)window.Field("m_LastFilePathList");
            // Recent paths are kept newest first: the project, then the copy.
            Assert.Equal(new string[] { project, copy }, recent.Take(2).ToArray());
            // Opening the second recent entry loads the copy and moves it to the top, so the first
            // recent item shows its path.
            Click("toolStripMenuItemPath2_Click");
            Assert.Equal("Saved copy", window.Data.AppDescription);
            Assert.Equal(copy, Control<ToolStripMenuItem>("toolStripMenuItemPath1").Text);
        }

        [Fact]
        public void MenuTreeAddsEditsAndRemovesMenusAndParameters()
        {
            window.Form.LoadProjectFile(project);
            Select("KEY_1");
            // Only a submenu can be added under KEY_1, so the refusal comes back among the dialog
            // texts.
            List<string> refused = Click("toolStripMenuItemAddMenu_Click");
            Assert.Contains(refused, t => t.Contains("only a submenu"));

            // The new submenu takes the selected menu as parent and gets one description for each
            // project language.
            Click("toolStripMenuItemAddSubMenu_Click", d => Type(d, "textBoxLabel", "ALR"));
            MenuElement added = window.Data.MenuList.Single(m => m.Label == "ALR");
            Assert.Equal(1, added.ParentID);
            Assert.Equal(window.Data.LanguageList.Count, added.LanguageDescriptionList.Count);

            Select("KEY_" + added.MenuID);
            Click("toolStripMenuItemEditMenu_Click", d => Type(d, "textBoxLabel", "ALM"));
            Assert.Equal("ALM", added.Label);

            // Adding a parameter changes the tree, and the description typed for parameter 1
            // beforehand must still be in the data afterwards.
            TypeDescription(1, "Typed before add");
            Click("toolStripMenuItemAddParam_Click", d => { Type(d, "textBoxLabel", "P09"); Type(d, "textBoxDescription", "New one"); });
            Parameter param = window.Data.ParamList.Single(p => p.Label == "P09");
            Assert.Equal(added.MenuID, param.ParentID);
            Assert.Equal("Typed before add", Description(1));

            Select("KEY_" + added.MenuID);
            // A menu that still holds a parameter is refused removal.
            Assert.Contains(Click("toolStripMenuItemRemove_Click"), t => t.Contains("can not remove"));
            Select("PAR_" + param.ParamID);
            TypeDescription(2, "Typed before remove");
            // Removal asks for confirmation, and Pressing answers Yes; Answering alone would press
            // the accept button or close with OK.
            Click("toolStripMenuItemRemove_Click", MainWindow.Pressing("Yes"));
            Assert.DoesNotContain(window.Data.ParamList, p => p.Label == "P09");
            Assert.Equal("Typed before remove", Description(2));
            Select("KEY_" + added.MenuID);
            // Once it is empty, the menu can be removed.
            Click("toolStripMenuItemRemove_Click", MainWindow.Pressing("Yes"));
            Assert.DoesNotContain(window.Data.MenuList, m => m.MenuID == added.MenuID);

            // The first handler expands nodes below the root, and the second collapses the root
            // again.
            Click("toolStripMenuItemEspandi_Click");
            Assert.True(Control<TreeView>("treeViewMenu").Nodes[0].Nodes[0].IsExpanded);
            Click("toolStripMenuItemComprimi_Click");
            Assert.False(Control<TreeView>("treeViewMenu").Nodes[0].IsExpanded);
        }

        [Fact]
        public void ParameterDroppedOnAnotherLandsRightAfterIt()
        {
            window.Form.LoadProjectFile(project);
            TreeView tree = Control<TreeView>("treeViewMenu");
            // Nodes get real bounds only when they are shown, so the whole tree is expanded before
            // PAR_2 is measured.
            tree.ExpandAll();
            Rectangle target = tree.Nodes.Find("PAR_2", true).Single().Bounds;
            // DragEventArgs carries screen coordinates, so a point two pixels inside PAR_2 is
            // converted from tree coordinates.
            Point at = tree.PointToScreen(new Point(target.X + 2, target.Y + 2));
            DataObject dragged = new DataObject(tree.Nodes.Find("PAR_1", true).Single());
            TypeDescription(1, "Typed before drop");
            // St1 (ID 1) dropped on P01 (ID 2) lands right after it, which turns the order St1,
            // P01 into P01, St1.
            window.Call("treeViewMenu_DragDrop", tree, new DragEventArgs(dragged, 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move));
            Assert.Equal(new string[] { "P01", "St1" }, window.Data.ParamList.Select(p => p.Label).ToArray());
            Assert.Equal("Typed before drop", Description(1));
        }

        [Fact]
        public void SortPutsTheParametersInMenuTreeOrder()
        {
            MCXShapeData data = SampleProject.Build();
            // A third menu under menu 1; St1, first in the list, is moved into it, so tree order
            // now puts P01 first.
            data.MenuList.Add(new MenuElement { MenuID = 3, ParentID = 1, Label = "PMP", Description = "Pump", Enabled = true, Dependence = "", LanguageDescriptionList = data.MenuList[1].LanguageDescriptionList });
            data.ParamList[0].ParentID = 3;
            SampleProject.Save(data, project);
            window.Form.LoadProjectFile(project);

            TypeDescription(1, "Typed before sort");
            // Sort asks for confirmation and writes the project. The reload then shows the
            // description typed for St1, which now sits at index 1.
            Click("toolStripMenuItemSortParam_Click", MainWindow.Pressing("Yes"));
            Assert.Equal(new string[] { "P01", "St1" }, window.Data.ParamList.Select(p => p.Label).ToArray());
            Assert.Equal("Typed before sort", SampleProject.Load(project).ParamList[1].Description);
        }

        [Fact]
        public void ParameterGridSearchesAndSelectsForTheGateway()
        {
            window.Form.LoadProjectFile(project);
            DataGridView grid = Control<DataGridView>("dataGridViewParam");
            grid[3, 2].Value = "300"; // P01's Max, typed before the search
            Control<ToolStripTextBox>("toolStripTextBoxParamLabel").Text = "p01";
            // The search ignores case: p01 selects the parameter with ID 2 and turns its row 2
            // Khaki.
            Click("toolStripMenuItemApplySearch_Click");
            Assert.Equal(2, (int)window.Field("m_SelectedParamID"));
            Assert.Equal(Color.Khaki, grid.Rows[2].DefaultCellStyle.BackColor);
            // Cancelling clears the selected ID, the search box and the highlight, but keeps the
            // value typed into the row, and a save stores it.
            Click("toolStripMenuItemCancelSearch_Click");
            Assert.Equal(0, (int)window.Field("m_SelectedParamID"));
            Assert.Equal("", Control<ToolStripTextBox>("toolStripTextBoxParamLabel").Text);
            Assert.NotEqual(Color.Khaki, grid.Rows[2].DefaultCellStyle.BackColor);
            Assert.Equal("300", grid[3, 2].Value);
            Click("saveToolStripMenuItem_Click");
            Assert.Equal("300", SampleProject.Load(project).ParamList[1].Max);

            Control<ToolStripTextBox>("toolStripTextBoxParamLabel").Text = "ZZZ";
            // An unknown label brings a Label not found message.
            Assert.Contains(Click("toolStripMenuItemApplySearch_Click"), t => t.Contains("Label not found"));

            // Clears, then sets, the gateway selection flag on every parameter.
            Click("toolStripMenuItemUnselectAllParam_Click");
            Assert.All(window.Data.ParamList, p => Assert.False(p.GatewaySelected));
            Click("toolStripMenuItemSelectAllParam_Click");
            Assert.All(window.Data.ParamList, p => Assert.True(p.GatewaySelected));
        }

        [Fact]
        public void StatusVariablesAreAddedToGroupsAndRemoved()
        {
            window.Form.LoadProjectFile(project);
            DataGridView grid = Control<DataGridView>("dataGridViewStatusVar");
            // The last row is made current before the add and remove commands run.
            grid.CurrentCell = grid[0, grid.RowCount - 1];
            // The sample has one variable, so adding gives 2. Adding to a new group then makes a
            // second group and a third variable.
            Click("toolStripMenuItemStatusVarAdd_Click");
            Assert.Equal(2, window.Data.StatusVarList.Count);
            Click("toolStripMenuItemStatusVarAddToNewGroup_Click");
            Assert.Equal(2, window.Data.StatusVarGroupList.Count);
            Assert.Equal(3, window.Data.StatusVarList.Count);

            Click("toolStripMenuItemUnselectAllVar_Click");
            Assert.All(window.Data.StatusVarList, p => Assert.False(p.GatewaySelected));

            grid.CurrentCell = grid[0, grid.RowCount - 1];
            // Removing the last row after Yes brings the count back to 2.
            Click("toolStripMenuItemStatusVarRemove_Click", MainWindow.Pressing("Yes"));
            Assert.Equal(2, window.Data.StatusVarList.Count);
        }

        [Fact]
        public void ToolsDialogsKeepTheirSettings()
        {
            window.Form.LoadProjectFile(project);
            // The file name typed into the options dialog is kept in the window's field, and the
            // permission level stays 0.
            Click("optionsToolStripMenuItem_Click", d => Type(d, "textBoxCompileBatchFileName", "build.bat"));
            Assert.Equal("build.bat", window.Field("m_OptionsCompileBatchFileName"));
            Assert.Equal(0, (int)window.Field("m_PermissionLevel"));

            // The path from the project options dialog goes into the project data.
            Click("ProjectOptionsToolStripMenuItem_Click", d => Type(d, "textBoxMyKFilesPath", "0:/Other"));
            Assert.Equal("0:/Other", window.Data.MyKFilesPath);

            // Checking the NetBiter box in the gateway dialog turns on NetBiter file saving in the
            // data.
            Click("GatewayConfigtoolStripMenuItem_Click", d => ((CheckBox)d.GetType().GetField("checkBoxNetBiter", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(d)).Checked = true);
            Assert.True(window.Data.GatewayData.EnableNetBiterFileSaving);

            // The information dialog shows the program version.
            Assert.Contains(Click("MenuItemInformation_Click"), t => t.Contains(Program.AppVer));
        }
    
        [Fact]
        public void MergeCarriesTheOlderProjectsValuesOverAndWritesItsLog()
        {
            // An older project that differs from the sample only in the first parameter's label
            // and default.
            MCXShapeData older = SampleProject.Build();
            older.ParamList[0].Label = "OLD";
            older.ParamList[0].DefaultValue = "7.0";
            string olderPath = Path.Combine(folder, "Older.mcxs");
            SampleProject.Save(older, olderPath);
            window.Form.LoadProjectFile(project);

            // The menu item is off at level 0; the code behind it runs here.
            List<string> shown = window.Answering(() => window.Call("MergeXmlFile"), d =>
            {
                // Only the merge dialog is filled in, with the older file's path and
                // checkBoxLabels set. Any other dialog is accepted as it is.
                if (d is frmMerge)
                {
                    Type(d, "textBoxFileName", olderPath);
                    ((CheckBox)d.GetType().GetField("checkBoxLabels", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(d)).Checked = true;
                }
            });
            Assert.Equal("OLD", window.Data.ParamList[0].Label);
            Assert.Equal("7.0", window.Data.ParamList[0].DefaultValue);
            // The log is found by its content among all files in the folder.
            Assert.Contains(Directory.GetFiles(folder), f => File.ReadAllText(f).Contains("The value of the following parameters are changed"));
            Assert.Contains(shown, t => t.Contains("notepad"));
            // The merged values are saved into the project file.
            Assert.Equal("OLD", SampleProject.Load(project).ParamList[0].Label);

            // A file with the project's root but content that can't be read is refused.
            File.WriteAllText(olderPath, "<MCXShapeData><BaseParamIndex>x</BaseParamIndex></MCXShapeData>");
            // The older file now holds malformed content under the right root.
            shown = window.Answering(() => window.Call("MergeXmlFile"), d => { if (d is frmMerge) Type(d, "textBoxFileName", olderPath); });
            Assert.Contains(shown, t => t.Contains("not compatible"));

            // A readable file whose AppName differs from the project's is refused with its own
            // message.
            older.AppName = "Other";
            SampleProject.Save(older, olderPath);
            shown = window.Answering(() => window.Call("MergeXmlFile"), d => { if (d is frmMerge) Type(d, "textBoxFileName", olderPath); });
            Assert.Contains(shown, t => t.Contains("not compatible with the source file"));
        }

        [Fact]
        public void ClosingAsksToSaveAChangedProjectAndKeepsTheSettings()
        {
            // Opening through the dialog sets the path that the closing save writes to, and the
            // first recent path.
            Click("openToolStripMenuItem_Click", MainWindow.Choosing(project));
            Click("optionsToolStripMenuItem_Click", d => Type(d, "textBoxCompileBatchFileName", "compile.bat"));
            Control<TextBox>("textBoxAppDescription").Text = "Changed";
            try
            {
                // UserClosing with Cancel false, as when the user closes the window.
                FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                // Answering Yes to the save question makes the closing handler save the changed
                // description before the settings are checked.
                List<string> shown = window.Answering(() => window.Call("frmOne_FormClosing", window.Form, closing), MainWindow.Pressing("Yes"));
                Assert.Contains(shown, t => t.Contains("Do you want to save before exiting?"));
                Assert.Equal("Changed", SampleProject.Load(project).AppDescription);
                // The settings are read back from HKCU\SOFTWARE\MCXSHAPE: the recent path, the
                // compile batch file and an empty user type. The cleanup below passes false, so it
                // does not throw when the key is missing.
                using (Microsoft.Win32.RegistryKey settings = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\MCXSHAPE"))
                {
                    Assert.Equal(project, settings.GetValue("Path1"));
                    Assert.Equal("compile.bat", settings.GetValue("CompileBatchFileName"));
                    Assert.Equal("", settings.GetValue("UserType"));
                }
            }
            finally
            {
                // The next windows must start as a fresh install does, with no settings at all.
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree("SOFTWARE\\MCXSHAPE", false);
            }
        }
    }
}
