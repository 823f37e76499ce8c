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
                Assert.Equal(6 + 1, CountImages(Gui.Get<ToolStrip>(form, "toolStrip1")));
                Assert.False(Gui.Get<ToolStripMenuItem>(form, "StripMenuConflictSerTest").Visible);
                Assert.False(Gui.Get<ToolStripMenuItem>(form, "StripMenuCreateScheduleSimulation").Visible);
                Assert.Equal("NONE", Gui.Get<ToolStripLabel>(form, "toolLabelActualModeName").Text);
                form.Dispose();
            });
            Assert.Empty(Gui.Errors);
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
