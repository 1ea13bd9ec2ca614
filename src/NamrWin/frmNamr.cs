/*
 * Lets the user pick a folder, shows each of its files beside a proposed new name, and copies or
 * moves the checked files under those names. SetFolder fills the source path, binds the files to
 * listBox through SetList, fills chbListResult with names from NamrFile.SetPattern and proposes an
 * output folder. Leaving the pattern box rebuilds the names by merging the edited pattern with
 * oldValue. The Nam'r button runs AsyncNamr off the UI thread, which pairs listBox and
 * chbListResult item by item through a shared index, so both lists must be filled in the same
 * order. Controls are disabled for the run and enabled again when it ends, is cancelled or fails.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Namr.Common;

namespace Namr.Win {
    public class frmNamr : Form {
        /// <summary>
        /// Pattern text as produced from the first file of the folder, empty until a folder with
        /// files is opened; the edited pattern is always merged against this value, not against the
        /// previous edit.
        /// </summary>
        private static string oldValue = String.Empty;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most working controls start disabled, and progressBar starts with Maximum and Step at 0
        /// until the constructor and AsyncNamr set them.
        /// </summary>
        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (frmNamr));
            txtFolder = new TextBox();
            lbFolder = new Namr.Common.Controls.ThreadSafeLabel();
            btFolder = new Namr.Common.Controls.ThreadSafeButton();
            listBox = new Namr.Common.Controls.ThreadSafeListBox();
            btNamr = new Namr.Common.Controls.ThreadSafeButton();
            lbFiles = new Namr.Common.Controls.ThreadSafeLabel();
            chbListResult = new Namr.Common.Controls.ThreadSafeCheckedListBox();
            lbResult = new Namr.Common.Controls.ThreadSafeLabel();
            lbPattern = new Namr.Common.Controls.ThreadSafeLabel();
            txtPattern = new Namr.Common.Controls.ThreadSafeTextBox();
            cbAction = new Namr.Common.Controls.ThreadSafeComboBox();
            progressBar = new Namr.Common.Controls.ThreadSafeProgressBar();
            label1 = new Namr.Common.Controls.ThreadSafeLabel();
            lbOutput = new Namr.Common.Controls.ThreadSafeLabel();
            txtOutputFolder = new Namr.Common.Controls.ThreadSafeTextBox();
            lbOutputFolder = new Namr.Common.Controls.ThreadSafeLabel();
            chbChangeDirectory = new Namr.Common.Controls.ThreadSafeCheckBox();
            lbPercent = new Namr.Common.Controls.ThreadSafeLabel();
            SuspendLayout();
            // 
            // txtFolder
            // 
            txtFolder.Location = new System.Drawing.Point(59, 27);
            txtFolder.Name = "txtFolder";
            txtFolder.ReadOnly = true;
            txtFolder.Size = new System.Drawing.Size(548, 20);
            txtFolder.TabIndex = 0;
            // 
            // lbFolder
            // 
            lbFolder.AutoSize = true;
            lbFolder.Location = new System.Drawing.Point(12, 30);
            lbFolder.Name = "lbFolder";
            lbFolder.Size = new System.Drawing.Size(42, 13);
            lbFolder.TabIndex = 1;
            lbFolder.Text = "Cartella";
            // 
            // btFolder
            // 
            btFolder.Location = new System.Drawing.Point(613, 25);
            btFolder.Name = "btFolder";
            btFolder.Size = new System.Drawing.Size(75, 23);
            btFolder.TabIndex = 1;
            btFolder.Text = "Sfoglia";
            btFolder.UseVisualStyleBackColor = true;
            // 
            // listBox
            // 
            listBox.Enabled = false;
            listBox.FormattingEnabled = true;
            listBox.Location = new System.Drawing.Point(15, 67);
            listBox.Name = "listBox";
            listBox.Size = new System.Drawing.Size(673, 121);
            listBox.TabIndex = 8;
            // 
            // btNamr
            // 
            btNamr.Enabled = false;
            btNamr.Location = new System.Drawing.Point(15, 500);
            btNamr.Name = "btNamr";
            btNamr.Size = new System.Drawing.Size(673, 45);
            btNamr.TabIndex = 7;
            btNamr.Text = "Nam'r!";
            btNamr.UseVisualStyleBackColor = true;
            // 
            // lbFiles
            // 
            lbFiles.AutoSize = true;
            lbFiles.Enabled = false;
            lbFiles.Location = new System.Drawing.Point(12, 51);
            lbFiles.Name = "lbFiles";
            lbFiles.Size = new System.Drawing.Size(28, 13);
            lbFiles.TabIndex = 5;
            lbFiles.Text = "Files";
            // 
            // chbListResult
            // 
            chbListResult.Enabled = false;
            chbListResult.FormattingEnabled = true;
            chbListResult.Location = new System.Drawing.Point(15, 285);
            chbListResult.Name = "chbListResult";
            chbListResult.Size = new System.Drawing.Size(673, 124);
            chbListResult.TabIndex = 4;
            // 
            // lbResult
            // 
            lbResult.AutoSize = true;
            lbResult.Enabled = false;
            lbResult.Location = new System.Drawing.Point(12, 269);
            lbResult.Name = "lbResult";
            lbResult.Size = new System.Drawing.Size(28, 13);
            lbResult.TabIndex = 7;
            lbResult.Text = "Files";
            // 
            // lbPattern
            // 
            lbPattern.AutoSize = true;
            lbPattern.Enabled = false;
            lbPattern.Location = new System.Drawing.Point(12, 197);
            lbPattern.Name = "lbPattern";
            lbPattern.Size = new System.Drawing.Size(41, 13);
            lbPattern.TabIndex = 8;
            lbPattern.Text = "Pattern";
            // 
            // txtPattern
            // 
            txtPattern.Enabled = false;
            txtPattern.Location = new System.Drawing.Point(59, 194);
            txtPattern.Name = "txtPattern";
            txtPattern.Size = new System.Drawing.Size(629, 20);
            txtPattern.TabIndex = 2;
            // 
            // cbAction
            // 
            cbAction.DropDownStyle = ComboBoxStyle.DropDownList;
            cbAction.Enabled = false;
            cbAction.FormattingEnabled = true;
            cbAction.Location = new System.Drawing.Point(15, 415);
            cbAction.Name = "cbAction";
            cbAction.Size = new System.Drawing.Size(673, 21);
            cbAction.TabIndex = 5;
            // 
            // progressBar
            // 
            progressBar.Enabled = false;
            progressBar.Location = new System.Drawing.Point(15, 463);
            progressBar.Maximum = 0;
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(673, 31);
            progressBar.Step = 0;
            progressBar.TabIndex = 12;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(50, 13);
            label1.TabIndex = 13;
            label1.Text = "Sorgente";
            // 
            // lbOutput
            // 
            lbOutput.AutoSize = true;
            lbOutput.Enabled = false;
            lbOutput.Location = new System.Drawing.Point(12, 222);
            lbOutput.Name = "lbOutput";
            lbOutput.Size = new System.Drawing.Size(68, 13);
            lbOutput.TabIndex = 14;
            lbOutput.Text = "Destinazione";
            // 
            // txtOutputFolder
            // 
            txtOutputFolder.Enabled = false;
            txtOutputFolder.Location = new System.Drawing.Point(59, 242);
            txtOutputFolder.Name = "txtOutputFolder";
            txtOutputFolder.Size = new System.Drawing.Size(629, 20);
            txtOutputFolder.TabIndex = 3;
            // 
            // lbOutputFolder
            // 
            lbOutputFolder.AutoSize = true;
            lbOutputFolder.Enabled = false;
            lbOutputFolder.Location = new System.Drawing.Point(12, 245);
            lbOutputFolder.Name = "lbOutputFolder";
            lbOutputFolder.Size = new System.Drawing.Size(42, 13);
            lbOutputFolder.TabIndex = 16;
            lbOutputFolder.Text = "Cartella";
            // 
            // chbChangeDirectory
            // 
            chbChangeDirectory.AutoSize = true;
            chbChangeDirectory.Enabled = false;
            chbChangeDirectory.Location = new System.Drawing.Point(15, 440);
            chbChangeDirectory.Name = "chbChangeDirectory";
            chbChangeDirectory.Size = new System.Drawing.Size(104, 17);
            chbChangeDirectory.TabIndex = 6;
            chbChangeDirectory.Text = "Cambia directory";
            chbChangeDirectory.UseVisualStyleBackColor = true;
            // 
            // lbPercent
            // 
            lbPercent.AutoSize = true;
            lbPercent.BackColor = System.Drawing.Color.White;
            lbPercent.Enabled = false;
            lbPercent.Location = new System.Drawing.Point(325, 472);
            lbPercent.Name = "lbPercent";
            lbPercent.Size = new System.Drawing.Size(24, 13);
            lbPercent.TabIndex = 17;
            lbPercent.Text = "0 %";
            // 
            // frmNamr
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(714, 557);
            Controls.Add(lbPercent);
            Controls.Add(chbChangeDirectory);
            Controls.Add(lbOutputFolder);
            Controls.Add(txtOutputFolder);
            Controls.Add(lbOutput);
            Controls.Add(label1);
            Controls.Add(progressBar);
            Controls.Add(cbAction);
            Controls.Add(txtPattern);
            Controls.Add(lbPattern);
            Controls.Add(lbResult);
            Controls.Add(chbListResult);
            Controls.Add(lbFiles);
            Controls.Add(btNamr);
            Controls.Add(listBox);
            Controls.Add(btFolder);
            Controls.Add(lbFolder);
            Controls.Add(txtFolder);
            Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            Name = "frmNamr";
            Text = "Nam'r";
            ResumeLayout(false);
            PerformLayout();
        }

        public frmNamr(string dirName) {
            InitializeComponent();
            // Handlers are attached before SetFolder, so setting the output folder there already
            // runs txtOutputFolder_TextChanged.
            InitEvent();
            // No button is passed, so btFolder stays enabled and is the only way in when no folder
            // was given.
            SetEnable(false);
            cbAction.Items.Add(Action.Copy);
            cbAction.Items.Add(Action.Move);
            cbAction.SelectedItem = Action.Copy;
            // With the designer's Step of 0, PerformStep in AsyncNamr would never move the bar.
            progressBar.Step = 1;

            // A null or empty argument leaves the form waiting for a folder from the browse
            // button.
            if (!string.IsNullOrEmpty(dirName)) {
                SetFolder(dirName);
            }
        }

        private void SetFolder(string dirName) {
            txtFolder.Text = dirName;
            SetEnable(true);
            SetList(txtFolder.Text);
            // For C:\a\b the folder name b starts at index 5, so the kept part is C:\a\ and the
            // cleaned name is combined onto it.
            var directoryInfo = new DirectoryInfo(txtFolder.Text);
            // Output folder defaults to a sibling of the source with a cleaned name. Remove cuts the
            // path at the last occurrence of the folder name, the folder's own.
            string newPath = Path.Combine(directoryInfo.FullName.Remove(directoryInfo.FullName.LastIndexOf(directoryInfo.Name, StringComparison.Ordinal)),
                                          NamrFile.Clean(directoryInfo.Name).Trim());
            txtOutputFolder.Text = newPath;
        }

        private void InitEvent() {
            btFolder.Click += btFolder_Click;
            btNamr.Click += btNamr_Click;
            txtPattern.LostFocus += txtPattern_LostFocus;
            txtOutputFolder.TextChanged += txtOutputFolder_TextChanged;
        }

        private void txtOutputFolder_TextChanged(object sender, EventArgs e) {
            var textbox = (TextBox) sender;
            // Writing into the source folder itself gives nothing to change, so the checkbox is
            // only offered when the paths differ, and cleared otherwise.
            chbChangeDirectory.Enabled = !textbox.Text.Equals(txtFolder.Text);
            if (textbox.Text.Equals(txtFolder.Text)) chbChangeDirectory.Checked = false;
        }

        /// <summary>
        /// Lets AsyncNamr run through the delegate's BeginInvoke and EndInvoke pair.
        /// </summary>
        private delegate void aNamr(string action);

        private void btNamr_Click(object sender, EventArgs e) {
            // btFolder is disabled as well, so the folder cannot change during the run; AsyncNamr
            // or the failure callback enables it again.
            SetEnable(false, btFolder);
            // The action is read here on the UI thread and handed over as text, which AsyncNamr
            // compares with Action.Copy and Action.Move.
            var aNamr = new aNamr(AsyncNamr);
            // Runs on a pool thread so the form keeps repainting; every control it touches is a
            // ThreadSafe variant, and txtFolder is not touched there. If the run fails, EndInvoke
            // rethrows the error, which is shown before the controls are enabled again.
            aNamr.BeginInvoke(cbAction.SelectedItem.ToString(), result => {
                try {
                    aNamr.EndInvoke(result);
                }
                catch (Exception ex) {
                    MessageBox.Show(ex.Message, "Errore");
                    // On success AsyncNamr enables the controls itself, so this only covers a run
                    // that threw.
                    SetEnable(true, btFolder);
                }
            }, null);
        }

        private void AsyncNamr(string action) {
            // Only Move asks for confirmation; answering No returns before any file is touched.
            if (action.Equals(Action.Move) &&
                MessageBox.Show(
                    "Procedendo con l'operazione i file iniziali verranno sovrascritti. Continuare?", "Richiesta di conferma",
                    MessageBoxButtons.YesNo)
                    .Equals(DialogResult.No)) {
                SetEnable(true, btFolder);
                return;
            }
            progressBar.Value = 0;
            // One step per checked item, so after the last checked file the bar is full; with 4 of
            // 10 checked, Maximum is 4.
            progressBar.Maximum = chbListResult.CheckedItems.Count;
            // Null keeps each file in its own directory.
            string outputFolder = null;
            if (chbChangeDirectory.Checked) {
                outputFolder = txtOutputFolder.Text;
                if (!Directory.Exists(outputFolder)) {
                    // An existing folder is emptied and recreated only on Yes; on No its files
                    // stay and same-named targets are overwritten.
                    Directory.CreateDirectory(outputFolder);
                } else if (MessageBox.Show("La cartella di destinazione è già presente. Svuotare dal contenuto presente?",
                                           "Richiesta conferma", MessageBoxButtons.YesNo)
                               .Equals(DialogResult.Yes)) {
                    Directory.Delete(outputFolder, true);
                    Directory.CreateDirectory(outputFolder);
                }
            }

            // Index i addresses both lists, relying on chbListResult having been filled in listBox
            // order.
            for (int i = 0; i < listBox.Items.Count; i++) {
                if (chbListResult.GetItemChecked(i)) {
                    var fileInfo = (FileInfo) listBox.Items[i];
                    // A file without a Directory is skipped but still counts as a step below.
                    if (fileInfo.Directory != null) {
                        // Only the Name of this entry is used; its directory part is ignored.
                        var finalFile = (FileInfo) chbListResult.Items[i];
                        string newFileName = Path.Combine(
                            string.IsNullOrEmpty(outputFolder) ? fileInfo.Directory.FullName : outputFolder,
                            finalFile.Name);
                        string oldFileName = fileInfo.FullName;
                        if (action.Equals(Action.Copy)) {
                            // Copy and Move both overwrite an existing target; Move never deletes
                            // the file itself, whose new name may differ only in case.
                            File.Copy(oldFileName, newFileName, true);
                        }
                        else {
                            // File.Move fails when the target exists, so a different existing file
                            // is removed first.
                            if (File.Exists(newFileName) &&
                                !String.Equals(oldFileName, newFileName, StringComparison.OrdinalIgnoreCase))
                                File.Delete(newFileName);
                            File.Move(oldFileName, newFileName);
                        }
                    }
                    progressBar.PerformStep();
                    lbPercent.Text = String.Format("{0:0.0} %", progressBar.Percent);
                }
            }
            // An exception skips this line, and the BeginInvoke callback enables the controls
            // instead.
            SetEnable(true, btFolder);
        }

        private void btFolder_Click(object sender, EventArgs e) {
            // The dialog opens at the current folder; cancelling leaves the form unchanged.
            using (var fbrDialog = new FolderBrowserDialog()) {
                fbrDialog.ShowNewFolderButton = false;
                fbrDialog.SelectedPath = txtFolder.Text;
                if (!fbrDialog.ShowDialog().Equals(DialogResult.OK)) return;
                SetFolder(fbrDialog.SelectedPath);
            }
        }

        private void SetList(string path) {
            // Bound while a selection is allowed, since Mono selects the first item on binding.
            listBox.SelectionMode = SelectionMode.One;
            chbListResult.Items.Clear();
            chbListResult.Refresh();
            var folder = new DirectoryInfo(path);
            // The list holds FileInfo objects, which AsyncNamr casts back by index.
            listBox.DataSource = folder.GetFiles();
            listBox.SelectionMode = SelectionMode.None;
            listBox.ValueMember = "Name";
            listBox.Text = "Name";
            chbListResult.CheckOnClick = true;
            chbListResult.SelectionMode = SelectionMode.One;
            SetChbListResult(chbListResult, listBox.Items);
            // An empty folder leaves txtPattern and oldValue as they were.
            if (!listBox.Items.Count.Equals(0)) {
                txtPattern.Text = NamrFile.SetPattern((FileInfo) listBox.Items[0]);
                oldValue = txtPattern.Text;
            }
        }

        /// <summary>
        /// Every file is added checked, with its proposed name wrapped in a FileInfo.
        /// </summary>
        private static void SetChbListResult(CheckedListBox sender, ListBox.ObjectCollection items) {
            foreach (FileInfo fi in items) {
                string name = NamrFile.SetPattern(fi);
                var finfo = new FileInfo(name);
                sender.Items.Add(finfo, true);
            }
        }

        /// <summary>
        /// Runs on every focus loss, even without an edit, and resets all entries to checked.
        /// </summary>
        private void txtPattern_LostFocus(object sender, EventArgs e) {
            var textbox = (TextBox) sender;
            chbListResult.Items.Clear();
            chbListResult.Refresh();
            // Underscores in the typed pattern become spaces before merging, so my_file is merged
            // as my file.
            PatternCollection pattern = NamrFile.Merge(new PatternCollection(oldValue),
                                                       new PatternCollection(textbox.Text.Replace('_', ' ')));
            SetChbListResult(pattern);
        }

        /// <summary>
        /// Adds one entry per listBox item in the same order, keeping the index pairing AsyncNamr
        /// relies on.
        /// </summary>
        private void SetChbListResult(PatternCollection pattern) {
            foreach (FileInfo fi in listBox.Items) {
                chbListResult.Items.Add(NamrFile.GetFileInfo(pattern, fi), true);
            }
        }

        #region Enable

        /// <summary>
        /// A null button is left alone; txtFolder, lbFolder, label1 and lbPercent are never changed
        /// here.
        /// </summary>
        private void SetEnable(bool enabled, Namr.Common.Controls.ThreadSafeButton bt) {
            if (bt != null) bt.Enabled = enabled;
            lbFiles.Enabled = enabled;
            lbPattern.Enabled = enabled;
            lbOutput.Enabled = enabled;
            lbOutputFolder.Enabled = enabled;
            lbResult.Enabled = enabled;
            listBox.Enabled = enabled;
            chbListResult.Enabled = enabled;
            btNamr.Enabled = enabled;
            txtPattern.Enabled = enabled;
            cbAction.Enabled = enabled;
            chbChangeDirectory.Enabled = enabled;
            progressBar.Enabled = enabled;
            txtOutputFolder.Enabled = enabled;
        }

        private void SetEnable(bool enabled) {
            SetEnable(enabled, null);
        }

        #endregion

        #region Variable

        private Namr.Common.Controls.ThreadSafeButton btFolder;

        private Namr.Common.Controls.ThreadSafeButton btNamr;

        private Namr.Common.Controls.ThreadSafeCheckBox chbChangeDirectory;

        /// <summary>
        /// Holds FileInfo entries whose Name is the new name, at the same index as the source file
        /// in listBox.
        /// </summary>
        private Namr.Common.Controls.ThreadSafeCheckedListBox chbListResult;

        private Namr.Common.Controls.ThreadSafeComboBox cbAction;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Read-only and set only by SetFolder.
        /// </summary>
        private TextBox txtFolder;

        private Namr.Common.Controls.ThreadSafeLabel label1;

        private Namr.Common.Controls.ThreadSafeLabel lbFiles;

        private Namr.Common.Controls.ThreadSafeLabel lbFolder;

        private Namr.Common.Controls.ThreadSafeLabel lbOutput;

        private Namr.Common.Controls.ThreadSafeLabel lbOutputFolder;

        private Namr.Common.Controls.ThreadSafeLabel lbPattern;

        private Namr.Common.Controls.ThreadSafeLabel lbPercent;

        private Namr.Common.Controls.ThreadSafeLabel lbResult;

        private Namr.Common.Controls.ThreadSafeListBox listBox;

        private Namr.Common.Controls.ThreadSafeProgressBar progressBar;

        private Namr.Common.Controls.ThreadSafeTextBox txtOutputFolder;

        private Namr.Common.Controls.ThreadSafeTextBox txtPattern;

        #endregion
    }
}
