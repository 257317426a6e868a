// Stand-in for SolidWorks (a CAD system, not rebuilt here), with the members that Reset to Default
// calls: its material databases are the .sldmat files in the folder that the environment variable
// SOLIDWORKS_MATERIALS names.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace interop.sldWorks
{
    [ProgId("SldWorks.Application")]
    public class SldWorks
    {
        public bool Visible { get; set; }

        // The stand-in runs inside this program, so its executable is this program's.
        public string GetExecutablePath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        public int GetMaterialDatabaseCount()
        {
            return MaterialDatabases().Length;
        }

        // An object array of the databases' paths.
        public object GetMaterialDatabases()
        {
            return MaterialDatabases();
        }

        // Nothing runs apart from this program, so there is nothing to end.
        public void ExitApp()
        {
        }

        private static object[] MaterialDatabases()
        {
            string folder = Environment.GetEnvironmentVariable("SOLIDWORKS_MATERIALS");
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return new object[0];
            }
            return Directory.GetFiles(folder, "*.sldmat");
        }
    }
}
