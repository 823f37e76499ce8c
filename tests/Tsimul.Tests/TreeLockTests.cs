/*
 * Exercises the two tree-lock modes on the tree A(B(D),C(E)) that TreeDiagramTests.BuildTree
 * builds. The test mode checks a typed or imported schedule against the lock tree protocol and its
 * seven criteria. The create mode reads transactions, builds a schedule, then steps, executes and
 * exports it. WithTree runs first, so the tree exists and the diagram is closed before any lock
 * menu is used. Test, Read and Create then add menu steps in the order the form needs them.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tsimul.Tests
{
    public class TreeLockTests
    {
        /// <summary>A tree-lock mode with the tree A(B(D),C(E)) built through the diagram's menus, then closed.</summary>
        static Form1 WithTree(string modeButton)
        {
            Form1 form = Gui.Start();
            Gui.Click(form, modeButton);
            TreeDiagramTests.BuildTree(form);
            Gui.Click(form, "menuTreeClose");
            return form;
        }

        static Form1 Test(params string[] transactions)
        {
            Form1 form = WithTree("toolButtonTestTP");
            Gui.Click(form, "menuTreeLockNew");
            Gui.Type(form, "menuTreeLockAddTx", transactions);
            Gui.Click(form, "menuTreeLockReadSchedule");
            Gui.Click(form, "menuTreeLockSerializabilityTest");
            return form;
        }

        static bool[] Criteria(Form1 form)
        {
            // Returns the states of treeLockCheckBox1 to treeLockCheckBox7, at indexes 0 to 6.
            return Enumerable.Range(1, 7).Select(i => Gui.Checked(form, "treeLockCheckBox" + i)).ToArray();
        }

        [Fact]
        public void LegalScheduleIsSerializableWithEveryCriterion()
        {
            // The first transaction locks A before its child B and B before its child D, and locks
            // nothing twice. The second one only touches C.
            Form1 form = Test("X(A)\nX(B)\nU(A)\nX(D)\nW(D)\nU(B)\nU(D)", "\n\n\n\n\n\n\nX(C)\nW(C)\nU(C)");
            Assert.Equal("Schedule is serializable", Gui.Text(form, "treeLockLabel1"));
            Assert.All(Criteria(form), Assert.True);
            Assert.Empty(Gui.Errors);
        }

        [Fact]
        public void LockWithoutItsParentClearsThatCriterion()
        {
            // B and E are locked while their parents A and C are not, so criterion 6 is cleared.
            Form1 form = Test("X(B)\nX(E)\nU(B)\nU(E)", "\n\n\n\nX(C)\nU(C)");
            Assert.Equal("Schedule DOES NOT satisfy Lock tree protocol", Gui.Text(form, "treeLockLabel1"));
            Assert.False(Gui.Checked(form, "treeLockCheckBox6"));
        }

        [Fact]
        public void LockingAgainAfterUnlockClearsThatCriterion()
        {
            // B is locked again after its unlock, so criterion 7 is cleared.
            Form1 form = Test("X(B)\nU(B)\nX(B)\nU(B)", "\n\n\n\nX(C)\nU(C)");
            Assert.Equal("Schedule DOES NOT satisfy Lock tree protocol", Gui.Text(form, "treeLockLabel1"));
            Assert.False(Gui.Checked(form, "treeLockCheckBox7"));
        }

        [Fact]
        public void LockUnderAReleasedParentClearsThatCriterion()
        {
            // A is unlocked before its child B is locked, which clears criterion 6 as well.
            Form1 form = Test("X(A)\nU(A)\nX(B)\nW(B)\nU(B)", "\n\n\n\n\nX(C)\nU(C)");
            Assert.Equal("Schedule DOES NOT satisfy Lock tree protocol", Gui.Text(form, "treeLockLabel1"));
            Assert.False(Gui.Checked(form, "treeLockCheckBox6"));
        }

        [Fact]
        public void ImportedScheduleIsTested()
        {
            string file = Gui.TempFile("X(A)\nX(B)\nU(A)\nU(B)\n\tX(C)\n\tW(C)\n\tU(C)\n");
            Form1 form = WithTree("toolButtonTestTP");
            Gui.Click(form, "menuTreeLockNew");
            Gui.AnswerFile(file);
            Gui.Click(form, "menuTreeLockImportSchedule");
            Gui.Click(form, "menuTreeLockSerializabilityTest");
            Assert.Equal("Schedule is serializable", Gui.Text(form, "treeLockLabel1"));
            File.Delete(file);
        }

        static Form1 Read(params string[] transactions)
        {
            Form1 form = WithTree("toolButtonCreateTP");
            Gui.Click(form, "menuCreateTPNew");
            Gui.Type(form, "menuCreateTPAddTX", transactions);
            Gui.Click(form, "menuCreateTPRead");
            return form;
        }

        static Form1 Create(params string[] transactions)
        {
            Form1 form = Read(transactions);
            Gui.Click(form, "menuCreateTPCreate");
            return form;
        }

        static string FinalSchedule(Form1 form)
        {
            string text = null;
            // The raw text is kept, not trimmed, so it can be compared character for character
            // with the exported file.
            Gui.Run(() => text = Gui.Get<RichTextBox[]>(form, "richTextBox2")[0].Text);
            return text;
        }

        [Fact]
        public void CreateStepExecuteAndExportOnLegalTransactions()
        {
            Form1 form = Create("R(A)\nW(B)", "R(C)\nW(C)");
            string schedule = FinalSchedule(form);
            // The final "" comes from the trailing newline. The ten actions are split into two
            // columns in the per-transaction panels.
            Assert.Equal(new[] { "X(A)", "X(C)", "R(A)", "R(C)", "X(B)", "W(C)", "W(B)", "UNLOCK(C)", "UNLOCK(A)", "UNLOCK(B)", "" },
                schedule.Split('\n').Select(l => l.Trim()).ToArray());
            Gui.Press(form, "STEP BY STEP (Ctrl+S)", 3);
            // After three steps each panel has one line per row so far, with blank lines where the
            // other transaction acted. T0 has rows 1 and 3, and T1 has row 2.
            Assert.Equal("X(A)\n\nR(A)\n", Gui.PanelText(form, "richTextBoxSimulTree0"));
            Assert.Equal("\nX(C)\n\n", Gui.PanelText(form, "richTextBoxSimulTree1"));
            Assert.True(Gui.ExecuteToTheEnd(form, "menuCreateTPExecute"));
            string file = Gui.TempFile(null);
            Gui.AnswerFile(file);
            Gui.Click(form, "menuCreateTPExport");
            Assert.Equal(schedule, File.ReadAllText(file));
            File.Delete(file);
            Assert.Empty(Gui.Errors);
        }

        [Fact]
        public void BackAfterClicksPastTheLastRowTakesARowAway()
        {
            Form1 form = Create("R(A)\nW(B)", "R(C)\nW(C)");
            int rows = Gui.Get<int>(form, "tLen");
            // Two extra steps go past the ten rows. Back must then drop row 10, UNLOCK(B), which
            // leaves T0's panel ending at row 9.
            Gui.Press(form, "STEP BY STEP (Ctrl+S)", rows + 2);
            Gui.Click(form, "menuShortKeyBack");
            Assert.Equal("X(A)\n\nR(A)\n\nX(B)\n\nW(B)\n\nUNLOCK(A)\n", Gui.PanelText(form, "richTextBoxSimulTree0"));
        }

        [Fact]
        public void UnlockMarksTheVariableJustUnlocked()
        {
            Form1 form = Create("X(A)\nX(B)\nU(A)\nX(D)\nW(D)\nU(B)\nU(D)", "X(C)\nW(C)\nU(C)");
            Assert.DoesNotContain(Gui.Messages, m => m.StartsWith("Tree protocol failed"));
            // Ten rows are the ten typed actions, so the explicit X and U actions add no further
            // lock rows.
            Assert.Equal(10, FinalSchedule(form).Trim().Split('\n').Length);
        }

        [Fact]
        public void LocksTakenAgainstTheTreeAreRefused()
        {
            Form1 form = Read("R(B)\nR(D)", "R(D)\nR(B)");
            // The click must return within the given bound rather than hang on the refused
            // schedule.
            Assert.True(Gui.ClickReturns(form, "menuCreateTPCreate", 20000));
            Assert.Contains("Tree protocol failed. One variable used though its predecer has NOT been locked yet.", Gui.Messages);
            // After the refusal, adding transactions is enabled again.
            Gui.Run(() => Assert.True(Gui.Get<ToolStripMenuItem>(form, "menuCreateTPAddTX").Enabled));
        }

        [Fact]
        public void LockUnderAParentUnlockedInTheSimulationIsRefused()
        {
            // The first transaction unlocks A and then locks C, whose parent it no longer holds.
            Form1 form = Read("X(A)\nX(B)\nU(A)\nW(B)\nX(C)\nU(B)\nU(C)", "X(A)\nX(C)\nX(B)\nU(A)\nU(C)\nU(B)");
            Assert.True(Gui.ClickReturns(form, "menuCreateTPCreate", 20000));
            Assert.Contains("Tree protocol failed. One variable used though its predecer has NOT been locked yet.", Gui.Messages);
        }

        [Fact]
        public void UnlockWithoutALockIsRefusedOnRead()
        {
            // An unlock with no lock before it is refused already when the transactions are read.
            Read("U(A)", "R(C)");
            Assert.Contains("Tree protocol failed.", Gui.Messages);
        }

        [Fact]
        public void RefusedReadGoesBackToNewSimulation()
        {
            Form1 form = Read("X(A)\nX(A)", "R(C)");
            Assert.Contains("Tree protocol failed.", Gui.Messages);
            // A refused read leaves Create disabled and Add enabled, as after New.
            Gui.Run(() => Assert.False(Gui.Get<ToolStripMenuItem>(form, "menuCreateTPCreate").Enabled));
            Gui.Run(() => Assert.True(Gui.Get<ToolStripMenuItem>(form, "menuCreateTPAddTX").Enabled));
        }

        [Fact]
        public void NewSimulationDropsStateOfEarlierSimulations()
        {
            // A 2PL deadlock run first leaves state behind from a different mode.
            Form1 form = SimulationTests.Simulate("toolButtonCreate2PL", "", "W(A)\nW(B)", "W(B)\nW(A)");
            Gui.Click(form, "menuSimulExec");
            Gui.Press(form, "EXECUTE (Ctrl+X)", 6);
            Assert.Equal(2, Gui.Messages.Count(m => m == "Deadlock detected."));
            Gui.Messages.Clear();
            Gui.Click(form, "toolButtonCreateTP");
            TreeDiagramTests.BuildTree(form);
            Gui.Click(form, "menuTreeClose");
            // Two runs must both give 11 rows, the same count as the 11-part split in the first
            // create test, so earlier runs add nothing.
            for (int run = 0; run < 2; run++)
            {
                Gui.Click(form, "menuCreateTPNew");
                Gui.Type(form, "menuCreateTPAddTX", "R(A)\nW(B)", "R(C)\nW(C)");
                Gui.Click(form, "menuCreateTPRead");
                Gui.Click(form, "menuCreateTPCreate");
                Assert.Equal(11, Gui.Get<int>(form, "finalNumOfRows"));
            }
            string file = Gui.TempFile(null);
            Gui.AnswerFile(file);
            Gui.Click(form, "menuCreateTPExport");
            Assert.Equal(FinalSchedule(form), File.ReadAllText(file));
            // A third New after the export must still execute to the end.
            Gui.Click(form, "menuCreateTPNew");
            Gui.Type(form, "menuCreateTPAddTX", "R(A)\nW(B)", "R(C)\nW(C)");
            Gui.Click(form, "menuCreateTPRead");
            Gui.Click(form, "menuCreateTPCreate");
            Assert.True(Gui.ExecuteToTheEnd(form, "menuCreateTPExecute"));
            File.Delete(file);
        }
    }
}
