/*
 * Keeps a private CalFrequencyList and rebuilds the list box from it after every change. Setting
 * Frequencies clones the given list, Add and Delete change only that clone, and FillList redraws
 * the box and restores the selection. The Delete button is enabled only while an entry is
 * selected, and this is rechecked after each refill and on each selection change. OK and Cancel
 * only close the dialog with their result, and the caller reads Frequencies afterwards.
 */
using System;
using System.Windows.Forms;

namespace PelneLia
{
    /// <summary>
    /// Dialog for adding and deleting calibration frequencies, in MHz. It edits a copy, so the
    /// list given to Frequencies is unchanged when the dialog is cancelled.
    /// </summary>
    public class CalFrequencyEdit : Form
    {
        /// <summary>
        /// Starts empty, so the getter returns a list even if Frequencies is never set.
        /// </summary>
        private CalFrequencyList frequencies = new CalFrequencyList();

        public CalFrequencyEdit()
        {
            InitializeComponent();
            EnableDelete();
        }

        /// <summary>
        /// Setting takes a copy to edit; getting returns the edited copy.
        /// </summary>
        public CalFrequencyList Frequencies
        {
            get { return frequencies; }
            set
            {
                // A null value gives an empty list rather than a null field.
                frequencies = (value != null ? value.Clone() : new CalFrequencyList());
                FillList(null);
            }
        }

        /// <summary>
        /// Lists the frequencies as the list formats them and, like the main window, sorted; then
        /// selects the given entry if it is there.
        /// </summary>
        private void FillList(string selected)
        {
            listFrequencies.BeginUpdate();
            listFrequencies.Items.Clear();
            foreach (string frequency in frequencies.FrequencyStrings)
            {
                listFrequencies.Items.Add(frequency);
            }
            listFrequencies.EndUpdate();
            if (!string.IsNullOrEmpty(selected))
            {
                // IndexOf gives -1 for an entry that is not listed, and -1 clears the selection.
                listFrequencies.SelectedIndex = listFrequencies.Items.IndexOf(selected);
            }
            // Called here as well because clearing the items may leave the button enabled for an
            // entry that no longer exists.
            EnableDelete();
        }

        private void EnableDelete()
        {
            // An index of -1 means nothing is selected.
            btnDelete.Enabled = listFrequencies.SelectedIndex != -1;
        }

        /// <summary>
        /// Adds the entered frequency. The field's range matches the list's, and a frequency
        /// already listed is only selected.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The decimal field value is cast to double. Add returns the list's own string for the
            // frequency, which is the text FillList searches for.
            string frequency = frequencies.Add((double)numericFrequency.Value);
            FillList(frequency);
        }

        /// <summary>
        /// Deletes the selected frequency and selects the one now in its place.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            int index = listFrequencies.SelectedIndex;
            if (index != -1)
            {
                // The entry is deleted by its displayed text, so this relies on the list box
                // showing the same strings the list produced.
                frequencies.Delete(listFrequencies.Items[index].ToString());
                FillList(null);
                if (listFrequencies.Items.Count > 0)
                {
                    // Keeps the same position, or the new last entry when the last one was
                    // removed. With three items, deleting index 2 gives Min(2, 1) = 1, and
                    // deleting index 0 selects the new first item.
                    listFrequencies.SelectedIndex = Math.Min(index, listFrequencies.Items.Count - 1);
                }
            }
        }

        private void listFrequencies_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableDelete();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFrequencies = new System.Windows.Forms.Label();
            this.listFrequencies = new System.Windows.Forms.ListBox();
            this.labelFrequency = new System.Windows.Forms.Label();
            this.numericFrequency = new System.Windows.Forms.NumericUpDown();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericFrequency)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFrequencies
            // 
            this.labelFrequencies.AutoSize = true;
            this.labelFrequencies.Location = new System.Drawing.Point(12, 9);
            this.labelFrequencies.Name = "labelFrequencies";
            this.labelFrequencies.Size = new System.Drawing.Size(87, 13);
            this.labelFrequencies.TabIndex = 0;
            this.labelFrequencies.Text = "Frequency (MHz)";
            // 
            // listFrequencies
            // 
            this.listFrequencies.FormattingEnabled = true;
            this.listFrequencies.IntegralHeight = false;
            this.listFrequencies.Location = new System.Drawing.Point(12, 25);
            this.listFrequencies.Name = "listFrequencies";
            this.listFrequencies.Size = new System.Drawing.Size(120, 225);
            this.listFrequencies.Sorted = true;
            this.listFrequencies.TabIndex = 1;
            this.listFrequencies.SelectedIndexChanged += new System.EventHandler(this.listFrequencies_SelectedIndexChanged);
            // 
            // labelFrequency
            // 
            this.labelFrequency.AutoSize = true;
            this.labelFrequency.Location = new System.Drawing.Point(147, 9);
            this.labelFrequency.Name = "labelFrequency";
            this.labelFrequency.Size = new System.Drawing.Size(115, 13);
            this.labelFrequency.TabIndex = 2;
            this.labelFrequency.Text = "New frequency (MHz)";
            // 
            // numericFrequency
            // 
            this.numericFrequency.DecimalPlaces = 3;
            this.numericFrequency.Location = new System.Drawing.Point(150, 25);
            this.numericFrequency.Maximum = new decimal(new int[] {
            6000,
            0,
            0,
            0});
            this.numericFrequency.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericFrequency.Name = "numericFrequency";
            this.numericFrequency.Size = new System.Drawing.Size(100, 20);
            this.numericFrequency.TabIndex = 3;
            this.numericFrequency.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(150, 51);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(100, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(150, 90);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(100, 23);
            this.btnDelete.TabIndex = 5;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(150, 198);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(150, 227);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // CalFrequencyEdit
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(264, 262);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.numericFrequency);
            this.Controls.Add(this.labelFrequency);
            this.Controls.Add(this.listFrequencies);
            this.Controls.Add(this.labelFrequencies);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalFrequencyEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit cal frequencies";
            ((System.ComponentModel.ISupportInitialize)(this.numericFrequency)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelFrequencies;
        private System.Windows.Forms.ListBox listFrequencies;
        private System.Windows.Forms.Label labelFrequency;
        private System.Windows.Forms.NumericUpDown numericFrequency;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
