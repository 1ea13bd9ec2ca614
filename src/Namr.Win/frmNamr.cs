using System;
using System.IO;
using System.Windows.Forms;
using Namr.Common;
using Namr.Common.Controls;

namespace Namr.Win
{
    public partial class frmNamr : Form
    {
        private delegate void aNamr(string action);

        /// <summary>
        /// Controls start disabled and are only enabled once a folder is known, so the action
        /// button cannot run on an empty list.
        /// </summary>
        public frmNamr(string dirName)
        {
            InitializeComponent();
            InitEvent();
            SetEnable(false);

            cbAction.Items.Add(Action.Copy);
            cbAction.Items.Add(Action.Move);

            cbAction.SelectedItem = Action.Copy;

            progressBar.Step = 1;

            if (!String.IsNullOrEmpty(dirName))
            {
                SetFolder(dirName);
            }
        }

        private void SetFolder(string dirName)
        {
            txtFolder.Text = dirName;
            SetEnable(true);
            SetList(txtFolder.Text);

            var dir = new DirectoryInfo(txtFolder.Text);

            // Example: for C:\Media\My_Show the parent "C:\Media\" is joined with the cleaned
            // name, giving the default destination. Remove cuts the full path at the last occurrence
            // of the folder name, the folder's own.
            var fullPath = Path.Combine(dir.FullName.Remove(dir.FullName.LastIndexOf(dir.Name, StringComparison.Ordinal)),
                NamrFile.Clean(dir.Name).Trim());
            txtOutputFolder.Text = fullPath;
        }

        private void InitEvent()
        {
            btFolder.Click += btFolder_Click;
            btNamr.Click += btNamr_Click;
            txtPattern.LostFocus += txtPattern_LostFocus;
            txtOutputFolder.TextChanged += txtOutputFolder_TextChanged;
        }

        /// <summary>
        /// Moving into a different folder only makes sense when the destination differs from the
        /// source, so the checkbox is enabled only then, and cleared otherwise.
        /// </summary>
        private void txtOutputFolder_TextChanged(object sender, EventArgs e)
        {
            var txt = (TextBox)sender;
            chbChangeDirectory.Enabled = !txt.Text.Equals(txtFolder.Text);
            if (txt.Text.Equals(txtFolder.Text)) chbChangeDirectory.Checked = false;
        }

        /// <summary>
        /// Holds the pattern derived from the first file, empty until a folder with files is
        /// opened; later edits are merged against it, not against the previous edit.
        /// </summary>
        private static string oldValue = String.Empty;

        /// <summary>
        /// The work runs on a thread-pool thread through BeginInvoke so the window stays
        /// responsive; this is why the controls it touches are the thread-safe variants. The folder
        /// button is disabled for the whole run; if the run fails, EndInvoke rethrows the error,
        /// which is shown before the controls are enabled again.
        /// </summary>
        private void btNamr_Click(object sender, EventArgs e)
        {
            SetEnable(false, btFolder);
            var work = new aNamr(AsyncNamr);
            work.BeginInvoke(cbAction.SelectedItem.ToString(), result =>
            {
                try
                {
                    work.EndInvoke(result);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, @"Errore");
                    SetEnable(true, btFolder);
                }
            }, null);
        }

        private void AsyncNamr(string action)
        {
            // Move overwrites the originals, so the user must confirm first; answering No ends the
            // run with the controls enabled again.
            if (action.Equals(Action.Move))
                if (MessageBox.Show(@"Procedendo con l'operazione i file iniziali verranno sovrascritti. Continuare?",
                    @"Richiesta di conferma",
                    MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    SetEnable(true, btFolder);
                    return;
                }

            progressBar.Value = 0;
            // The maximum is the number of checked items, and the loop steps only for those, so
            // the bar reaches 100% at the end.
            progressBar.Maximum = chbListResult.CheckedItems.Count;

            string output = null;

            if (chbChangeDirectory.Checked)
            {
                output = txtOutputFolder.Text;

                if (!Directory.Exists(output))
                {
                    Directory.CreateDirectory(output);
                }
                else
                {
                    // Answering Yes deletes the whole existing destination tree, including files
                    // not created here, before recreating it.
                    if (MessageBox.Show(@"La cartella di destinazione è già presente. Svuotare dal contenuto presente?",
                        @"Richiesta conferma", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        Directory.Delete(output, true);
                        Directory.CreateDirectory(output);
                    }
                }
            }

            // The source list and the result list are filled in the same order, so index i pairs
            // each original with its new name.
            for (var i = 0; i < listBox.Items.Count; i++)
            {
                if (!chbListResult.GetItemChecked(i)) continue;

                var srcFile = (FileInfo)listBox.Items[i];
                if (srcFile.Directory != null)
                {
                    var dstFile = (FileInfo)chbListResult.Items[i];

                    // With no destination folder the new name is written beside the original.
                    var to = Path.Combine(String.IsNullOrEmpty(output) ? srcFile.Directory.FullName : output,
                        dstFile.Name);
                    var from = srcFile.FullName;

                    if (action.Equals(Action.Copy))
                    {
                        File.Copy(from, to, true);
                    }
                    else
                    {
                        // An existing target is overwritten, as in the Copy branch; the file itself,
                        // whose new name may differ only in case, is never deleted.
                        if (File.Exists(to) && !String.Equals(from, to, StringComparison.OrdinalIgnoreCase)) File.Delete(to);
                        File.Move(from, to);
                    }
                }

                progressBar.PerformStep();
                lbPercent.Text = $"{progressBar.Percent:0.0} %";
            }

            SetEnable(true, btFolder);
        }



        private void btFolder_Click(object sender, EventArgs e)
        {
            using (var fbd = new FolderBrowserDialog())
            {
                fbd.ShowNewFolderButton = false;
                fbd.SelectedPath = txtFolder.Text;
                if (fbd.ShowDialog().Equals(DialogResult.OK))
                {
                    SetFolder(fbd.SelectedPath);
                }
            }
        }

        private void SetList(string path)
        {
            // Both lists are rebuilt on every folder change so their indexes stay aligned.
            // Bound while a selection is allowed, since Mono selects the first item on binding.
            listBox.SelectionMode = SelectionMode.One;
            chbListResult.Items.Clear();
            chbListResult.Refresh();

            var di = new DirectoryInfo(path);

            listBox.DataSource = di.GetFiles();
            listBox.SelectionMode = SelectionMode.None;
            listBox.ValueMember = @"Name";
            listBox.Text = @"Name";

            chbListResult.CheckOnClick = true;
            chbListResult.SelectionMode = SelectionMode.One;

            SetChbListResult(chbListResult, listBox.Items);

            // An empty folder leaves the pattern box unchanged.
            if (listBox.Items.Count.Equals(0)) return;

            txtPattern.Text = NamrFile.SetPattern((FileInfo)listBox.Items[0]);
            oldValue = txtPattern.Text;
        }

        /// <summary>
        /// Each preview name comes from the pattern derived from its own file, and every entry
        /// starts checked.
        /// </summary>
        private static void SetChbListResult(System.Windows.Forms.CheckedListBox sender,
            ListBox.ObjectCollection items)
        {
            foreach (FileInfo file in items)
            {
                var pattern = NamrFile.SetPattern(file);
                var fileInfo = new FileInfo(pattern);
                sender.Items.Add(fileInfo, true);
            }
        }

        /// <summary>
        /// Underscores typed by the user are read as spaces, because patterns are split on spaces
        /// into parts.
        /// </summary>
        private void txtPattern_LostFocus(object sender, EventArgs e)
        {
            var txt = (TextBox)sender;

            chbListResult.Items.Clear();
            chbListResult.Refresh();

            var pattern = NamrFile.Merge(new PatternCollection(oldValue),
                new PatternCollection(txt.Text.Replace('_', ' ')));
            SetChbListResult(pattern);
        }

        private void SetChbListResult(PatternCollection pattern)
        {
            foreach (FileInfo item in listBox.Items)
            {
                chbListResult.Items.Add(NamrFile.GetFileInfo(pattern, item), true);
            }
        }

        /// <summary>
        /// A null button leaves that button untouched; the other controls all follow the flag.
        /// </summary>
        private void SetEnable(bool enabled, ThreadSafeButton bt)
        {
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

        private void SetEnable(bool enabled)
        {
            SetEnable(enabled, null);
        }
    }
}
