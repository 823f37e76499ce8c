/*
 * Runs a step-by-step transaction scheduling simulation in a Windows Forms window, with one path
 * for wait-die and one for the lock protocol, chosen by two radio buttons. Simulate prepares the
 * input columns, and each Step click advances the shared row cursor `line` and the click counter
 * `step`. Each click moves the next action of each transaction from its pending box
 * (`richTextBox1`) into its result column. An ABORT row opens a new result column at `maxX` and
 * moves the aborted transaction's pending box there. After every step or back, the wait-for graph
 * is rebuilt from scratch by replaying the first `step` rows of `linesOfActionsDP` onto
 * `memoryBitmap`, so the graph call must come after the step or back call.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace Tsimul
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        // Main functions which we will call when a button (BACK or STEP BY STEP (Ctrl+S)) clicked ... depending on special circumstances
        private void OnButtonBackClick(object sender, System.EventArgs e)
        {
            // Each branch needs one radio button checked and the other clear, so when neither or
            // both are checked Back does nothing. The graph is redrawn after the undo because it
            // is rebuilt from the current `step` value.
            if (radioButtonWaitDie.Checked == true && radioButtonLockProtocol.Checked == false)
            {
                // Undo first, then replay the graph, so the graph shows the state after the undone
                // row.
                OnButtonBackWaitDie(sender, e);
                OnButtonWaitForGraphClick(sender, e);
                return;
            }
            // The lock protocol undoes with its own method and redraws with the graph replay that
            // never erases arcs.
            if (radioButtonLockProtocol.Checked == true && radioButtonWaitDie.Checked == false)
            {
                OnButtonBackLockProtocol(sender, e);
                OnButtonWaitForGraphTreeLockProtocol(sender, e);
            }
        }

        // Main functions to handle creating simulation after clicking the Simulate button
        private void SimulSimulateClick(object sender, System.EventArgs e)
        {
            // The current splitter position is kept in `splitterDisOld` before the panel is
            // widened to 1050.
            splitterDisOld = splitContainer1.SplitterDistance;
            splitContainer1.SplitterDistance = 1050;

            // Wait-die branch: both sub-branches hide the input boxes and differ only in whether
            // imported data or typed data is processed.
            if (this.radioButtonWaitDie.Checked == true && radioButtonLockProtocol.Checked == false)
            {
                // Transactions are read before the `imported` flag is tested, so both sub-branches
                // see the freshly read data.
                AfterReadTransactionsWaiDie();
                if (imported == true)                        // if we recently imported
                {
                    for (int i = 0; i < NOT; i++)
                    {
                        richTextBox[i].Visible = false;      // set the invisible property of input datas to true
                    }
                    ProcessInputDatasForWaitDie(sender, e);
                }
                else
                {
                    for (int i = 0; i < NOT; i++)
                    {
                        richTextBox[i].Visible = false;      // set the invisible property of input datas to true
                    }
                    ProcessWhenDatasNotImported(sender, e);  // Method to handle displaying datas if they are not imported
                }
            }

            else if (radioButtonLockProtocol.Checked == true && radioButtonWaitDie.Checked == false)
            {
                // Files with share locks are refused: the simulation is reset through
                // SimulNewClick, and the return skips the control disabling at the end of this
                // method.
                if (IsWithoutShareLocks(sender, e) == false)
                {
                    MessageBox.Show("Invalid file chosen for Lock Protocol. File probably contains SHARE LOCKS. Lock Protocol expects EXCLUSIVE LOCKS only.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    SimulNewClick(sender, e);
                    return;
                }

                // The row cursor restarts at the first row before the lock-protocol transactions
                // are read.
                line = 0;
                AfterReadTransactionsLockProtocol();

                if (imported == true)                               // if we recently imported
                {
                    for (int i = 0; i < NOT; i++)
                    {
                        richTextBox[i].Visible = false;             // set the invisible property of input datas to true
                    }
                    // New abort columns are placed at `maxX`, so it is reset to the left edge
                    // before the imported data is laid out.
                    maxX = beginX;
                    ProcessInputDatasForLockProtocol(sender, e);
                }
                else
                {
                    for (int i = 0; i < NOT; i++)
                    {
                        richTextBox[i].Visible = false;           // set the invisible property of input datas to true
                    }

                    // Typed transactions need the same setup of variables, lock tables and
                    // buttons as imported ones.
                    ProcessInputDatasForLockProtocol(sender, e);
                }

            }

            // The "STEP BY STEP (Ctrl+S)" button is not visible in any protocol when we first clicking the "SIMULATE" button

            buttonSimulate1.Visible = false;

            // The protocol radio buttons are locked because the step handler reads them on every
            // click; changing them mid-run would switch the step and graph methods.
            menuSimulSimulate.Enabled = false;
            radioButtonWaitDie.Enabled = false;
            radioButtonLockProtocol.Enabled = false;
        }       

        /// <summary>
        /// Rebuilds the lock-protocol wait-for graph. Each variable starts free (`LockedBy` -1),
        /// then rows 0 to `step`-1 are replayed, each row for transactions 0 to NOT-1 in order. X
        /// rows lock the variable or draw an arc from the requester to the holder, and U rows
        /// release the variable.
        /// </summary>
        private void OnButtonWaitForGraphTreeLockProtocol(object sender, System.EventArgs e)
        {
            paintTab.SelectedTab = waitForGraphPage;
            PaintPanelWaitForClear();  // Clearing the list panel from graphs

            // A fresh `Vars1` array is built on every call, so no lock state carries over from the
            // previous redraw.
            Vars1 = new Var1[NOV];
            for (int i = 0; i < NOV; i++)
            {
                Vars1[i].var1 = variables1[i];
                Vars1[i].LockedBy = -1;
            }

            // Records the length of the longest action column in `maxDPlength`.
            maxDPlength = 0;
            for (int i = 0; i < NOT; i++)
            {
                if (linesOfActionsDP[i].Length > maxDPlength) maxDPlength = linesOfActionsDP[i].Length;
            }

            // The repaint comes before `objGraphics` is created on `memoryBitmap`; the wait-die
            // variant's note says this repaint disposes `objGraphics`.
            OnPaintButtonWaitGraphClick(sender, e);
            objGraphics = Graphics.FromImage(memoryBitmap);

            // The font and brush fields are set before any arrow is drawn in the loop below.
            f = new Font("Arial", 10);
            b = new SolidBrush(Color.Blue);

            Point TXpoint;
            Point NormalPoint;
            Point[] points;

            // Example: with `step`=2, suppose T0's row 0 is an X on A and T1's row 1 is an X on A.
            // At i=0, A is free and is locked for 0. At i=1, j=1, IsLocked no longer returns -1,
            // so `k`=0 and an arc is drawn from tx[1] to tx[0].
            for (int i = 0; i < step; i++)
            {
                int k;
                string wantedOrLocked = "";
                for (int j = 0; j < NOT; j++)
                {
                    // 1. Eset : If we want to lock a variable then we set the Locked Variable, and we want to draw an arc to graph from the "WANTED" transaction to "LOCKED" transaction
                    // 2. Eset : If we want to unlock a variable ... we unlock the variable

                    try
                    {
                        // A blank row makes Substring(0,1) throw, and a column shorter than `i`
                        // makes the index throw; the empty catch skips that cell in both cases.
                        if (linesOfActionsDP[j][i].Trim().Substring(0,1) == "X")
                        {
                            // GetVar takes the variable name out of the trimmed action text.
                            wantedOrLocked = GetVar(linesOfActionsDP[j][i].Trim());
                            if (IsLocked(wantedOrLocked) == -1)
                            {
                                LockVar(wantedOrLocked, j);
                            }
                            else
                            {
                                // draw an arc to graph from "WANTED" transaction to "LOCKED" transaction
                                int n;
                                // Linear search for the variable's slot. An unknown name leaves
                                // `n` at NOV, the indexing throws, and the catch skips the row.
                                for (n = 0; n < NOV && Vars1[n].var1 != wantedOrLocked; n++)
                                {
                                    ;
                                }
                                // `k` is the index into `tx` of the transaction that holds the
                                // lock; it becomes the arc's end point.
                                k = Vars1[n].LockedBy;
                                TXpoint = new Point(tx[j].xCoordinate, tx[j].yCoordinate);
                                NormalPoint = new Point(tx[k].xCoordinate, tx[k].yCoordinate);
                                // Both end points go through GetNewPoint before the arrow is
                                // drawn.
                                points = new Point[2] { GetNewPoint(TXpoint), GetNewPoint(NormalPoint) };
                                DrawArrow(points);
                            }
                        }

                        else if (linesOfActionsDP[j][i].Trim().Substring(0,1) == "U")
                        {
                            wantedOrLocked = GetVar(linesOfActionsDP[j][i].Trim());
                            int n;
                            for (n = 0; n < NOV && Vars1[n].var1 != wantedOrLocked; n++)
                            {
                                    ;
                            }
                            // `k` is looked up but not used in this variant. No arc is erased
                            // here, so arcs drawn for earlier rows stay on the bitmap after the
                            // lock is released.
                            k = Vars1[n].LockedBy;
                            
                            // A release on a variable that is not locked is ignored.
                            if (IsLocked(wantedOrLocked) != -1)
                            {
                                UnLockVar(wantedOrLocked);
                            }
                        }
                    }
                    catch { }
                }
            }
            Point point = new Point(0, 0);
            GetNewPoint(point);
            // The graphics object is released once drawing is done, and Invalidate makes the page
            // repaint from the bitmap.
            objGraphics.Dispose();
            waitForGraphPage.Invalidate();
        }

        /// <summary>
        /// Wait-die variant of the graph replay: same lock bookkeeping. It also shows Panel2, and
        /// on each real unlock it redraws, with `erasing` set, every arc from any transaction to
        /// the releasing holder.
        /// </summary>
        private void OnButtonWaitForGraphClick(object sender, System.EventArgs e)
        {

            // The graph panel may have been collapsed, so it is shown again before drawing.
            splitContainer1.Panel2Collapsed = false;  // Displays the Panel2 again (Showing the Wait For Graph Window)
            paintTab.SelectedTab = waitForGraphPage;
            PaintPanelWaitForClear();  // Clearing the list panel from graphs

            Vars1 = new Var1[NOV];
            for (int i = 0; i < NOV; i++)
            {
                Vars1[i].var1 = variables1[i];
                Vars1[i].LockedBy = -1;
            }

            maxDPlength = 0;
            for (int i = 0; i < NOT; i++)
            {
                if (linesOfActionsDP[i].Length > maxDPlength) maxDPlength = linesOfActionsDP[i].Length;
            }

            OnPaintButtonWaitGraphClick(sender, e);
            objGraphics = Graphics.FromImage(memoryBitmap);

            f = new Font("Arial", 10);
            b = new SolidBrush(Color.Blue);

            Point TXpoint;
            Point NormalPoint;
            Point[] points;

            for (int i = 0; i < step; i++)
            {
                int k;
                string wantedOrLocked = "";
                for (int j = 0; j < NOT; j++)
                {
                    // 1. Eset : If we want to lock a variable then we set the Locked Variable, and we want to draw an arc to graph from the "WANTED" transaction to "LOCKED" transaction
                    // 2. Eset : If we want to unlock a variable ... we unlock the variable

                    try
                    {
                        // As in the lock-protocol replay, blank or missing cells throw inside the
                        // try and are skipped.
                        if (linesOfActionsDP[j][i].Trim().Substring(0,1) == "X")
                        {
                            wantedOrLocked = GetVar(linesOfActionsDP[j][i].Trim());
                            if (IsLocked(wantedOrLocked) == -1)
                            {
                                LockVar(wantedOrLocked, j);
                            }
                            else
                            {
                                // draw an arc to graph from "WANTED" transaction to "LOCKED" transaction
                                int n;
                                for (n = 0; n < NOV && Vars1[n].var1 != wantedOrLocked; n++)
                                {
                                    ;
                                }
                                // `k` is the current holder of the requested variable, found by
                                // the same linear search over `Vars1`.
                                k = Vars1[n].LockedBy;
                                TXpoint = new Point(tx[j].xCoordinate, tx[j].yCoordinate);
                                NormalPoint = new Point(tx[k].xCoordinate, tx[k].yCoordinate);
                                points = new Point[2] { GetNewPoint(TXpoint), GetNewPoint(NormalPoint) };
                                DrawArrow(points);
                            }
                        }

                        else if (linesOfActionsDP[j][i].Trim().Substring(0,1) == "U")
                        {
                            wantedOrLocked = GetVar(linesOfActionsDP[j][i].Trim());
                            int n;
                            for (n = 0; n < NOV && Vars1[n].var1 != wantedOrLocked; n++)
                            {
                                    ;
                            }
                            // `k` is read before UnLockVar, while the variable still records its
                            // holder; the erase loop below needs it.
                            k = Vars1[n].LockedBy;
                            
                            if (IsLocked(wantedOrLocked) != -1)
                            {
                                UnLockVar(wantedOrLocked);

                                // Draw hidden-removed-black arc for each MOVEDOWN (every line for each transaction) after simulating ... 
                                for (int s = 0; s < NOT; s++)
                                {
                                    // `erasing` is set before each DrawArrow in this loop.
                                    // Example: with NOT=3 and `k`=0, arcs from T0, T1 and T2 to T0
                                    // are redrawn, including T0 to itself.
                                    erasing = true;
                                    TXpoint = new Point(tx[s].xCoordinate, tx[s].yCoordinate);
                                    NormalPoint = new Point(tx[k].xCoordinate, tx[k].yCoordinate);
                                    points = new Point[2] { GetNewPoint(TXpoint), GetNewPoint(NormalPoint) };
                                    DrawArrow(points);
                                }

                                OnPaintButtonWaitGraphClick(sender, e);
                                // The repaint disposed objGraphics; later arcs need a live one.
                                objGraphics = Graphics.FromImage(memoryBitmap);
                            }
                            // `erasing` is cleared after every U row, including rows where nothing
                            // was unlocked.
                            erasing = false;
                        }
                    }
                    catch { }
                }
            }
            Point point = new Point(0, 0);
            GetNewPoint(point);
            objGraphics.Dispose();
            waitForGraphPage.Invalidate();
        }

        /// <summary>
        /// Enables the stepping and back controls, disables reordering, builds the lock-protocol
        /// schedule, then sets `tLen` from the first result box. `tLen` bounds how far `step` and
        /// `line` can advance.
        /// </summary>
        private void OnButtonSimulateLockProtocolClick(object sender, System.EventArgs e)
        {
            // Enable the menuShortkeySimulateStepByStep, menuSimulExec menuSimulExport

            menuShortkeySimulateStepByStep.Enabled = true;
            // Execute and export become available only after this handler has run.
            menuSimulExec.Enabled = true;
            menuSimulExport.Enabled = true;
            toolButtonBack.Enabled = true;
            menuShortKeyBack.Enabled = true;

            // make the buttonSimulate disabled
            buttonSimulate.Enabled = false;

            // set the "STEP BY STEP (Ctrl+S)" button's visible property to true
            buttonSimulate1.Visible = true;

            // Disable the buttonUP and buttonDOWN buttons
            for (int i = 0; i < NOT; i++)
            {
                // Order buttons are disabled before scheduling, so the transaction order cannot
                // change once the schedule exists.
                buttonUP[i].Enabled = false;
                buttonDOWN[i].Enabled = false;
            }

            // Call simulation main function
            OnCreateScheduleLockProtocol(sender, e);

            // it will be used only if the actual protocol is Lock Tree Protocol
            tLen = richTextBox2[0].Lines.Length - 1;  // -1 mert mindegyik sornak eggyel több sora van a décimális idő miatt

            // Display the schedule after simulation ... 
            FormFinalSchedule.Show(this);

            // The wait-for graph tab is shown after the final schedule window has been opened.
            this.ShowTabPage(waitForGraphPage);
        }

        // Function to move the datas in the display datas after clicking "Step By Step" button and refreshes the wait-for graph ... LOCK PROTOCOL
        private void MoveDownExceptBack(int NumberOfTX, int numOfCollumn)
        {
            // Advances every visible column by one row. Each pending box whose start row has been
            // reached moves down 14 px. The box numbered `NumberOfTX` hands its first line to
            // result column `numOfCollumn`, and every other column gets a blank line. Passing -1
            // moves boxes and adds one blank row to every column. Walks `numOfActualBackColl`
            // columns.
            RichTextBox copyText = new RichTextBox();
            for (int i = 0; i < numOfActualBackColl; i++)
            {
                if (i < NOT)
                {
                    int x = richTextBox1[i].Location.X;
                    int y = richTextBox1[i].Location.Y;
                    int newY = y + 14;
                    
                    // A box only starts moving once the row cursor reaches its transaction's start
                    // row. Example: with `timeStamp[1]`=3, box 1 stays put while `line` is 0, 1 or
                    // 2.
                    if (line >= timeStamp[i])
                    {
                        richTextBox1[i].Location = new Point(x, newY);
                    }
                }

                // `NumberOfTX` is the number parsed from the name box and `numOfCollumn` the
                // column index. When they differ, column `numOfCollumn` also gets the else
                // branch's newline on its own turn.
                if (i == NumberOfTX)
                {
                    richTextBoxSimulResult[numOfCollumn].AppendText(richTextBox1[NumberOfTX].Lines[0]);
                    richTextBoxSimulResult[numOfCollumn].AppendText("\n");

                    for (int j = 1; j < richTextBox1[NumberOfTX].Lines.Length; j++)
                    {
                        copyText.AppendText(richTextBox1[NumberOfTX].Lines[j]);
                        copyText.AppendText("\n");
                    }
                    richTextBox1[NumberOfTX].Text = "";
                    richTextBox1[NumberOfTX].AppendText(copyText.Text);
                }
                else
                {
                    richTextBoxSimulResult[i].AppendText("\n");
                }
            }
            // `actualScheduleLine` counts one for each call, including -1 calls.
            actualScheduleLine++;
        }

        // Function to move the datas in the display datas after clicking "Step By Step" button and refreshes the wait-for graph ... WAIT DIE PROTOCOL
        private void MoveDownExcept(int NumberOfTX, int numOfCollumn)
        {
            // numOfCollumn is the actually richTextBoxSimulResult which will be moved down one line on this call of MoveDownExcept function
            RichTextBox copyText = new RichTextBox();
            // Same row advance as MoveDownExceptBack, but over `numOfColl` columns; the wait-die
            // step-by-step path uses this one.
            for (int i = 0; i < numOfColl; i++)
            {
                if (i < NOT)
                {
                    int x = richTextBox1[i].Location.X;
                    int y = richTextBox1[i].Location.Y;
                    int newY = y + 14;

                    if (line >= timeStamp[i])
                    {
                        // Only the y coordinate changes; the box stays in its column.
                        richTextBox1[i].Location = new Point(x, newY);
                    }
                }

                if (i == NumberOfTX)
                {
                    richTextBoxSimulResult[numOfCollumn].AppendText(richTextBox1[NumberOfTX].Lines[0]);
                    richTextBoxSimulResult[numOfCollumn].AppendText("\n");

                    for (int j = 1; j < richTextBox1[NumberOfTX].Lines.Length; j++)
                    {
                        copyText.AppendText(richTextBox1[NumberOfTX].Lines[j]);
                        copyText.AppendText("\n");
                    }
                    // The box is cleared and refilled from the copy, not edited in place.
                    richTextBox1[NumberOfTX].Text = "";
                    richTextBox1[NumberOfTX].AppendText(copyText.Text);
                }
                else
                {
                    richTextBoxSimulResult[i].AppendText("\n");
                }
            }
            actualScheduleLine++;
        }

        // LOCK PROTOCOL functions

        // Function to move the datas in the display datas after clicking "Step By Step" button and refreshes the wait-for graph
        private void MoveDownExceptLockProtocol(int NumberOfTX, int numOfCollumn)
        {
            // In Lock Protocol transactions can only wait and they cant ABORT
            RichTextBox copyText = new RichTextBox();
            // Walks only the NOT original columns, so the `i < NOT` test is always true and new
            // abort columns get no blank row from this method.
            for (int i = 0; i < NOT; i++)
            {
                if (i < NOT)
                {
                    int x = richTextBox1[i].Location.X;
                    int y = richTextBox1[i].Location.Y;
                    int newY = y + 14;

                    if (line >= timeStamp[i])
                    {
                        richTextBox1[i].Location = new Point(x, newY);
                    }
                }

                if (i == NumberOfTX)
                {
                    // The first pending line of the box goes to the given result column, followed
                    // by a newline.
                    richTextBoxSimulResult[numOfCollumn].AppendText(richTextBox1[NumberOfTX].Lines[0]);
                    richTextBoxSimulResult[numOfCollumn].AppendText("\n");

                    for (int j = 1; j < richTextBox1[NumberOfTX].Lines.Length; j++)
                    {
                        copyText.AppendText(richTextBox1[NumberOfTX].Lines[j]);
                        copyText.AppendText("\n");
                    }
                    richTextBox1[NumberOfTX].Text = "";
                    richTextBox1[NumberOfTX].AppendText(copyText.Text);
                }
                else
                {
                    richTextBoxSimulResult[i].AppendText("\n");
                }
            }
            // One row counted for each call, as in the other two variants.
            actualScheduleLine++;
        }

        // Function to call step by step simulation when in Lock Protocol
        private void OnButtonSimulateStepByStepLockTreeProtocolClick(object sender, System.EventArgs e)
        {
            // Back becomes possible as soon as a step has been requested.
            toolButtonBack.Enabled = true;
            menuShortKeyBack.Enabled = true;

            // Records which protocol created the current step.
            whichCreateProtocolChosen = 2; // it means Lock Protocol

            // `step` never passes `tLen`, so clicks after the last row do nothing.
            if (step < tLen)
            {
                step++;
                OnButtonSimulStepByStepLockProtocol(sender, e);
                OnButtonWaitForGraphTreeLockProtocol(sender, e);
            }
        }

        /* Function to call step by step simulation and update 
        Wait-For Graph when pressing "Step By Step" button ... WAIT DIE PROTOCOL*/
        private void OnButtonSimulateStepByStepClick(object sender, System.EventArgs e)
        {
            // Back is enabled before any row is processed.
            toolButtonBack.Enabled = true;
            menuShortKeyBack.Enabled = true;

            // The graph panel is uncollapsed before the graph is drawn.
            splitContainer1.Panel2Collapsed = false;

            // step stops at the last row, so Back after extra clicks still takes a row away.
            if (step < tLen)
            {
                step++;
                if (radioButtonWaitDie.Checked == true && radioButtonLockProtocol.Checked == false)
                {
                    // Each protocol does its row step first and then replays the graph up to the
                    // new `step`.
                    whichCreateProtocolChosen = 1;
                    OnButtonSimulateStepByStep(sender, e);
                    OnButtonWaitForGraphClick(sender, e);
                }
                else if (radioButtonLockProtocol.Checked == true && radioButtonWaitDie.Checked == false)
                {
                    whichCreateProtocolChosen = 0;
                    OnButtonSimulStepByStepLockProtocol(sender, e);
                    OnButtonWaitForGraphTreeLockProtocol(sender, e);
                } 
            }

            // The wait-for graph tab is selected after every click, even one that did not advance.
            paintTab.SelectedTab = waitForGraphPage;  // Set the waitForTree Window visible
        }

        /// <summary>
        /// Processes row `line` of every column once. An ABORT cell closes its result column and
        /// opens a new column for the restarted transaction. A non-empty action is moved from the
        /// pending box into the result column. Blank cells only receive the shared blank row.
        /// `line` advances by one for each call while below `tLen`.
        /// </summary>
        private void OnButtonSimulateStepByStep(object sender, System.EventArgs e)
        {
            richTextBoxMessage.Text = "";

            // Reordering and re-simulating are disabled once stepping starts.
            for (int i = 0; i < NOT; i++)
            {
                buttonDOWN[i].Enabled = false;
                buttonUP[i].Enabled = false;
            }
            buttonSimulate.Enabled = false;

            if (line < tLen)
            {
                // Columns include the new abort columns (`numOfColl`), so a restarted transaction
                // is stepped in its new column.
                for (int i = 0; i < numOfColl; i++)
                {
                    try
                    {
                        // A column shorter than `line` throws on the index, and the empty catch
                        // skips that column for this row.
                        if (linesOfActionsDP[i][line].Trim() == "ABORT")
                        {

                            richTextBoxSimulResult[i].AppendText("ABORT");
                            richTextBoxSimulResult[i].AppendText("\n");
                            // The aborted column ends with "ABORT" and is disabled; later rows for
                            // the restart go to the new column.
                            richTextBoxSimulResult[i].Enabled = false;

                            // ADD NEW C Rectangle to show, where new C will began its actions ...
                            int numOfNewCollWithTX = (NOT + numOfNewColl);
                            // An empty slot makes the Visible access throw a
                            // NullReferenceException, and the catch creates the TextBox. A slot
                            // that already exists is reused and reconfigured below.
                            try
                            {
                                txNameTextBox[NOT + numOfNewColl].Visible = true;
                            }
                            catch
                            {
                                txNameTextBox[NOT + numOfNewColl] = new TextBox();
                            }
                            txNameTextBox[NOT + numOfNewColl].Location = new Point(maxX, beginY - 30);
                            txNameTextBox[NOT + numOfNewColl].Name = "txNameTextBoxxResult" + numOfNewCollWithTX.ToString();
                            txNameTextBox[NOT + numOfNewColl].Size = new System.Drawing.Size(tWidth, 20);
                            txNameTextBox[NOT + numOfNewColl].TabIndex = (NOT + numOfNewCollWithTX);
                            // The first character of the aborted column's name is dropped and "T"
                            // put in front. Example: "T2" becomes "2", then "T2".
                            string TithoutC = txNameTextBox[i].Text.Substring(1);
                            txNameTextBox[NOT + numOfNewColl].Text = "T" + TithoutC;
                            txNameTextBox[NOT + numOfNewColl].Font = font;
                            txNameTextBox[NOT + numOfNewColl].Enabled = false;

                            richTextBoxMessage.Text = "T" + TithoutC.ToString() + " aborted. It wanted to lock a variable already locked by an older transaction.";

                            try
                            {
                                richTextBoxSimulResult[NOT + numOfNewColl].Visible = true;
                            }
                            catch
                            {
                                richTextBoxSimulResult[NOT + numOfNewColl] = new RichTextBox();
                            }
                            
                            richTextBoxSimulResult[NOT + numOfNewColl].Location = new Point(maxX, beginY);
                            richTextBoxSimulResult[NOT + numOfNewColl].Name = "richTextBoxSimulResult" + numOfNewCollWithTX.ToString();
                            richTextBoxSimulResult[NOT + numOfNewColl].Size = new System.Drawing.Size(tWidth, (tReadDatasHeight * 5));
                            richTextBoxSimulResult[NOT + numOfNewColl].TabIndex = (NOT + numOfNewCollWithTX);
                            richTextBoxSimulResult[NOT + numOfNewColl].Text = "";
                            richTextBoxSimulResult[NOT + numOfNewColl].Font = fSimulResult;
                            richTextBoxSimulResult[NOT + numOfNewColl].Enabled = true;

                            // The restarted transaction keeps its original start row, so its
                            // pending box moves on the same rows as before.
                            timeStamp[NOT + numOfNewColl] = timeStamp[i];

                            // Controls are added to Panel1 on every abort, including reused ones.
                            splitContainer1.Panel1.Controls.AddRange(new Control[] { richTextBoxSimulResult[NOT + numOfNewColl], txNameTextBox[NOT + numOfNewColl] });

                            RichTextBox copyText = new RichTextBox();
                            // Gathers the non-blank actions the transaction had already reached
                            // (rows 0 to `line`-1), so the restart replays them from the
                            // beginning.
                            for (int j = 0; j < line; j++)
                            {
                                if (linesOfActionsDP[i][j].Trim() != "")
                                {
                                    copyText.AppendText(linesOfActionsDP[i][j]);
                                    copyText.AppendText("\n");
                                }
                            }

                            string txNameTrimmedC = txNameTextBox[i].Text.Substring(1);
                            // A name whose remainder is not a number makes int.Parse throw, and
                            // the catch skips the rest of this cell.
                            int txNameTrimmed = int.Parse(txNameTrimmedC);  // number without C
                            // The box keeps its current y position; only its x moves to the new
                            // column.
                            int richTextBox1ToAbort = richTextBox1[txNameTrimmed].Location.Y;

                            // Coordinátát meglehet változtatni
                            richTextBox1[txNameTrimmed].Location = new Point(beginX + ((NOT + numOfNewColl) * tWidth) + ((NOT + numOfNewColl) * tGap), richTextBox1ToAbort);
                            // x = beginX + index × (tWidth + tGap). Example: index 3, tWidth 100,
                            // tGap 20 gives beginX + 360. The remaining pending lines are appended
                            // after the already-run actions.
                            for (int k = 0; k < richTextBox1[txNameTrimmed].Lines.Length; k++)  // nem kell a +1
                            {
                                copyText.AppendText(richTextBox1[txNameTrimmed].Lines[k]);
                                copyText.AppendText("\n");
                            }

                            richTextBox1[txNameTrimmed].Text = "";
                            // Trim drops the trailing newline so the rebuilt box ends on its last
                            // action.
                            richTextBox1[txNameTrimmed].AppendText(copyText.Text.Trim());

                            // The new column gets one blank row for each row already played, so
                            // its first entry lines up with the current row.
                            for (int j = 0; j < line; j++)
                            {
                                richTextBoxSimulResult[(NOT + numOfNewColl)].AppendText("\n");
                            }

                            // A -1 call adds this row's blank line to every column and moves the
                            // pending boxes without taking any action.
                            MoveDownExcept(-1, -1);
                            numOfNewColl++;
                            // The next abort column goes one column width and gap to the right.
                            maxX = maxX + tWidth + tGap;
                        }
                        else if (linesOfActionsDP[i][line].Trim() != "")
                        {
                            string txNameTrimmedC = txNameTextBox[i].Text.Substring(1);
                            int txNameTrimmed = int.Parse(txNameTrimmedC);  // number without C
                            // Moves the first pending line of the numbered transaction into column
                            // `i`.
                            MoveDownExcept(txNameTrimmed, i);
                            
                            // For an abort column, the parsed number differs from `i`, so
                            // MoveDownExcept gave it both the action line and a blank-row newline.
                            // The last character is cut so the column advances by one row only.
                            if (i >= NOT)
                            {
                                // Empty column text makes Substring(0, -1) throw, and the catch
                                // skips the trim.
                                int num = richTextBoxSimulResult[i].Text.Length;
                                string xx = "";
                                xx = richTextBoxSimulResult[i].Text.Substring(0, num - 1);
                                richTextBoxSimulResult[i].Text = "";
                                richTextBoxSimulResult[i].AppendText(xx);
                            }

                        }
                    }
                    catch { }
                }
                // The cursor advances once for each row, whatever the cells held.
                line++;
            }
        }

        // Function to handle forward simulation when clicking "FORWARD" button in LOCK PROTOCOL
        private void OnButtonSimulateTreeLockProtocolForward(object sender, System.EventArgs e)
        {
            for (int i = 0; i < NOT; i++)
            {
                buttonDOWN[i].Enabled = false;
                buttonUP[i].Enabled = false;
            }

            // Stops at `tLen`, the same bound used by the step handlers.
            if (line < tLen)
            {
                for (int i = 0; i < numOfActualBackColl; i++)
                {
                    try
                    {
                        // Missing or blank cells are skipped; a missing cell throws and is caught.
                        if (linesOfActionsDP[i][line].Trim() != "")
                        {
                            string txNameTrimmedC = txNameTextBox[i].Text.Substring(1);
                            int txNameTrimmed = int.Parse(txNameTrimmedC);  // number without C
                            MoveDownExceptBack(txNameTrimmed, i);
                        }
                    }
                    catch { }
                }
                line++;
            }
        }

        // Function to handle forward simulation when clicking "FORWARD" button in WAIT-DIE PROTOCOL
        private void OnButtonSimulateForward(object sender, System.EventArgs e)
        {
            for (int i = 0; i < NOT; i++)
            {
                buttonDOWN[i].Enabled = false;
                buttonUP[i].Enabled = false;
            }
            buttonSimulate.Enabled = false;

            if (line < tLen)
            {
                for (int i = 0; i < numOfActualBackColl; i++)
                {
                    try
                    {
                        if (linesOfActionsDP[i][line].Trim() == "ABORT")
                        {

                            richTextBoxSimulResult[i].AppendText("ABORT");
                            richTextBoxSimulResult[i].AppendText("\n");
                            richTextBoxSimulResult[i].Enabled = false;

                            // ADD NEW C Rectangle to show, where new C will began its actions ...
                            int numOfNewCollWithTX = (NOT + numOfNewColl);
                            // The name box at this index must already exist; if it is null, this
                            // line throws and the catch skips the rest of this cell.
                            txNameTextBox[NOT + numOfNewColl].Visible = true;
                            // A new RichTextBox replaces whatever was in this slot.
                            richTextBoxSimulResult[NOT + numOfNewColl] = new RichTextBox();
                            richTextBoxSimulResult[NOT + numOfNewColl].Location = new Point(maxX, beginY);
                            richTextBoxSimulResult[NOT + numOfNewColl].Name = "richTextBoxSimulResult" + numOfNewCollWithTX.ToString();
                            richTextBoxSimulResult[NOT + numOfNewColl].Size = new System.Drawing.Size(tWidth, (tReadDatasHeight * 5));
                            richTextBoxSimulResult[NOT + numOfNewColl].TabIndex = (NOT + numOfNewCollWithTX);
                            richTextBoxSimulResult[NOT + numOfNewColl].Text = "";
                            richTextBoxSimulResult[NOT + numOfNewColl].Font = fSimulResult;
                            richTextBoxSimulResult[NOT + numOfNewColl].Enabled = true;

                            // The new column inherits the aborted transaction's start row.
                            timeStamp[NOT + numOfNewColl] = timeStamp[i];

                            splitContainer1.Panel1.Controls.AddRange(new Control[] { richTextBoxSimulResult[NOT + numOfNewColl] });

                            RichTextBox copyText = new RichTextBox();
                            // The already-run actions of the aborted column (rows below `line`)
                            // are collected so the restart begins with them.
                            for (int j = 0; j < line; j++)
                            {
                                if (linesOfActionsDP[i][j].Trim() != "")
                                {
                                    copyText.AppendText(linesOfActionsDP[i][j]);
                                    copyText.AppendText("\n");
                                }
                            }

                            string txNameTrimmedC = txNameTextBox[i].Text.Substring(1);
                            int txNameTrimmed = int.Parse(txNameTrimmedC);  // number without C
                            int richTextBox1ToAbort = richTextBox1[txNameTrimmed].Location.Y;
                            // Same x formula as the step-by-step path, so the pending box lands
                            // over the new column.
                            richTextBox1[txNameTrimmed].Location = new Point(beginX + ((NOT + numOfNewColl) * tWidth) + ((NOT + numOfNewColl) * tGap), richTextBox1ToAbort);
                            for (int k = 0; k < richTextBox1[txNameTrimmed].Lines.Length; k++)  // nem kell a +1
                            {
                                copyText.AppendText(richTextBox1[txNameTrimmed].Lines[k]);
                                copyText.AppendText("\n");
                            }

                            richTextBox1[txNameTrimmed].Text = "";
                            richTextBox1[txNameTrimmed].AppendText(copyText.Text.Trim());

                            // The abort row is padded here too: MoveDownExceptBack below does not
                            // reach the new column.
                            for (int j = 0; j <= line; j++)
                            {
                                richTextBoxSimulResult[NOT + numOfNewColl].AppendText("\n");
                            }

                            // Adds one blank row to the columns this method walks and moves the
                            // pending boxes.
                            MoveDownExceptBack(-1, -1);
                            numOfNewColl++;
                            // `maxX` moves right so a later abort gets its own column.
                            maxX = maxX + tWidth + tGap;
                        }
                        else if (linesOfActionsDP[i][line].Trim() != "")
                        {
                            string txNameTrimmedC = txNameTextBox[i].Text.Substring(1);
                            int txNameTrimmed = int.Parse(txNameTrimmedC);  // number without C
                            MoveDownExceptBack(txNameTrimmed, i);

                            // Same one-character trim as in the step-by-step path, for abort
                            // columns whose parsed number differs from their index.
                            if (i >= NOT)
                            {
                                int num = richTextBoxSimulResult[i].Text.Length;
                                string xx = "";
                                xx = richTextBoxSimulResult[i].Text.Substring(0, num - 1);
                                richTextBoxSimulResult[i].Text = "";
                                richTextBoxSimulResult[i].AppendText(xx);
                            }
                        }
                    }
                    catch { }
                }
                // One row is consumed for each call.
                line++;
            }
        }

        // Function to call make another step by step simulation when the LOCK PROTOCOL is the active protocol
        private void OnButtonSimulStepByStepLockProtocol(object sender, System.EventArgs e)
        {
            richTextBoxMessage.Text = "";

            for (int i = 0; i < NOT; i++)
            {
                buttonDOWN[i].Enabled = false;
                buttonUP[i].Enabled = false;
            }
            
            // Setting `buttonSimulate` is wrapped in its own try, so a failure here does not stop
            // the step.
            try
            {
                buttonSimulate.Enabled = false;
            }
            catch { }

            // The row bound is `finalNumOfRows`, not `tLen`.
            if (line < finalNumOfRows)
            {
                // Only the original NOT columns are walked, so actions placed in abort columns are
                // not stepped here.
                for (int i = 0; i < NOT; i++)
                {
                    try
                    {
                        if (linesOfActionsDP[i][line].Trim() == "ABORT")
                        {
                            if (i >= NOT)
                            {
                                int num = richTextBoxSimulResult[i].Text.Length;
                                string xx = "";
                                xx = richTextBoxSimulResult[i].Text.Substring(0, num - 1);
                                richTextBoxSimulResult[i].Text = "";
                                richTextBoxSimulResult[i].AppendText(xx);
                            }

                            // Closes the aborted column and disables it.
                            richTextBoxSimulResult[i].AppendText("ABORT");
                            richTextBoxSimulResult[i].AppendText("\n");
                            richTextBoxSimulResult[i].Enabled = false;

                            int numOfNewCollWithTX = NOT + numOfNewColl;  // Pl. ha T3 az akkor NewColl szintén a 3-as indexen keresett RichTextBox.

                            try
                            {
                                txNameTextBox[NOT + numOfNewColl].Visible = true;
                            }
                            catch
                            {
                                txNameTextBox[NOT + numOfNewColl] = new TextBox();
                            }

                            // The name box for the restarted transaction sits 30 px above the
                            // result columns, at the current `maxX`.
                            txNameTextBox[NOT + numOfNewColl].Location = new Point(maxX, beginY - 30);
                            txNameTextBox[NOT + numOfNewColl].Name = "txNameTextBoxxResult" + numOfNewCollWithTX.ToString();
                            txNameTextBox[NOT + numOfNewColl].Size = new System.Drawing.Size(tWidth, 20);
                            txNameTextBox[NOT + numOfNewColl].TabIndex = (NOT + numOfNewCollWithTX);
                            string TithoutC = txNameTextBox[i].Text.Substring(1);
                            txNameTextBox[NOT + numOfNewColl].Text = "T" + TithoutC;
                            txNameTextBox[NOT + numOfNewColl].Font = font;
                            txNameTextBox[NOT + numOfNewColl].Enabled = false;

                            richTextBoxMessage.Text = "T" + TithoutC.ToString() + " aborted. It wanted to lock a variable already locked by an older transaction.";

                            try
                            {
                                richTextBoxSimulResult[NOT + numOfNewColl].Visible = true;
                            }
                            catch
                            {
                                // An empty result slot throws on Visible, and the catch creates
                                // the box, as with the name box above.
                                richTextBoxSimulResult[NOT + numOfNewColl] = new RichTextBox();
                            }
                            
                            richTextBoxSimulResult[NOT + numOfNewColl].Location = new Point(maxX, beginY);
                            richTextBoxSimulResult[NOT + numOfNewColl].Name = "richTextBoxSimulResult" + numOfNewCollWithTX.ToString();
                            richTextBoxSimulResult[NOT + numOfNewColl].Size = new System.Drawing.Size(tWidth, (tReadDatasHeight * 5));
                            richTextBoxSimulResult[NOT + numOfNewColl].TabIndex = (NOT + numOfNewCollWithTX);
                            richTextBoxSimulResult[NOT + numOfNewColl].Text = "";
                            richTextBoxSimulResult[NOT + numOfNewColl].Font = fSimulResult;
                            richTextBoxSimulResult[NOT + numOfNewColl].Enabled = true;

                            // The restart keeps the original start row.
                            timeStamp[NOT + numOfNewColl] = timeStamp[i];

                            splitContainer1.Panel1.Controls.AddRange(new Control[] { richTextBoxSimulResult[NOT + numOfNewColl], txNameTextBox[NOT + numOfNewColl] });

                            // Creating a new richTextBox1[i], beause this transaction did not start ... and we need this tx for scheduling again later.
                            RichTextBox copyText = new RichTextBox();
                            // Rows 0 to `line`-1 that were not blank are replayed first in the
                            // restarted box.
                            for (int j = 0; j < line; j++)
                            {
                                if (linesOfActionsDP[i][j].Trim() != "")
                                {
                                    copyText.AppendText(linesOfActionsDP[i][j]);
                                    copyText.AppendText("\n");
                                }
                            }

                            string txNameTrimmedC = txNameTextBox[i].Text.Substring(1);
                            int txNameTrimmed = int.Parse(txNameTrimmedC);  // number without C

                            int richTextBox1ToAbort = richTextBox1[txNameTrimmed].Location.Y;
                            // Coordinátát meglehet változtatni
                            richTextBox1[txNameTrimmed].Location = new Point(beginX + ((NOT + numOfNewColl) * tWidth) + ((NOT + numOfNewColl) * tGap), richTextBox1ToAbort);
                            for (int k = 0; k < richTextBox1[txNameTrimmed].Lines.Length; k++)  // nem kell a +1
                            {
                                copyText.AppendText(richTextBox1[txNameTrimmed].Lines[k]);
                                copyText.AppendText("\n");
                            }

                            richTextBox1[txNameTrimmed].Text = "";
                            // The pending box now holds the already-run actions followed by the
                            // untouched ones, without a trailing newline.
                            richTextBox1[txNameTrimmed].AppendText(copyText.Text.Trim());

                            // Pads the new column with `line` blank rows so it lines up with the
                            // current row.
                            for (int j = 0; j < line; j++)
                            {
                                richTextBoxSimulResult[(NOT + numOfNewColl)].AppendText("\n");
                            }

                            // The wait-die row mover is used here, so the blank row reaches all
                            // `numOfColl` columns, including earlier abort columns.
                            MoveDownExcept(-1, -1);
                            numOfNewColl++;
                            // The next abort column is placed one column width and gap further
                            // right.
                            maxX = maxX + tWidth + tGap;
                        }

                        else if (linesOfActionsDP[i][line].Trim() != "")
                        {
                            string txNameTrimmedC = txNameTextBox[i].Text.Substring(1);
                            int txNameTrimmed = int.Parse(txNameTrimmedC);  // number without C
                            // Non-abort actions use the lock-protocol mover, which walks only the
                            // original columns.
                            MoveDownExceptLockProtocol(txNameTrimmed, i);
                            
                        }
                    }
                    // Catch exceptions ...
                    catch { }
                }
                // Advances to the next row once every column has been handled.
                line++;
            }
        }
    }
}
