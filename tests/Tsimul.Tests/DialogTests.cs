using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tsimul.Tests
{
    public class DialogTests
    {
        static void Choose(string mode)
        {
            Gui.Answer(f =>
            {
                Gui.All(f).OfType<RadioButton>().Single(r => r.Text == mode).Checked = true;
                Gui.All(f).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
        }

        [Theory]
        [InlineData("Serializability Test - Conflict Protocol", "StripMenuConflictSerTest")]
        [InlineData("Serializability Test - 2 Phase Lock Protocol", "StripMenu2PLTest")]
        [InlineData("Serializability Test - Tree Lock Protocol", "StripMenuTreeLockSerTest")]
        [InlineData("Create Schedule Simulation - 2 Phase Lock Protocol (no deadlock prevention)", "StripMenuCreateScheduleSimulation")]
        [InlineData("Create Schedule Simulation - Wait-Die Deadlock Prevention Protocol", "StripMenuCreateScheduleSimulation")]
        [InlineData("Create Schedule Simulation - Tree Lock Protocol", "StripMenuTreeLockCreateSchedule")]
        public void SelectModeShowsTheChosenModesMenu(string mode, string menu)
        {
            Form1 form = Gui.Start();
            Choose(mode);
            Gui.Click(form, "menuFileNew");
            Gui.Run(() =>
            {
                Assert.Equal(mode, Gui.Get<ToolStripLabel>(form, "toolLabelActualModeName").Text);
                Assert.True(Gui.Get<ToolStripMenuItem>(form, menu).Visible);
            });
        }

        [Fact]
        public void CancelChangesNothing()
        {
            Form1 form = Gui.Start();
            Gui.Click(form, "toolButtonTest2PL");
            Gui.Answer(f => Gui.All(f).OfType<Button>().Single(b => b.Text == "Cancel").PerformClick());
            Gui.Click(form, "menuFileNew");
            Gui.Run(() =>
            {
                Assert.Equal("Serializability Test - 2 Phase Lock Protocol", Gui.Get<ToolStripLabel>(form, "toolLabelActualModeName").Text);
                Assert.True(Gui.Get<ToolStripMenuItem>(form, "StripMenu2PLTest").Visible);
            });
        }

        [Fact]
        public void TreeLockSimulationChosenInTheDialogKeepsItsMenuAfterClosingTheDiagram()
        {
            Form1 form = Gui.Start();
            Choose("Create Schedule Simulation - Tree Lock Protocol");
            Gui.Click(form, "menuFileNew");
            Gui.Click(form, "menuTreeNewDiagram");
            Gui.Click(form, "menuTreeClose");
            Gui.Run(() =>
            {
                Assert.True(Gui.Get<ToolStripMenuItem>(form, "StripMenuTreeLockCreateSchedule").Visible);
                Assert.False(Gui.Get<ToolStripMenuItem>(form, "StripMenuTreeLockSerTest").Visible);
            });
        }

        [Fact]
        public void TwoPhaseLockChosenInTheDialogAfterWaitDieButtonSelectsLockProtocol()
        {
            Form1 form = Gui.Start();
            Gui.Click(form, "toolButtonCreateWaitDie");
            Choose("Create Schedule Simulation - 2 Phase Lock Protocol (no deadlock prevention)");
            Gui.Click(form, "menuFileNew");
            Gui.Click(form, "menuSimulNew");
            string file = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(file, "R(A)\nW(A)\n\nR(A)\nW(A)\n");
            Gui.AnswerFile(file);
            Gui.Click(form, "menuSimulImportTransactions");
            Gui.Run(() => Assert.True(Gui.Get<RadioButton>(form, "radioButtonLockProtocol").Checked));
            System.IO.File.Delete(file);
        }

        [Fact]
        public void AboutShowsTheProgramAndCloses()
        {
            Form1 form = Gui.Start();
            string shown = null;
            Gui.Answer(f =>
            {
                shown = string.Join(" ", Gui.All(f).OfType<Label>().Select(l => l.Text));
                Gui.All(f).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            Gui.Click(form, "aboutToolStripMenuItem");
            Assert.Contains("Tsimul - v.07.05.28", shown);
            Gui.Run(() => Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is About));
        }
    }
}
