using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Namr.Common;
using Namr.Common.Controls;
using Namr.Win;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Namr.Tests
{
    /// <summary>
    /// Test folders and reflection over the windows' private members.
    /// </summary>
    static class Use
    {
        public static readonly string[] CleanNames = { "My Show 01.avi", "My Show 02.avi" };

        // A new folder "my_show.[ITA]" inside one of the same name under a new temporary folder,
        // holding two episodes.
        public static string Folder()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "my_show.[ITA]", "my_show.[ITA]");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "my_show.[ITA].DVDRIP.xvid.01.avi"), "01");
            File.WriteAllText(Path.Combine(dir, "my_show.[ITA].DVDRIP.xvid.02.avi"), "02");
            return dir;
        }

        public static T Get<T>(object form, string field) =>
            (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        public static void Call(object form, string method, params object[] args) =>
            form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);

        // The proposed names, sorted, after checking that every entry is checked.
        public static string[] Result(object form)
        {
            var list = Get<CheckedListBox>(form, "chbListResult");
            Assert.Equal(list.Items.Count, list.CheckedItems.Count);
            return list.Items.Cast<FileInfo>().Select(f => f.Name).OrderBy(n => n).ToArray();
        }

        // Inserts "S1" after "My Show" in the pattern box, then leaves it.
        public static void EditPattern(object form)
        {
            var pattern = Get<TextBox>(form, "txtPattern");
            pattern.Text = pattern.Text.Replace("My Show", "My Show S1");
            Call(form, "txtPattern_LostFocus", pattern, EventArgs.Empty);
        }

        // Copies with the given action beside the originals, then into a destination typed into the box.
        public static void CopyTwice(object form, string dir, string action)
        {
            Call(form, "AsyncNamr", action);
            foreach (var name in CleanNames)
                Assert.True(File.Exists(Path.Combine(dir, name)));

            var typed = Path.Combine(Path.GetDirectoryName(dir), "typed");
            Get<TextBox>(form, "txtOutputFolder").Text = typed;
            Get<CheckBox>(form, "chbChangeDirectory").Checked = true;
            Call(form, "AsyncNamr", action);
            Assert.Equal(CleanNames, Directory.GetFiles(typed).Select(Path.GetFileName).OrderBy(n => n));
        }

        // With the change of folder checked, an output folder typed equal to the input one leaves
        // the input files where they are, with no question asked.
        public static void OutputAsInput(object form, string dir, string action)
        {
            Get<CheckBox>(form, "chbChangeDirectory").Checked = true;
            Get<TextBox>(form, "txtOutputFolder").Text = dir;
            Answering((Form)form, () => Call(form, "AsyncNamr", action));
            Assert.Empty(Boxes);
            Assert.Equal(4, Directory.GetFiles(dir).Length);
        }

        // Types into the action box and clicks; clicks again with the clean copies listed too, so
        // that one is copied onto itself: the failure is reported and the window is usable again.
        public static void ClickTwice(Form form, string dir, string relist)
        {
            TypeAction(form);
            var button = Get<Button>(form, "btNamr");
            Click(form, () => button.Enabled && File.Exists(Path.Combine(dir, CleanNames[1])));
            Call(form, relist, dir);
            Click(form, () => button.Enabled && Boxes.Count > 0);
            Assert.Contains("Errore", Boxes);
        }

        // Clicks Move with an old file at the first clean name: No keeps every file and leaves the
        // window usable; Yes moves both episodes, the first one over the old file.
        public static void MoveOverAnOldFile(Form form, string dir, string move)
        {
            var old = Path.Combine(dir, CleanNames[0]);
            File.WriteAllText(old, "old");
            Get<ComboBox>(form, "cbAction").SelectedItem = move;
            var folder = Get<Button>(form, "btFolder");
            Click(form, () => folder.Enabled && Boxes.Count > 0, true);
            Assert.True(folder.Enabled);
            Assert.Equal(3, Directory.GetFiles(dir).Length);

            Click(form, () => folder.Enabled && Directory.GetFiles(dir).Length == 2);
            Assert.Equal(CleanNames, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal("01", File.ReadAllText(old));
        }

        // Captions of the message boxes answered during the last Answering.
        public static readonly List<string> Boxes = new List<string>();

        // Runs act while a timer answers each message box with its first button, Yes, or with its
        // last one, No.
        public static void Answering(Form form, System.Action act, bool no = false)
        {
            Boxes.Clear();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                    {
                        Boxes.Add(box.Text);
                        var buttons = box.Controls.OfType<Button>();
                        (no ? buttons.Last() : buttons.First()).PerformClick();
                    }
                };
                timer.Start();
                act();
            }
        }

        // Shows the window, clicks its run button and lets it work until done holds or 20 s pass.
        static void Click(Form form, Func<bool> done, bool no = false)
        {
            form.Show();
            Answering(form, () =>
            {
                Call(form, "btNamr_Click", null, EventArgs.Empty);
                for (var end = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < end; Thread.Sleep(20))
                    Application.DoEvents();
            }, no);
        }

        // Clicks into the shown window's action box and types "abc" there, as a user would.
        static void TypeAction(Form form)
        {
            form.Show();
            Application.DoEvents();
            var box = Get<ComboBox>(form, "cbAction");
            var at = box.PointToScreen(new Point(box.Width / 2, box.Height / 2));
            using (var xdotool = Process.Start("xdotool", $"mousemove {at.X} {at.Y} click 1 key ctrl+a type abc"))
                xdotool.WaitForExit();
            for (var end = DateTime.Now.AddSeconds(1); DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
        }
    }

    public class NamrWinTests
    {
        [Fact]
        public void OpeningAFolderListsCleanNamesPatternAndDestination()
        {
            var dir = Use.Folder();
            using (var form = new frmNamr(dir))
            {
                Assert.Equal(Use.CleanNames, Use.Result(form));
                var first = (FileInfo)Use.Get<ListBox>(form, "listBox").Items[0];
                Assert.Equal(NamrFile.SetPattern(first), Use.Get<TextBox>(form, "txtPattern").Text);
                Assert.Equal(Path.Combine(Path.GetDirectoryName(dir), "My Show"),
                    Use.Get<TextBox>(form, "txtOutputFolder").Text);

                // A second folder binds again.
                var second = Use.Folder();
                Use.Call(form, "SetFolder", second);
                Assert.Equal(second, Use.Get<TextBox>(form, "txtFolder").Text);
                Assert.Equal(Use.CleanNames, Use.Result(form));
            }
        }

        [Fact]
        public void PatternEditPutsTheWordInEveryName()
        {
            using (var form = new frmNamr(Use.Folder()))
            {
                Use.EditPattern(form);
                Assert.Equal(new[] { "My Show S1 01.avi", "My Show S1 02.avi" }, Use.Result(form));
            }
        }

        [Fact]
        public void CopyWritesNewNamesBesideOriginalsAndInTheTypedFolder()
        {
            var dir = Use.Folder();
            using (var form = new frmNamr(dir))
                Use.CopyTwice(form, dir, "Copia");
        }

        [Fact]
        public void AnOutputFolderEqualToTheInputKeepsTheInputFiles()
        {
            var dir = Use.Folder();
            using (var form = new frmNamr(dir))
                Use.OutputAsInput(form, dir, "Copia");
        }

        [Fact]
        public void NamrClickRunsAfterTypingAndReportsAFailedCopy()
        {
            var dir = Use.Folder();
            using (var form = new frmNamr(dir))
                Use.ClickTwice(form, dir, "SetFolder");
        }

        [Fact]
        public void MoveAnsweredNoKeepsTheFilesAndYesMovesOverAnOldFile()
        {
            var dir = Use.Folder();
            using (var form = new frmNamr(dir))
                Use.MoveOverAnOldFile(form, dir, "Sposta");
        }

        [Fact]
        public void FileArgumentIsRenamedInItsOwnFolder()
        {
            var dir = Use.Folder();
            var file = Path.Combine(dir, "some_film.(2001).XviD.mkv");
            File.WriteAllText(file, "film");
            var work = Use.Folder();

            var start = new ProcessStartInfo("mono", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Namr.Win.exe")}\" \"{file}\"")
            {
                WorkingDirectory = work,
                UseShellExecute = false
            };
            using (var process = Process.Start(start))
            {
                Assert.True(process.WaitForExit(60000));
                Assert.Equal(0, process.ExitCode);
            }

            Assert.True(File.Exists(Path.Combine(dir, "Some Film.mkv")));
            Assert.False(File.Exists(file));
            Assert.False(File.Exists(Path.Combine(work, "Some Film.mkv")));
        }
    }

    public class NamrFileTests
    {
        [Theory]
        [InlineData("some_film.(2001).XviD.mkv", "Some Film.mkv")]
        [InlineData("a.b-c [x]d [y].avi", "A B - C D.avi")]
        [InlineData("THE  MATRIX.DVDMUX.mkv", "The Matrix.mkv")]
        [InlineData("left [open.avi", "Left [open.avi")]
        public void SetPatternCleansTheBaseName(string name, string clean)
        {
            Assert.Equal(clean, NamrFile.SetPattern(new FileInfo(name)));
        }

        [Fact]
        public void TheSameEditMergedTwiceGivesTheSameName()
        {
            string Once() => NamrFile.GetFileInfo(
                NamrFile.Merge(new PatternCollection("My Show 01.avi"), new PatternCollection("Show 01.avi")),
                new FileInfo("My Show 01.avi")).Name;

            Assert.Equal(Once(), Once());
        }
    }

    public class ThreadSafeProgressBarTests
    {
        [Fact]
        public void PerformStepAdvancesLikeTheBarAndStopsAtMaximum()
        {
            using (var bar = new ThreadSafeProgressBar())
            {
                bar.PerformStep();
                Assert.Equal(10, bar.Value);
                Assert.Equal(10.0, bar.Percent);

                bar.Maximum = 15;
                bar.PerformStep();
                Assert.Equal(15, bar.Value);
                Assert.Equal(100.0, bar.Percent);
            }
        }
    }
}
