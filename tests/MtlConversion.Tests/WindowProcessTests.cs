using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using Xunit;

namespace MtlConversion.Tests
{
    // The window jobs that end the program, run as a user would: the exe started with no
    // arguments, keys typed into it through xdotool on the test's X display.
    public class WindowProcessTests
    {
        private const string Title = "Material Database Migration";

        private readonly Exe exe = new Exe();

        private static string Xdotool(string args)
        {
            return Exe.Output(Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true }));
        }

        private static string[] Windows()
        {
            return Xdotool("search --onlyvisible --name \"" + Title + "\"").Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        }

        // Waits for a window that was not there before, the message box, and presses Return in it.
        private static void AnswerMessage(string[] before)
        {
            string[] message = new string[0];
            for (int wait = 0; wait < 300 && message.Length == 0; wait++)
            {
                Thread.Sleep(100);
                message = Windows().Except(before).ToArray();
            }
            Xdotool("windowfocus " + message.FirstOrDefault());
            Thread.Sleep(500);
            Xdotool("key Return");
        }

        private Process StartWindow()
        {
            Process window = exe.Start();
            Xdotool("search --sync --onlyvisible --name \"" + Title + "\" windowfocus");
            // The window takes keys once it has set its own focus.
            Thread.Sleep(1000);
            return window;
        }

        [Fact]
        public void RunMakesTheLibrarySavesThePathsAndEnds()
        {
            File.Copy(Exe.Data, Path.Combine(exe.SolidWorksMaterials, "solidworks materials.sldmat"));
            string library = Path.Combine(Directory.CreateDirectory(exe.MaterialsFolder).FullName, "solidworks materials.mtl");
            File.WriteAllText(library, "old");

            using (Process window = StartWindow())
            {
                string[] main = Windows();
                // From the input box: Tab to Reset to Default and press it, Tab to Run and press it.
                Xdotool("key --delay 100 Tab Tab Tab Tab space Tab space");
                // Yes to overwrite the library, then OK to the count of materials.
                AnswerMessage(main);
                AnswerMessage(Windows());
                Exe.AssertEnds(window);
            }
            XmlDocument mtl = new XmlDocument();
            mtl.Load(library);
            Assert.Equal(3, mtl.SelectNodes("//Materials/Material").Count);
            string settings = File.ReadAllText(Directory.GetFiles(exe.Folder, "user.config", SearchOption.AllDirectories).Single());
            Assert.Contains("<value>" + exe.MaterialsFolder + "</value>", settings);
            Assert.Contains("<value>" + Path.Combine(exe.SolidWorksMaterials, "solidworks materials.sldmat") + "</value>", settings);

            // The next start has the paths, so Run is enabled at once.
            File.Delete(library);
            using (Process window = StartWindow())
            {
                string[] main = Windows();
                Xdotool("key --delay 100 Tab Tab Tab Tab Tab space");
                AnswerMessage(main);
                Exe.AssertEnds(window);
            }
            Assert.True(File.Exists(library));
        }

        [Fact]
        public void EscClosesTheWindowAfterAMessage()
        {
            string text = Path.Combine(exe.Folder, "materials.txt");
            File.WriteAllText(text, "");
            using (Process window = StartWindow())
            {
                string[] main = Windows();
                // Browse, pick a file that is not a .sldmat, and OK to the invalid-file message.
                Xdotool("key Tab space");
                Xdotool("search --sync --onlyvisible --name \"Select the SolidWorks\" windowfocus");
                Thread.Sleep(500);
                Xdotool("type \"" + text + "\"");
                Xdotool("key Return");
                AnswerMessage(main);
                // With no window manager the window takes keys again once clicked: on the input box.
                Thread.Sleep(500);
                Xdotool("mousemove --window " + main[0] + " 218 63 click 1");
                Thread.Sleep(500);
                Xdotool("key Escape");
                Exe.AssertEnds(window);
            }
        }
    }
}
