using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace MCXShape
{
    /// <summary>
    /// Shows one report of the project and prints it. The caller sets ReportType, ReportMode,
    /// McxsReportFileName and mcxDataReport before ShowDialog; the rows are built when the form
    /// loads. Report types: 0 and 1 parameter list (ReportMode 1 adds the Modbus address column,
    /// as the print menu asks for type 1), 2 I/O configuration, 3 alarm list, 4 status variable
    /// list, 5 list of all variables.
    /// Only enabled elements whose dependence holds with the project's defines are listed.
    /// </summary>
    public class frmReport : Form
    {
        public byte ReportType;
        public byte ReportMode;
        public string McxsReportFileName;
        public MCXShapeData mcxDataReport;

        // In a background run the form prints straight to the default printer and closes.
        private readonly bool m_Background;

        private ToolStrip toolStrip;
        private ToolStripButton toolStripButtonPrint;
        private ToolStripButton toolStripButtonClose;
        private ReportViewer reportViewer;

        public frmReport()
            : this(false)
        {
        }

        public frmReport(bool background)
        {
            m_Background = background;
            InitializeComponent();

            // A background run keeps the form out of sight where the platform honours Opacity
            // (Windows; Mono's X11 windows still show it while printing).
            if (m_Background)
            {
                ShowInTaskbar = false;
                Opacity = 0;
            }
        }

        private void InitializeComponent()
        {
            toolStrip = new ToolStrip();
            toolStripButtonPrint = new ToolStripButton();
            toolStripButtonClose = new ToolStripButton();
            reportViewer = new ReportViewer();

            toolStripButtonPrint.Text = "Print...";
            toolStripButtonPrint.Click += toolStripButtonPrint_Click;
            toolStripButtonClose.Text = "Close";
            toolStripButtonClose.Click += toolStripButtonClose_Click;
            toolStrip.Items.AddRange(new ToolStripItem[] { toolStripButtonPrint, new ToolStripSeparator(), toolStripButtonClose });

            reportViewer.Dock = DockStyle.Fill;

            Controls.Add(reportViewer);
            Controls.Add(toolStrip);

            Text = "Report";
            ClientSize = new Size(900, 600);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            Load += frmReport_Load;
            Shown += frmReport_Shown;
        }

        private void frmReport_Load(object sender, EventArgs e)
        {
            string reportName = BuildReport();
            Text = "Report - " + reportName;
            reportViewer.RefreshReport();
        }

        private void frmReport_Shown(object sender, EventArgs e)
        {
            if (m_Background)
            {
                PrintReport(false);
                Close();
            }
        }

        private void toolStripButtonPrint_Click(object sender, EventArgs e)
        {
            PrintReport(true);
        }

        private void toolStripButtonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Prints with the print dialog, or on the default printer when askPrinter is false.
        /// Printing fails, for example, when no printer is installed; the user is told so.
        /// </summary>
        private void PrintReport(bool askPrinter)
        {
            try
            {
                if (askPrinter)
                    reportViewer.Print();
                else
                    reportViewer.PrintDirect();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Printing failed: " + ex.Message, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Fills the viewer with the rows of the report chosen by ReportType and returns the
        /// report's name.
        /// </summary>
        private string BuildReport()
        {
            string reportName;
            switch (ReportType)
            {
                case 0:
                case 1:
                    reportName = "Parameter list";
                    BuildParameterReport(reportName);
                    break;
                case 2:
                    reportName = "I/O configuration";
                    BuildIOConfigReport(reportName);
                    break;
                case 3:
                    reportName = "Alarm list";
                    BuildAlarmReport(reportName);
                    break;
                case 4:
                    reportName = "Status variable list";
                    BuildStatusVarReport(reportName);
                    break;
                default:
                    reportName = "Variable list";
                    BuildAllVarReport(reportName);
                    break;
            }
            return reportName;
        }

        /// <summary>
        /// The report title: the project file name, then the report name.
        /// </summary>
        private string GetTitle(string reportName)
        {
            if (string.IsNullOrEmpty(McxsReportFileName))
                return reportName;
            return McxsReportFileName + " - " + reportName;
        }

        private bool IsValid(string dependence)
        {
            return UsefulFunctions.IsValidForDependence(mcxDataReport.DefineList, dependence);
        }

        /// <summary>
        /// Parameters grouped under their menu, in the order of MenuList. A menu is listed when
        /// it and every menu above it are enabled and valid for dependence; the main menu
        /// (ParentID 0) always is. Menus without listed parameters get no heading.
        /// </summary>
        private void BuildParameterReport(string reportName)
        {
            bool showModbus = ReportMode == 1;
            if (showModbus)
                reportViewer.Clear(GetTitle(reportName), "Label", "Description", "Min", "Max", "Default", "Unit", "Level", "R/W", "Modbus");
            else
                reportViewer.Clear(GetTitle(reportName), "Label", "Description", "Min", "Max", "Default", "Unit", "Level", "R/W");

            foreach (MenuElement menu in mcxDataReport.MenuList)
            {
                if (!IsMenuShown(menu))
                    continue;

                bool headingAdded = false;
                foreach (Parameter param in mcxDataReport.ParamList)
                {
                    if (param.ParentID != menu.MenuID || !param.Enabled || !IsValid(param.Dependence))
                        continue;

                    if (!headingAdded)
                    {
                        reportViewer.AddHeading(menu.Label, GetMenuPath(menu));
                        headingAdded = true;
                    }

                    // The viewer drops the Modbus cell when its column is not shown.
                    string min = Conversion.FormatParameterValue(mcxDataReport.ParamList, param.Min, param.Decimals);
                    string max = Conversion.FormatParameterValue(mcxDataReport.ParamList, param.Max, param.Decimals);
                    string def = Conversion.FormatParameterValue(mcxDataReport.ParamList, param.DefaultValue, param.Decimals);
                    reportViewer.AddRow(param.Label, param.Description, min, max, def, param.Unit,
                        param.Level.ToString(), GetRWText(param.RW), param.ModbusIndex.ToString("0"));
                }
            }
        }

        private bool IsMenuShown(MenuElement menu)
        {
            // The step count stops the walk should the parents ever form a loop.
            for (int steps = 0; menu != null && steps <= mcxDataReport.MenuList.Count; steps++)
            {
                if (menu.ParentID == 0)
                    return true;
                if (!menu.Enabled || !IsValid(menu.Dependence))
                    return false;
                int parentID = menu.ParentID;
                menu = mcxDataReport.MenuList.Find(delegate(MenuElement m) { return m.MenuID == parentID; });
            }
            return false;
        }

        /// <summary>
        /// The descriptions from the menu below the main menu down to this menu, e.g.
        /// "Settings > Alarms". The main menu itself gives its own description.
        /// </summary>
        private string GetMenuPath(MenuElement menu)
        {
            string path = menu.Description;
            MenuElement parent = menu;
            for (int steps = 0; steps < mcxDataReport.MenuList.Count; steps++)
            {
                int parentID = parent.ParentID;
                parent = mcxDataReport.MenuList.Find(delegate(MenuElement m) { return m.MenuID == parentID; });
                if (parent == null || parent.ParentID == 0)
                    break;
                path = parent.Description + " > " + path;
            }
            return path;
        }

        private static string GetRWText(byte rw)
        {
            if (rw == 0)
                return "RW";
            if (rw == 1)
                return "Read";
            return string.Empty;
        }

        /// <summary>
        /// The configured channels of each kind, with the description of the function assigned
        /// to each one (the function whose define is the channel's variable name).
        /// </summary>
        private void BuildIOConfigReport(string reportName)
        {
            reportViewer.Clear(GetTitle(reportName), "Channel", "Function", "Define", "Type", "Min", "Max", "Decimals");

            AnalogInputs ai = mcxDataReport.AnalogInputInstance;
            reportViewer.AddHeading("AI", "Analog inputs");
            for (int i = 0; i < Math.Min(ai.AvailableAnalogInputNumber, ai.AIConfigList.Count); i++)
            {
                AnalogInputConfig cfg = ai.AIConfigList[i];
                reportViewer.AddRow("AI" + cfg.Index, GetFunctionDescription(ai.AIFunctionList, cfg.VariableName), cfg.VariableName,
                    cfg.TypeCode, cfg.MinValue, cfg.MaxValue, cfg.DecimalNumber.ToString());
            }

            AnalogOutputs ao = mcxDataReport.AnalogOutputInstance;
            reportViewer.AddHeading("AO", "Analog outputs");
            for (int i = 0; i < Math.Min(ao.AvailableAnalogOutputNumber, ao.AOConfigList.Count); i++)
            {
                AnalogOutputConfig cfg = ao.AOConfigList[i];
                reportViewer.AddRow("AO" + cfg.Index, GetFunctionDescription(ao.AOFunctionList, cfg.VariableName), cfg.VariableName,
                    cfg.TypeCode);
            }

            // Polarity 0 is normally closed for an input but normally open for an output, as in
            // the variable list.
            DigitalInputs di = mcxDataReport.DigitalInputInstance;
            reportViewer.AddHeading("DI", "Digital inputs");
            for (int i = 0; i < Math.Min(di.AvailableDigitalInputNumber, di.DIConfigList.Count); i++)
            {
                DigitalIOConfig cfg = di.DIConfigList[i];
                reportViewer.AddRow("DI" + cfg.Index, GetFunctionDescription(di.DIFunctionList, cfg.VariableName), cfg.VariableName,
                    cfg.Polarity == 0 ? "N.C." : "N.O.");
            }

            DigitalOutputs dout = mcxDataReport.DigitalOutputInstance;
            reportViewer.AddHeading("DO", "Digital outputs");
            for (int i = 0; i < Math.Min(dout.AvailableDigitalOutputNumber, dout.DOConfigList.Count); i++)
            {
                DigitalIOConfig cfg = dout.DOConfigList[i];
                reportViewer.AddRow("DO" + cfg.Index, GetFunctionDescription(dout.DOFunctionList, cfg.VariableName), cfg.VariableName,
                    cfg.Polarity == 0 ? "N.O." : "N.C.");
            }
        }

        private static string GetFunctionDescription(List<IOFunction> functionList, string define)
        {
            IOFunction function = functionList.Find(delegate(IOFunction f) { return f.FunctionDefine == define; });
            return function != null ? function.FunctionDescription : string.Empty;
        }

        /// <summary>
        /// Alarms valid for dependence and enabled: AlarmEnabled is "1", or names the parameter
        /// that enables the alarm at run time.
        /// </summary>
        private void BuildAlarmReport(string reportName)
        {
            reportViewer.Clear(GetTitle(reportName), "Label", "Description", "Enabled", "Reset", "Startup delay", "Steady delay", "Relays");

            foreach (Alarm alarm in mcxDataReport.AlarmList)
            {
                if (!IsValid(alarm.Dependence) || string.IsNullOrEmpty(alarm.AlarmEnabled))
                    continue;
                int enabledCode;
                bool isNumber = int.TryParse(alarm.AlarmEnabled, out enabledCode);
                if (isNumber && enabledCode != 1)
                    continue;

                string reset = alarm.ResetType;
                if (alarm.ResetType == "-1")
                    reset = "Auto";
                else if (alarm.ResetType == "0")
                    reset = "Manual";

                List<string> relays = new List<string>();
                if (alarm.AlarmRele)
                    relays.Add("Alarm");
                if (alarm.WarningRele)
                    relays.Add("Warning");
                if (alarm.Buzzer)
                    relays.Add("Buzzer");

                reportViewer.AddRow(alarm.Label, alarm.Description, isNumber ? "Yes" : alarm.AlarmEnabled, reset,
                    alarm.StartupDelay, alarm.SteadyDelay, string.Join(", ", relays.ToArray()));
            }
        }

        /// <summary>
        /// Enabled status variables valid for dependence, under the group they belong to, in the
        /// order of StatusVarGroupList. Groups carry no enabled flag of their own, so only their
        /// dependence is checked.
        /// </summary>
        private void BuildStatusVarReport(string reportName)
        {
            reportViewer.Clear(GetTitle(reportName), "Label", "Description", "Min", "Max", "Unit", "R/W");

            foreach (MenuElement group in mcxDataReport.StatusVarGroupList)
            {
                if (!IsValid(group.Dependence))
                    continue;

                bool headingAdded = false;
                foreach (Parameter statusVar in mcxDataReport.StatusVarList)
                {
                    if (statusVar.ParentID != group.MenuID || !statusVar.Enabled || !IsValid(statusVar.Dependence))
                        continue;

                    if (!headingAdded)
                    {
                        reportViewer.AddHeading(group.Label, group.Description);
                        headingAdded = true;
                    }
                    reportViewer.AddRow(statusVar.Label, statusVar.Description, statusVar.Min, statusVar.Max, statusVar.Unit, GetRWText(statusVar.RW));
                }
            }
        }

        /// <summary>
        /// All variables as AllVarManagerReport lists them. Its section and group rows (those
        /// with no value besides label and description) are shown as headings.
        /// </summary>
        private void BuildAllVarReport(string reportName)
        {
            reportViewer.Clear(GetTitle(reportName), "Label", "Description", "Min", "Max", "R/W", "Unit", "Address");

            List<McxsReportAllVar> allVariables = new AllVarManagerReport(mcxDataReport).GetAllVariables();
            foreach (McxsReportAllVar row in allVariables)
            {
                if (row.Min == string.Empty && row.Max == string.Empty && row.RW == string.Empty && row.Unit == string.Empty && row.Address == string.Empty)
                    reportViewer.AddHeading(row.Label, row.Description);
                else
                    reportViewer.AddRow(row.Label, row.Description, row.Min, row.Max, row.RW, row.Unit, row.Address);
            }
        }
    }
}
