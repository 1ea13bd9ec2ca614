/*
 * A window that renames the files of one folder by copying or moving them under cleaned-up names.
 * Choosing a folder lists its files, builds a checked list of proposed names in the same order,
 * and fills the pattern box with the first file's cleaned name. Editing the pattern and leaving
 * the box merges the changed entries into every proposed name. A run then walks both lists by
 * index and copies or moves each checked file to its proposed name, either in its own folder or in
 * the output folder, stepping the progress bar once per file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Namr.Common;
using System.IO;

namespace Namr.Win
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Controls stay disabled until a folder is chosen, and Copy is the default action.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            InitEvent();

            SetEnable(false);

            cbAction.Items.Add("Copy");
            cbAction.Items.Add("Move");
            cbAction.SelectedItem = "Copy";

            // The designer leaves Step at 0, and each PerformStep in AsyncNamr adds Step, so it
            // must be 1 for the bar to advance once per file.
            progressBar.Step = 1;
        }

        private void InitEvent()
        {
            btFolder.Click +=new EventHandler(btFolder_Click);
            btNamr.Click +=new EventHandler(btNamr_Click);
            txtPattern.LostFocus +=new EventHandler(txtPattern_LostFocus);
            txtOutputFolder.TextChanged +=new EventHandler(txtOutputFolder_TextChanged);
        }

        /// <summary>
        /// Also raised when btFolder_Click fills in the proposed output folder after
        /// SetEnable(true) has enabled the check box, so the state is decided again for each new
        /// folder.
        /// </summary>
        void txtOutputFolder_TextChanged(object sender, EventArgs e)
        {
            var tx = (TextBox)sender;
            // The option is available only while the output folder differs from the input folder,
            // and is cleared when they match.
            chbChangeDirectory.Enabled = !tx.Text.Equals(txtFolder.Text);
            if (tx.Text.Equals(txtFolder.Text))
                chbChangeDirectory.Checked = false;
        }

        void btNamr_Click(object sender, EventArgs e)
        {
            // BeginInvoke queues the work on the form's own thread, which the controls it reads
            // belong to, so the click handler returns at once. A copy or move that fails is shown.
            var action = cbAction.SelectedItem.ToString();
            BeginInvoke(new MethodInvoker(delegate
            {
                try
                {
                    // An exception ends the loop there; files already copied or moved stay that
                    // way and the progress bar keeps its value.
                    AsyncNamr(action);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Errore");
                }
            }));
        }

        private void AsyncNamr(string action)
        {
            // A move goes ahead only after Yes in the confirmation box; No returns before anything
            // changes.
            if (action.Equals("Move"))
                if (MessageBox.Show("Procedendo con l'operazione i file iniziali verranno sovrascritti. Continuare?",
                    "Richiesta di conferma",
                    MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;

            // Maximum is the number of checked results, which matches the one step taken per
            // checked item below.
            progressBar.Value = 0;
            progressBar.Maximum = chbListResult.CheckedItems.Count;

            string outputFolder = null;
            // Without the check box, outputFolder stays null and each file is written back into
            // its own folder.
            if (chbChangeDirectory.Checked)
            {
                outputFolder = txtOutputFolder.Text;
                if (!Directory.Exists(outputFolder))
                    Directory.CreateDirectory(outputFolder);
                else if (MessageBox.Show("La cartella di destinazione è già presente. Svuotare dal contenuto presente?",
                    "Richiesta conferma",
                    MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // On Yes the existing folder and everything in it are deleted, then recreated
                    // empty; on No its content stays, and same-named targets are overwritten
                    // below.
                    Directory.Delete(outputFolder, true);
                    Directory.CreateDirectory(outputFolder);
                }
            }

            // One index i addresses both lists, which works because both are filled from
            // listBox.Items in the same order.
            for (int i = 0; i < listBox.Items.Count; i++)
            {
                if (chbListResult.GetItemChecked(i))
                {
                    var fi = (FileInfo)listBox.Items[i];
                    if (fi.Directory != null)
                    {
                        // Only Name is used from the result, since it was built from a bare file
                        // name.
                        var result = (FileInfo)chbListResult.Items[i];
                        var fileName = Path.Combine(
                            string.IsNullOrEmpty(outputFolder) ? fi.Directory.FullName : outputFolder,
                            result.Name);
                        var currentFile = fi.FullName;

                        if (action.Equals("Copy"))
                            File.Copy(currentFile, fileName, true);
                        else
                        {
                            // An existing target is overwritten, as Copy does, unless it is the
                            // file itself under a name that differs only in case.
                            if (File.Exists(fileName) && !string.Equals(currentFile, fileName, StringComparison.OrdinalIgnoreCase))
                                File.Delete(fileName);
                            File.Move(currentFile, fileName);
                        }
                    }
                    // The step is taken for every checked item, even one for which no file was
                    // written.
                    progressBar.PerformStep();
                }
            }
        }

        void btFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.ShowNewFolderButton = false;
                fbd.SelectedPath = txtFolder.Text;
                if (fbd.ShowDialog().Equals(DialogResult.OK))
                {
                    txtFolder.Text = fbd.SelectedPath;

                    SetEnable(true);

                    SetList(txtFolder.Text);

                    // For example, for C:\Video\my_clips [x] the name cleans to My Clips, so the
                    // proposal is C:\Video\My Clips.
                    var dirInfo = new DirectoryInfo(txtFolder.Text);
                    // Proposes a sibling of the input folder named with the cleaned folder name.
                    // Remove cuts the path at the last occurrence of the name, the folder's own.
                    var outputDir = Path.Combine(
                        dirInfo.FullName.Remove(dirInfo.FullName.LastIndexOf(dirInfo.Name, StringComparison.Ordinal)),
                        Clean(dirInfo.Name).Trim());
                    txtOutputFolder.Text = outputDir;
                }
            }
        }

        private void SetList(string path)
        {
            // Bound while a selection is allowed, since Mono selects the first item on binding.
            listBox.SelectionMode = SelectionMode.One;

            chbListResult.Items.Clear();
            chbListResult.Refresh();

            DirectoryInfo di = new DirectoryInfo(path);
            // Only files directly inside the folder are listed, as FileInfo objects, and their
            // order fixes the order of the results.
            listBox.DataSource = di.GetFiles();
            listBox.SelectionMode = SelectionMode.None;
            listBox.ValueMember = "Name";
            listBox.Text = "Name";

            // One click toggles a result's check; AsyncNamr skips unchecked results.
            chbListResult.CheckOnClick = true;
            chbListResult.SelectionMode = SelectionMode.One;

            SetChbListResult(chbListResult, listBox.Items);

            // For an empty folder, the pattern box and oldValue keep their previous values.
            if (!listBox.Items.Count.Equals(0))
            {
                txtPattern.Text = SetPattern((FileInfo)listBox.Items[0]);
                // oldValue is the baseline that txtPattern_LostFocus compares each edit against.
                oldValue = txtPattern.Text;
            }
        }

        /// <summary>
        /// Adds one checked result per item, in order, named by SetPattern.
        /// </summary>
        private static void SetChbListResult(CheckedListBox sender, ListBox.ObjectCollection items)
        {
            foreach (var item in items)
            {
                var fi = (FileInfo)item;

                var value = SetPattern(fi);

                var fiResult = new FileInfo(value);
                sender.Items.Add(fiResult, true);
            }
        }

        /// <summary>
        /// Static, so it is shared by every Form1, and only SetList sets it.
        /// </summary>
        private static string oldValue = "";
        private void txtPattern_LostFocus(object sender, EventArgs e)
        {
            var tx = (TextBox)sender;
            // The list is rebuilt from scratch, so results the user unchecked come back checked.
            chbListResult.Items.Clear();
            chbListResult.Refresh();

            var pc = new PatternCollection(oldValue);
            // Underscores typed in the box become spaces before the text is parsed.
            var modificationsPattern = new PatternCollection(
                tx.Text.Replace('_', ' '));

            var newPattern = Merge(pc, modificationsPattern);

            SetChbListResult(newPattern);
        }

        /// <summary>
        /// Applies the merged pattern to each listed file, in listBox order, with every result
        /// checked.
        /// </summary>
        private void SetChbListResult(PatternCollection pattern)
        {
            foreach (FileInfo fi in listBox.Items)
                chbListResult.Items.Add(GetFileInfo(pattern, fi), true);
        }

        /// <summary>
        /// Flagged entries go to their Index, and the file's own cleaned words fill the empty slots
        /// from left to right. Example: with three slots and The flagged at Index 0, a file Other
        /// Film.avi with words Other and Film.avi becomes The Other Film.avi.
        /// </summary>
        private static FileInfo GetFileInfo(PatternCollection pattern, FileSystemInfo fi)
        {
            var value = SetPattern(fi);

            // The extension stays attached to the last word, because only spaces split the name.
            var array = value.Split(' ');
            var arrayStr = new string[GetLength(pattern, array)];

            foreach (var p in pattern)
                if (p.IsDiff)
                    arrayStr[p.Index] = p.Value;


            // x counts how many of the file's words are already placed.
            var x = 0;
            for (int i = 0; i < arrayStr.Length; i++)
            {
                if (x.CompareTo(array.Length).Equals(-1))
                {
                    if (string.IsNullOrEmpty(arrayStr[i]))
                    {
                        arrayStr[i] = array[x];
                        x++;
                    }
                }
                else
                    break;
            }

            // Slots left empty stay null, and Join writes them as empty strings.
            var newValue = string.Join(" ", arrayStr);

            return new FileInfo(newValue);
        }

        /// <summary>
        /// The result equals the larger of the pattern's entry count and the word count plus the
        /// flagged entries. For example, 3 entries, 2 words and 1 flagged entry give 3 either way.
        /// </summary>
        private static int GetLength(PatternCollection pattern, ICollection<string> array)
        {
            var count = 0;
            foreach (var p in pattern)
                count += p.IsDiff ? 1 : 0;

            var totalCount = array.Count + count;
            var result = totalCount;

            var res = pattern.Count.CompareTo(array.Count);

            if (res.Equals(1))
            {
                result = pattern.Count.CompareTo(totalCount).Equals(1) ? pattern.Count : totalCount;
            }
            else if (res.Equals(-1))
            {
                result = totalCount;
            }

            return result;
        }

        /// <summary>
        /// An entry that differs from the old entry at i is flagged IsDiff and i stays, so inserted
        /// entries are flagged while later matching ones still line up. With old entries A, B and
        /// new entries X, A, B, only X is flagged. The same newPattern is returned, changed in
        /// place.
        /// </summary>
        private static PatternCollection Merge(PatternCollection oldPattern, PatternCollection newPattern)
        {
            var i = 0;
            foreach (var p in newPattern)
            {
                if (!p.Value.Equals(oldPattern[i].Value))
                    p.IsDiff = true;

                if (!p.IsDiff)
                    i++;
            }

            return newPattern;
        }

        /// <summary>
        /// Keeps the extension as it is and cleans only the base name, with its dots turned into
        /// spaces: my.movie_[x].DIVX.avi gives My Movie.avi.
        /// </summary>
        private static string SetPattern(FileSystemInfo fi)
        {
            var extension = fi.Extension;
            var fileName = Clean(Path.GetFileNameWithoutExtension(fi.Name).Replace('.', ' ')).Trim();
            return fileName + extension;
        }

        /// <summary>
        /// Bracketed parts go before upper-casing, and the listed tags are removed after it, so
        /// they match in any case, even inside longer words. Capitalize then rebuilds the words.
        /// </summary>
        private static string Clean(string value)
        {
            var result = Clean(value, "_", " ");
            result = Clean(result, '[', ']');
            result = Clean(result, '(', ')');
            // a-b becomes a - b, so a hyphen stands as a word of its own in Capitalize.
            result = Clean(result, "-", " - ");

            result = Capitalize(result.ToUpperInvariant().Replace("DVDMUX", "")
                .Replace("DVDRIP", "")
                .Replace("DIVX", "")
                .Replace("XVID", "")
                .Replace("SATRIP", "")
                .Replace("NOVARIP", ""));

            result = Clean(result, "  ", " ", true);
            return result;
        }

        private static string Clean(string value, string find, string replace)
        {
            return Clean(value, find, replace, false);
        }

        private static string Clean(string value, string find, string replace, bool recursive)
        {
            string result = value.Replace(find, replace);

            if (recursive)
                if (!value.IndexOf(find).Equals(-1))
                    result = Clean(value, find, replace, recursive);

            return result;
        }

        /// <summary>
        /// Removes the first span from startChar to the next endChar, brackets included, and
        /// repeats while startChar remains. "a [x] b [y]" gives "a  b "; a startChar with no
        /// endChar after it is left as it is.
        /// </summary>
        private static string Clean(string value, char startChar, char endChar)
        {
            var index = value.IndexOf(startChar);

            if (!index.Equals(-1))
            {
                var subString = value.Substring(index);
                if (subString.IndexOf(endChar).Equals(-1))
                    return value;
                subString = subString.Substring(0, subString.IndexOf(endChar) + 1);

                // Replace removes every copy of that span, not only the first: in [x] a [x] both
                // copies go.
                value = value.Replace(subString, "");
            }

            if (!value.IndexOf(startChar).Equals(-1))
                value = Clean(value, startChar, endChar);

            return value;
        }

        /// <summary>
        /// Empty words are dropped, so runs of spaces shrink to one, and each word is followed by a
        /// space, which leaves a trailing space that callers Trim: MY  MOVIE gives My Movie
        /// followed by a space.
        /// </summary>
        private static string Capitalize(string value)
        {
            var sb = new StringBuilder();

            var array = value.Split(new[] { ' ' });
            for (int i = 0; i < array.Length; i++)
            {
                var str = array[i];
                if (!string.IsNullOrEmpty(str))
                    sb.AppendFormat("{0}{1} ",
                        str.Substring(0, 1).ToUpperInvariant(),
                        str.Substring(1).ToLowerInvariant());
            }

            return sb.ToString();
        }

        /// <summary>
        /// The constructor calls this with false and btFolder_Click with true once a folder is
        /// chosen; txtOutputFolder_TextChanged then sets chbChangeDirectory again.
        /// </summary>
        private void SetEnable(bool enabled)
        {
            lbFiles.Enabled = enabled;
            lbPattern.Enabled = enabled;
            lbOutput.Enabled = enabled;
            lbOutputFolder.Enabled = enabled;
            lbResult.Enabled = enabled;
            lbAction.Enabled = enabled;

            listBox.Enabled = enabled;
            chbListResult.Enabled = enabled;
            btNamr.Enabled = enabled;
            txtPattern.Enabled = enabled;
            cbAction.Enabled = enabled;
            chbChangeDirectory.Enabled = enabled;
            progressBar.Enabled = enabled;
            txtOutputFolder.Enabled = enabled;
        }


    }
}
