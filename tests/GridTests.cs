/*
 * Drives the main window's data grids through cell edits, menu handlers and dialog answers, then
 * checks the project file that a save writes. Every test calls Open first. Open builds the sample
 * project, lets the test alter it, writes it to a fresh folder, points the window at the folder
 * holding Devices.ini and loads the file. Type fills cells and commits each edit so the window's
 * grid handlers run, while Row and Click run row commands whose dialogs Answering closes. Saved
 * saves through the menu and reads the file back, so each assertion sees what reached disk.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MCXShape.Tests
{
    // The main window's grids, typed in as a user does, checked in the saved project.
    public class GridTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder from SampleProject.NewFolder, so one test's saved
        /// Grid.mcxs does not meet another's.
        /// </summary>
        readonly string project = Path.Combine(SampleProject.NewFolder(), "Grid.mcxs");
        /// <summary>
        /// A new window for each test, released in Dispose.
        /// </summary>
        readonly MainWindow window = new MainWindow();

        public void Dispose() => window.Dispose();

        /// <summary>
        /// The change runs on the built data before it is saved, so the window loads it as if it
        /// had always been in the file. The working folder is set before the device settings are
        /// read, and both happen before the project is loaded.
        /// </summary>
        void Open(Action<MCXShapeData> change = null)
        {
            MCXShapeData data = SampleProject.Build();
            change?.Invoke(data);
            SampleProject.Save(data, project);
            // Devices.ini beside MCXShape.exe, not beside the test host
            window.SetField("m_CurrentWorkDirectory", BatchTests.TestFolder());
            window.Call("ReadDeviceSettingsFromIni");
            window.Form.LoadProjectFile(project);
        }

        MCXShapeData Saved()
        {
            // Saves through the menu handler, with Answering accepting any dialog it opens. It
            // then reads the file back, so assertions check what is on disk rather than the
            // window's data.
            window.Answering(() => window.Call("saveToolStripMenuItem_Click", null, EventArgs.Empty));
            return SampleProject.Load(project);
        }

        // "AlarmsCopy": toolStripMenuAlarmsCopy_Click
        void Click(string item, Action<Form> answer = null) =>
            window.Answering(() => window.Call("toolStripMenu" + item + "_Click", null, EventArgs.Empty), answer);

        /// <summary>
        /// Reads a private field of the window by name and casts it to the control or list type the
        /// test expects.
        /// </summary>
        T C<T>(string name) => (T)window.Field(name);

        /// <summary>
        /// Selector for the text of one language entry, used to compare whole description lists.
        /// </summary>
        static string Text(LanguageDescription l) => l.Description;

        // The cell goes into edit mode, takes the text or item, and the edit is committed.
        static void Type(DataGridView grid, int col, int row, string value)
        {
            // BeginEdit acts on the current cell, so the cell is made current first.
            grid.CurrentCell = grid[col, row];
            // Passing true selects the cell's contents, so the new text replaces them instead of
            // being added to them.
            grid.BeginEdit(true);
            // A combo cell takes an item, so value must match one of its items exactly; any other
            // cell takes the text.
            if (grid.EditingControl is ComboBox combo) combo.SelectedItem = value;
            else grid.EditingControl.Text = value;
            // EndEdit commits the value, so the window sees it as it would after a real edit.
            grid.EndEdit();
        }

        void Row(DataGridView grid, int row, string handler, Action<Form> answer = null)
        {
            // Row commands act on the current row, so a cell in column 0 of that row is made
            // current before the click.
            grid.CurrentCell = grid[0, row];
            Click(handler, answer);
        }

        [Fact]
        public void ParameterCellsAndComboCellsReachTheProject()
        {
            // The second parameter gets a list of two texts and a default of 1, so its values cell
            // is later edited through the combo.
            Open(d => { d.ParamList[1].DefaultValue = "1"; d.ParamList[1].TextValues = d.ParamList[1].LanguageTextValueList[0].Description = "Off;On"; });
            var grid = C<DataGridView>("dataGridViewParam");
            // Row 1 is the first parameter, and column 1 its description, which the save shows as
            // the first language entry.
            Type(grid, 1, 1, "Room set");
            Assert.Equal(1, grid.CurrentCell.ColumnIndex); // the copy to the language column leaves the user's cell current
            // Column 6 of row 1 is the first parameter's Decimals, and column 2 of row 2 is the
            // second parameter's Min.
            Type(grid, 6, 1, "2");
            Type(grid, 2, 2, "5");

            IntPtr shown = grid.Handle; // lays the cells out
            grid.CurrentCell = grid[0, 2];
            // Clicking the values column of row 2 places comboBoxParam over that cell. The left
            // edge of column 4 is the sum of the widths of columns 0 to 3, and the combo's left
            // must fall inside column 4's span.
            window.Call("dataGridViewParam_CellClick", grid, new DataGridViewCellEventArgs(4, 2));
            ComboBox values = C<ComboBox>("comboBoxParam");
            int left = Enumerable.Range(0, 4).Sum(c => grid.Columns[c].Width);
            Assert.InRange(values.Left - grid.Left, left, left + grid.Columns[4].Width);
            // Index 0 is the first of the texts Off;On, so the default stored becomes 0 in place
            // of the 1 set in Open.
            values.SelectedIndex = 0;

            var saved = Saved();
            // The first language takes the typed text and the second keeps its sample text.
            Assert.Equal(new[] { "Room set", "Room setpoint IT" }, saved.ParamList[0].LanguageDescriptionList.Select(Text));
            Assert.Equal(2, saved.ParamList[0].Decimals);
            // Min 5 typed in row 2 and default 0 from the combo are joined as 5/0.
            Assert.Equal("5/0", saved.ParamList[1].Min + "/" + saved.ParamList[1].DefaultValue);
        }

        [Fact]
        public void AlarmRowsAreAddedCopiedInsertedAndRemoved()
        {
            Open();
            var grid = C<DataGridView>("dataGridViewAlarms");
            // Appends a row after the sample's two alarms, so row 2 is the new one.
            Click("AlarmsAdd");
            // Row 1 is copied and then pasted onto the added row 2.
            Row(grid, 1, "AlarmsCopy");
            Row(grid, 2, "AlarmsPaste");
            Type(grid, 0, 2, "A03");
            Type(grid, 1, 2, "Pump stop");
            // Copies the description into the other languages, so both entries end as Pump stop.
            Click("AlarmsCopyDesc");
            // A row inserted at row 1 is then removed after Yes, which leaves three alarms
            // labelled A01, A02 and A03.
            Row(grid, 1, "AlarmsInsert");
            Click("AlarmsRemove", MainWindow.Pressing("Yes"));

            var saved = Saved();
            Assert.Equal(new[] { "A01", "A02", "A03" }, saved.AlarmList.Select(a => a.Label));
            var added = saved.AlarmList[2];
            Assert.Equal(new[] { "Pump stop", "Pump stop" }, added.LanguageDescriptionList.Select(Text));
            // Checks the third alarm's variable name and Modbus index, which neither typed cell
            // set.
            Assert.Equal("AL_Pump 12291", added.VariableName + " " + added.ModbusIndex);
        }

        [Fact]
        public void StringRowsAreAddedCopiedAndRemoved()
        {
            Open();
            var grid = C<DataGridView>("dataGridViewAppStrings");
            Click("StringsAdd");
            // Row 0 is copied and pasted onto the added row 1.
            Row(grid, 0, "StringsCopy");
            Row(grid, 1, "StringsPaste");
            Type(grid, 0, 1, "2");
            Type(grid, 1, 1, "Bye");
            // Typing in column 1 also fills column 2, the first language, while column 3 keeps the
            // second language's text.
            Assert.Equal(new[] { "Bye", "Hello IT" }, new[] { grid[2, 1].Value, grid[3, 1].Value });
            // Copies the first language's text to the others, which gives two Bye entries in the
            // saved file.
            Click("CopyFirstElement");
            // A third row is added and removed again after Yes, so the saved codes stay 1 and 2.
            Click("StringsAdd");
            Row(grid, 2, "StringsRemove", MainWindow.Pressing("Yes"));

            var saved = Saved().GeneralStringsInstance.AppStringList;
            Assert.Equal(new[] { 1, 2 }, saved.Select(s => s.CodeID));
            Assert.Equal(new[] { "Bye", "Bye" }, saved[1].LanguageDescriptionList.Select(Text));
        }

        [Fact]
        public void IOConfigFollowsModelExpansionAndFunctionRows()
        {
            // Two output types are added to the project so the output type combo offers PPM and
            // PWM.
            Open(d => d.AvailableAOTypeList.AddRange(new[] { new AvailableAOType { TypeCode = "PPM" }, new AvailableAOType { TypeCode = "PWM" } }));
            // Output 1 takes BIOS code 4 (AO_PWM) only, as an "AO1Type=4" line in Devices.ini sets it.
            C<List<DeviceSettings>>("m_DeviceSettingList").Single(s => s.Code == "MCX06C").AOAvailableTypeList[0] = "4";
            var outputs = C<DataGridView>("dataGridViewAOConfig");
            // PWM is allowed for output 1 and keeps its colour, while PPM is not allowed and turns
            // the cell red.
            Type(outputs, 1, 0, "PWM");
            Assert.NotEqual(Color.Red, outputs[1, 0].Style.BackColor);
            Type(outputs, 1, 0, "PPM");
            Assert.Equal(Color.Red, outputs[1, 0].Style.BackColor);

            var config = C<DataGridView>("dataGridViewAIConfig");
            // Column 3 of the second input is its minimum, which the save shows as 5.
            Type(config, 3, 1, "5");
            // Changing model and expansion gives rows 3, 4 and 8 three different colours, and the
            // save records 8 analog inputs and 10 digital outputs.
            C<ComboBox>("comboBoxMcxModel").SelectedItem = "LCX06D";
            C<ComboBox>("comboBoxMcxExpansion").SelectedItem = "EXC06D";
            Assert.Equal(new[] { Color.PowderBlue, Color.Khaki, Color.LightGray }, new[] { 3, 4, 8 }.Select(r => config.Rows[r].DefaultCellStyle.BackColor));

            // The functions grid is on tab 4.
            C<TabControl>("tabControlMcx").SelectedIndex = 4;
            var functions = C<DataGridView>("dataGridViewAIFunctions");
            // The function list goes through add, copy, paste, insert and remove, and ends with
            // three functions, as the count at the end confirms.
            Click("ItemAdd");
            Row(functions, 1, "ItemCopy");
            Row(functions, 2, "ItemPaste");
            Click("ItemInsert");
            Click("ItemRem");
            // The third function gets a name and a variable, and Update stores the grid into the
            // project.
            Type(functions, 1, 2, "Outdoor probe");
            Type(functions, 2, 2, "AI_OutProbe");
            Click("ItemUpdate");
            // Choosing that function for the second input gives the input the function's variable
            // name.
            Type(config, 2, 1, "Outdoor probe");

            var saved = Saved();
            Assert.Equal("LCX06D EXC06D", saved.MCXModel + " " + saved.MCXExpansion);
            Assert.Equal(new[] { 8, 10 }, new[] { saved.AnalogInputInstance.AvailableAnalogInputNumber, saved.DigitalOutputInstance.AvailableDigitalOutputNumber });
            var second = saved.AnalogInputInstance.AIConfigList[1];
            Assert.Equal("AI_OutProbe 5", second.VariableName + " " + second.MinValue);

            // An update with an empty cell is refused and the stored functions stay.
            Type(functions, 1, 0, "");
            Click("ItemUpdate");
            Assert.Equal(3, window.Data.AnalogInputInstance.AIFunctionList.Count);
        }

        [Fact]
        public void DefineSwitchedOffLocksItsDependentsAndGreysWhatUsesIt()
        {
            // USE_VFD depends on the define in row 0, so switching that define off affects row 1.
            Open(d => d.DefineList.Add(new DefineElement { Name = "USE_VFD", Description = "Inverter", Dependence = "USE_PUMP", Enabled = true, Available = true }));
            var grid = C<DataGridView>("dataGridViewFunctionalities");
            grid[1, 0].Value = false; // as the click leaves the check box
            // Setting Value raises no click, so the handler is called directly for that cell.
            window.Call("dataGridViewFunctionalities_CellContentClick", grid, new DataGridViewCellEventArgs(1, 0));
            // The dependent define in row 1 can no longer be changed.
            Assert.True(grid[1, 1].ReadOnly);

            var saved = Saved();
            // Both defines end switched off. The second alarm and the second parameter that use
            // them get Modbus index 0, and the parameter's grid row is greyed.
            Assert.All(saved.DefineList, d => Assert.False(d.Enabled));
            Assert.Equal(new[] { 0, 0 }, new[] { saved.AlarmList[1].ModbusIndex, saved.ParamList[1].ModbusIndex });
            Assert.Equal(Color.Silver, C<DataGridView>("dataGridViewParam").Rows[2].DefaultCellStyle.ForeColor);
        }

        [Fact]
        public void WorkingLanguageAndLanguageList()
        {
            Open();
            // Index 1 makes the second language the working one.
            C<ComboBox>("comboBoxLanguages").SelectedIndex = 1;
            var grid = C<DataGridView>("dataGridViewParam");
            // The typed description goes to the second language entry, and the first keeps Room
            // setpoint.
            Type(grid, 1, 1, "Punto");
            var list = C<ListView>("listViewLanguages");
            // Unchecks the second language, which the save records as true, false.
            list.Items[1].Checked = false;

            var saved = Saved();
            Assert.Equal(1, saved.SelectedLanguage);
            Assert.Equal(new[] { "Room setpoint", "Punto" }, saved.ParamList[0].LanguageDescriptionList.Select(Text));
            Assert.Equal(new[] { true, false }, saved.LanguageList.Select(l => l.Checked));

            list.Items[0].Checked = false; // the working language stays on
            // Unchecking the first language turns the working language back on, so the saved flags
            // become false, true.
            Assert.Equal(new[] { false, true }, Saved().LanguageList.Select(l => l.Checked));
        }
    }
}
