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
            Directory.Delete(folder, true);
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
    }
}
