using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Namr.Common;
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

        // A new folder "my_show.[ITA]" under a new temporary folder, holding two episodes.
        public static string Folder()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "my_show.[ITA]");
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
}
