// Stand-in for the Vista-style folder dialog (Windows' own file dialog through COM, which Mono
// lacks): it shows Windows Forms' FolderBrowserDialog.
using System;
using System.Windows.Forms;

namespace VistaStyleFolderBrowser
{
    public class FolderSelectDialog
    {
        public string InitialDirectory { get; set; }

        public string Title { get; set; }

        public string FileName { get; private set; }

        public bool Show(IntPtr owner)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = InitialDirectory;
                dialog.Description = Title;
                if (dialog.ShowDialog(Control.FromHandle(owner)) != DialogResult.OK)
                {
                    return false;
                }
                FileName = dialog.SelectedPath;
                return true;
            }
        }
    }
}
