/*
 * Lets the user choose a Touchstone characteristics file for each port's de-embedding and stores
 * its path relative to the calibration folder. A dialog is prepared with the port's current file,
 * then shown again until a path under that folder is accepted or the user stops. Settings and the
 * grid's file column are updated on every accepted path. The active configuration is updated only
 * for a checked row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PelneLia
{
    public partial class MainForm : Form
    {
        private bool SetPortCharacteristicsFile(ushort port, string file)
        {
            var relativeFile = "";
            // A null or empty file skips the folder check and stores an empty relative path.
            if (!string.IsNullOrEmpty(file))
            {
                var calPath = ConfigurationFile.CalPath;
                // The separator is appended so that a sibling folder whose name only starts with
                // calPath is rejected.
                if (!file.StartsWith(calPath + Path.DirectorySeparatorChar, StringComparison.CurrentCultureIgnoreCase))
                {
                    MessageBox.Show(
                        string.Format("Characteristics file must be in\n{0}\nor a subfolder", calPath),
                        "Invalid path",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                    return false;
                }

                // For calPath C:\cal and file C:\cal\sub\a.s2p, seven characters are removed,
                // leaving sub\a.s2p.
                relativeFile = file.Remove(0, calPath.Length + 1);
            }

            settings.Common.SetPortCharacteristicsFile(port, relativeFile);
            var dataGridViewCheckBoxCell =
                deEmbeddingGrid.Rows[port].Cells[deEmbedGridCheckCol.Index] as DataGridViewCheckBoxCell;
            // EditedFormattedValue includes a checkbox edit that has not been committed yet.
            // Clearing the file also unchecks the row.
            if (dataGridViewCheckBoxCell != null && (bool) dataGridViewCheckBoxCell.EditedFormattedValue)
            {
                configuration.SetPortCharacteristicsFile(port, relativeFile);
                dataGridViewCheckBoxCell.Value = !string.IsNullOrEmpty(relativeFile);
            }

            deEmbeddingGrid.Rows[port].Cells[deEmbedGridFileCol.Index].Value = relativeFile;
            return true;
        }

        private OpenFileDialog GetRefPlaneExtensionCharacterFileDialog(ushort port)
        {
            var path = ConfigurationFile.CalPath;
            var openFileDialog = new OpenFileDialog
            {
                Filter = "Touchstone S2P file (*.s2p)|*.s2p|All Files (*.*)|*.*",
                CheckFileExists = true,
                InitialDirectory = path,
                Title = $"Characteristics for channel {port + 1}"
            };
            if (settings.Common.PortCharacteristicFiles.ContainsKey(port))
            {
                // Stored paths are relative, so they are rebuilt from the calibration folder, and
                // the dialog opens in the file's own folder.
                openFileDialog.FileName = Path.Combine(path, settings.Common.PortCharacteristicFiles[port]);
                openFileDialog.InitialDirectory = Path.GetDirectoryName(openFileDialog.FileName);
            }

            return openFileDialog;
        }

        private DialogResult AskForCharacterFile(OpenFileDialog dlg, ushort port)
        {
            var dialogResult = dlg.ShowDialog();
            // A rejected path reopens the dialog. Any result other than OK ends the loop and is
            // returned.
            for (;
                dialogResult == DialogResult.OK;
                dialogResult = dlg.ShowDialog())
            {
                if (SetPortCharacteristicsFile(port, dlg.FileName))
                {
                    return dialogResult;
                }
            }

            return dialogResult;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
