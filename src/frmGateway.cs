/*
 * Edits a GatewayConfig's values in a dialog: the constructor copies the config into the controls,
 * and the caller reads the edited values back through the read-only properties after OK, since the
 * config object itself is never written. Layout comes from the DialogLayout helpers, which also
 * create the check boxes. UpdateEnabledControls runs once after loading and again whenever the
 * connection type or a multi-unit box changes. It enables the serial fields only for MSTP and each
 * unit list only in multi-unit mode. Most text properties are trimmed; the connection type, fixed
 * by its drop-down list, is not.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MCXShape
{
    /// <summary>
    /// Gateway settings: which gateway files are saved, the BACnet device and connection, and the
    /// unit lists for multi-unit BACnet and LonWorks gateways. Unit lists are addresses separated by
    /// ';' or ','.
    /// </summary>
    public class frmGateway : Form
    {
        private TableLayoutPanel tableLayout;
        private CheckBox checkBoxNetBiter;
        private CheckBox checkBoxLonWorks;
        private CheckBox checkBoxEWON;
        private CheckBox checkBoxCanRs485;
        private CheckBox checkBoxBACnet;
        private CheckBox checkBoxBACnetEde;
        private CheckBox checkBoxWeb;
        private TextBox textBoxBacnetSerialNumberEDE;
        private ComboBox comboBoxBacnetTypeOfConnection;
        /// <summary>
        /// Default DropDown style, so the listed baud rates are only suggestions and any typed text
        /// is returned, trimmed.
        /// </summary>
        private ComboBox comboBoxBacnetSerialBaudrate;
        private ComboBox comboBoxBacnetSerialSettings;
        private CheckBox checkBoxBacnetMultiUnit;
        private TextBox textBoxBacnetUnitList;
        private CheckBox checkBoxLonWorksMultiUnit;
        private TextBox textBoxLonWorksUnitList;
        private NumericUpDown numericEWonSelection;
        private Button buttonOK;
        private Button buttonCancel;

        public frmGateway(GatewayConfig config)
        {
            InitializeComponent();

            checkBoxNetBiter.Checked = config.EnableNetBiterFileSaving;
            checkBoxLonWorks.Checked = config.EnableLonWorksFileSaving;
            checkBoxEWON.Checked = config.EnableEWONFileSaving;
            checkBoxCanRs485.Checked = config.EnableCanRs485FileSaving;
            checkBoxBACnet.Checked = config.EnableBACnetFileSaving;
            checkBoxBACnetEde.Checked = config.EnableBACnetEdeFileSaving;
            checkBoxWeb.Checked = config.EnableWebFileSaving;
            textBoxBacnetSerialNumberEDE.Text = config.BacnetSerialNumberEDE;
            // The combo is a DropDownList, so setting Text selects the matching item among "MSTP"
            // and "IP".
            comboBoxBacnetTypeOfConnection.Text = config.BacnetTypeOfConnection;
            comboBoxBacnetSerialBaudrate.Text = config.BacnetSerialBaudrate;
            comboBoxBacnetSerialSettings.Text = config.BacnetSerialSettings;
            checkBoxBacnetMultiUnit.Checked = config.BacnetEnableMultiUnit;
            textBoxBacnetUnitList.Text = config.BacnetUnitList;
            checkBoxLonWorksMultiUnit.Checked = config.LonWorksEnableMultiUnit;
            textBoxLonWorksUnitList.Text = config.LonWorksUnitList;
            // NumericUpDown.Value throws outside Minimum..Maximum, so the stored value is clamped
            // first: 300 becomes 255 and -1 becomes 0.
            numericEWonSelection.Value = Math.Max(numericEWonSelection.Minimum, Math.Min(numericEWonSelection.Maximum, config.SWeWonSelection));

            // The change handlers are already attached, but they fire only when a value actually
            // changes, so this direct call sets the enabled state even when the loaded values
            // equal the defaults.
            UpdateEnabledControls(this, EventArgs.Empty);
        }

        public bool EnableNetBiterFileSaving
        {
            get { return checkBoxNetBiter.Checked; }
        }

        public bool EnableLonWorksFileSaving
        {
            get { return checkBoxLonWorks.Checked; }
        }

        public bool EnableEWONFileSaving
        {
            get { return checkBoxEWON.Checked; }
        }

        public bool EnableCanRs485FileSaving
        {
            get { return checkBoxCanRs485.Checked; }
        }

        public bool EnableBACnetFileSaving
        {
            get { return checkBoxBACnet.Checked; }
        }

        public bool EnableBACnetEdeFileSaving
        {
            get { return checkBoxBACnetEde.Checked; }
        }

        public bool EnableWebFileSaving
        {
            get { return checkBoxWeb.Checked; }
        }

        public string BacnetSerialNumberEDE
        {
            get { return textBoxBacnetSerialNumberEDE.Text.Trim(); }
        }

        /// <summary>
        /// "MSTP" or "IP", the two connections the BACnet writer knows.
        /// </summary>
        public string BacnetTypeOfConnection
        {
            // Read untrimmed because a DropDownList cannot hold typed text.
            get { return comboBoxBacnetTypeOfConnection.Text; }
        }

        public string BacnetSerialBaudrate
        {
            get { return comboBoxBacnetSerialBaudrate.Text.Trim(); }
        }

        /// <summary>
        /// Data bits, parity (N, E or O) and stop bits separated by ';', e.g. "8;N;1".
        /// </summary>
        public string BacnetSerialSettings
        {
            get { return comboBoxBacnetSerialSettings.Text.Trim(); }
        }

        public bool BacnetEnableMultiUnit
        {
            get { return checkBoxBacnetMultiUnit.Checked; }
        }

        public string BacnetUnitList
        {
            get { return textBoxBacnetUnitList.Text.Trim(); }
        }

        public bool LonWorksEnableMultiUnit
        {
            get { return checkBoxLonWorksMultiUnit.Checked; }
        }

        public string LonWorksUnitList
        {
            get { return textBoxLonWorksUnitList.Text.Trim(); }
        }

        public int SWeWonSelection
        {
            // The control's range is 0 to 255, so the result always fits that range.
            get { return (int)numericEWonSelection.Value; }
        }

        /// <summary>
        /// Serial settings matter only for an MS/TP connection, unit lists only in multi-unit mode.
        /// </summary>
        private void UpdateEnabledControls(object sender, EventArgs e)
        {
            // Exact, case-sensitive comparison: "IP" or an empty selection disables both serial
            // combos.
            bool mstp = comboBoxBacnetTypeOfConnection.Text == "MSTP";
            comboBoxBacnetSerialBaudrate.Enabled = mstp;
            comboBoxBacnetSerialSettings.Enabled = mstp;
            // A disabled unit list keeps its text, and the properties still return it.
            textBoxBacnetUnitList.Enabled = checkBoxBacnetMultiUnit.Checked;
            textBoxLonWorksUnitList.Enabled = checkBoxLonWorksMultiUnit.Checked;
        }

        /// <summary>
        /// Rows appear in creation order. The check boxes span both columns. The change handlers
        /// are wired here, before the constructor loads any values.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayout = new TableLayoutPanel();
            this.textBoxBacnetSerialNumberEDE = new TextBox();
            this.comboBoxBacnetTypeOfConnection = new ComboBox();
            this.comboBoxBacnetSerialBaudrate = new ComboBox();
            this.comboBoxBacnetSerialSettings = new ComboBox();
            this.textBoxBacnetUnitList = new TextBox();
            this.textBoxLonWorksUnitList = new TextBox();
            this.numericEWonSelection = new NumericUpDown();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();

            DialogLayout.SetUpTable(this.tableLayout, 260F);

            this.checkBoxNetBiter = DialogLayout.AddCheckBox(this.tableLayout, "Save NetBiter file", 2);
            this.checkBoxLonWorks = DialogLayout.AddCheckBox(this.tableLayout, "Save LonWorks file", 2);
            this.checkBoxEWON = DialogLayout.AddCheckBox(this.tableLayout, "Save eWon files", 2);
            this.checkBoxCanRs485 = DialogLayout.AddCheckBox(this.tableLayout, "Save CAN/RS485 file", 2);
            this.checkBoxBACnet = DialogLayout.AddCheckBox(this.tableLayout, "Save BACnet file", 2);
            this.checkBoxBACnetEde = DialogLayout.AddCheckBox(this.tableLayout, "Save BACnet EDE file", 2);
            this.checkBoxWeb = DialogLayout.AddCheckBox(this.tableLayout, "Save Web file", 2);

            DialogLayout.AddRow(this.tableLayout, "BACnet device serial number (EDE)", this.textBoxBacnetSerialNumberEDE);

            this.comboBoxBacnetTypeOfConnection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxBacnetTypeOfConnection.Items.AddRange(new object[] { "MSTP", "IP" });
            this.comboBoxBacnetTypeOfConnection.SelectedIndexChanged += new EventHandler(this.UpdateEnabledControls);
            DialogLayout.AddRow(this.tableLayout, "BACnet connection", this.comboBoxBacnetTypeOfConnection);

            this.comboBoxBacnetSerialBaudrate.Items.AddRange(new object[] { "9600", "19200", "38400", "57600", "76800", "115200" });
            DialogLayout.AddRow(this.tableLayout, "BACnet MS/TP baud rate", this.comboBoxBacnetSerialBaudrate);

            this.comboBoxBacnetSerialSettings.Items.AddRange(new object[] { "8;N;1", "8;N;2", "8;E;1", "8;O;1" });
            DialogLayout.AddRow(this.tableLayout, "BACnet MS/TP data;parity;stop", this.comboBoxBacnetSerialSettings);

            this.checkBoxBacnetMultiUnit = DialogLayout.AddCheckBox(this.tableLayout, "BACnet multi-unit", 2);
            this.checkBoxBacnetMultiUnit.CheckedChanged += new EventHandler(this.UpdateEnabledControls);
            DialogLayout.AddRow(this.tableLayout, "BACnet unit list", this.textBoxBacnetUnitList);

            this.checkBoxLonWorksMultiUnit = DialogLayout.AddCheckBox(this.tableLayout, "LonWorks multi-unit", 2);
            this.checkBoxLonWorksMultiUnit.CheckedChanged += new EventHandler(this.UpdateEnabledControls);
            DialogLayout.AddRow(this.tableLayout, "LonWorks unit list", this.textBoxLonWorksUnitList);

            this.numericEWonSelection.Minimum = 0;
            this.numericEWonSelection.Maximum = 255;
            DialogLayout.AddRow(this.tableLayout, "eWon software selection", this.numericEWonSelection);

            this.buttonOK.Text = "OK";
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            DialogLayout.AddButtons(this.tableLayout, this.buttonOK, this.buttonCancel, 2);

            this.Text = "Gateway configuration";
            DialogLayout.Finish(this, this.tableLayout, this.buttonOK, this.buttonCancel);
        }
    }
}
