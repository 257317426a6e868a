using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace MtlConversion.Tests
{
    // Answers the dialogs that the window opens while a test drives it. A message box is noted as
    // "title: text" and answered with Answer; a file dialog is given FileName as if typed and
    // accepted; a folder dialog is accepted as it opened.
    internal sealed class Dialogs : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 200 };
        private readonly HashSet<Form> noted = new HashSet<Form>();

        internal readonly List<string> Messages = new List<string>();

        internal DialogResult Answer = DialogResult.OK;

        internal string FileName;

        internal Dialogs()
        {
            timer.Tick += (sender, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList())
                {
                    // Mono's message box keeps its text in this field.
                    FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text == null)
                    {
                        // Tried again at each tick until the dialog has closed.
                        ComboBox fileName = ComboBoxes(dialog).FirstOrDefault(box => box.DropDownStyle == ComboBoxStyle.DropDown);
                        if (fileName != null)
                        {
                            fileName.Text = FileName;
                        }
                        ((Button)dialog.AcceptButton).PerformClick();
                    }
                    else if (noted.Add(dialog))
                    {
                        Messages.Add(dialog.Text + ": " + text.GetValue(dialog));
                        dialog.DialogResult = Answer;
                    }
                }
            };
            timer.Start();
        }

        private static IEnumerable<ComboBox> ComboBoxes(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(control => (control is ComboBox ? new[] { (ComboBox)control } : new ComboBox[0]).Concat(ComboBoxes(control)));
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
