using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace MtlConversion.Tests
{
    // Runs the built MtlConversion.exe under Mono as the README does, with the stand-ins' folders
    // in a fresh temporary folder.
    internal sealed class Exe
    {
        internal static readonly string Path = typeof(Exe).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>()
            .First(attribute => attribute.Key == "MtlConversionExe").Value;

        internal static readonly string Data = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "materials.sldmat");

        internal readonly string Folder = Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName())).FullName;

        internal string SolidEdgeHome
        {
            get { return System.IO.Path.Combine(Folder, "se"); }
        }

        internal string MaterialsFolder
        {
            get { return System.IO.Path.Combine(SolidEdgeHome, "Preferences", "Materials"); }
        }

        internal string SolidWorksMaterials
        {
            get { return Directory.CreateDirectory(System.IO.Path.Combine(Folder, "swx")).FullName; }
        }

        internal Process Start(params string[] args)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path + "\" " + string.Join(" ", Array.ConvertAll(args, arg => "\"" + arg + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["SOLIDEDGE_HOME"] = SolidEdgeHome;
            start.EnvironmentVariables["SOLIDWORKS_MATERIALS"] = SolidWorksMaterials;
            start.EnvironmentVariables["HOME"] = Folder;
            return Process.Start(start);
        }

        // Runs a command-line job to its end and gives what it printed.
        internal string Run(params string[] args)
        {
            return Output(Start(args));
        }

        // The program ended with 0; one left running is ended, so that it takes no later test's keys.
        internal static void AssertEnds(Process process)
        {
            bool ended = process.WaitForExit(30000);
            if (!ended)
            {
                process.Kill();
            }
            Assert.True(ended);
            Assert.Equal(0, process.ExitCode);
        }

        // Waits for a started process to end and gives what it printed.
        internal static string Output(Process process)
        {
            using (process)
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}
