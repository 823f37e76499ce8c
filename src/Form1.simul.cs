/*
 * Runs a step-by-step lock simulation of a transaction schedule, and handles the import, column
 * layout and export around it, all through the form's shared fields. Import reads a text file of
 * blank-line-separated transactions in three passes and checks that each action holds exactly one
 * character in parentheses. It then builds one column of controls per transaction, whose UP/DOWN
 * buttons move a box and its timeStamp entry together. Each click of the execute handler takes the
 * next schedule row, finds the transaction acting in it, and grants, queues, upgrades or releases
 * an S or X lock. It stops with a deadlock message when the requester's timeStamp is larger than
 * the holder value or the oldest waiter's, and SimulNewClick resets the flags, position and panels
 * the other handlers read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Threading;
using Netron.Lithium;


namespace Tsimul 
{
	public partial class Form1 : Form
    {
        #region schedule simulation
        /// <summary>
        /// Runs one schedule row per click, with actualPositionOfExecute selecting the row. Each
        /// branch either changes a lock through LockVarDP, UnLockVarDP, UpgradeLock or PutIntoQueu,
        /// or sets deadlockDetected and returns at once. Such a return skips the row highlight, the
        /// position increment and the repaint at the end. Once deadlockDetected is set, later
        /// clicks skip all row work until SimulNewClick clears it.
        /// </summary>
        private void OnButtonExecuteSimulClick(object sender, EventArgs e)
        {
            // Brushes, fonts and points are rebuilt on every click: b draws lock marks, and bWhite
            // draws in WhiteSmoke over an earlier mark to blank it out.
            b = new SolidBrush(Color.Blue);
            bWhite = new SolidBrush(Color.WhiteSmoke);
            f = new Font("Arial", 10);
            fTX = new Font("Arial", 10, FontStyle.Bold);
            point = new Point(10, 10);
            point2 = new Point(20, 20);
            point3 = new Point(40, 90);
            penBorder = new Pen(Color.Red, 2);
            string actuallyWord = "";


            // Row work happens only while rows remain and no deadlock has been reported; otherwise
            // the click just advances the position, if rows are left, and repaints.
            if (actualPositionOfExecute < maxDPlength && deadlockDetected == false)
            {
                int i = 0;
                bool lastTransactionFound = false;
                // Scans transactions in order and stops at the first one whose entry in this row
                // is not blank; only that entry is executed for the row.
                while (i < NOT && lastTransactionFound == false)
                {
                    try
                    {
                        // Entries are trimmed, so an entry holding only spaces counts as blank.
                        if (linesOfActionsDP[i][actualPositionOfExecute].Trim() == "")
                        {
                            i++;
                        }
                        else
                        {
                            lastTransactionFound = true;
                        }
                    }
                    catch
                    {
                        // A transaction whose action list is shorter than the current row throws
                        // on the index; the catch treats that entry as blank and moves on.
                        i++;
                    }

                }

                // i reaches NOT when every entry in the row is blank or missing; then no lock work
                // is done, but the row is still highlighted below.
                if (i < NOT)
                {
                    lastTransaction = i;
                    // GetVar turns the action text into the variable name used as the key for
                    // VarsDP and each transaction's LockedVars.
                    actuallyWord = GetVar(linesOfActionsDP[i][actualPositionOfExecute].Trim());

                    // The first character of the action picks the branch: X for an exclusive
                    // request, S for a shared request, U for an unlock, and anything else resumes
                    // a waiting transaction.
                    if (linesOfActionsDP[i][actualPositionOfExecute].Substring(0, 1) == "X")
                    {
                        // lockRequest exlusive lock

                        //no one locks
                        // lock and draw exlusive lock
                        if (LockType(actuallyWord) == "")
                        {
                            int k = 0;
                            // Finds the variable's slot in VarsDP; k ends at NOV when the name is
                            // not present, and the same k picks the drawing points.
                            for (; k < NOV && VarsDP[k].var1 != actuallyWord; k++) ;
                            try
                            {
                                // Blanks the old lock count before LockVarDP changes it; a draw
                                // that fails, for example on a missing point for k, is ignored.
                                objGraphics.DrawString(VarsDP[k].NumOfLocks.ToString(), f, bWhite, (PointF)numOfLocksPoint[k]);
                            }
                            catch
                            {
                            }
                            // Records the exclusive lock for lastTransaction, then marks X both in
                            // the variable's column and in the transaction's own row.
                            LockVarDP(actuallyWord, "X", lastTransaction);
                            objGraphics.DrawString("X", f, b, (PointF)lockTypePoint[k]);
                            int p = 0;
                            // p is the variable's slot in this transaction's LockedVars, and it
                            // picks the drawing point in lockedVarsPoint.
                            for (; p < NOV && TXtable[lastTransaction].LockedVars[p].Var != actuallyWord; p++) ;
                            objGraphics.DrawString("X", f, b, (PointF)lockedVarsPoint[lastTransaction][p]);
                        }
                        //exlusive lock
                        //othe Tx lock     X
                        //the other Tx wait  X
                        else if (LockType(actuallyWord) == "X")
                        {
                            //deadlock detected
                            if (timeStamp[lastTransaction] > GetSmallestTXholdingLock(actuallyWord))
                            {
                                // The requester's timeStamp is larger than the value from
                                // GetSmallestTXholdingLock. For example, a requester stamp of 3
                                // against a holder value of 1 gives 3 > 1, so the run stops here.
                                MessageBox.Show("Deadlock detected.", "Invalid Schedule", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                deadlockDetected = true;
                                return;
                            }

                            //the TX waits the exlusive lock
                            if (timeStamp[lastTransaction] < GetSmallestTXholdingLock(actuallyWord))
                            {
                                //no one is waiting 
                                int k = GetNumOfWaitingS(actuallyWord) + GetNumOfWaitingX(actuallyWord);
                                // Reached only when the stamp is strictly smaller than the holder
                                // value; an equal stamp fails both tests above, and nothing
                                // happens for this row. With no S or X waiters, the requester is
                                // queued for X directly.
                                if (k == 0)
                                {
                                    PutIntoQueu(lastTransaction, actuallyWord, "X");
                                }
                                else
                                {
                                    // This compares the age with the oldest waiter's. A younger
                                    // requester is reported as a deadlock.
                                    if (timeStamp[lastTransaction] > timeStamp[GetSmallestWaiting(actuallyWord)])
                                    {//deadlock

                                        // For example, a requester stamp of 4 against an oldest
                                        // waiter with stamp 2 gives 4 > 2, so this request ends
                                        // the run.
                                        MessageBox.Show("Deadlock detected.", "Invalid Schedule", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        deadlockDetected = true;
                                        return;

                                    }
                                    else
                                    {
                                        // When the age equals the oldest waiter's, nothing is
                                        // queued again.
                                        if (timeStamp[lastTransaction] < timeStamp[GetSmallestWaiting(actuallyWord)])
                                        {
                                            PutIntoQueu(lastTransaction, actuallyWord, "X");
                                        }
                                    }
                                }
                            }


                        }
                        //shared lock
                        //more Tx have a lock
                        else if (LockType(actuallyWord) == "S")
                        {
                            // With more than one shared holder, no upgrade is tried. The requester
                            // is tested against the holder value and then only against the X
                            // queue.
                            if (GetNumOfLocks(actuallyWord) > 1)
                            {
                                // the lockRequerst tx waits
                                //deadlock detected
                                if (timeStamp[lastTransaction] > GetSmallestTXholdingLock(actuallyWord))
                                {
                                    // Same stamp rule as for an X-held variable: a larger stamp
                                    // than the holder value ends the run.
                                    MessageBox.Show("Deadlock detected.", "Invalid Schedule", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    deadlockDetected = true;
                                    return;
                                }

                                //the TX waits the exlusive lock
                                if (timeStamp[lastTransaction] <= GetSmallestTXholdingLock(actuallyWord))
                                {
                                    // Unlike the X-held case, an equal stamp passes the test above
                                    // (<=). Only X waiters are counted here, while the
                                    // single-holder branch below counts both queues.
                                    int k = GetNumOfWaitingX(actuallyWord);
                                    if (k > 0)// some Tx-ek are waiting for the exlusive lock                                
                                    {
                                        // As above, the age is compared, here only with the X
                                        // queue.
                                        if (timeStamp[lastTransaction] > timeStamp[GetSmallestWaitingX(actuallyWord)])
                                        { //deadlock                                    
                                            MessageBox.Show("Deadlock detected.", "Invalid Schedule", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                            deadlockDetected = true;
                                            return;

                                        }
                                        else
                                        { //wait
                                            if (timeStamp[lastTransaction] < timeStamp[GetSmallestWaitingX(actuallyWord)])
                                            {
                                                PutIntoQueu(lastTransaction, actuallyWord, "X");
                                            }
                                        }
                                    }
                                    else//no TX is waiting in the X queu
                                    {
                                        // With an empty X queue, the requester is queued for X
                                        // even if S waiters exist.
                                        PutIntoQueu(lastTransaction, actuallyWord, "X");
                                    }
                                }//the last tx is younger than the TXs waiting in the X queu
                            }
                            //just one Tx who has a shared lock


                            else //egy tipusu lockot csak 1 tx-nek adunk szet! -- szekvencialis vegrehajtas 1 tx-es tranzakciokban
                            {
                                //deadlock detected
                                if (timeStamp[lastTransaction] > GetSmallestTXholdingLock(actuallyWord))
                                {
                                    // With a single shared holder, the stamp decides three ways:
                                    // larger than the holder value is a deadlock, equal upgrades
                                    // the lock, and smaller waits in the queue.
                                    MessageBox.Show("Deadlock detected.", "Invalid Schedule", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    deadlockDetected = true;
                                    return;
                                }

                                //the TX upgrade its lock
                                if (timeStamp[lastTransaction] == GetSmallestTXholdingLock(actuallyWord))
                                {
                                    // An equal stamp is handled as the holder asking for X on its
                                    // own S lock. For example, with holder value 2 and requester
                                    // stamp 2, UpgradeLock turns that S into X.
                                    UpgradeLock(lastTransaction, actuallyWord);
                                    int k = 0;
                                    for (; k < NOV && VarsDP[k].var1 != actuallyWord; k++) ;
                                    // The S mark is blanked before X is drawn at the same point,
                                    // so the two letters do not pile up.
                                    objGraphics.DrawString("S", f, bWhite, (PointF)lockTypePoint[k]);
                                    objGraphics.DrawString("X", f, b, (PointF)lockTypePoint[k]);

                                    int p = 0;
                                    for (; p < NOV && TXtable[lastTransaction].LockedVars[p].Var != actuallyWord; p++) ;
                                    // Both X and S are blanked at the transaction's slot, since
                                    // either letter may be drawn there, and then X is drawn.
                                    objGraphics.DrawString("X", f, bWhite, (PointF)lockedVarsPoint[lastTransaction][p]);
                                    objGraphics.DrawString("S", f, bWhite, (PointF)lockedVarsPoint[lastTransaction][p]);
                                    objGraphics.DrawString("X", f, b, (PointF)lockedVarsPoint[lastTransaction][p]);
                                }
                                //the TX waits the exlusive lock
                                else
                                {
                                    //no one is waiting 
                                    int k = GetNumOfWaitingS(actuallyWord) + GetNumOfWaitingX(actuallyWord);
                                    // Same queueing as for an X-held variable: waiters of both
                                    // kinds count toward k.
                                    if (k == 0)
                                    {
                                        PutIntoQueu(lastTransaction, actuallyWord, "X");
                                    }
                                    else
                                    {
                                        // For example, a requester stamp of 1 against an oldest
                                        // waiter with stamp 0 gives 1 > 0, so the run stops.
                                        if (timeStamp[lastTransaction] > timeStamp[GetSmallestWaiting(actuallyWord)])
                                        {//deadlock
                                            MessageBox.Show("Deadlock detected.", "Invalid Schedule", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                            deadlockDetected = true;
                                            return;

                                        }
                                        else
                                        {
                                            if (timeStamp[lastTransaction] < timeStamp[GetSmallestWaiting(actuallyWord)])
                                            {
                                                PutIntoQueu(lastTransaction, actuallyWord, "X");
                                            }
                                        }
                                    }
                                }//the last tx is younger than the TXs waiting in the X queu
                            }
                        }

                    }

                    else if (linesOfActionsDP[i][actualPositionOfExecute].Substring(0, 1) == "S")
                    {
                        // lockRequest shared lock


                        //otherTx has not locked and not waiting for await
                        if (LockType(actuallyWord) == "" || LockType(actuallyWord) == "S")
                        {
                            int k = 0;
                            // Shared requests on a free or S-locked variable are granted at once;
                            // neither queue is consulted here.
                            for (; k < NOV && VarsDP[k].var1 != actuallyWord; k++) ;
                            try
                            {
                                // Blanks the old count before LockVarDP raises it; a failed draw
                                // is ignored.
                                objGraphics.DrawString(VarsDP[k].NumOfLocks.ToString(), f, bWhite, (PointF)numOfLocksPoint[k]);
                            }
                            catch
                            {
                            }
                            // Records the shared lock and marks S in the variable's column and in
                            // the transaction's row.
                            LockVarDP(actuallyWord, "S", lastTransaction);

                            objGraphics.DrawString("S", f, b, (PointF)lockTypePoint[k]);

                            int p = 0;
                            for (; p < NOV && TXtable[lastTransaction].LockedVars[p].Var != actuallyWord; p++) ;
                            objGraphics.DrawString("S", f, b, (PointF)lockedVarsPoint[lastTransaction][p]);
                        }
                        //shared lock
                        //other Tx lock     X
                        //the other Tx wait  X
                        else if (LockType(actuallyWord) == "X")
                        {
                            //deadlock detected
                            if (timeStamp[lastTransaction] > GetSmallestTXholdingLock(actuallyWord))
                            {
                                // An S request on an X-held variable uses the same stamp rule as
                                // an X request, and an equal stamp does nothing.
                                MessageBox.Show("Deadlock detected.", "Invalid Schedule", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                deadlockDetected = true;
                                return;
                            }

                            //the TX waits the exlusive lock
                            if (timeStamp[lastTransaction] < GetSmallestTXholdingLock(actuallyWord))
                            {
                                //no one is waiting 
                                int k = GetNumOfWaitingS(actuallyWord) + GetNumOfWaitingX(actuallyWord);
                                // With nothing waiting, the requester is queued for S. Otherwise
                                // it is compared with GetSmallestWaiting as in the X branch.
                                if (k == 0)
                                {
                                    PutIntoQueu(lastTransaction, actuallyWord, "S");
                                }
                                else
                                {

                                    // Age compared with the oldest waiter's; a younger requester
                                    // is reported as a deadlock.
                                    if (timeStamp[lastTransaction] > timeStamp[GetSmallestWaiting(actuallyWord)])
                                    {//deadlock
                                        MessageBox.Show("Deadlock detected.", "Invalid Schedule", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        deadlockDetected = true;
                                        return;

                                    }
                                    else
                                    {

                                        if (timeStamp[lastTransaction] < timeStamp[GetSmallestWaiting(actuallyWord)])
                                        {
                                            PutIntoQueu(lastTransaction, actuallyWord, "S");
                                        }
                                    }
                                }
                            }

                        }

                    }


                    //U-n lockeltek a tranzakciokozott z.o. listabol

                    else if (linesOfActionsDP[i][actualPositionOfExecute].Substring(0, 1) == "U")
                    {
                        int j = 0, k = 0;
                        // j locates the variable in VarsDP.
                        for (; j < NOV && VarsDP[j].var1 != actuallyWord; j++) ;
                        for (; k < NOT && VarsDP[j].LockedBy[k] != 1; k++) ;
                        int p = 0;
                        // p is the variable's slot in this transaction's LockedVars, whose
                        // recorded LockType decides whether anything is released.
                        for (; p < NOV && TXtable[lastTransaction].LockedVars[p].Var != actuallyWord; p++) ;


                        // An empty LockType in that slot means this transaction holds nothing on
                        // the variable, so the unlock row changes nothing.
                        if (TXtable[lastTransaction].LockedVars[p].LockType != "")
                        {
                            int l = 0, n = 0;
                            for (; l < NOV && VarsDP[l].var1 != actuallyWord; l++) ;

                            // Both letters are blanked because the kind of mark is not checked
                            // before erasing.
                            objGraphics.DrawString("X", f, bWhite, (PointF)lockTypePoint[l]);
                            objGraphics.DrawString("S", f, bWhite, (PointF)lockTypePoint[l]);

                            try
                            {
                                objGraphics.DrawString(VarsDP[l].NumOfLocks.ToString(), f, bWhite, (PointF)numOfLocksPoint[l]);
                            }
                            catch
                            {
                            }
                            for (; n < NOV && TXtable[lastTransaction].LockedVars[n].Var != actuallyWord; n++) ;

                            try
                            {
                                // These erases share one try, so a missing point skips the rest of
                                // them.
                                objGraphics.DrawString("X", f, bWhite, (PointF)lockedVarsPoint[lastTransaction][n]);
                                objGraphics.DrawString("S", f, bWhite, (PointF)lockedVarsPoint[lastTransaction][n]);
                                objGraphics.DrawString(VarsDP[l].NumOfLocks.ToString(), f, bWhite, (PointF)numOfLocksPoint[l]);
                                objGraphics.DrawString(TXtable[lastTransaction].LockedVars[n].LockType.ToString(), f, bWhite, (PointF)lockedVarsPoint[lastTransaction][n]);
                            }
                            catch
                            {
                            }

                            // Releases the lock as the kind recorded for this transaction, then
                            // asks processPage to repaint.
                            UnLockVarDP(TXtable[lastTransaction].LockedVars[p].Var, TXtable[lastTransaction].LockedVars[p].LockType, lastTransaction);
                            processPage.Invalidate();

                            // When actPosOfLinesOfActions1 has reached the length of this
                            // transaction's linesOfActions2 list, endOfTransaction is set for it.
                            if (actPosOfLinesOfActions1[lastTransaction] >= linesOfActions2[lastTransaction].Length)
                            {
                                endOfTransaction[lastTransaction] = true;
                            }
                        }
                    }

                    //hatarozatlan allapotban 
                    else
                    {
                        //continue waiting


                        int k = 0;
                        // Resumes a queued transaction. WaitStatus decides whether anything is
                        // granted, and this transaction's LockedBy value picks the kind: 0 grants
                        // S and 2 grants X. Any other value only clears WaitStatus.
                        for (; k < NOV && VarsDP[k].var1 != actuallyWord; k++) ;
                        string tempX = actuallyWord;
                        int p = 0;
                        for (; p < NOV && TXtable[lastTransaction].LockedVars[p].Var != actuallyWord; p++) ;


                        if (TXtable[lastTransaction].WaitStatus == true)
                        {
                            if (VarsDP[k].LockedBy[lastTransaction] == 0)
                            {
                                int l = 0;
                                for (; l < NOV && VarsDP[l].var1 != actuallyWord; l++) ;
                                try
                                {
                                    // Blanks the old count before LockVarDP changes it.
                                    objGraphics.DrawString(VarsDP[l].NumOfLocks.ToString(), f, bWhite, (PointF)numOfLocksPoint[l]);
                                }
                                catch
                                {
                                }
                                // Grants the shared lock and draws S in the variable's column and
                                // in the transaction's row.
                                LockVarDP(tempX, "S", lastTransaction);

                                objGraphics.DrawString("S", f, b, (PointF)lockTypePoint[l]);

                                int n = 0;
                                for (; n < NOV && TXtable[lastTransaction].LockedVars[n].Var != actuallyWord; n++) ;
                                objGraphics.DrawString("S", f, b, (PointF)lockedVarsPoint[lastTransaction][n]);

                            }
                            else if (VarsDP[k].LockedBy[lastTransaction] == 2)
                            {
                                int l = 0;
                                for (; l < NOV && VarsDP[l].var1 != actuallyWord; l++) ;
                                int n = 0;
                                for (; n < NOV && TXtable[lastTransaction].LockedVars[n].Var != actuallyWord; n++) ;
                                // Clears both letters at the transaction's slot before the X grant
                                // redraws it.
                                objGraphics.DrawString("S", f, bWhite, (PointF)lockedVarsPoint[lastTransaction][n]);
                                objGraphics.DrawString("X", f, bWhite, (PointF)lockedVarsPoint[lastTransaction][n]);
                                try
                                {
                                    objGraphics.DrawString(VarsDP[l].NumOfLocks.ToString(), f, bWhite, (PointF)numOfLocksPoint[l]);
                                }
                                catch
                                {
                                }
                                // Grants the exclusive lock and draws X in both places.
                                LockVarDP(tempX, "X", lastTransaction);

                                objGraphics.DrawString("X", f, b, (PointF)lockTypePoint[l]);
                                objGraphics.DrawString("X", f, b, (PointF)lockedVarsPoint[lastTransaction][n]);
                            }
                            // WaitStatus is cleared whenever it was set, so another row of this
                            // kind does nothing until the flag is set again.
                            TXtable[lastTransaction].WaitStatus = false;
                        }

                    }
                }
                // Restores the previous row's colour and highlights the current one; this runs for
                // empty rows too, but not after a deadlock return.
                if (actualPositionOfExecute > 0)
                {
                    TXexecuteLines[actualPositionOfExecute - 1].BackColor = Color.Lavender;
                }
                TXexecuteLines[actualPositionOfExecute].BackColor = Color.LightSteelBlue;
            }

            // After the last row the position moves past it, so later clicks run no row again;
            // TXexecuteLines is only indexed inside the check above.
            if (actualPositionOfExecute < maxDPlength)
            {
                // For example, with maxDPlength 5, rows 0 to 4 run and the position then stays at
                // 5.
                actualPositionOfExecute++;
            }

            // Shows the process page and repaints it, also on clicks after the last row.
            paintTab.SelectedTab = processPage;
            processPage.Invalidate();

        }

        //menuSimulOutputQueu click
        //exports the schedule
        private void OnExportDPScheduleClick(object sender, EventArgs e)
        {
            // Saves the schedule text to a chosen .txt file.
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Text file (*.txt)|*.txt";
            DialogResult saveDialog = sfd.ShowDialog();
            sfd.CheckFileExists = false;
            // Cancelling returns before menuCreateTPExecute is disabled; an empty file name still
            // reaches the disabling line at the end.
            if (saveDialog == DialogResult.Cancel) return;
            string path = sfd.FileName;

            if (path == "" || path == null)
            {
                MessageBox.Show("Invalid file name", "Error",
                                   MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                // File.CreateText creates the file or overwrites an existing one; sw is a field
                // shared with other code.
                sw = File.CreateText(path);
                // The schedule is taken from richTextBox2[2] when usedDP is set and from
                // richTextBox2[0] otherwise.
                if (usedDP)
                {
                    sw.Write(richTextBox2[2].Text);
                }
                else
                {
                    sw.Write(richTextBox2[0].Text);
                }

                // Closing the writer flushes the text to the file.
                sw.Close();

                MessageBox.Show("The schedule was saved to '" + path + "'", "Schedule saved", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            menuCreateTPExecute.Enabled = false;
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Puts the form back into schedule-creation mode: it clears the deadlock flag and step,
        /// clears both drawing panels and removes every control in Panel1, then rebuilds the input
        /// through Init and NewInputTransactions.
        /// </summary>
        private void SimulNewClick(object sender, EventArgs e)
        {
            // Clearing deadlockDetected lets the execute handler run rows again.
            deadlockDetected = false;
            step = 0;


            backProcessing = false;
            paintTab.SelectedTab = lockPage;
            lithiumControl.Visible = false;

            PaintPanelClear();
            ExecutePaintPanelClear();


            splitContainer1.Panel1.Controls.Clear();
            scheduleTestClicked = false;
            scheduleLocksClicked = false;
            scheduleCreateClicked = true;
            scheduleTPcreateClicked = false;

            Init(sender, e);
            StripMenuCreateScheduleSimulation.Visible = true;

            NewInputTransactions(sender, e);
            wellFormedGroupBox.Visible = false;
            twoPhasedControlGroupBox.Visible = false;


            // Rewinds the execute position and the column layout, so the next transaction column
            // starts again at beginX.
            actualPositionOfExecute = 0;
            maxX = beginX;
            splitContainer1.Panel2Collapsed = true;
            actualScheduleLine = 0;


            // Re-enables the menu items for adding and importing transactions.
            menuSimulAdd2.Enabled = true;
            menuSimulAddTransaction.Enabled = true;
            menuSimulImportTransactions.Enabled = true;
        }

        /// <summary>
        /// Adds one transaction column at maxX: a result box, an input box, a disabled name box 30
        /// px above them, and UP and DOWN buttons. It does nothing once NOT reaches MaxNOT. For
        /// example, the third call makes NOT 3 and creates T2 with buttons buttonU2 and buttonD2.
        /// </summary>
        private void SimulAddTransactionClick(object sender, EventArgs e)
        {

            if (NOT < MaxNOT)
            {
                NOT++;
                string s = "";

                richTextBoxSimulResult[NOT - 1] = new RichTextBox();
                richTextBoxSimulResult[NOT - 1].Location = new Point(maxX, beginY);

                richTextBoxSimulResult[NOT - 1].Name = "richTextBoxSimul" + s;
                richTextBoxSimulResult[NOT - 1].Size = new Size(tWidth, tReadDatasHeight * 5);
                richTextBoxSimulResult[NOT - 1].TabIndex = NOT;
                richTextBoxSimulResult[NOT - 1].Text = "";

                richTextBoxSimulResult[NOT - 1].Font = fSimulResult;
                richTextBox[NOT - 1] = new RichTextBox();
                richTextBox[NOT - 1].Location = new Point(maxX, beginY);
                s = NOT.ToString();
                richTextBox[NOT - 1].Name = "richTextBox" + s;
                richTextBox[NOT - 1].Size = new Size(tWidth, tReadDatasHeight);

                richTextBox[NOT - 1].TabIndex = NOT;
                richTextBox[NOT - 1].Text = "";
                richTextBox[NOT - 1].Font = font;
                // The result box and input box share the same location and are added together to
                // Panel1.
                this.splitContainer1.Panel1.Controls.AddRange(new Control[] { richTextBoxSimulResult[NOT - 1], richTextBox[NOT - 1] });


                txNameTextBox[NOT - 1] = new TextBox();
                txNameTextBox[NOT - 1].Location = new Point(maxX, beginY - 30);
                txNameTextBox[NOT - 1].Name = "txNameTextBox" + s;
                txNameTextBox[NOT - 1].Size = new Size(tWidth, 20);
                txNameTextBox[NOT - 1].TabIndex = 2 * NOT;


                // NOT is a count while names are zero-based, so the column at index i is labelled
                // Ti.
                int i = NOT - 1;
                txNameTextBox[NOT - 1].Text = "T" + i;
                txNameTextBox[NOT - 1].Font = font;
                txNameTextBox[NOT - 1].Enabled = false; //txName--> not changable

                buttonUP[NOT - 1] = new Button();
                // The UP and DOWN handlers parse the index after a seven-character prefix, so the
                // names must keep the form buttonU plus index and buttonD plus index.
                buttonUP[NOT - 1].Name = "buttonU" + i;

                buttonUP[NOT - 1].Size = new Size(UpDownButtonWidth, 20);
                buttonUP[NOT - 1].TextAlign = ContentAlignment.MiddleCenter;
                // The button's x is computed from beginX rather than maxX, centred in the column;
                // the two agree while maxX grows by tWidth + tGap per column from beginX. For
                // example, with tWidth 100, tGap 20 and UpDownButtonWidth 40, the third column
                // gets beginX + 240 + 30.
                buttonUP[NOT - 1].Location = new Point(beginX + (NOT - 1) * tWidth + (NOT - 1) * tGap + (tWidth / 2 - UpDownButtonWidth / 2), beginY - 100);
                buttonUP[NOT - 1].Text = "UP";
                buttonUP[NOT - 1].Click += this.OnButtonUpClick;
                buttonUP[NOT - 1].Enabled = true;

                buttonDOWN[NOT - 1] = new Button();
                buttonDOWN[NOT - 1].Name = "buttonD" + i;
                buttonDOWN[NOT - 1].Size = new Size(UpDownButtonWidth, 20);
                buttonDOWN[NOT - 1].TextAlign = ContentAlignment.MiddleCenter;
                buttonDOWN[NOT - 1].Location = new Point(beginX + (NOT - 1) * tWidth + (NOT - 1) * tGap + (tWidth / 2 - UpDownButtonWidth / 2), beginY - 70);
                buttonDOWN[NOT - 1].Text = "DOWN";
                buttonDOWN[NOT - 1].Click += this.OnButtonDownClick;
                buttonDOWN[NOT - 1].Enabled = true;

                // Moves maxX along by one column plus the gap for the next column.
                maxX = maxX + tWidth + tGap;

                this.splitContainer1.Panel1.Controls.AddRange(new Control[] { txNameTextBox[NOT - 1], buttonUP[NOT - 1], buttonDOWN[NOT - 1] });
            }
        }

        /// <summary>
        /// Builds a column the same way, but with only the input and name boxes, no result box or
        /// buttons.
        /// </summary>
        private void SimulAddTXFirst(object sender, EventArgs e)
        {
            if (NOT < MaxNOT)
            {
                NOT++;
                string s = "";
                richTextBox[NOT - 1] = new RichTextBox();
                richTextBox[NOT - 1].Location = new Point(maxX, beginY);
                s = NOT.ToString();
                richTextBox[NOT - 1].Name = "richTextBox" + s;
                richTextBox[NOT - 1].Size = new Size(tWidth, tReadDatasHeight);
                richTextBox[NOT - 1].TabIndex = NOT;
                richTextBox[NOT - 1].Text = "";
                richTextBox[NOT - 1].Font = font;
                this.splitContainer1.Panel1.Controls.AddRange(new Control[] { richTextBox[NOT - 1] });


                txNameTextBox[NOT - 1] = new TextBox();
                txNameTextBox[NOT - 1].Location = new Point(maxX, beginY - 30);
                txNameTextBox[NOT - 1].Name = "txNameTextBox" + s;
                txNameTextBox[NOT - 1].Size = new Size(tWidth, 20);
                txNameTextBox[NOT - 1].TabIndex = 2 * NOT;
                int i = NOT - 1;
                txNameTextBox[NOT - 1].Text = "T" + i;
                txNameTextBox[NOT - 1].Font = font;
                txNameTextBox[NOT - 1].Enabled = false; //txName--> not changable

                maxX = maxX + tWidth + tGap;

                this.splitContainer1.Panel1.Controls.AddRange(new Control[] { txNameTextBox[NOT - 1] });
            }

            // Afterwards reading is enabled and importing disabled, even when MaxNOT blocked the
            // add.
            menuSimulReadTransactions.Enabled = true;
            menuSimulImportTransactions.Enabled = false;
        }

        /// <summary>
        /// Moves richTextBox1[thisRich] up 14 px and lowers its timeStamp by one, so the box height
        /// and the stamp change together. For example, buttonU2 gives Substring(7) = "2". A box at
        /// beginY + 14 moves to beginY and timeStamp[2] drops by one, while a box already at beginY
        /// stays put and keeps its stamp.
        /// </summary>
        private void OnButtonUpClick(object sender, EventArgs e)
        {
            Control conM = (Control)sender;
            string conMname = conM.Name;
            string element = conMname.Substring(7);
            int thisRich = (int)Int16.Parse(element);
            int actualX, actualY, newY;
            Point p = richTextBox1[thisRich].Location;
            actualX = p.X;
            actualY = richTextBox1[thisRich].Location.Y;
            newY = actualY - 14;
            if (newY >= beginY)
            {
                richTextBox1[thisRich].Location = new Point(actualX, newY);
                timeStamp[thisRich]--;
            }
        }

        /// <summary>
        /// Has no lower bound: each click moves the box 14 px down and raises its timeStamp by one.
        /// </summary>
        private void OnButtonDownClick(object sender, EventArgs e)
        {
            Control conM = (Control)sender;
            string conMname = conM.Name;
            string element = conMname.Substring(7);
            int thisRich = (int)Int16.Parse(element);
            int actualX, actualY, newY;
            Point p = richTextBox1[thisRich].Location;
            actualX = p.X;
            actualY = richTextBox1[thisRich].Location.Y;
            newY = actualY + 14;
            richTextBox1[thisRich].Location = new Point(actualX, newY);
            timeStamp[thisRich]++;
        }

        /// <summary>
        /// Rebuilds one column per imported transaction and fills it with that transaction's
        /// actions.
        /// </summary>
        private void ShowImportedSimulDatas(object sender, EventArgs e)
        {
            int temp = NOT;
            // NOT is reset so that each SimulAddTransactionClick call raises it to j + 1 and
            // builds column j; every action line is then appended to that column's input box.
            NOT = 0;
            for (int j = 0; j < temp; j++)
            {
                this.SimulAddTransactionClick(sender, e);
                for (int k = 0; k < linesOfActions[j].Length; k++)
                {
                    richTextBox[j].AppendText(linesOfActions[j][k]);
                    richTextBox[j].AppendText("\n");
                }
            }
            // Restores the imported transaction count after the column loop.
            NOT = temp;
        }

        /// <summary>
        /// Imports transactions from a text file where blank lines separate transactions and each
        /// non-blank line is one action. The file is read three times: to count transactions, to
        /// count lines per transaction, and to store the lines, because the jagged arrays are sized
        /// from the earlier passes.
        /// </summary>
        private void SimulImportTransactionsClick(object sender, EventArgs e)
        {
            bool canceled = false;
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Transactions file (*.txt)|*.txt";
            DialogResult openDialog = ofd.ShowDialog();
            if (openDialog == DialogResult.Cancel)
            {
                canceled = true;
            }
            string path = ofd.FileName;

            // An empty path shows an error and resets the form through SimulNewClick.
            if (path == "" || path == null)
            {
                MessageBox.Show("Invalid file name or no file chosen.", "Error",
                                   MessageBoxButtons.OK, MessageBoxIcon.Hand);
                SimulNewClick(sender, e);
                return;
            }

            StreamReader sr = File.OpenText(path);
            // Pass one: NOT starts at 1 and grows at the first non-blank line after any run of
            // blank lines. For example, "S(A)", "", "", "X(A)" gives NOT 2, and a blank line
            // before the first action also adds one.
            NOT = 1;
            string line;
            bool next = false;
            while ((line = sr.ReadLine()) != null)
            {
                if (next && line.Trim() != "")
                {
                    NOT++;
                    next = false;
                }
                if (line.Trim() == "")
                {
                    next = true;
                }
            }
            sr.Close();


            linesOfActions = new string[NOT][];
            numOfLines = new int[NOT];
            varsOfTransaction = new string[NOT][];

            sr = File.OpenText(path);
            int i;
            for (i = 0; i < NOT; i++)
            {
                numOfLines[i] = 0;
            }
            next = false;
            // Pass two: each blank line advances tx by one, unlike pass one. Two blank lines in a
            // row between actions push tx past NOT - 1, and the IndexOutOfRangeException lands in
            // the catch, which rejects the file and resets the form.
            int tx = 0;
            while ((line = sr.ReadLine()) != null)
            {
                if (line.Trim() != "")
                {
                    try
                    {
                        // A block longer than maxNumOfLinesInTransaction also rejects the file and
                        // resets the form.
                        if (numOfLines[tx] < maxNumOfLinesInTransaction)
                        {
                            numOfLines[tx]++;
                        }
                        else
                        {
                            MessageBox.Show("Invalid file imported.", "Error",
                                   MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            sr.Close();
                            SimulNewClick(sender, e);
                            return;
                        }
                    }
                    catch
                    {
                        MessageBox.Show("Invalid file imported.", "Error",
                                   MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        sr.Close();
                        SimulNewClick(sender, e);
                        return;
                    }
                }
                else
                {
                    tx++;
                }
            }
            sr.Close();
            for (i = 0; i < NOT; i++)
            {
                // The arrays are sized exactly from the pass-two counts. Pass three walks the same
                // blank-line steps, so its indexes stay within those sizes.
                linesOfActions[i] = new string[numOfLines[i]];
            }

            sr = File.OpenText(path);
            tx = 0;
            string word;
            int j = 0;
            while ((line = sr.ReadLine()) != null)
            {
                if (line.Trim() != "")
                {
                    // Each line is trimmed and upper-cased, and its spaces are removed, so " s ( a
                    // ) " is stored as "S(A)".
                    word = line.Trim().ToUpper();

                    linesOfActions[tx][j] = word.Replace(" ", "");
                    j++;
                }
                else
                {
                    tx++;
                    j = 0;
                }
            }
            sr.Close();

            // A file that fails the format check is reported and the form is reset before any
            // controls are built.
            if (!IsImportedTransactionsFileOK(sender, e))
            {
                MessageBox.Show("Invalid file chosen.", "Error",
                                   MessageBoxButtons.OK, MessageBoxIcon.Hand);
                SimulNewClick(sender, e);
                return;
            }
            else
            {
                MessageBox.Show("Transactions imported from '" + path + "'");
            }
            // Only a file that passed the check gets here: imported is set, and the protocol radio
            // buttons are placed to the right of the last column.
            imported = true;

            this.radioButtonWaitDie.AutoSize = true;
            // For example, with NOT 3 the buttons sit at x = beginX + 3 * (tWidth + tGap) + 200,
            // at the same heights as the UP and DOWN buttons: beginY - 100 and beginY - 70.
            this.radioButtonWaitDie.Location = new System.Drawing.Point(beginX + NOT * tWidth + NOT * tGap + 200, beginY - 100);
            this.radioButtonWaitDie.Name = "radioButtonWaitDie";
            this.radioButtonWaitDie.Size = new System.Drawing.Size(254, 17);
            this.radioButtonWaitDie.TabIndex = 0;
            this.radioButtonWaitDie.TabStop = true;
            this.radioButtonWaitDie.Text = "Wait-Die Protocol";
            this.radioButtonWaitDie.UseVisualStyleBackColor = true;

            this.radioButtonLockProtocol.AutoSize = true;
            this.radioButtonLockProtocol.Location = new System.Drawing.Point(beginX + NOT * tWidth + NOT * tGap + 200, beginY - 70);
            this.radioButtonLockProtocol.Name = "radioButtonLockProtocol";
            this.radioButtonLockProtocol.Size = new System.Drawing.Size(254, 17);
            this.radioButtonLockProtocol.TabIndex = 0;
            this.radioButtonLockProtocol.TabStop = true;
            this.radioButtonLockProtocol.Text = "Lock Protocol";
            this.radioButtonLockProtocol.UseVisualStyleBackColor = true;

            // Wait-Die is preselected when either flag is set; otherwise Lock Protocol is.
            if (NP.CreateWaitDie || CreateWaitdieChosen)
            {
                this.radioButtonWaitDie.Checked = true;
            }
            else
            {
                this.radioButtonLockProtocol.Checked = true;
            }
            this.splitContainer1.Panel1.Controls.AddRange(new Control[] { this.radioButtonWaitDie, this.radioButtonLockProtocol });

            //protocol dp

            ShowImportedDatasDP(sender, e);

            // The input boxes are disabled after import, so the imported actions cannot be edited
            // in place.
            for (i = 0; i < NOT; i++)
                richTextBox[i].Enabled = false;



            // A cancelled dialog is reported only here, after the file has been read; the menu
            // changes below are then skipped.
            if (canceled)
            {
                MessageBox.Show("Invalid file chosen.", "Error",
                                   MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }


            // Hides the simulation menu items, then re-enables only Simulate and New.
            HideAllInMenuSimul();

            menuSimulSimulate.Enabled = true;
            menuSimulNew.Enabled = true;
        }

        /// <summary>
        /// Accepts the imported actions only when there are at least two transactions and every
        /// line has a '(' before a ')' with exactly one character between them. Only the first
        /// occurrence of each bracket is used. For example, "S(A)" passes, "S()" fails on j == i +
        /// 1, "S(AB)" fails on j &gt; i + 2 and ")A(" fails on i &gt; j; the text before '(' is not
        /// checked.
        /// </summary>
        private bool IsImportedTransactionsFileOK(object sender, EventArgs e)
        {
            bool isOK = true;
            // A file with a single transaction is rejected.
            if (NOT < 2)
            {
                isOK = false;
                return isOK;
            }

            int i, j;
            for (int tx = 0; tx < NOT; tx++)
            {
                for (int lines = 0; lines < numOfLines[tx]; lines++)
                {
                    if (linesOfActions[tx][lines] == "")
                    {
                        isOK = false;
                        return isOK;
                    }
                    try
                    {
                        i = linesOfActions[tx][lines].IndexOf("(", 0, linesOfActions[tx][lines].Length);
                        if (i < 0)
                        {
                            isOK = false;
                            return isOK;
                        }
                    }
                    catch
                    {
                        isOK = false;
                        return isOK;
                    }
                    try
                    {
                        j = linesOfActions[tx][lines].IndexOf(")", 0, linesOfActions[tx][lines].Length);
                        if (j < 0)
                        {
                            isOK = false;
                            return isOK;
                        }
                    }
                    catch
                    {
                        isOK = false;
                        return isOK;
                    }
                    if (i > j)
                    {
                        isOK = false;
                        return isOK;
                    }
                    if (j == i + 1)
                    {
                        isOK = false;
                        return isOK;
                    }
                    if (j > i + 2)
                    {
                        isOK = false;
                        return isOK;
                    }
                }
            }
            // Reached only when every line of every transaction passed all checks.
            return isOK;
        }
        #endregion
	 }
}
