// Stand-in for MyK Manager, which these machines lack (see the summary below).
using System;
using System.IO;

namespace MyKManager
{
    /// <summary>
    /// Stand-in for MyK Manager, which these machines lack. The program starts it from its own
    /// folder with the project folder as working directory: without arguments (Launch MyK
    /// Manager), or with "-import MyKFiles PATH" (Copy Application To MyK), where PATH is the
    /// folder on the MyK, such as "0:/MyKFiles", and a nonzero exit code is shown as an error.
    /// It copies nothing: it lists the compiled files it would import.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("MyK Manager stand-in: the real one would open its window here.");
                return 0;
            }

            if ((args.Length != 3) || (args[0] != "-import") || (args[1] != "MyKFiles"))
            {
                Console.Error.WriteLine("usage: MyKManager.exe [-import MyKFiles PATH]");
                return 1;
            }

            // The compiled files are beside AGF_Package.rc: in BIN when it exists, otherwise in
            // the project folder.
            string dir = Directory.Exists("BIN") ? "BIN" : ".";
            string[] files = Directory.GetFiles(dir, "*.pk");

            if (files.Length == 0)
            {
                Console.Error.WriteLine("MyK Manager stand-in: no .pk file in " + Path.GetFullPath(dir) + ", compile first.");
                return 2;
            }

            foreach (string file in files)
            {
                Console.WriteLine("MyK Manager stand-in: would import " + Path.GetFullPath(file) + " to " +
                    args[2].TrimEnd('/') + "/" + Path.GetFileName(file));
            }

            return 0;
        }
    }
}
