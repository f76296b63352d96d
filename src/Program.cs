using System;
using System.Reflection;
using System.Windows.Forms;

namespace MCXShape
{
    static class Program
    {
        /// <summary>
        /// The program's version as three dotted numbers, from the assembly's version.
        /// </summary>
        public static string AppVer
        {
            get
            {
                Version v = Assembly.GetExecutingAssembly().GetName().Version;
                return v.Major + "." + v.Minor + "." + v.Build;
            }
        }

        /// <summary>
        /// Opens the main window with the command line: a project path to open, or the -auto
        /// batch mode. The window's RetCode is the process's exit code.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            frmOne mainForm = new frmOne();
            mainForm.args = args;
            Application.Run(mainForm);
            return mainForm.RetCode;
        }
    }
}
