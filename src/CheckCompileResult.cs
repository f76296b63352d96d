using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MCXShape
{
    /// <summary>
    /// Checks what the compile script left: one packed file for the main application and one for
    /// the user interface, named after the app and ui entries of AGF_Package.rc, each of which must
    /// fit in the upload size (PkFileMaxLength) of the model.
    /// </summary>
    public class CheckCompileResult
    {
        /// <summary>
        /// Extension of the packed files that the compile script writes.
        /// </summary>
        public const string PackedFileExtension = ".pk";

        /// <summary>
        /// Shows the verdict of the compile to the user and returns true when it succeeded.
        /// </summary>
        public bool CheckCompileResultProcedure(string compilePath, string mainAppName, string userInterfaceName,
            string model, List<DeviceSettings> deviceSettingsList)
        {
            bool success;
            string message = GetVerdict(compilePath, mainAppName, userInterfaceName, model, deviceSettingsList, out success);

            if (success)
            {
                MessageBox.Show(message, "Compile", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(message, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return success;
        }

        /// <summary>
        /// Builds the verdict text: for each packed file its size and the room left, or that it is
        /// missing, was not rebuilt by this compile, or is too large and by how much.
        /// </summary>
        public string GetVerdict(string compilePath, string mainAppName, string userInterfaceName,
            string model, List<DeviceSettings> deviceSettingsList, out bool success)
        {
            // Same folder rule as the generated files: BIN when it exists, otherwise the compile
            // root.
            string outputPath = compilePath + "\\BIN";

            if (!Directory.Exists(outputPath))
            {
                outputPath = compilePath;
            }

            // The same fallback names that SaveCompileResourceFile writes into AGF_Package.rc.
            string[] names = new string[] { NameOrDefault(mainAppName, "main"), NameOrDefault(userInterfaceName, "useri") };

            int maxLength = 0;
            DeviceSettings device = deviceSettingsList.Find(item => item.Code == model);

            if (device != null)
            {
                maxLength = device.PkFileMaxLength;
            }

            // AGF_SetEnv.bat is rewritten just before the compile script starts, so a packed file
            // older than it was left by an earlier compile.
            string setEnvFile = outputPath + "\\AGF_SetEnv.bat";
            DateTime compileStart = DateTime.MinValue;

            if (File.Exists(setEnvFile))
            {
                compileStart = File.GetLastWriteTimeUtc(setEnvFile);
            }

            StringBuilder details = new StringBuilder();
            success = true;

            foreach (string name in names)
            {
                string fileName = name + PackedFileExtension;
                string filePath = outputPath + "\\" + fileName;

                if (!File.Exists(filePath))
                {
                    details.AppendLine(fileName + " is missing from " + outputPath + ".");
                    success = false;
                    continue;
                }

                if (File.GetLastWriteTimeUtc(filePath) < compileStart)
                {
                    details.AppendLine(fileName + " was not rebuilt by this compile.");
                    success = false;
                    continue;
                }

                long length = new FileInfo(filePath).Length;

                if (maxLength <= 0)
                {
                    details.AppendLine(fileName + ": " + length + " bytes (no size limit is known for model " + model + ").");
                }
                else if (length > maxLength)
                {
                    details.AppendLine(fileName + " is too large: " + length + " bytes, " + (length - maxLength) +
                        " bytes over the " + maxLength + " bytes of model " + model + ".");
                    success = false;
                }
                else
                {
                    long room = maxLength - length;
                    details.AppendLine(fileName + ": " + length + " bytes, " + room + " bytes (" +
                        (room * 100.0 / maxLength).ToString("0.0") + "%) left of " + maxLength + ".");
                }
            }

            return (success ? "Compile succeeded." : "Compile failed.") + Environment.NewLine + Environment.NewLine + details.ToString();
        }

        private static string NameOrDefault(string name, string defaultName)
        {
            if ((name == null) || (name == string.Empty))
            {
                return defaultName;
            }

            return name;
        }
    }
}
