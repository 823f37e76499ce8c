/*
 * Checks the form right after Gui.Start and the exit confirmation, reading controls by name inside
 * Gui.Run.
 */
using System.Windows.Forms;
using Xunit;

namespace Tsimul.Tests
{
    public class StartTests
    {
        [Fact]
        public void ProgramStartsWithMenusHiddenAndNoMode()
        {
            Form1 form = Gui.Start();
            Gui.Run(() =>
            {
                Assert.True(Gui.Get<MenuStrip>(form, "menuStrip1").Visible);
                // Only toolbar items with an Image are counted, so items shown as text alone are
                // not part of the seven.
                Assert.Equal(6 + 1, CountImages(Gui.Get<ToolStrip>(form, "toolStrip1")));
                Assert.False(Gui.Get<ToolStripMenuItem>(form, "StripMenuConflictSerTest").Visible);
                Assert.False(Gui.Get<ToolStripMenuItem>(form, "StripMenuCreateScheduleSimulation").Visible);
                Assert.Equal("NONE", Gui.Get<ToolStripLabel>(form, "toolLabelActualModeName").Text);
            });
            Assert.Empty(Gui.Errors);
        }

        [Fact]
        public void ExitAsksFirst()
        {
            Form1 form = Gui.Start();
            Gui.Click(form, "menuFileExit");
            // With no answer queued, Exit only asks the question and the form stays visible.
            Assert.Equal(new[] { "Really want to close?" }, Gui.Messages);
            Gui.Run(() => Assert.True(form.Visible));
            Gui.Answer(DialogResult.Yes);
            Gui.Click(form, "menuFileExit");
            // After a Yes answer, either outcome counts as closed: the form is disposed or hidden.
            Gui.Run(() => Assert.True(form.IsDisposed || !form.Visible));
        }

        static int CountImages(ToolStrip strip)
        {
            int n = 0;
            foreach (ToolStripItem item in strip.Items)
                if (item.Image != null) n++;
            return n;
        }
    }
}
