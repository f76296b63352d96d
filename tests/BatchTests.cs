using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MCXShape;
using Xunit;

namespace MCXShape.Tests
{
    /// <summary>
    /// Batch mode: the built program run as a child process with -auto, as a build script would.
    /// </summary>
    public class BatchTests
    {
        readonly string folder = SampleProject.NewFolder();
        readonly string home = SampleProject.NewFolder();
        readonly string project;

        public BatchTests()
        {
            project = Path.Combine(folder, "P.mcxs");
            SampleProject.Save(SampleProject.Build(), project);
        }

        /// <summary>
        /// Runs MCXShape.exe (beside this assembly) with the given home and returns its exit code;
        /// a run that does not end within a minute is killed and fails the test.
        /// </summary>
        public static int Run(string home, params string[] args)
        {
            string exe = Path.Combine(TestFolder(), "MCXShape.exe");
            ProcessStartInfo start = new ProcessStartInfo("mono", "--debug \"" + exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")));
            start.UseShellExecute = false;
            start.WorkingDirectory = Path.GetDirectoryName(exe);
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["HOME"] = home;
            using (Process process = Process.Start(start))
            {
                if (!process.WaitForExit(60000))
                {
                    process.Kill();
                    Assert.Fail("MCXShape " + string.Join(" ", args) + " did not end within a minute");
                }
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        /// <summary>
        /// The test assembly's own folder (its code base, not a shadow copy).
        /// </summary>
        public static string TestFolder()
        {
            return Path.GetDirectoryName(new Uri(typeof(BatchTests).Assembly.CodeBase).LocalPath);
        }

        string Read(string relative)
        {
            string path = Path.Combine(folder, relative);
            Assert.True(File.Exists(path), relative + " was not written");
            return File.ReadAllText(path);
        }

        [Fact]
        public void AutoLoadGeneratesTheSourcesAndEveryGatewayAndExitsZero()
        {
            Assert.Equal(0, Run(home, "-auto", "-load", project, "-generate", "-netbiter", "-bacnet", "-lonworks", "-eWon", "-mcxweb", "-can485gw", "-tcfile", "MCXS"));

            Assert.Contains("#define USE_PUMP", Read("AGF_Define.c"));
            Assert.Contains("Room setpoint", Read("AGF_Params.c"));
            Assert.Contains("name=\"Room setpoint\"", Read("NetBiter/TestApp_NetBiter.xml"));
            Assert.Contains("int modbus_float[] = {9728,9730", Read("CAN_RS485/AGF_ADDRESS.c"));
            Assert.Contains("St1", Read("BACnet/config.csv"));
            Assert.Contains("nvoParam_St1", Read("LonWorks/config.csv"));
            // Both parameter registers are read, the last one included.
            Assert.Contains("Prm_M_IN_BLK01, DA_M_IO_W_PA_01, 00, RDBC, MOD_DEV_01, Holding_Register, 8193, 02,", Read("LonWorks/config.csv"));
            Assert.Contains("Room setpoint;MODBUS;A;8193", Read("eWon/TestApp_eWon.csv"));
            Assert.Contains("<AppName>TestApp</AppName>", Read("MCXWeb/apps/TestApp.tem"));
        }

        [Fact]
        public void AutoWritesIntoBinOnlyWhatWasAskedFor()
        {
            Directory.CreateDirectory(Path.Combine(folder, "BIN"));
            Assert.Equal(0, Run(home, "-auto", "-load", project, "-can485gw", "-tcfile", "MCXS"));

            Read("BIN/CAN_RS485/AGF_ADDRESS.c");
            // NetBiter and CAN/RS485 come from one writer: the file not asked for is deleted.
            Assert.False(File.Exists(Path.Combine(folder, "BIN/NetBiter/TestApp_NetBiter.xml")));
            // Without -generate no C source is written.
            Assert.DoesNotContain(Directory.GetFiles(folder, "AGF_*.c", SearchOption.AllDirectories), f => !f.EndsWith("AGF_ADDRESS.c"));
        }

        [Fact]
        public void AutoWithNeitherLoadNorImportExitsOne()
        {
            Assert.Equal(1, Run(home, "-auto", "-generate", "-netbiter", "-tcfile", "MCXS"));
            Assert.Equal(new string[] { project }, Directory.GetFiles(folder, "*", SearchOption.AllDirectories));
        }
    }

    /// <summary>
    /// Generate and Compile from the main window's toolbar, with the compile stand-in
    /// (stubs/compile.bat) in the project folder.
    /// </summary>
    public class CompileWindowTests : IDisposable
    {
        readonly string folder = SampleProject.NewFolder();
        readonly string project;
        readonly MainWindow window = new MainWindow();

        public CompileWindowTests()
        {
            project = Path.Combine(folder, "P.mcxs");
            SampleProject.Save(SampleProject.Build(), project);
            File.Copy(Stub("compile.bat"), Path.Combine(folder, "compile.bat"));

            // The window reads the models from Devices.ini in the program's folder, which in a
            // test run is the test host's: it reads them again from beside MCXShape.exe here.
            window.SetField("m_CurrentWorkDirectory", BatchTests.TestFolder());
            window.Call("ReadDeviceSettingsFromIni");
            window.Call("LoadDeviceAndExpansionCombo");
        }

        public void Dispose()
        {
            window.Dispose();
        }

        static string Stub(string name)
        {
            for (string dir = BatchTests.TestFolder(); dir != null; dir = Path.GetDirectoryName(dir))
            {
                if (File.Exists(Path.Combine(dir, "stubs", name)))
                    return Path.Combine(dir, "stubs", name);
            }
            throw new FileNotFoundException("stubs/" + name + " not found above the test assembly");
        }

        /// <summary>
        /// Opens the project and names the compile script in Tools > Options.
        /// </summary>
        void Open(string script)
        {
            window.Form.LoadProjectFile(project);
            window.Answering(() => window.Call("optionsToolStripMenuItem_Click", null, EventArgs.Empty), dialog =>
                ((TextBox)dialog.GetType().GetField("textBoxCompileBatchFileName", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = script);
        }

        List<string> GenerateAndCompile(Action<Form> answer = null)
        {
            ToolStripButton button = (ToolStripButton)window.Field("toolStripButtonCompile");
            return window.Answering(() => button.PerformClick(), answer);
        }

        bool Written(string name)
        {
            return File.Exists(Path.Combine(folder, name));
        }

        [Fact]
        public void ToolbarGeneratesCompilesAndShowsTheVerdictAtLevelZero()
        {
            Open("compile.bat");
            // Level 0 turns off the Save-to-C button only; the toolbar button stays on.
            Assert.False(((Button)window.Field("btnSaveToC")).Enabled);
            Assert.True(((ToolStripButton)window.Field("toolStripButtonCompile")).Enabled);

            List<string> shown = GenerateAndCompile();
            Assert.Contains(shown, t => t.Contains("Compile succeeded.") && t.Contains("main.pk: ") && t.Contains("useri.pk: ") && t.Contains("left of 131072"));
            Assert.Contains("<app file_name=\"main.o\" />", File.ReadAllText(Path.Combine(folder, "AGF_Package.rc")));
            Assert.Contains("set UsedModel=MCX06C", File.ReadAllText(Path.Combine(folder, "AGF_SetEnv.bat")));
            Assert.True(Written("AGF_Define.c") && Written("AGF_text_IT.rc") && Written("main.pk"));
        }

        [Fact]
        public void MissingScriptIsReportedAndAnEmptyNameOnlyGenerates()
        {
            File.Delete(Path.Combine(folder, "compile.bat"));
            Open("compile.bat");
            List<string> shown = GenerateAndCompile();
            Assert.Contains(shown, t => t.Contains("The file " + folder + "\\compile.bat does not exist!"));
            Assert.True(Written("AGF_Define.c"));

            File.Delete(Path.Combine(folder, "AGF_Define.c"));
            File.Delete(Path.Combine(folder, "AGF_SetEnv.bat"));
            Open("");
            Assert.Empty(GenerateAndCompile());
            Assert.True(Written("AGF_Define.c") && Written("AGF_Package.rc"));
            Assert.False(Written("AGF_SetEnv.bat"));
        }

        [Fact]
        public void FailedIOCheckStopsTheCompileOnStop()
        {
            // The MCX06C has two digital inputs: a function on the third fails the I/O check.
            MCXShapeData data = SampleProject.Build();
            data.DigitalInputInstance.DIConfigList.Add(new DigitalIOConfig { Index = 2, VariableName = "DI_Not_Used", Polarity = 0 });
            data.DigitalInputInstance.DIConfigList.Add(new DigitalIOConfig { Index = 3, VariableName = "DI_Door", Polarity = 0 });
            SampleProject.Save(data, project);
            Open("compile.bat");

            // Answering presses the accept button of a dialog still open: Stop is made that button.
            List<string> shown = GenerateAndCompile(dialog =>
            {
                if (dialog is frmResult)
                    dialog.AcceptButton = MainWindow.Find<Button>(dialog, b => b.Text == "Stop");
            });
            Assert.Contains(shown, t => t.StartsWith("I/O check") && t.Contains("FAILED Digital inputs not on the device"));
            Assert.False(Written("AGF_Package.rc"));
            Assert.False(Written("main.pk"));
        }

        [Fact]
        public void MyKCopyStartsTheManagerAndReportsItsExitCode()
        {
            Open("compile.bat");
            // Nothing compiled yet: the stand-in has nothing to copy and exits 2.
            List<string> shown = window.Answering(() => window.Call("btn_Myk_Click", null, EventArgs.Empty));
            Assert.Contains(shown, t => t.Contains("Error in Copy Procedure! Error Code = 2"));

            GenerateAndCompile();
            Assert.Empty(window.Answering(() => window.Call("btn_Myk_Click", null, EventArgs.Empty)));
        }
    }
}
