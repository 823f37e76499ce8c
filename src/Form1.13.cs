/*
 * Runs the lock simulation over the transactions, shows and exports the resulting schedule, and
 * drops aborted transactions from the simulated columns, all through Form1 fields shared with the
 * rest of the class. OnButtonSimulateClick rebuilds a per-variable lock table (VarsDP) and a
 * per-transaction table (TXtable) from strVar and NOT. It then takes transactions one at a time
 * from End() and handles each one's next action: a lock request is granted, queued or aborted by
 * comparing timeStamp values, an unlock releases a held lock, and any other action is recorded
 * only under a suitable lock. The text of richTextBox2[0] is shown in a new Final Schedule window
 * and written to a file by the export handlers. DeleteAbortedTransactionsSimul works on
 * linesOfActionsDP instead, removing every column that contains an ABORT line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Tsimul
{
    public partial class Form1 : Form
    {
       /// <summary>
       /// Builds the final schedule and opens it in its own window. It needs NOT, strVar, timeStamp
       /// and linesOfActions2 already filled for every transaction. Each pass of the main loop
       /// handles exactly one action of the transaction End() picks; the loop stops only when End()
       /// returns -1.
       /// </summary>
       private void OnButtonSimulateClick(object sender, EventArgs e)
        {

            // These controls act on a finished schedule, so they are enabled here; buttonSimulate
            // itself is disabled near the end of the method.
            menuShortkeySimulateStepByStep.Enabled = true;
            menuSimulExec.Enabled = true;
            menuSimulExport.Enabled = true;
            toolButtonBack.Enabled = true;
            menuShortKeyBack.Enabled = true;

            // -1 is no transaction index, so the upgrade test in the single-sharer branch cannot
            // match a holder left over from an earlier run.
            smallestHolding = -1;
            int h;
            // Resets every transaction's cursor and end flag, and the row count, so a new run
            // starts each one at its first action.
            finalNumOfRows = 1;
            for (h = 0; h < NOT; h++)
            {
                actPosOfLinesOfActions1[h] = 0;
                endOfTransaction[h] = false;
            }

            // Duplicates are removed before splitting, so each variable name appears once. Its
            // position in variables1 becomes its index both in VarsDP and in every
            // TXtable[k].LockedVars, so one index names the same variable in both tables.
            strVar1 = DeleteDuplicity(strVar);
            variables1 = strVar1.Split(delemeter, strVar1.Length);
            NOV = variables1.Length;

            // An empty LockType means the variable is free. LockedBy has one slot per transaction,
            // starting at -1; the read/write branch later treats 0 there as a waiting S request
            // and 2 as a waiting X request.
            VarsDP = new VarDP[NOV];
            int i, j;
            for (i = 0; i < NOV; i++)
            {
                VarsDP[i].var1 = variables1[i];
                VarsDP[i].LockType = "";
                VarsDP[i].NumOfLocks = 0;
                VarsDP[i].LockedBy = new int[NOT];
                for (j = 0; j < NOT; j++)
                {
                    VarsDP[i].LockedBy[j] = -1;
                }
            }

            // An empty LockType in LockedVars means this transaction holds nothing on that
            // variable. The UNLO branch relies on this to decide whether anything can be released.
            TXtable = new TX[NOT];
            int k, l;
            for (k = 0; k < NOT; k++)
            {
                TXtable[k].TXnumber = k;
                TXtable[k].WaitStatus = false;
                TXtable[k].LockedVars = new LockedVar[NOV];
                for (l = 0; l < NOV; l++)
                {
                    TXtable[k].LockedVars[l].LockType = "";
                    TXtable[k].LockedVars[l].Var = variables1[l];
                }
            }

            richTextBox2 = new RichTextBox[3];
            richTextBox2[0] = new RichTextBox();
            richTextBox2[0].Location = new System.Drawing.Point(beginX, beginY + tReadDatasHeight + tOutDatasHeight + 40);
            richTextBox2[0].Name = "richTextBox20";
            // Width covers NOT columns plus the gaps between them, e.g. NOT = 3, tWidth = 100,
            // tGap = 10 gives 3*100 + 2*10 = 320.
            richTextBox2[0].Size = new System.Drawing.Size(tWidth * NOT + tGap * (NOT - 1), tFinalHeight);
            richTextBox2[0].TabIndex = 60;
            richTextBox2[0].Text = "";
            richTextBox2[0].Enabled = true;
            richTextBox2[0].ReadOnly = true;
            richTextBox2[0].AutoSize = true;
            richTextBox2[0].Font = font;

            // Only richTextBox2[0] gets a location here; richTextBox2[1] is placed when it is
            // added to the Final Schedule form.
            richTextBox2[1] = new RichTextBox();
            richTextBox2[1].Name = "richTextBox202";
            richTextBox2[1].TabIndex = 602;
            richTextBox2[1].Text = "";
            richTextBox2[1].Enabled = true;
            richTextBox2[1].ReadOnly = true;
            richTextBox2[1].AutoSize = true;
            richTextBox2[1].Font = font;

            

            richTextBox2[2] = new RichTextBox();
            richTextBox2[2].Name = "richTextBox2022";
            richTextBox2[2].TabIndex = 603;
            richTextBox2[2].Text = "";
            richTextBox2[2].Enabled = true;
            richTextBox2[2].ReadOnly = true;
            richTextBox2[2].AutoSize = true;
            richTextBox2[2].Font = font;


            TXnames = new RichTextBox[2];
            TXnames[0] = new RichTextBox();
            TXnames[0].Location = new System.Drawing.Point(10, 10);
            TXnames[0].Name = "TXnames";
            TXnames[0].TabIndex = 6020;
            TXnames[0].Text = "";
            TXnames[0].Enabled = true;
            TXnames[0].ReadOnly = true;
            TXnames[0].AutoSize = true;
            TXnames[0].Font = font;
            
            int m;
            // Builds the header line "T0", "T1", … with three tabs after each name; the trailing
            // tabs are trimmed before display.
            for (m = 0; m < NOT; m++)
            {
                TXnames[0].AppendText("T" + m);
                TXnames[0].AppendText("\t\t\t");
            }

            string unlock="";
            int n, o, p, q, r, s, t;
            string var;
            int var2;
            // End() yields the transaction whose next action is handled, or -1 when the run is
            // over; lastTransaction keeps that index for the whole pass.
            while ((lastTransaction = End()) != -1)
            {
                GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);

                // unlock holds the variable named by the current action, whatever the action is,
                // not only for unlock actions.
                unlock = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);

                
                // X request. A younger requester (timestamp not smaller than the holder's) is
                // aborted; an older one is queued, and its action is still recorded and its cursor
                // advanced.
                if ((linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action).Substring(0, 1) == "X")
                {
                    if (LockType(unlock) == "")
                    {
                        LockVarDP(unlock, "X", lastTransaction);
                        AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                        actualScheduleLine++;
                        actPosOfLinesOfActions1[lastTransaction]++;
                        unlock = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                    }
                    else if (LockType(unlock) == "X")
                    {
                        // Example: T1 with timestamp 2 asks for X on a variable whose smallest
                        // holding timestamp is 1; 2 >= 1, so T1 is aborted. With timestamps
                        // swapped (1 < 2) it would be queued.
                        if (timeStamp[lastTransaction] >= GetSmallestTXholdingLock(unlock))
                        {
                            AddAbortAction();
                            Abort(lastTransaction);
                        }
                        else if (timeStamp[lastTransaction] < GetSmallestTXholdingLock(unlock))
                        {
                            // Counts waiters of both kinds; with none, no further age check is
                            // needed.
                            n = GetNumOfWaitingS(unlock) + GetNumOfWaitingX(unlock);
                            if (n == 0)
                            {
                                // Queuing does not grant the lock. The grant happens later in the
                                // read/write branch, which checks this transaction's WaitStatus.
                                PutIntoQueu(lastTransaction, unlock, "X");
                                AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                                actPosOfLinesOfActions1[lastTransaction] += 1;
                                actualScheduleLine++;
                                unlock = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                            }
                            else
                            {
                                // With others already queued, the age is also compared with the
                                // oldest waiter's: only a requester older than it waits.
                                if (timeStamp[lastTransaction] >= timeStamp[GetSmallestWaiting(unlock)])
                                {
                                    AddAbortAction();
                                    Abort(lastTransaction);
                                }
                                else
                                {
                                    PutIntoQueu(lastTransaction, unlock, "X");
                                    AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                                    actPosOfLinesOfActions1[lastTransaction] += 1;
                                    actualScheduleLine++;
                                    unlock = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                                }
                            }
                        }
                    }
                    else if (LockType(unlock) == "S")
                    {
                        // More than one sharer. Equal timestamps fall into the waiting branch
                        // here, so a requester that is itself the oldest sharer is not aborted.
                        if (GetNumOfLocks(unlock) > 1)
                        {
                            // The oldest holder, itself among the sharers, waits for X.
                            if (timeStamp[lastTransaction] > GetSmallestTXholdingLock(unlock))
                            {
                                AddAbortAction();
                                Abort(lastTransaction);
                            }
                            else if (timeStamp[lastTransaction] <= GetSmallestTXholdingLock(unlock))
                            {
                                // Only X waiters are compared here; waiting S requests do not
                                // block an X request on a shared variable.
                                if (GetNumOfWaitingX(unlock) > 0)
                                {
                                    if (timeStamp[lastTransaction] >= timeStamp[GetSmallestWaitingX(unlock)])
                                    {
                                        AddAbortAction();
                                        Abort(lastTransaction);
                                    }
                                    else
                                    {
                                        PutIntoQueu(lastTransaction, unlock, "X");
                                        AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                                        actPosOfLinesOfActions1[lastTransaction] += 1;
                                        actualScheduleLine++;
                                        unlock = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                                    }
                                }
                                else
                                {
                                    PutIntoQueu(lastTransaction, unlock, "X");
                                    AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                                    actPosOfLinesOfActions1[lastTransaction] += 1;
                                    actualScheduleLine++;
                                    unlock = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                                }
                            }
                        }
                        else
                        {
                            // One sharer only. Greater timestamp aborts, equal may upgrade,
                            // smaller queues.
                            if (timeStamp[lastTransaction] > GetSmallestTXholdingLock(unlock))
                            {
                                AddAbortAction();
                                Abort(lastTransaction);
                            }
                            else if (timeStamp[lastTransaction] == GetSmallestTXholdingLock(unlock))
                            {
                                // An upgrade needs the requester to be the recorded
                                // smallestHolding; a different transaction with the same timestamp
                                // is aborted. unlock is not refreshed afterwards because the loop
                                // recomputes it at the top of the next pass.
                                if (lastTransaction == smallestHolding)
                                {
                                    UpgradeLock(lastTransaction, unlock);
                                    AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                                    actPosOfLinesOfActions1[lastTransaction]++;
                                    actualScheduleLine++;
                                }
                                else
                                {
                                    AddAbortAction();
                                    Abort(lastTransaction);
                                }
                            }
                            else
                            {
                                // The requester is older than the sole sharer, so it waits,
                                // subject to the same oldest-waiter check as in the X-held case.
                                o = GetNumOfWaitingS(unlock) + GetNumOfWaitingX(unlock);
                                if (o == 0)
                                {
                                    PutIntoQueu(lastTransaction, unlock, "X");
                                    AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                                    actPosOfLinesOfActions1[lastTransaction] += 1;
                                    actualScheduleLine++;
                                    unlock = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                                }
                                else
                                {
                                    if (timeStamp[lastTransaction] >= timeStamp[GetSmallestWaiting(unlock)])
                                    {
                                        AddAbortAction();
                                        Abort(lastTransaction);
                                    }
                                    else
                                    {
                                        PutIntoQueu(lastTransaction, unlock, "X");
                                        AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                                        actPosOfLinesOfActions1[lastTransaction] += 1;
                                        actualScheduleLine++;
                                        unlock = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                                    }
                                }
                            }
                        }
                    }
                }
                else if ((linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action).Substring(0, 1) == "S")
                {
                    // S request. A free or shared variable is granted at once, without looking at
                    // any queue.
                    if (LockType(unlock) == "" || LockType(unlock) == "S")
                    {
                        LockVarDP(unlock, "S", lastTransaction);
                        AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                        actPosOfLinesOfActions1[lastTransaction] += 1;
                        actualScheduleLine++;
                        unlock = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                    }
                    else if (LockType(unlock) == "X")
                    {
                        // Same age rule as for X requests: not older than the holder means abort.
                        if (timeStamp[lastTransaction] >= GetSmallestTXholdingLock(unlock))
                        {
                            AddAbortAction();
                            Abort(lastTransaction);
                        }
                        else if (timeStamp[lastTransaction] < GetSmallestTXholdingLock(unlock))
                        {
                            q = GetNumOfWaitingS(unlock) + GetNumOfWaitingX(unlock);
                            if (q == 0)
                            {
                                PutIntoQueu(lastTransaction, unlock, "S");
                                AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                                actPosOfLinesOfActions1[lastTransaction] += 1;
                                actualScheduleLine++;
                                unlock = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                            }
                            else
                            {
                                if (timeStamp[lastTransaction] >= timeStamp[GetSmallestWaiting(unlock)])
                                {
                                    AddAbortAction();
                                    Abort(lastTransaction);
                                }
                                else
                                {
                                    PutIntoQueu(lastTransaction, unlock, "S");
                                    AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                                    actPosOfLinesOfActions1[lastTransaction] += 1;
                                    actualScheduleLine++;
                                    unlock = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                                }
                            }
                        }
                    }
                }
                else if ((linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action).Substring(0, 4) == "UNLO")
                {
                    r = 0;
                    while ((r < NOV) && (VarsDP[r].var1 != unlock))
                    {
                        r++;
                    }
                    s = 0;
                    while ((s < NOT) && VarsDP[r].LockedBy[s] != 1)
                    {
                        s++;
                    }
                    t = 0;
                    // Finds the variable in this transaction's own list and releases it with the
                    // lock type recorded there. If that type is empty, nothing is released or
                    // recorded and the cursor stays put.
                    while ((t < NOV) && (TXtable[lastTransaction].LockedVars[t].Var != unlock))
                    {
                        t++;
                    }
                    if (TXtable[lastTransaction].LockedVars[t].LockType != "")
                    {
                        UnLockVarDP(TXtable[lastTransaction].LockedVars[t].Var, TXtable[lastTransaction].LockedVars[t].LockType, lastTransaction);
                        AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                        actPosOfLinesOfActions1[lastTransaction]++;
                        actualScheduleLine++;


                        // Only this branch checks the length, because an unlock is the last action
                        // a transaction can end on; every other branch reads the next line
                        // unconditionally.
                        if (actPosOfLinesOfActions1[lastTransaction] < linesOfActions2[lastTransaction].Length)
                            unlock = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                        else
                            endOfTransaction[lastTransaction] = true;
                    }
                }
                else
                {
                    // Any other action (read or write). Whether it is recorded depends on the
                    // variable's current lock type in VarsDP, not on which transaction holds it.
                    var = "";
                    
                    var2 = 0; ;

                    int i2 = 0;
                    // The variable must be in variables1; otherwise i2 ends at NOV and the VarsDP
                    // lookups below go out of range.
                    while ((i2 < NOV) && (VarsDP[i2].var1 != unlock))
                    {
                        i2++;
                    }
                    var = unlock;

                    int j2 = 0;
                    while ((j2 < NOV) && (TXtable[lastTransaction].LockedVars[j2].Var != unlock))
                    {
                        j2++;
                    }
                    var2 = j2;

                    
                    // Under X every action is recorded; under S only actions not starting with "W"
                    // are. A free variable, or a write under S, records nothing and leaves the
                    // cursor where it is.
                    if ((VarsDP[i2].LockType == "X"))
                    {
                        AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                        actPosOfLinesOfActions1[lastTransaction] += 1;
                        actualScheduleLine++;
                        unlock = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                    }
                    else if ((VarsDP[i2].LockType == "S") && (((linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action)).Substring(0, 1) != "W"))
                    {
                        AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                        actPosOfLinesOfActions1[lastTransaction] += 1;
                        actualScheduleLine++;
                        unlock = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                    }


                    // A queued request is granted here: LockedBy code 0 takes an S lock and 2 an X
                    // lock. Any other code grants nothing, but WaitStatus is still cleared.
                    if (TXtable[lastTransaction].WaitStatus == true)
                    {
                        if (VarsDP[i2].LockedBy[lastTransaction] == 0)
                        {
                            LockVarDP(var, "S", lastTransaction);
                        }
                        else if (VarsDP[i2].LockedBy[lastTransaction] == 2)
                        {
                            LockVarDP(var, "X", lastTransaction);
                        }
                        TXtable[lastTransaction].WaitStatus = false;
                    }
                    

                }

            }

            // Width of actualMaxCollumn+1 columns plus gaps, e.g. actualMaxCollumn = 2, tWidth =
            // 100, tGap = 10 gives 3*100 + 2*10 = 320.
            int x = tWidth * (actualMaxCollumn+1) + tGap * (actualMaxCollumn);
            int y;
            int fixingX = 20;
            int fixingY = 20;

            // Height grows 20 pixels per row: 5 rows give y = 100 and a form height of 120.
            y = finalNumOfRows* fixingY;

            richTextBox2[0].Size = new System.Drawing.Size(x, tFinalHeight);


            FormFinalSchedule = new Form();
            FormFinalSchedule.StartPosition = FormStartPosition.CenterScreen;
            FormFinalSchedule.Width = x;
            FormFinalSchedule.Height = fixingX + y;

            
            // Copies whatever richTextBox2[0] holds now, before GetSchedule runs, and sits 20
            // pixels down, below the header.
            richTextBox2[1].Text = richTextBox2[0].Text;
            richTextBox2[1].Size = new System.Drawing.Size(x, y);
            richTextBox2[1].Location = new System.Drawing.Point(0, fixingX);

            // Removes the tabs left after the last name; docking at the top keeps the header above
            // the copied schedule.
            TXnames[0].Text = TXnames[0].Text.TrimEnd();
            TXnames[0].Size = new System.Drawing.Size(x, fixingX);
            TXnames[0].Dock = DockStyle.Top;
            TXnames[0].ScrollBars = RichTextBoxScrollBars.None;

            FormFinalSchedule.Controls.AddRange(new Control[] { TXnames[0], richTextBox2[1] });

            FormFinalSchedule.Text = "Final Schedule";

            // NOT is saved here and restored below, so whatever value it has after GetSchedule is
            // kept only in numOfColl.
            oldNOT = NOT;
            

            
            GetSchedule();
            FormFinalSchedule.Show(this);
            buttonSimulate1.Visible = true;


            numOfColl = NOT;
            NOT = oldNOT;
            tLen = richTextBox2[0].Lines.Length - 1;
            line = 0;
            coll = 0;
            numOfNewColl = 0;
            int iii;
            // Only columns beyond the original NOT get fresh controls; if numOfColl is not above
            // NOT, nothing is created. Both arrays need at least numOfColl slots.
            for (iii=NOT; iii<numOfColl; iii++)
            {
                richTextBoxSimulResult[iii] = new RichTextBox();
                txNameTextBox[iii] = new TextBox();
            }

            int jjj;
            // Reordering buttons stay off for every original transaction once a schedule has been
            // built.
            for (jjj = 0; jjj < NOT; jjj++)
            {
                buttonUP[jjj].Enabled = false;
                buttonDOWN[jjj].Enabled = false;
            }

            // tLen and maxNumOfLines both come from richTextBox2[0]'s line count, tLen one less,
            // alongside the line, coll and numOfNewColl counters just reset to zero.
            maxNumOfLines = richTextBox2[0].Lines.Length;
            buttonSimulate.Enabled = false;



            //Export Schedule
            menuSimulExport.Enabled = true;

            //execute schedule
            menuSimulExec.Enabled = true;

            ShowTabPage(waitForGraphPage);

        }

        /// <summary>
        /// Writes the text of richTextBox2[0] to a text file chosen by the user. Cancel returns
        /// without writing, and an empty name only shows an error.
        /// </summary>
        private void OnExportSimulateScheduleClick(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Text file (*.txt)|*.txt";
            DialogResult result = dialog.ShowDialog();
            dialog.CheckFileExists = false;
            if (result == DialogResult.Cancel)
            {
                return;
            }
            string newFileName = dialog.FileName;
            if (newFileName == "" || newFileName == null)
            {
                MessageBox.Show("Invalid file name", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // File.CreateText creates the file or truncates an existing one. The writer is
                // held in the field sw and closed right after the single write.
                sw = File.CreateText(newFileName);
                sw.Write(richTextBox2[0].Text);
                sw.Close();
                MessageBox.Show("The schedule was saved to '" + newFileName + "'", "Schedule saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Either protocol writes the created schedule, richTextBox2[0]. With any other combination the file is still created, nothing is written to it, and
        /// the success message appears.
        /// </summary>
        private void OnExportSimulateScheduleClick1(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Text file (*.txt)|*.txt";
            DialogResult result = dialog.ShowDialog();
            dialog.CheckFileExists = false;
            if (result == DialogResult.Cancel)
            {
                return;
            }
            string newFileName = dialog.FileName;
            if (newFileName == "" || newFileName == null)
            {
                MessageBox.Show("Invalid file name", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // The file is created or truncated before the radio buttons are checked, which is
                // why it exists even when neither branch writes.
                sw = File.CreateText(newFileName);
                if (this.radioButtonLockProtocol.Checked == true && this.radioButtonWaitDie.Checked == false)
                {
                    sw.Write(richTextBox2[0].Text);
                }
                else if (this.radioButtonLockProtocol.Checked == false && this.radioButtonWaitDie.Checked == true)
                {
                    sw.Write(richTextBox2[0].Text);
                }
                sw.Close();
                MessageBox.Show("The schedule was saved to '" + newFileName + "'", "Schedule saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void menuSimulAdd_Click(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disables, rather than hides, the simulation menu entries, including Exec and Export that
        /// OnButtonSimulateClick enables; the step-by-step shortcut is not touched.
        /// </summary>
        private void HideAllInMenuSimul()
        {
            menuSimulAdd2.Enabled = false;
            menuSimulAddTransaction.Enabled = false;
            menuSimulImportTransactions.Enabled = false;
            menuSimulNew.Enabled = false;
            menuSimulReadTransactions.Enabled = false;


            menuSimulSimulate.Enabled = false;
            menuSimulExec.Enabled = false;
            menuSimulExport.Enabled = false;
        }

        /// <summary>
        /// Removes every column of linesOfActionsDP that contains a line reading ABORT after
        /// trimming, then recomputes maxDPlength as the longest remaining column.
        /// </summary>
        private void DeleteAbortedTransactionsSimul()
        {
            tReadDatasHeight = 400;
            maxDPlength = 0;
            

            deleteTX = new int[numOfColl];
            int i;
            // Clears each flag and finds the longest column, so the scan below can go over rows of
            // every column.
            for (i = 0; i < numOfColl; i++)
            {
                deleteTX[i] = 0;
                if (linesOfActionsDP[i].Length > maxDPlength)
                {
                    maxDPlength = linesOfActionsDP[i].Length;
                }
            }

            
            int row, collumn;
            for (row=0; row<maxDPlength; row++)
            {
                for (collumn=0; collumn<numOfColl; collumn++)
                {
                    // Shorter columns run out before maxDPlength, and entries may be null. The
                    // empty catch skips both cases and leaves that column's flag as it was.
                    try
                    {
                        if (linesOfActionsDP[collumn][row].Trim() == "ABORT")
                        {
                            deleteTX[collumn] = 1;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            int q = 0;
            // q advances only past unflagged columns. After a deletion it stays put, so the column
            // shifted into slot q is tested next.
            while (q < numOfColl)
            {
                if (deleteTX[q] == 1)
                {
                    int i2;
                    // Shifts the flags left over the deleted slot, e.g. flags [1,1,0] become
                    // [1,0,0] and then [0,0,0] over two deletions at q = 0.
                    for (i2 = q; i2 < numOfColl - 1; i2++)
                    {
                        deleteTX[i2] = deleteTX[i2 + 1];
                    }
                    DeleteTXfromScheduleSimul(q);
                    // Rebuilds the arrays at the numOfColl read after DeleteTXfromScheduleSimul,
                    // copying counts and lines from numOfLinesDPtemp and linesOfActionsDPtemp.
                    linesOfActionsDP = new string[numOfColl][];
                    numOfLinesDP = new int[numOfColl];
                    for (i2 = 0; i2 < numOfColl; i2++)
                    {
                        numOfLinesDP[i2] = numOfLinesDPtemp[i2];
                        linesOfActionsDP[i2] = new string[numOfLinesDP[i2]];
                    }
                    for (i2 = 0; i2 < numOfColl; i2++)
                    {
                        for (int j2 = 0; j2 < numOfLinesDP[i2]; j2++)
                        {
                            linesOfActionsDP[i2][j2] = linesOfActionsDPtemp[i2][j2];
                        }
                    }
                }
                else
                {
                    q++;
                } 
            }
            // The longest column may have been removed, so the maximum is taken again over the
            // rebuilt arrays.
            maxDPlength = 0;
            for (i = 0; i < numOfColl; i++)
            {
                if (linesOfActionsDP[i].Length > maxDPlength)
                {
                    maxDPlength = linesOfActionsDP[i].Length;
                }
            }
        }

	}
}
