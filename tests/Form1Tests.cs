/*
 * Runs the shared scenarios from Use against the Form1 window of the NamrWin assembly, which is
 * reached through an extern alias, and makes one check on that assembly's frmNamr. Each test makes
 * a temporary folder with Use.Folder and opens it through Open, which fills the folder box,
 * enables the controls and lists the files by calling private members through reflection. The
 * tests then call private handlers and check the files on disk and the checked result list.
 */
extern alias NamrWin;
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Form1 = NamrWin::Namr.Win.Form1;
using EarlierNamr = NamrWin::Namr.Win.frmNamr;

namespace Namr.Tests
{
    public class Form1Tests
    {
        // As the browse button does once a folder is chosen.
        static Form1 Open(string dir)
        {
            var form = new Form1();
            Use.Get<TextBox>(form, "txtFolder").Text = dir;
            Use.Call(form, "SetEnable", true);
            Use.Call(form, "SetList", dir);
            return form;
        }

        [Fact]
        public void SetListListsCleanNamesAndPattern()
        {
            using (var form = Open(Use.Folder()))
            {
                // Result also fails unless every proposed name is checked.
                Assert.Equal(Use.CleanNames, Use.Result(form));
                var first = ((FileInfo)Use.Get<ListBox>(form, "listBox").Items[0]).Name;
                // The expected pattern keeps the last six characters of the first file:
                // "my_show.[ITA].DVDRIP.xvid.01.avi" ends in "01.avi", giving "My Show 01.avi".
                Assert.Equal("My Show " + first.Substring(first.Length - 6), Use.Get<TextBox>(form, "txtPattern").Text);

                // A second folder binds again.
                Use.Call(form, "SetList", Use.Folder());
                Assert.Equal(Use.CleanNames, Use.Result(form));

                // A bracket left open stays.
                var open = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
                // This folder is not nested and holds one file whose bracket is never closed, so
                // only its first letter is raised.
                File.WriteAllText(Path.Combine(open, "left [open.avi"), "");
                Use.Call(form, "SetList", open);
                Assert.Equal(new[] { "Left [open.avi" }, Use.Result(form));
            }
        }

        [Fact]
        public void PatternEditPutsTheWordInEveryName()
        {
            using (var form = Open(Use.Folder()))
            {
                Use.EditPattern(form);
                Assert.Equal(new[] { "My Show S1 01.avi", "My Show S1 02.avi" }, Use.Result(form));
            }
        }

        [Fact]
        public void CopyWritesNewNamesBesideOriginalsAndInTheDestination()
        {
            var dir = Use.Folder();
            // Form1 takes the English action names "Copy" and "Move", where frmNamr takes "Copia"
            // and "Sposta".
            using (var form = Open(dir))
                Use.CopyTwice(form, dir, "Copy");
        }

        [Fact]
        public void AnOutputFolderEqualToTheInputKeepsTheInputFiles()
        {
            var dir = Use.Folder();
            using (var form = Open(dir))
                Use.OutputAsInput(form, dir, "Copy");
        }

        [Fact]
        public void MoveAnsweredNoKeepsTheFilesAndYesMovesOverAnOldFile()
        {
            var dir = Use.Folder();
            using (var form = Open(dir))
                Use.MoveOverAnOldFile(form, dir, "Move");
        }

        [Fact]
        public void NamrClickRunsAfterTypingAndReportsAFailedCopy()
        {
            var dir = Use.Folder();
            // Form1 lists a folder again through SetList, where frmNamr uses SetFolder.
            using (var form = Open(dir))
                Use.ClickTwice(form, dir, "SetList");
        }

        // NamrWin's copy of the Namr.Win window: the proposed destination sits beside the folder,
        // though its parent has the same name.
        [Fact]
        public void EarlierNamrWindowProposesTheDestinationBesideTheFolder()
        {
            var dir = Use.Folder();
            using (var form = new EarlierNamr(dir))
                Assert.Equal(Path.Combine(Path.GetDirectoryName(dir), "My Show"),
                    Use.Get<TextBox>(form, "txtOutputFolder").Text);
        }
    }
}
