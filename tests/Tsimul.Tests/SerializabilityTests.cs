using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Tsimul.Tests
{
    public class ConflictTests
    {
        static Form1 Test(params string[] transactions)
        {
            Form1 form = Gui.Start();
            Gui.Click(form, "toolButtonTestSerConflict");
            Gui.Click(form, "menuTestNew");
            Gui.Type(form, "menuTestAddTransaction", transactions);
            Gui.Click(form, "menuTestRead");
            return form;
        }

        [Fact]
        public void SerialScheduleIsSerializable()
        {
            Form1 form = Test("R(A)\nW(A)", "\n\nR(A)\nW(A)");
            Gui.Click(form, "menuTestWithoutLocks");
            Assert.Equal("Schedule is serializable: {T0,T1}", Gui.Text(form, "serialGraphLabel"));
            Assert.True(Gui.Checked(form, "serialGraphCheckBox2"));
            Assert.Empty(Gui.Errors);
        }

        [Fact]
        public void InterleavedWritesAreNotSerializable()
        {
            Form1 form = Test("R(A)\n\nW(A)", "\nR(A)\n\nW(A)");
            Gui.Click(form, "menuTestWithoutLocks");
            Assert.Equal("Schedule is NOT serializable", Gui.Text(form, "serialGraphLabel"));
            Assert.False(Gui.Checked(form, "serialGraphCheckBox2"));
        }

        [Fact]
        public void ImportedScheduleIsTestedAndGraphExported()
        {
            string file = Gui.TempFile("R(A)\nW(A)\n\tR(A)\n\tW(A)\n"), image = Gui.TempFile(null, ".bmp");
            Form1 form = Gui.Start();
            Gui.Click(form, "toolButtonTestSerConflict");
            Gui.Click(form, "menuTestNew");
            Gui.AnswerFile(file);
            Gui.Click(form, "menuTestImportSchedule");
            Assert.Contains("Schedule imported from '" + file + "'", Gui.Messages);
            Gui.Click(form, "menuTestWithoutLocks");
            Assert.Equal("Schedule is serializable: {T0,T1}", Gui.Text(form, "serialGraphLabel"));
            Gui.AnswerFile(image);
            Gui.Click(form, "menuTestExport");
            Assert.True(new FileInfo(image).Length > 0);
            File.Delete(file);
            File.Delete(image);
        }

        [Fact]
        public void EmptyTransactionIsRefused()
        {
            Test("R(A)\nW(A)", "");
            Assert.Contains("Invalid schedule. Empty transaction found.", Gui.Messages);
        }

        [Fact]
        public void OneCharacterActionIsAnInvalidSchedule()
        {
            Form1 form = Test("R", "\nR(A)");
            Assert.Contains("Invalid schedule.", Gui.Messages);
            Gui.Run(() => Assert.True(Gui.Get<ToolStripMenuItem>(form, "menuTestAddTransaction").Enabled));
        }
    }

    public class TwoPhaseLockTests
    {
        static Form1 Test(params string[] transactions)
        {
            Form1 form = Gui.Start();
            Gui.Click(form, "toolButtonTest2PL");
            Gui.Click(form, "menuLocksNew");
            Gui.Type(form, "menuLocksAddTransaction", transactions);
            Gui.Click(form, "menuLocksRead");
            return form;
        }

        [Fact]
        public void LockedSerialScheduleIsWellFormedTwoPhasedAndSerializable()
        {
            Form1 form = Test("X(A)\nR(A)\nW(A)\nU(A)", "\n\n\n\nX(A)\nR(A)\nW(A)\nU(A)");
            Gui.Click(form, "menuLocksWellFormed");
            Assert.Equal("Transactions are well formed", Gui.Text(form, "wellFormedLabel"));
            Gui.Click(form, "menuLocksTwophased");
            Assert.Equal("Transactions are two-phased", Gui.Text(form, "twoPhasedLabel"));
            Gui.Click(form, "menuLocksSerializabilityTest");
            Assert.Equal("Schedule is serializable: {T0,T1}", Gui.Text(form, "lockPageLabel"));
            string image = Gui.TempFile(null, ".bmp");
            Gui.AnswerFile(image);
            Gui.Click(form, "menuLocksExport");
            Assert.True(new FileInfo(image).Length > 0);
            File.Delete(image);
            Assert.Empty(Gui.Errors);
        }

        [Fact]
        public void LockNeverReleasedIsNotWellFormed()
        {
            Form1 form = Test("X(A)\nR(A)\nW(A)", "\n\n\nX(B)\nW(B)\nU(B)");
            Gui.Click(form, "menuLocksWellFormed");
            Assert.Equal("Transactions are NOT well formed", Gui.Text(form, "wellFormedLabel"));
            Assert.False(Gui.Checked(form, "wellFormedcheckBox4"));
        }

        [Fact]
        public void LockAfterUnlockIsNotTwoPhased()
        {
            Form1 form = Test("X(A)\nR(A)\nU(A)\nX(B)\nW(B)\nU(B)", "\n\n\n\n\n\nX(C)\nW(C)\nU(C)");
            Gui.Click(form, "menuLocksTwophased");
            Assert.Equal("Transactions are NOT two-phased", Gui.Text(form, "twoPhasedLabel"));
            Gui.Click(form, "menuLocksSerializabilityTest");
            Assert.Equal("Schedule DOES NOT satisfy Lock protocol", Gui.Text(form, "lockPageLabel"));
            Assert.False(Gui.Checked(form, "lockPageCheckBox2"));
        }

        [Fact]
        public void ActionWithoutLockBreaksTheLockProtocol()
        {
            Form1 form = Test("X(A)\nR(A)\nU(A)", "\n\n\nW(A)");
            Gui.Click(form, "menuLocksSerializabilityTest");
            Assert.Equal("Schedule DOES NOT satisfy Lock protocol", Gui.Text(form, "lockPageLabel"));
            Assert.False(Gui.Checked(form, "lockPageCheckBox1"));
        }

        [Fact]
        public void BlankRowDoesNotRepeatThePreviousAction()
        {
            Form1 form = Test("\n\nX(A)\n\nR(A)\nW(A)\nU(A)", "X(B)\nU(B)");
            Gui.Click(form, "menuLocksWellFormed");
            Assert.Equal("Transactions are well formed", Gui.Text(form, "wellFormedLabel"));
            Gui.Click(form, "menuLocksSerializabilityTest");
            Assert.StartsWith("Schedule is serializable", Gui.Text(form, "lockPageLabel"));
        }

        [Fact]
        public void OneCharacterLockIsAnInvalidSchedule()
        {
            Test("X", "\nX(A)\nU(A)");
            Assert.Contains("Invalid schedule.", Gui.Messages);
        }

        [Fact]
        public void ImportedScheduleKeepsOneSetOfBoxesAndReadsTheUsersEdit()
        {
            string file = Gui.TempFile("X(A)\nR(A)\nU(A)\n\tX(B)\n\tW(B)\n\tU(B)\n");
            Form1 form = Gui.Start();
            Gui.Click(form, "toolButtonTest2PL");
            Gui.Click(form, "menuLocksNew");
            Gui.AnswerFile(file);
            Gui.Click(form, "menuLocksImport");
            Gui.Click(form, "menuLocksWellFormed");
            Gui.Click(form, "menuLocksTwophased");
            Gui.Click(form, "menuLocksWellFormed");
            Gui.Run(() =>
            {
                SplitContainer split = Gui.Get<SplitContainer>(form, "splitContainer1");
                Assert.Equal(4, split.Panel1.Controls.Count);
                Gui.Get<RichTextBox[]>(form, "richTextBox")[0].Text = "X(A)\nR(A)\nR(A)";
            });
            Gui.Click(form, "menuLocksRead");
            Gui.Click(form, "menuLocksWellFormed");
            Assert.Equal("Transactions are NOT well formed", Gui.Text(form, "wellFormedLabel"));
            File.Delete(file);
        }
    }
}
