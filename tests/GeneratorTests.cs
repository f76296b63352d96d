using System;
using System.IO;
using System.Linq;
using MCXShape;
using Xunit;

namespace MCXShape.Tests
{
    /// <summary>
    /// The project file and the generators, run on a project opened in the main window.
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

        static string Xml(MCXShapeData data)
        {
            StringWriter w = new StringWriter();
            new System.Xml.Serialization.XmlSerializer(typeof(MCXShapeData)).Serialize(w, data);
            return w.ToString();
        }

        [Fact]
        public void ProjectSurvivesTheMcxsRoundTrip()
        {
            MCXShapeData original = SampleProject.Build();
            string path = Path.Combine(folder, "Copy.mcxs");
            SampleProject.Save(original, path);
            Assert.Equal(Xml(original), Xml(SampleProject.Load(path)));
            Assert.Equal("St1", window.Data.ParamList[0].Label);
            Assert.Equal(2, window.Data.AlarmList.Count);
        }

        [Fact]
        public void ConversionWritesTheCSources()
        {
            Conversion conversion = new Conversion();
            conversion.ConversionPath = folder;
            conversion.IsMultiLanguages = true;
            conversion.ConversionType = window.Data.ApplicationType;
            conversion.MultilanguagesConversionType = window.Data.MultilanguagesConversionType;
            conversion.ConversionA(window.Data, window.Form.AITypeList, window.Form.AOTypeList);

            string define = File.ReadAllText(Path.Combine(folder, "AGF_Define.c"));
            Assert.Contains("#define USE_PUMP", define);
            string[] sources = Directory.GetFiles(folder, "AGF_*.c").Select(Path.GetFileName).ToArray();
            Assert.Contains("AGF_MenuDef.c", sources);
            Assert.Contains(sources, f => File.ReadAllText(Path.Combine(folder, f)).Contains("Room setpoint"));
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
        public void NetBiterWriterWritesItsXmlAndTheCanAddressTable()
        {
            NetBiterTemplate writer = new NetBiterTemplate();
            writer.Config = window.GatewayConfig();
            Folder("NetBiter");
            Folder("CAN_RS485");
            writer.SaveToXml(window.Data, folder, "TestApp_NetBiter.xml", string.Empty);

            Assert.Contains("name=\"Room setpoint\"", Read(Path.Combine(folder, "NetBiter", "TestApp_NetBiter.xml")));
            Assert.Contains("int modbus_float[] = {9728,9730", Read(Path.Combine(folder, "CAN_RS485", "AGF_ADDRESS.c")));
        }

        [Fact]
        public void BACnetWriterWritesItsConfiguration()
        {
            BACnetTemplate writer = new BACnetTemplate();
            writer.Config = window.GatewayConfig();
            writer.SaveToBACnet(window.Data, Path.Combine(Folder("BACnet"), "config.csv"));
            Assert.Contains("St1", Read(Path.Combine(folder, "BACnet", "config.csv")));
        }

        [Fact]
        public void LonWorksWriterWritesItsConfiguration()
        {
            LonWorksTemplate writer = new LonWorksTemplate();
            writer.Config = window.GatewayConfig();
            writer.SaveToLonWorks(window.Data, Path.Combine(Folder("LonWorks"), "config.csv"));
            Assert.Contains("nvoParam_St1", Read(Path.Combine(folder, "LonWorks", "config.csv")));
        }

        [Fact]
        public void EWonWriterListsTheModbusTags()
        {
            eWonTemplate writer = new eWonTemplate();
            writer.Config = window.GatewayConfig();
            writer.SaveToeWon(window.Data, Folder("eWon"));
            string tags = Read(Path.Combine(folder, "eWon", "TestApp_eWon.csv"));
            Assert.Contains("Room setpoint;MODBUS;A;8193", tags);
            Assert.Contains("Pump delay", tags);
            Assert.Contains("High temperature", tags);
            Assert.Contains("Room temperature", tags);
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
        public void MCXWebWriterWritesTheTemplate()
        {
            MCXWebTemplate writer = new MCXWebTemplate();
            writer.Config = window.GatewayConfig();
            string apps = Folder(Path.Combine("MCXWeb", "apps"));
            writer.SaveMCXWeb(window.Data, apps, "TestApp.tem", string.Empty);
            Assert.Contains("Test application", Read(Path.Combine(apps, "TestApp.tem")));
        }

        [Fact]
        public void EDFWriterWritesItsFiles()
        {
            EDFTemplate writer = new EDFTemplate();
            writer.Config = window.GatewayConfig();
            string edf = Folder(Path.Combine("ADAP-KOOL", "edf"));
            Assert.True(writer.SaveToEDF(window.Data, edf) >= 0);
            Assert.Contains(Directory.GetFiles(edf, "*", SearchOption.AllDirectories), f => File.ReadAllText(f).Contains("St1"));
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
