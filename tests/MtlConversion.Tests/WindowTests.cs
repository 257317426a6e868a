/*
 * Builds the main window inside the test process, points SOLIDEDGE_HOME and SOLIDWORKS_MATERIALS
 * at a fresh temporary folder and clears the saved paths, then drives the window by pressing its
 * buttons and setting its text boxes by control name. A Dialogs timer answers each modal dialog
 * those actions open and records message boxes, so tests assert on the recorded text. The assembly
 * attribute runs tests one at a time, which these tests need since they share Settings.Default,
 * the process's environment variables and a static field of the form.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MtlConversion.Tests
{
    // The window as Main builds it, shown under Xvfb in the test process; it is never closed, since
    // closing it ends the process.
    public class WindowTests : IDisposable
    {
        private readonly Exe exe = new Exe();
        private readonly SLDMATtoMtlConversion form;
        /// <summary>
        /// Its Windows Forms timer ticks only while a message loop runs, which the modal loop of a
        /// dialog opened by a click provides.
        /// </summary>
        private readonly Dialogs dialogs = new Dialogs();

        public WindowTests()
        {
            Environment.SetEnvironmentVariable("SOLIDEDGE_HOME", exe.SolidEdgeHome);
            Environment.SetEnvironmentVariable("SOLIDWORKS_MATERIALS", exe.SolidWorksMaterials);
            // Settings.Default is one instance for the whole process, so both paths are cleared
            // here; tests that need saved paths set them after construction and before Show, which
            // is when the window reads them.
            Properties.Settings.Default.MATERIAL_DB_SE_PATH = "";
            Properties.Settings.Default.MATERIAL_DB_SWX_PATH = "";
            form = new SLDMATtoMtlConversion();
        }

        public void Dispose()
        {
            // The timer goes first, so nothing is answered once the test is over.
            dialogs.Dispose();
            // Hidden, and so unmapped, the window takes no keys meant for a program the tests start.
            form.Hide();
            Application.DoEvents();
        }

        private TextBox Input
        {
            // Controls are found by name among the form's top-level controls; a renamed or nested
            // control makes the cast throw.
            get { return (TextBox)form.Controls["txtboxSWFilePath"]; }
        }

        private TextBox Output
        {
            get { return (TextBox)form.Controls["txtboxSEFilePath"]; }
        }

        private Button Run
        {
            get { return (Button)form.Controls["btRunExecute"]; }
        }

        /// <summary>
        /// PerformClick runs the handler synchronously, so any dialog it opens is answered by the
        /// timer before it returns.
        /// </summary>
        private void Click(string button)
        {
            ((Button)form.Controls[button]).PerformClick();
        }

        private string Copy(string name)
        {
            // The SolidWorksMaterials getter creates the folder on each call, so the copy always
            // has a folder to go to.
            string path = Path.Combine(exe.SolidWorksMaterials, name);
            File.Copy(Exe.Data, path);
            return path;
        }

        [Fact]
        public void StartShowsThePathsOfTheLastRun()
        {
            Properties.Settings.Default.MATERIAL_DB_SE_PATH = exe.Folder;
            Properties.Settings.Default.MATERIAL_DB_SWX_PATH = Exe.Data;

            form.Show();

            // The Solid Edge path goes to the output box and the SolidWorks path to the input box;
            // both existing makes Run enabled.
            Assert.Equal(exe.Folder, Output.Text);
            Assert.Equal(Exe.Data, Input.Text);
            Assert.True(Run.Enabled);
        }

        [Fact]
        public void BrowseTakesOnlyASldmat()
        {
            form.Show();
            string other = Path.Combine(exe.Folder, "materials.xml");
            File.Copy(Exe.Data, other);

            // Typed into the open dialog's file-name box by the timer.
            dialogs.FileName = Exe.Data;
            Click("btSWFilePathBrowse");
            Assert.Equal(Exe.Data, Input.Text);

            dialogs.FileName = other;
            Click("btSWFilePathBrowse");
            // A file without the .sldmat extension is refused and clears the input box, and the
            // refusal is the only message.
            Assert.Equal("", Input.Text);
            Assert.Equal(new[] { "Material Database Migration: The file you have selected is invalid. Please select a valid SolidWorks material database file." }, dialogs.Messages);
            // The dialog is a private field, read through reflection to check its filter.
            OpenFileDialog dialog = (OpenFileDialog)typeof(SLDMATtoMtlConversion).GetField("SWOpenFileDialogBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.Equal("SolidWorks Material Database (*.sldmat)|*.sldmat", dialog.Filter);
        }

        [Fact]
        public void BrowseTakesAWritableFolder()
        {
            Properties.Settings.Default.MATERIAL_DB_SE_PATH = exe.Folder;
            form.Show();

            // The folder dialog is accepted as it opened, on the saved folder, so the box keeps
            // that folder and a writable folder draws no message.
            Click("btSEFilePathBrowse");

            Assert.Equal(exe.Folder, Output.Text);
            Assert.Empty(dialogs.Messages);
        }

        [Fact]
        public void RunOnAnExistingLibraryAnsweredNoLeavesItAndRunEnabled()
        {
            Properties.Settings.Default.MATERIAL_DB_SE_PATH = exe.Folder;
            Properties.Settings.Default.MATERIAL_DB_SWX_PATH = Exe.Data;
            string library = Path.Combine(exe.Folder, "materials.mtl");
            File.WriteAllText(library, "kept");
            // A static field, so finally puts it back: left true it would change later tests in
            // this process. While true, Run asks before overwriting.
            FieldInfo isUI = typeof(SLDMATtoMtlConversion).GetField("bIsUIApplication", BindingFlags.NonPublic | BindingFlags.Static);
            isUI.SetValue(null, true);
            form.Show();
            dialogs.Answer = DialogResult.No;

            try
            {
                Click("btRunExecute");
            }
            finally
            {
                isUI.SetValue(null, false);
            }

            Assert.Equal(new[] { "Material Database Migration: materials.mtl already exists. Do you want to overwrite it?" }, dialogs.Messages);
            Assert.Equal("kept", File.ReadAllText(library));
            // Refusing the overwrite leaves the file as it was and enables Run again.
            Assert.True(Run.Enabled);
        }

        [Fact]
        public void ResetToDefaultTakesSolidEdgesFolderAndSolidWorksDatabase()
        {
            form.Show();
            string other = Copy("other.sldmat");
            string din = Copy("solidworks DIN materials.sldmat");
            string solidworks = Copy("solidworks materials.sldmat");

            // Reset to Default prefers solidworks materials.sldmat, then solidworks DIN
            // materials.sldmat, then any other .sldmat; each deletion below exposes the next
            // choice.
            Click("btResetToDefault");
            Assert.Equal(exe.MaterialsFolder, Output.Text);
            Assert.Equal(solidworks, Input.Text);
            Assert.True(Run.Enabled);

            File.Delete(solidworks);
            Click("btResetToDefault");
            Assert.Equal(din, Input.Text);

            File.Delete(din);
            Click("btResetToDefault");
            Assert.Equal(other, Input.Text);
            Assert.Empty(dialogs.Messages);
        }

        [Fact]
        public void LeavingTheInputChecksBothPaths()
        {
            form.Show();
            // Wrong extension, a .sldmat that does not exist, and a good file while the output
            // folder does not exist.
            string[] cases = { Path.ChangeExtension(Exe.Data, ".xml"), Path.Combine(exe.Folder, "missing.sldmat"), Exe.Data };
            Output.Text = Path.Combine(exe.Folder, "missing");

            foreach (string input in cases)
            {
                Input.Text = input;
                // Focusing the input and then another control makes the input lose focus, which is
                // when the paths are checked.
                Input.Focus();
                form.Controls["btResetToDefault"].Focus();
            }
            Application.DoEvents();

            // One message per case: the output folder is reported only once the input passes, so
            // the first two cases name only the input.
            Assert.Equal(new[]
            {
                "Material Database Migration: The file you have selected is invalid. Please select a valid SolidWorks material database file.",
                "Document Error: The file or folder cannot be found:\n" + cases[1],
                "Document Error: The file or folder cannot be found:\n" + Output.Text,
            }, dialogs.Messages);
        }

        [Fact]
        public void RunIsEnabledOnlyForAnExistingInputAndAWritableFolder()
        {
            form.Show();
            // Run's state follows each change of either text, with no focus change needed; a good
            // input alone is not enough while the output box is empty.
            Input.Text = Exe.Data;
            Assert.False(Run.Enabled);

            Output.Text = exe.Folder;
            Assert.True(Run.Enabled);

            Input.Text = Path.Combine(exe.Folder, "missing.sldmat");
            Assert.False(Run.Enabled);

            Input.Text = Exe.Data;
            Output.Text = Path.Combine(exe.Folder, "missing");
            Assert.False(Run.Enabled);
        }
    }
}
