/*
 * Asks the user for a path through one of two common dialogs and returns it, or an empty string
 * when the dialog is not confirmed. The constructor stores the title, file name, current path and
 * dialog kind. GetFilePath derives a start folder from the current path, then either joins a
 * chosen folder with the stored file name or returns the file picked in a file-open dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RunVistaGadget25
{
    public class FilePathDeterminer
    {
        public enum FileOpenDialogType
        {
            OpenFileDialog,
            FolderBrowserDialog
        }

        private string title;
        private string fileName;
        private string currentPath;
        private FileOpenDialogType dialogType;

        public FilePathDeterminer(string title, string fileName, string currentPath, FileOpenDialogType dialogType)
        {
            this.title = title;
            this.fileName = fileName;
            this.currentPath = currentPath;
            this.dialogType = dialogType;
        }

        public string GetFilePath()
        {
            string startFolder = GetStartFolder();
            if (dialogType == FileOpenDialogType.FolderBrowserDialog)
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    dialog.Description = title;
                    dialog.SelectedPath = startFolder;
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        return Path.Combine(dialog.SelectedPath, fileName);
                    }
                }
            }
            else
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.Title = title;
                    dialog.InitialDirectory = startFolder;
                    // A name with a wildcard such as *.pfx becomes a filter whose label and
                    // pattern are both that name, giving "*.pfx|*.pfx"; a plain name is prefilled
                    // as the file to open instead.
                    if (fileName.Contains("*"))
                    {
                        dialog.Filter = fileName + "|" + fileName;
                    }
                    else
                    {
                        dialog.FileName = fileName;
                    }
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        return dialog.FileName;
                    }
                }
            }
            // Reached when either dialog is cancelled or closed without OK.
            return string.Empty;
        }

        private string GetStartFolder()
        {
            // A null, empty or existing folder path is used as it is; any other path is taken as a
            // file, so /keys/my.pfx starts the dialog in /keys.
            if (string.IsNullOrEmpty(currentPath) || Directory.Exists(currentPath))
            {
                return currentPath;
            }
            return Path.GetDirectoryName(currentPath);
        }
    }
}
