/*
 * Shows the shared memoryBitmap on the lock test surface, only while scheduleTestWithLocks is set,
 * and writes the lithiumControl diagram to a .gxl file the user chooses.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Tsimul
{
    partial class Form1
    {
        private void LockProtocolPaintFromMemory(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics objGraphics = e.Graphics;
            if (scheduleTestWithLocks)
            {
                objGraphics.DrawImage(memoryBitmap, 0, 0, memoryBitmap.Width, memoryBitmap.Height);
            }
        }               // End of LockProtocolPaintFromMemory

        private void SaveDiagram()
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = "Diagram file (*.gxl)|*.gxl";
            DialogResult dialogResult = saveDialog.ShowDialog();
            saveDialog.CheckFileExists = false;
            if (dialogResult == DialogResult.Cancel)
            {
                return;
            }
            string fileName = saveDialog.FileName;
            if ((fileName == "") || (fileName == null))
            {
                MessageBox.Show("Invalid file name", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Reached only after a non-cancelled dialog returned a non-empty name.
            lithiumControl.SaveGraphAs(fileName);
            MessageBox.Show("The diagram was saved to '" + fileName + "'", "Diagram saved", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }            // End of SaveDiagram
    }
}
