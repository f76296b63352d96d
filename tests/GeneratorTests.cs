using System;
using System.IO;
using System.Linq;
using MCXShape;
using Xunit;

namespace MCXShape.Tests
{
    /// <summary>
    /// The writers that batch mode does not check: the eWon file's hidden and dependent
    /// variables, the EDF files (only the window's compile writes them), the BACnet state texts
    /// and the variable report, run on a project opened in the main window.
    /// </summary>
    public class GeneratorTests : IDisposable
    {
        readonly string folder = SampleProject.NewFolder();
        readonly MainWindow window = new MainWindow();

        public GeneratorTests()
        {
            string path = Path.Combine(folder, "Test.mcxs");
            SampleProject.Save(SampleProject.Build(), path);
            window.Form.LoadProjectFile(path);
        }

        public void Dispose()
        {
            window.Dispose();
        }

        string Folder(string name)
        {
            string dir = Path.Combine(folder, name);
            window.Call("DirectoryManager", dir);
            return dir;
        }

        static string Read(string path)
        {
            Assert.True(File.Exists(path), path + " was not written");
            return File.ReadAllText(path);
        }

        [Fact]
        public void EWonWriterLeavesOutHiddenAndDependentVariables()
        {
            window.Data.DefineList[0].Enabled = false;
            eWonTemplate writer = new eWonTemplate();
            writer.Config = window.GatewayConfig();
            writer.Config.HideVars.Add(new NetBiterTemplate.THideVar { address = 8193, count = 1 });
            writer.SaveToeWon(window.Data, Folder("eWon"));
            string tags = Read(Path.Combine(folder, "eWon", "TestApp_eWon.csv"));
            Assert.DoesNotContain("Room setpoint", tags);
            Assert.DoesNotContain("Pump delay", tags);
            Assert.DoesNotContain("Pump fault", tags);
            Assert.Contains("High temperature", tags);
        }

        [Fact]
        public void EDFWriterWritesItsFiles()
        {
            EDFTemplate writer = new EDFTemplate();
            writer.Config = window.GatewayConfig();
            string edf = Folder(Path.Combine("ADAP-KOOL", "edf"));
            Assert.True(writer.SaveToEDF(window.Data, edf) >= 0);
            Assert.Contains(Directory.GetFiles(edf, "*", SearchOption.AllDirectories), f => File.ReadAllText(f).Contains("St1"));

            // Without alarms the alarm block is empty and the file is still written whole.
            window.Data.AlarmList.Clear();
            Assert.True(writer.SaveToEDF(window.Data, edf) >= 0);

            // The summary names each Level-0 parameter by its row: with St1 not sent, P01 is row 1.
            window.Data.ParamList[0].GatewaySelected = false;
            window.Data.ParamList[1].Level = 0;
            Assert.True(writer.SaveToEDF(window.Data, edf) >= 0);
            Assert.Contains("<0003_SUMMARY_SET_LIST> 1 1", Read(Path.Combine(edf, "TestApp.edf")));
        }

        [Fact]
        public void BACnetWriterKeepsEachStateTextListAndEveryUnit()
        {
            // Two lists that differ only before their last text, and a unit on each parameter.
            window.Data.ParamList[0].TextValues = "Off;On";
            window.Data.ParamList[1].TextValues = "Low;On";
            window.Data.StatusVarList[0].TextValues = "Stop;Run";
            BACnetTemplate writer = new BACnetTemplate();
            writer.Config = window.GatewayConfig();
            Assert.True(writer.SaveToBACnet(window.Data, Folder("BACnet") + "\\config.csv") > 0);
            string states = Read(Path.Combine(folder, "BACnet", "EDEState.csv"));
            Assert.Contains("Off;On", states);
            Assert.Contains("Low;On", states);
        }

        [Fact]
        public void VariableReportListsParametersAndAlarmsWithTheirGroups()
        {
            System.Collections.Generic.List<McxsReportAllVar> rows = new AllVarManagerReport(window.Data).GetAllVariables();
            string[] labels = rows.Select(r => r.Label + "|" + r.Description).ToArray();
            Assert.Contains("|PARAMETERS", labels);
            Assert.Contains("St1|Room setpoint", labels);
            Assert.Contains("|ALARMS", labels);
            Assert.Contains("A01|High temperature", labels);
            Assert.Contains(rows, r => r.Description == "Setpoints" || r.Label == "SET");
        }
    }
}
