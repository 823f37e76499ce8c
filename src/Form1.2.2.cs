/*
 * Resets the form between modes and draws transaction graphs into an off-screen bitmap.
 * NewSchedule and NewSchedule1 reset shared state through Init and then enable the menu items of
 * their own mode. Init and LoadInit rebuild the fonts, counters and memoryBitmap, and InitPages
 * clears the surface and result check boxes. The two paint methods place the NOT transactions on a
 * circle and store their positions in tx. They draw into memoryBitmap through the shared
 * objGraphics field, which DrawArrow also uses; Paint handlers copy that bitmap to screen and
 * OnExportGraphClick saves it. The remaining helpers enable or disable groups of menu items.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace Tsimul
{
    partial class Form1
    {
        /// <summary>
        /// Prepares a new schedule for the lock-based test. scheduleTestWithLocks is set, so
        /// LockProtocolPaintFromMemory shows the bitmap and PaintFromMemory stays idle. Init runs
        /// before the lock menu items are enabled because Init hides every menu strip and disables
        /// those items through HideMenu and HideAllInLocks; enabling them earlier would be undone.
        /// </summary>
        private void NewSchedule1(object sender, EventArgs e)
        {
            lithiumControl.Visible = false;
            scheduleImported = false;
            scheduleTestWithLocks = true;
            PaintPanelClear();
            wellFormedGroupBox.Visible = false;
            twoPhasedControlGroupBox.Visible = false;
            splitContainer1.Panel1.Controls.Clear();
            scheduleTestClicked = false;
            scheduleLocksClicked = true;
            scheduleCreateClicked = false;
            scheduleTPcreateClicked = false;
            Init(sender, e);
            StripMenu2PLTest.Visible = true;
            menuLocksAdd.Enabled = true;
            menuLocksAddTransaction.Enabled = true;
            menuLocksImport.Enabled = true;
            NewInputTransactions(sender, e);
        }         // End of NewSchedule1

        /// <summary>
        /// Same reset for the conflict-serializability test without locks. scheduleTestWithLocks is
        /// false, so PaintFromMemory shows the bitmap and onPaintButtonClick later targets the
        /// serial graph page. As in NewSchedule1, the menu changes must follow Init, which disables
        /// menuTestAdd and hides StripMenuConflictSerTest.
        /// </summary>
        private void NewSchedule(object sender, EventArgs e)
        {
            richTextBoxConflictMess.Text = "";
            lithiumControl.Visible = false;
            scheduleImported = false;
            scheduleTestWithLocks = false;
            PaintPanelClear();
            splitContainer1.Panel1.Controls.Clear();
            scheduleTestClicked = true;
            scheduleLocksClicked = false;
            scheduleCreateClicked = false;
            scheduleTPcreateClicked = false;
            Init(sender, e);
            StripMenuConflictSerTest.Visible = true;
            menuTestAdd.Enabled = true;
            menuTestAddTransaction.Enabled = true;
            menuTestImportSchedule.Enabled = true;
            NewInputTransactions(sender, e);
        }            // End of NewSchedule

        /// <summary>
        /// Unlike Init, this sizes memoryBitmap to waitForGraphPage, the page
        /// OnPaintButtonWaitGraphClick draws for. The bitmap must exist before InitPages, because
        /// InitializeSurface paints into it.
        /// </summary>
        private void InitWaitFor(object sender, EventArgs e)
        {
            font = new Font("Verdana", 8.25f, FontStyle.Regular,
                                   GraphicsUnit.Point, ((byte)(238)));
            fSimulResult = new Font("Verdana", 8.25f, FontStyle.Bold,
                                        GraphicsUnit.Point, ((byte)(238)));
            memoryBitmap = new Bitmap(waitForGraphPage.Width, waitForGraphPage.Height,
                                      System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            executeMemoryBitmap = new Bitmap(processPage.Width, processPage.Height,
                                             System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            InitPages();
        }        // End of InitWaitFor

        // methods called in initialization sub procedures
        private void HideMenu()
        {
            // test menu
            StripMenu2PLTest.Visible = false;
            // Hides the top-level strip of every mode; after Init calls this, each caller re-shows
            // only the strip it needs.
            StripMenuConflictSerTest.Visible = false;
            // TP menu
            StripMenuCreateScheduleSimulation.Visible = false;
            // diagram menu
            StripMenuEditTreeDiagram.Visible = false;
            // tree lock menu
            StripMenuTreeLockCreateSchedule.Visible = false;
            StripMenuTreeLockSerTest.Visible = false;
        }

        /// <summary>
        /// Same reset as Init, preceded by recording the current directory in dir. The two paint
        /// methods restore that directory before loading Icons/transaction.ico by a relative path,
        /// so the icon is looked up where the program started.
        /// </summary>
        private void LoadInit(object sender, EventArgs e)
        {
            dir = Directory.GetCurrentDirectory();
            // Any exception from disposing the final-schedule form, such as when the field is
            // null, is swallowed so the reset continues.
            try
            {
                FormFinalSchedule.Dispose();
            }
            catch { }
            richTextBoxMessage.Text = "";
            menuShortkeyExecuteTree.Enabled = false;
            menuShortkeySimulateStreeStep.Enabled = false;
            // The fields now refer to new, unchecked radio buttons, so neither choice is selected
            // after the reset.
            radioButtonLockProtocol = new RadioButton();
            radioButtonWaitDie      = new RadioButton();
            radioButtonWaitDie.Checked      = false;
            radioButtonLockProtocol.Checked = false;
            menuShortkeyExecute.Enabled = false;
            menuShortkeySimulateStepByStep.Enabled = false;
            HideAllInTPCreate();
            // Execution position, line and step counters all restart at zero, and VarsDP is
            // reallocated with MaxNOTV empty entries.
            actualPositionOfExecute = 0;
            alreadyOnce = false;
            line = 0;
            step = 0;
            VarsDP = new VarDP[MaxNOTV];
            toolButtonBack.Enabled = false;
            menuShortKeyBack.Enabled = false;
            HideMenu();
            // Collapsing Panel2 hides the result side until a test expands it again, as both
            // serializability tests do.
            splitContainer1.Panel2Collapsed = true;
            font = new Font("Verdana", 8.25f, FontStyle.Regular,
                                   GraphicsUnit.Point, ((byte)(238)));
            fSimulResult = new Font("Verdana", 8.25f, FontStyle.Bold,
                                        GraphicsUnit.Point, ((byte)(238)));
            menuTestAdd.Enabled = false;
            menuTestAddTransaction.Enabled = true;
            menuTestImportSchedule.Enabled = true;
            menuTestRead.Enabled = false;
            menuTestWithoutLocks.Enabled = false;
            menuTestExport.Enabled = false;
            HideAllInLocks();
            menuLocksNew.Enabled = true;
            // The bitmap takes the panel size at this moment; a later resize of the panel does not
            // change it.
            memoryBitmap = new Bitmap(splitContainer2.Panel2.Size.Width, splitContainer2.Panel2.Size.Height,
                                      System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            executeMemoryBitmap = new Bitmap(processPage.Width, processPage.Height,
                                             System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            // Must come after the bitmap is created, since InitializeSurface clears it.
            InitPages();
            treePainted = false;
            propertyGrid.Visible = false;
            HideAllInTreeDiagram();
            menuTreeNewDiagram.Enabled = true;
            HideAllInTreeLock();
            HideAllInMenuSimul();
            menuSimulNew.Enabled = true;
        }       // End of LoadInit

        /// <summary>
        /// Returns the form to its starting state. It closes the final-schedule form, resets
        /// counters and flags, hides every menu strip and most menu items, and rebuilds the fonts
        /// and both off-screen bitmaps. It then re-enables only menuLocksNew, menuTreeNewDiagram,
        /// menuSimulNew and the test add and import items. It is identical to LoadInit except that
        /// dir is left as it was.
        /// </summary>
        private void Init(object sender, EventArgs e)
        {
            try
            {
                FormFinalSchedule.Dispose();
            }
            catch { }
            richTextBoxMessage.Text = "";
            menuShortkeyExecuteTree.Enabled = false;
            menuShortkeySimulateStreeStep.Enabled = false;
            radioButtonLockProtocol = new RadioButton();
            radioButtonWaitDie = new RadioButton();
            radioButtonWaitDie.Checked = false;
            radioButtonLockProtocol.Checked = false;
            menuShortkeyExecute.Enabled = false;
            menuShortkeySimulateStepByStep.Enabled = false;
            // HideAllInTPCreate disables even menuCreateTPNew, and nothing later in Init turns it
            // back on.
            HideAllInTPCreate();
            actualPositionOfExecute = 0;
            alreadyOnce = false;
            line = 0;
            step = 0;
            VarsDP = new VarDP[MaxNOTV];
            toolButtonBack.Enabled = false;
            menuShortKeyBack.Enabled = false;
            HideMenu();
            splitContainer1.Panel2Collapsed = true;
            font = new Font("Verdana", 8.25f, FontStyle.Regular,
                                   GraphicsUnit.Point, ((byte)(238)));
            fSimulResult = new Font("Verdana", 8.25f, FontStyle.Bold,
                                        GraphicsUnit.Point, ((byte)(238)));
            menuTestAdd.Enabled = false;
            menuTestAddTransaction.Enabled = true;
            menuTestImportSchedule.Enabled = true;
            menuTestRead.Enabled = false;
            menuTestWithoutLocks.Enabled = false;
            menuTestExport.Enabled = false;
            HideAllInLocks();
            menuLocksNew.Enabled = true;
            memoryBitmap = new Bitmap(splitContainer2.Panel2.Size.Width, splitContainer2.Panel2.Size.Height,
                                      System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            executeMemoryBitmap = new Bitmap(processPage.Width, processPage.Height,
                                             System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            InitPages();
            treePainted = false;
            propertyGrid.Visible = false;
            HideAllInTreeDiagram();
            menuTreeNewDiagram.Enabled = true;
            // HideAllInTreeLock disables menuTreeLockNew as well; unlike the lock, diagram and
            // simulation menus, its New item is not re-enabled here.
            HideAllInTreeLock();
            HideAllInMenuSimul();
            menuSimulNew.Enabled = true;
        }         // End of Init

        /// <summary>
        /// Clears the drawing surface, then sets every result group box hidden with its check boxes
        /// ticked. The tests later untick a box and show its group, for example
        /// serialGraphCheckBox2 when a schedule is not serializable. HidePages runs last.
        /// </summary>
        private void InitPages()
        {
            // test
            InitializeSurface();
            wellFormedGroupBox.Visible = false;
            wellFormedcheckBox1.Checked = true;
            wellFormedcheckBox2.Checked = true;
            wellFormedcheckBox3.Checked = true;
            wellFormedcheckBox4.Checked = true;
            wellFormedcheckBox0.Checked = true;

            twoPhasedControlGroupBox.Visible = false;
            twoPhasedcheckBox1.Checked = true;

            serialGraphGroupBox.Visible = false;
            serialGraphCheckBox1.Checked = true;
            serialGraphCheckBox2.Checked = true;

            lockPageGroupBox.Visible = false;
            lockPageCheckBox1.Checked = true;
            lockPageCheckBox2.Checked = true;

            propertyGrid.Visible = false;

            // tree lock
            treeLockGroupBox.Visible = false;
            treeLockCheckBox1.Checked = true;
            treeLockCheckBox2.Checked = true;
            treeLockCheckBox3.Checked = true;
            treeLockCheckBox4.Checked = true;
            treeLockCheckBox5.Checked = true;
            treeLockCheckBox6.Checked = true;
            treeLockCheckBox7.Checked = true;
            // The tree-lock boxes are ticked but disabled, so the user can see them but cannot
            // change them.
            treeLockCheckBox1.Enabled = false;
            treeLockCheckBox2.Enabled = false;
            treeLockCheckBox3.Enabled = false;
            treeLockCheckBox4.Enabled = false;
            treeLockCheckBox5.Enabled = false;
            treeLockCheckBox6.Enabled = false;
            treeLockCheckBox7.Enabled = false;
            HidePages();
        }                  // End of InitPages

        /// <summary>
        /// Fills memoryBitmap with WhiteSmoke, the same colour DrawArrow uses when erasing, so an
        /// erased arrow blends into the background.
        /// </summary>
        private void InitializeSurface()
        {
            Graphics objGraphics1 = Graphics.FromImage(memoryBitmap);
            objGraphics1.Clear(Color.WhiteSmoke);
            Rectangle rectangle = new Rectangle(0, 0, memoryBitmap.Width, memoryBitmap.Height);
            objGraphics1.Dispose();
            serialGraphGroupBox.Visible = false;
            lockPageGroupBox.Visible = false;
        }              // End of InitializeSurface

        /// <summary>
        /// Copies the whole bitmap to the top-left of the wait-for page. Drawing happens elsewhere,
        /// so a change appears only after the page is invalidated.
        /// </summary>
        private void PaintFromMemoryWaitFor(object sender, PaintEventArgs e)
        {
            Graphics objGraphics = e.Graphics;
            objGraphics.DrawImage(memoryBitmap, 0, 0, memoryBitmap.Width, memoryBitmap.Height);
        }               // End of PaintFromMemoryWaitFor

        /// <summary>
        /// Draws only outside lock mode. LockProtocolPaintFromMemory draws only inside it, so the
        /// shared bitmap appears on just one of the two surfaces.
        /// </summary>
        private void PaintFromMemory(object sender, PaintEventArgs e)
        {
            Graphics objGraphics = e.Graphics;
            if (!scheduleTestWithLocks)
            {
                objGraphics.DrawImage(memoryBitmap, 0, 0, memoryBitmap.Width, memoryBitmap.Height);
            }
        }                // End of PaintFromMemory

     
        /// <summary>
        /// Allocates tx with NOT entries named T0, T1 and so on by index, the same names
        /// CreateSerialOrder prints. Fields are set directly on the array elements, with no element
        /// created first. Coordinates start at zero and are filled by the paint methods.
        /// </summary>
        private void InitTransactionsCoordinates()
        {
            tx = new Transaction[NOT];
            for (int i = 0; i < NOT; i++)
            {
                tx[i].Name = "T" + i.ToString();
                tx[i].xCoordinate = 0;
                tx[i].yCoordinate = 0;
            }
        }

        /// <summary>
        /// Draws the wait-for page: one icon and name per transaction on a circle, plus the current
        /// text of a at the top-left, with no arrows. Positions are logical, with the origin at the
        /// panel centre and y pointing up; GetNewX and GetNewY turn them into bitmap pixels.
        /// </summary>
        private void OnPaintButtonWaitGraphClick(object sender, EventArgs e)
        {                   // draw 2 section TP
            PaintPanelWaitForClear();
            paintPanelWidth = waitForGraphPage.Width;
            paintPanelHeight = waitForGraphPage.Height;
            objGraphics = Graphics.FromImage(memoryBitmap);
            Brush objBrush = new SolidBrush(Color.Blue);
            Font objFont = new Font("Arial", 10);
            InitTransactionsCoordinates();
            // Integer division: NOT = 3 gives 120 degrees per step, while NOT = 7 gives 51, which
            // leaves a wider last gap of 54. NOT must be above zero here.
            angle = (360 / NOT);
            // diameter is half the shorter panel side and circleR a quarter of it; a 400 by 300
            // panel gives diameter 150 and circleR 75.
            if (paintPanelWidth < paintPanelHeight)
            {
                diameter = paintPanelWidth / 2;
            }
            else
            {
                diameter = paintPanelHeight / 2;
            }
            int angle1 = 0;
            // Restores the directory recorded by LoadInit so the relative icon path resolves.
            Directory.SetCurrentDirectory(dir);
            int X, Y;
            Icon icon = new Icon("Icons/transaction.ico");
            Point points;
            int circleR = diameter / 2;
            Rectangle Rect;
            for (int i = 0; i < NOT; i++)
            {
                // Transaction i sits at angle i times angle from the positive x axis. With circleR
                // 75 and angle 120, T1 lands at (-38, 65) after rounding.
                X = (int)Math.Round(circleR * Math.Cos(angle1 * Math.PI / 180));
                Y = (int)Math.Round(circleR * Math.Sin(angle1 * Math.PI / 180));
                tx[i].xCoordinate = X;
                tx[i].yCoordinate = Y;
                angle1 += angle;
                // The icon is centred 20 logical units above the point, which is 20 pixels higher
                // on screen because GetNewY flips y.
                Rect = new Rectangle(GetNewX(X) - icon.Width / 2, GetNewY(Y + 20) - icon.Height / 2, icon.Width, icon.Height);
                objGraphics.DrawIcon(icon, Rect);
                points = new Point(X + icon.Width / 2, Y - icon.Height / 2);
            }
            for (int i = 0; i < NOT; i++)
            {
                // Names go 50 units above the point, clear of the raised icon.
                points = new Point(tx[i].xCoordinate + icon.Width / 2, tx[i].yCoordinate + 50 - icon.Height / 2);
                objGraphics.DrawString(tx[i].Name, objFont, objBrush, GetNewPoint(points));
            }
            Point point0 = new Point(0, 0);
            objGraphics.DrawString(a, objFont, objBrush, point0);
            objGraphics.Dispose();
            // Switching tab and invalidating makes PaintFromMemoryWaitFor copy the finished bitmap
            // to the page.
            paintTab.SelectedTab = waitForGraphPage;
            waitForGraphPage.Invalidate();
        }                 // End of OnPaintButtonWaitGraphClick

        /// <summary>
        /// Draws the precedence graph held in matrix. Transactions are placed on a circle as in
        /// OnPaintButtonWaitGraphClick, with an arrow from i to j for each matrix[i][j] equal to 1,
        /// names beside the icons and the text of a at the top-left. objGraphics must stay open
        /// through the whole edge loop because DrawArrow draws through that field.
        /// </summary>
        private void onPaintButtonClick(object sender, EventArgs e)
        {                                // draw graph for conflict serializable test
            PaintPanelClear();
            paintPanelWidth = splitContainer2.Panel2.Size.Width;
            paintPanelHeight = splitContainer2.Panel2.Size.Height;
            objGraphics = Graphics.FromImage(memoryBitmap);
            Brush objBrush = new SolidBrush(Color.Blue);
            Font objFont = new Font("Arial", 10);
            InitTransactionsCoordinates();
            angle = (360 / NOT);
            if (paintPanelWidth < paintPanelHeight)
            {
                diameter = paintPanelWidth / 2;
            }
            else
            {
                diameter = paintPanelHeight / 2;
            }
            int angle1 = 0;
            Directory.SetCurrentDirectory(dir);
            int X, Y;
            Icon icon = new Icon("Icons/transaction.ico");
            Point points;
            Point currentPoint;
            Point point1, point2, pointChoto;
            int circleR = diameter / 2;
            Rectangle Rect;
            for (int i = 0; i < NOT; i++)
            {
                X = (int)Math.Round(circleR * Math.Cos(angle1 * Math.PI / 180));
                Y = (int)Math.Round(circleR * Math.Sin(angle1 * Math.PI / 180));
                tx[i].xCoordinate = X;
                tx[i].yCoordinate = Y;
                angle1 += angle;
                Rect = new Rectangle(GetNewX(X) - icon.Width / 2, GetNewY(Y) - icon.Height / 2, icon.Width, icon.Height);
                objGraphics.DrawIcon(icon, Rect);
                points = new Point(X + icon.Width / 2, Y - icon.Height / 2);
            }
            // A copy of matrix: clearing an entry below must leave the two-way pairs of matrix
            // itself as they are.
            int[][] matrixCopy = new int[NOT][];
            for (int i = 0; i < NOT; i++)
                matrixCopy[i] = (int[])matrix[i].Clone();

            Point[] pointArray;
            Point[] pointArray1;
            Point[] pointArray2;
            for (int i = 0; i < NOT; i++)
            {
                for (int j = 0; j < NOT; j++)
                {
                    // One-way edge: a straight arrow from i with its head at j.
                    if ((matrixCopy[i][j] == 1) && (matrixCopy[j][i] != 1))
                    {
                        point1 = new Point(tx[i].xCoordinate, tx[i].yCoordinate);
                        point2 = new Point(tx[j].xCoordinate, tx[j].yCoordinate);
                        Point[] pointArray5 = { GetNewPoint(point1), GetNewPoint(point2) };
                        pointArray = pointArray5;
                        DrawArrow(pointArray);
                    }
                    else if ((matrixCopy[i][j] == 1) && (matrixCopy[j][i] == 1))
                    {
                        // Two-way pair: clearing the copy's [j][i] entry stops the pair from being
                        // drawn again when the loop reaches (j, i). The i-to-j arrow is straight,
                        // while the j-to-i arrow bends through the midpoint raised by 20 units so
                        // the two do not overlap.
                        matrixCopy[j][i] = 0;
                        point1 = new Point(tx[i].xCoordinate, tx[i].yCoordinate);
                        point2 = new Point(tx[j].xCoordinate, tx[j].yCoordinate);
                        Point[] pointArray6 = { GetNewPoint(point1), GetNewPoint(point2) };
                        pointArray1 = pointArray6;
                        DrawArrow(pointArray1);
                        // For T0 at (75, 0) and T1 at (-38, 65), the bend point is (18, 52), since
                        // 37 / 2 truncates to 18 and 65 / 2 + 20 gives 52.
                        int newX = (tx[j].xCoordinate + tx[i].xCoordinate) / 2;
                        int newY = (tx[j].yCoordinate + tx[i].yCoordinate) / 2 + 20;
                        pointChoto = new Point(newX, newY);
                        point1 = new Point(tx[j].xCoordinate, tx[j].yCoordinate);
                        point2 = new Point(tx[i].xCoordinate, tx[i].yCoordinate);
                        Point[] pointArray7 = { GetNewPoint(point1), GetNewPoint(pointChoto), GetNewPoint(point2) };
                        pointArray2 = pointArray7;
                        DrawArrow(pointArray2);
                    }
                }
            }
            for (int i = 0; i < NOT; i++)
            {
                points = new Point(tx[i].xCoordinate + icon.Width / 2, tx[i].yCoordinate - icon.Height / 2);
                objGraphics.DrawString(tx[i].Name, objFont, objBrush, GetNewPoint(points));
            }
            currentPoint = new Point(0, 0);
            objGraphics.DrawString(a, objFont, objBrush, currentPoint);
            objGraphics.Dispose();
            // In test mode the serial graph page is selected and repainted and graph export is
            // enabled. In lock mode splitContainer3.Panel2 is invalidated and the lock export item
            // enabled instead.
            if (!scheduleTestWithLocks)
            {
                paintTab.SelectedTab = serialGraphPage;
                splitContainer2.Panel2.Invalidate();
                menuTestExport.Enabled = true;
            }
            else
            {
                splitContainer3.Panel2.Invalidate();
                menuLocksExport.Enabled = true;
            }
        }                   // End of onPaintButtonClick     

        /// <summary>
        /// Draws one polyline through points, which are already bitmap pixels, onto objGraphics,
        /// ending in an open V head sized in units that scale with the pen width. Colours rotate
        /// through penColor entries 0 to 9, one per call, so neighbouring edges differ. The counter
        /// also advances while erasing, when the line is drawn in the WhiteSmoke background colour.
        /// </summary>
        private void DrawArrow(Point[] points)
        {
            GraphicsPath capPath = new GraphicsPath();
            capPath.AddLine(new Point(0, 0), new Point(2, -6));
            capPath.AddLine(new Point(0, 0), new Point(-2, -6));
            CustomLineCap bigArrow = new CustomLineCap(null, capPath);
            bigArrow.SetStrokeCaps(LineCap.Flat, LineCap.Triangle);

            if (!erasing)
            {
                Pen arrowPen = new Pen(penColor[numOfColor], (float)2);
                arrowPen.CustomEndCap = bigArrow;
                objGraphics.DrawLines(arrowPen, points);
            }
            else
            {
                Pen arrowPen = new Pen(Color.WhiteSmoke, (float)2);
                arrowPen.CustomEndCap = bigArrow;
                objGraphics.DrawLines(arrowPen, points);
            }
            numOfColor++;
            if (numOfColor == 10) numOfColor = 0;
        }                     // End of DrawArrow

        /// <summary>
        /// Saves memoryBitmap as a JPEG at the chosen path; cancelling or an empty name returns
        /// before saving. The file holds whatever was last drawn into the bitmap, for example by
        /// onPaintButtonClick.
        /// </summary>
        private void OnExportGraphClick(object sender, EventArgs e)
        {
            SaveFileDialog save1 = new SaveFileDialog();
            save1.Filter = "Picture file (*.jpg)|*.jpg";
            DialogResult dr = save1.ShowDialog();
            save1.CheckFileExists = false;
            if (dr == DialogResult.Cancel)
            {
                return;
            }
            string fileName = save1.FileName;
            if ((fileName == "") || (fileName == null))
            {
                MessageBox.Show("Invalid file name", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            memoryBitmap.Save(fileName, System.Drawing.Imaging.ImageFormat.Jpeg);
            MessageBox.Show("The serialization graph was saved to '" + fileName + "'", "Graph saved", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }               // End of OnExportGraphClick

        // methods for hiding or showing menu items

        private void HideAllInProcess()
        {
            // Disables the simulation items, including New; ShowAllInProcess turns the same five
            // back on.
            menuSimulNew.Enabled           = false;
            menuSimulAdd2.Enabled          = false;
            menuSimulAddTransaction.Enabled   = false;
            menuSimulImportTransactions.Enabled = false;
            menuSimulReadTransactions.Enabled   = false;
        }         // End of HideAllInProcess

        private void ShowAllInProcess()
        {
            menuSimulNew.Enabled           = true;
            menuSimulAdd2.Enabled          = true;
            menuSimulAddTransaction.Enabled   = true;
            menuSimulImportTransactions.Enabled = true;
            menuSimulReadTransactions.Enabled   = true;
        }          //  End of ShowAllInProcess
        /// <summary>
        /// Enables the test items once a schedule is loaded but keeps import disabled; the export
        /// item is left as it is.
        /// </summary>
        private void ShowAllInTest()
        {
            menuTestAdd.Enabled = true;
            menuTestAddTransaction.Enabled = true;
            menuTestImportSchedule.Enabled = false;
            menuTestRead.Enabled = true;
            menuTestWithoutLocks.Enabled = true;
        }

        /// <summary>
        /// Unlike ShowAllInTest, this also covers the export item.
        /// </summary>
        private void HideAllInTest()
        {
            menuTestExport.Enabled = false;
            menuTestAdd.Enabled = false;
            menuTestAddTransaction.Enabled = false;
            menuTestImportSchedule.Enabled = false;
            menuTestRead.Enabled = false;
            menuTestWithoutLocks.Enabled = false;
        }

        /// <summary>
        /// Disables every lock item except menuLocksNew, which Init enables right after calling
        /// this.
        /// </summary>
        private void HideAllInLocks()
        {
            menuLocksAdd.Enabled             = false;
            menuLocksAddTransaction.Enabled = false;
            menuLocksImport.Enabled = false;
            menuLocksRead.Enabled               = false;
            menuLocksSerializabilityTest.Enabled = false;
            menuLocksTwophased.Enabled          = false;
            menuLocksWellFormed.Enabled         = false;
            menuLocksExport.Enabled             = false;
        }       // End of HideAllInLocks

        /// <summary>
        /// Enables all nine lock items, including New and export.
        /// </summary>
        private void ShowAllInLocks()
        {
            menuLocksNew.Enabled        = true;
            menuLocksAdd.Enabled        = true;
            menuLocksAddTransaction.Enabled = true;
            menuLocksImport.Enabled = true;
            menuLocksRead.Enabled       = true;
            menuLocksWellFormed.Enabled = true;
            menuLocksTwophased.Enabled  = true;
            menuLocksSerializabilityTest.Enabled = true;
            menuLocksExport.Enabled     = true;
        }      

        private void ShowAllInTreeDiagram()
        {
            menuTreeAddChild.Enabled    = true;
            menuTreeClose.Enabled       = true;
            menuTreeDeleteNode.Enabled  = true;
            menuTreeExport.Enabled      = true;
            menuTreeImport.Enabled      = true;
            menuTreeNewDiagram.Enabled  = true;
            menuTreeRandom.Enabled      = true;
        }

        /// <summary>
        /// Disables New as well; Init re-enables menuTreeNewDiagram after calling this.
        /// </summary>
        private void HideAllInTreeDiagram()
        {
            menuTreeAddChild.Enabled    = false;
            menuTreeClose.Enabled       = false;
            menuTreeDeleteNode.Enabled  = false;
            menuTreeExport.Enabled      = false;
            menuTreeImport.Enabled      = false;
            menuTreeNewDiagram.Enabled  = false;
            menuTreeRandom.Enabled      = false;
        }

        private void ShowAllInTreeLock()
        {
            menuTreeLockAdd.Enabled             = true;
            menuTreeLockAddTx.Enabled           = true;
            menuTreeLockImportSchedule.Enabled  = true;
            menuTreeLockNew.Enabled             = true;
            menuTreeLockReadSchedule.Enabled    = true;
            menuTreeLockSerializabilityTest.Enabled = true;
        }

        /// <summary>
        /// Counterpart of ShowAllInTreeLock, covering the same six items.
        /// </summary>
        private void HideAllInTreeLock()
        {
            menuTreeLockAdd.Enabled            = false;
            menuTreeLockAddTx.Enabled          = false;
            menuTreeLockImportSchedule.Enabled = false;
            menuTreeLockNew.Enabled            = false;
            menuTreeLockReadSchedule.Enabled   = false;
            menuTreeLockSerializabilityTest.Enabled = false;
        }

        /// <summary>
        /// Disables all eight schedule-creation items, including New.
        /// </summary>
        private void HideAllInTPCreate()
        {
            menuCreateTPAdd.Enabled      = false;
            menuCreateTPCreate.Enabled   = false;
            menuCreateTPExecute.Enabled  = false;
            menuCreateTPExport.Enabled  = false;
            menuCreateTPNew.Enabled      = false;
            menuCreateTPRead.Enabled     = false;
            menuCreateTPAddTX.Enabled    = false;                 // Create Schedule
            menuCreateTPAddImport.Enabled = false;
        }
    }
}
