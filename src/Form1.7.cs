/*
 * Builds a tree-locking schedule from per-transaction action lists, replays the step-by-step view
 * when going back, and keeps a table of shared and exclusive locks that is drawn onto a bitmap.
 * OnCreateTPscheduleClick asks EndTreeLockProtocol for a transaction, checks that transaction's
 * next lock, unlock or other action against the tree rules, and writes each accepted action into a
 * tab-aligned text column. On success it shows the result in its own window; on the first broken
 * rule it warns and calls CreateNewTPschedule. LockVarDP, UnLockVarDP, UpgradeLock and PutIntoQueu
 * share VarsDP and TXtable, where LockedBy holds 1 for a holder, 0 for an S waiter, 2 for an X
 * waiter and -1 after release. Each redraw first paints the old text in the background brush and
 * then draws the new text.
 */
using Netron.Lithium;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Tsimul
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs the tree protocol over all transactions and, if no rule breaks, opens the final
        /// schedule window and adds the step button. A transaction's first X lock may be on any
        /// free variable. Every later X lock needs the variable's predecessor to be locked by the
        /// same transaction. A variable the transaction has already unlocked can never be locked by
        /// it again.
        /// </summary>
        private void OnCreateTPscheduleClick(object sender, EventArgs e)
        {
            menuShortkeySimulateStreeStep.Enabled = true;
            bool flag = false;
            // flagArray1[t] is true until transaction t takes its first X lock, and it selects
            // which lock rule applies to that transaction.
            bool[] flagArray1 = new bool[this.NOT];
            int index1 = 0;
            for (; index1 < this.NOT; ++index1)
                flagArray1[index1] = true;
            // Read positions and end flags are reset so that a second run starts again from each
            // transaction's first action.
            int index2 = 0;
            for (; index2 < this.NOT; ++index2)
            {
                this.actPosOfLinesOfActions1[index2] = 0;
                this.endOfTransaction[index2] = false;
            }
            // NOV is taken from the number of pieces in the deduplicated string and sizes Vars1.
            // Every entry starts with LockedBy -1, so it has no holder.
            this.strVar1 = this.DeleteDuplicity(this.strVar);
            this.variables1 = this.strVar1.Split(this.delemeter, this.strVar1.Length);
            this.NOV = this.variables1.Length;
            this.Vars1 = new Var1[this.NOV];
            for (int index3 = 0; index3 < this.NOV; ++index3)
            {
                this.Vars1[index3].var1 = this.variables1[index3];
                this.Vars1[index3].LockedBy = -1;
            }
            // richTextBox2[0] collects the accepted rows. Its width spans NOT columns plus NOT-1
            // gaps; for NOT=3 that is 3*tWidth+2*tGap. It is never added to a form here; its text
            // is copied into the final window later.
            this.richTextBox2 = new RichTextBox[3];
            this.richTextBox2[0] = new RichTextBox();
            this.richTextBox2[0].Location = new Point(this.beginX, this.beginY + this.tReadDatasHeight + this.tOutDatasHeight + 40);
            this.richTextBox2[0].Name = "richTextBox20";
            this.richTextBox2[0].Size = new Size(this.tWidth * this.NOT + this.tGap * (this.NOT - 1), this.tFinalHeight);
            this.richTextBox2[0].TabIndex = 60;
            this.richTextBox2[0].Text = "";
            this.richTextBox2[0].Enabled = true;
            this.richTextBox2[0].ReadOnly = true;
            this.richTextBox2[0].AutoSize = true;
            this.richTextBox2[0].Font = this.font;
            string str1 = "";
            string str2 = "";
            string str3 = "";
            // Each pass handles at most one action of lastTransaction. An action that cannot
            // proceed is not written and its position is not advanced. The loop ends when a rule
            // fails or EndTreeLockProtocol returns -1.
            while (!flag && (this.lastTransaction = this.EndTreeLockProtocol()) != -1)
            {
                // str2 keeps the variable of the action being handled. str1 is overwritten with
                // the next action's variable once the position advances, and the unlock
                // bookkeeping further down needs the old name.
                str2 = this.GetVar(this.linesOfActions2[this.lastTransaction][this.actPosOfLinesOfActions1[this.lastTransaction]].action);
                str1 = this.GetVar(this.linesOfActions2[this.lastTransaction][this.actPosOfLinesOfActions1[this.lastTransaction]].action);
                // Actions starting with X are lock requests; they are checked against the
                // first-lock rule, the predecessor rule and the no-relock rule.
                if (this.linesOfActions2[this.lastTransaction][this.actPosOfLinesOfActions1[this.lastTransaction]].action.Substring(0, 1) == "X")
                {
                    // If another transaction holds the variable, nothing is written and the
                    // position does not move, so the same lock is tried again when this
                    // transaction is chosen again. Such a wait is held to the tree rule too, or
                    // two transactions locking against the tree would wait for each other for ever.
                    if (this.IsLocked(str1) != -1 && !flagArray1[this.lastTransaction])
                    {
                        // The parent name is trimmed, uppercased and stripped of spaces, the same
                        // way as in the later branch, so it compares equal with names in
                        // VarsLockedInTransaction. A null predecessor means the variable is the
                        // root, which gives the root message.
                        string s1 = this.FindPredecer(str1);
                        string parent = s1 == null ? null : s1.Trim().ToUpper().Replace(" ", "");
                        bool parentLocked = false;
                        for (int index3 = 0; index3 < this.NOV; ++index3)
                            if (this.VarsLockedInTransaction[this.lastTransaction][index3].var1 == parent && this.VarsLockedInTransaction[this.lastTransaction][index3].Locked)
                                parentLocked = true;
                        if (!parentLocked)
                        {
                            flag = true;
                            str3 = s1 == null ? "One variable used is Root but it's NOT the first var locked in the transaction." : "One variable used though its predecer has NOT been locked yet.";
                        }
                    }
                    // A free variable is looked up in this transaction's unlock list.
                    // VarsUnlockedInTransaction and VarsLockedInTransaction share the same index
                    // order, because the same index3 is used in both.
                    if (this.IsLocked(str1) == -1)
                    {
                        int index3 = 0;
                        while (index3 < this.NOV)
                        {
                            if (str1 == this.VarsUnlockedInTransaction[this.lastTransaction][index3].var1)
                            {
                                // This is the first lock of the transaction, so no predecessor is
                                // checked. The lock is granted only if the variable was never
                                // unlocked by this transaction.
                                if (flagArray1[this.lastTransaction] && !this.VarsUnlockedInTransaction[this.lastTransaction][index3].Unlocked)
                                {
                                    this.LockVar(str1, this.lastTransaction);
                                    // Each transaction owns one column. Transaction t's action is
                                    // preceded by t groups of three tabs and followed by NOT-t-1
                                    // groups. For NOT=3 and t=1 the row is "\t\t\t" + action +
                                    // "\t\t\t" + "\n".
                                    for (int index4 = 0; index4 < this.lastTransaction; ++index4)
                                        this.richTextBox2[0].AppendText("\t\t\t");
                                    this.richTextBox2[0].AppendText(this.linesOfActions2[this.lastTransaction][this.actPosOfLinesOfActions1[this.lastTransaction]].action);
                                    for (int index4 = this.lastTransaction + 1; index4 < this.NOT; ++index4)
                                        this.richTextBox2[0].AppendText("\t\t\t");
                                    this.richTextBox2[0].AppendText("\n");
                                    // Locked is found here by name, not by index3. This is the
                                    // flag the predecessor checks read for this transaction.
                                    for (int index4 = 0; index4 < this.NOV; ++index4)
                                    {
                                        if (this.VarsLockedInTransaction[this.lastTransaction][index4].var1 == str1)
                                        {
                                            this.VarsLockedInTransaction[this.lastTransaction][index4].Locked = true;
                                            break;
                                        }
                                    }
                                    // actualScheduleLine and finalNumOfRows count written rows;
                                    // finalNumOfRows later sets the height of the final window.
                                    ++this.actualScheduleLine;
                                    ++this.finalNumOfRows;
                                    ++this.actPosOfLinesOfActions1[this.lastTransaction];
                                    str1 = this.GetVar(this.linesOfActions2[this.lastTransaction][this.actPosOfLinesOfActions1[this.lastTransaction]].action);
                                    if (!flagArray1[this.lastTransaction])
                                        break;
                                    // Once the flag is cleared, every further X lock of this
                                    // transaction goes through the predecessor branch below.
                                    flagArray1[this.lastTransaction] = false;
                                    break;
                                }
                                // This is a later lock by the transaction. The variable's
                                // predecessor must appear in this transaction's lock list with
                                // Locked true; otherwise the protocol fails.
                                if (!flagArray1[this.lastTransaction] && !this.VarsUnlockedInTransaction[this.lastTransaction][index3].Unlocked)
                                {
                                    string s1 = this.FindPredecer(str1);
                                    if (s1 == null)
                                    {
                                        flag = true;
                                        str3 = "One variable used is Root but it's NOT the first var locked in the transaction.";
                                        break;
                                    }
                                    else
                                    {
                                        // flag2 records whether the parent appears in the list at
                                        // all. A parent missing from the list fails with the same
                                        // message as a parent that is not locked.
                                        bool flag2 = false;
                                        string s2 = s1.Trim().ToUpper();
                                        string str4 = s2.Replace(" ", "");
                                        for (int index4 = 0; index4 < this.NOV; ++index4)
                                        {
                                            if (this.VarsLockedInTransaction[this.lastTransaction][index4].var1 == str4)
                                            {
                                                flag2 = true;
                                                if (!this.VarsLockedInTransaction[this.lastTransaction][index4].Locked)
                                                {
                                                    flag = true;
                                                    str3 = "One variable used though its predecer has NOT been locked yet.";
                                                    break;
                                                }
                                                else
                                                {
                                                    this.LockVar(str1, this.lastTransaction);
                                                    this.VarsLockedInTransaction[this.lastTransaction][index3].Locked = true;
                                                    for (int index5 = 0; index5 < this.lastTransaction; ++index5)
                                                        this.richTextBox2[0].AppendText("\t\t\t");
                                                    this.richTextBox2[0].AppendText(this.linesOfActions2[this.lastTransaction][this.actPosOfLinesOfActions1[this.lastTransaction]].action);
                                                    for (int index5 = this.lastTransaction + 1; index5 < this.NOT; ++index5)
                                                        this.richTextBox2[0].AppendText("\t\t\t");
                                                    this.richTextBox2[0].AppendText("\n");
                                                    ++this.actualScheduleLine;
                                                    ++this.finalNumOfRows;
                                                    ++this.actPosOfLinesOfActions1[this.lastTransaction];
                                                    str1 = this.GetVar(this.linesOfActions2[this.lastTransaction][this.actPosOfLinesOfActions1[this.lastTransaction]].action);
                                                    // This break leaves only the inner loop over index4.
                                                    // The check on flag2 below then leaves the loop over
                                                    // index3.
                                                    break;
                                                }
                                            }
                                        }
                                        // When flag2 is set, either the lock was granted or a
                                        // failure was already recorded, so the search over the
                                        // variables stops.
                                        if (flag2)
                                            break;
                                        flag = true;
                                        str3 = "One variable used though its predecer has NOT been locked yet.";
                                        break;
                                    }
                                }
                                else if (this.VarsUnlockedInTransaction[this.lastTransaction][index3].Unlocked)
                                {
                                    flag = true;
                                    str3 = "A variable has been UNLOCKED and used again.";
                                    break;
                                }
                            }
                            ++index3;
                        }
                    }
                }
                else if (this.linesOfActions2[this.lastTransaction][this.actPosOfLinesOfActions1[this.lastTransaction]].action.Substring(0, 1) == "U")
                {
                    // An unlock is applied only when this transaction holds the variable.
                    // Otherwise nothing is written and the position stays put.
                    if (this.IsLocked(str1) == this.lastTransaction)
                    {
                        this.UnLockVar(str1);
                        for (int index3 = 0; index3 < this.lastTransaction; ++index3)
                            this.richTextBox2[0].AppendText("\t\t\t");
                        this.richTextBox2[0].AppendText(this.linesOfActions2[this.lastTransaction][this.actPosOfLinesOfActions1[this.lastTransaction]].action);
                        for (int index3 = this.lastTransaction + 1; index3 < this.NOT; ++index3)
                            this.richTextBox2[0].AppendText("\t\t\t");
                        this.richTextBox2[0].AppendText("\n");
                        ++this.actualScheduleLine;
                        ++this.finalNumOfRows;
                        ++this.actPosOfLinesOfActions1[this.lastTransaction];
                        // If the unlock was the transaction's last action, endOfTransaction is set
                        // and continue skips the Unlocked and Locked updates below for that
                        // variable.
                        if (this.actPosOfLinesOfActions1[this.lastTransaction] < this.linesOfActions2[this.lastTransaction].Length)
                            str1 = this.GetVar(this.linesOfActions2[this.lastTransaction][this.actPosOfLinesOfActions1[this.lastTransaction]].action);
                        else
                        {
                            this.endOfTransaction[this.lastTransaction] = true;
                            continue;
                        }
                        // The just-unlocked variable, kept in str2, is marked Unlocked so that a
                        // later X on it fails as a relock. Its Locked flag is cleared so it no
                        // longer counts as a held parent.
                        for (int index3 = 0; index3 < this.NOV; ++index3)
                        {
                            if (str2 == this.VarsUnlockedInTransaction[this.lastTransaction][index3].var1 && !this.VarsUnlockedInTransaction[this.lastTransaction][index3].Unlocked)
                            {
                                this.VarsUnlockedInTransaction[this.lastTransaction][index3].Unlocked = true;
                                this.VarsLockedInTransaction[this.lastTransaction][index3].Locked = false;
                                break;
                            }
                        }
                    }
                }
                else if (str1.Equals(str2) && this.IsLocked(str1) == this.lastTransaction)
                {
                    for (int index3 = 0; index3 < this.lastTransaction; ++index3)
                        this.richTextBox2[0].AppendText("\t\t\t");
                    this.richTextBox2[0].AppendText(this.linesOfActions2[this.lastTransaction][this.actPosOfLinesOfActions1[this.lastTransaction]].action);
                    for (int index3 = this.lastTransaction + 1; index3 < this.NOT; ++index3)
                        this.richTextBox2[0].AppendText("\t\t\t");
                    this.richTextBox2[0].AppendText("\n");
                    ++this.actualScheduleLine;
                    ++this.finalNumOfRows;
                    ++this.actPosOfLinesOfActions1[this.lastTransaction];
                    str1 = this.GetVar(this.linesOfActions2[this.lastTransaction][this.actPosOfLinesOfActions1[this.lastTransaction]].action);
                }
            }
            if (!flag)
            {
                // Every row ends with "\n", which leaves an empty final line. Four rows give five
                // lines, so tLen becomes 4.
                this.tLen = this.richTextBox2[0].Lines.Length - 1;
                this.GetSchedule();
                this.richTextBox2[1] = new RichTextBox();
                this.richTextBox2[1].Name = "richTextBox203n";
                this.richTextBox2[1].TabIndex = 602;
                this.richTextBox2[1].Text = "";
                this.richTextBox2[1].Enabled = true;
                this.richTextBox2[1].ReadOnly = true;
                this.richTextBox2[1].AutoSize = true;
                this.richTextBox2[1].Font = this.font;
                // The window is NOT*(tWidth+tGap) wide, with a 20-pixel header and 20 pixels per
                // row. For example, 12 rows give a box 240 pixels high and a form 260 pixels high.
                int num1 = this.tWidth * this.NOT + this.tGap * this.NOT;
                int num2 = 20;
                int num3 = 20;
                int height = this.finalNumOfRows * num3;
                this.FormFinalSchedule = new Form();
                this.FormFinalSchedule.StartPosition = FormStartPosition.CenterScreen;
                this.FormFinalSchedule.Width = num1;
                this.FormFinalSchedule.Height = num2 + height;
                this.richTextBox2[1].Text = this.richTextBox2[0].Text;
                this.richTextBox2[1].Location = new Point(0, num2);
                this.richTextBox2[1].Size = new Size(num1, height);
                this.TXnames = new RichTextBox[2];
                this.TXnames[0] = new RichTextBox();
                this.TXnames[0].Location = new Point(10, 10);
                this.TXnames[0].Name = "TXnames";
                this.TXnames[0].TabIndex = 6020;
                this.TXnames[0].Text = "";
                this.TXnames[0].Enabled = true;
                this.TXnames[0].ReadOnly = true;
                this.TXnames[0].AutoSize = true;
                this.TXnames[0].Font = this.font;
                // Each name "T0", "T1" and so on is followed by three tabs to line up with the
                // columns. TrimEnd drops the tabs after the last name.
                for (int index3 = 0; index3 < this.NOT; ++index3)
                {
                    this.TXnames[0].AppendText("T" + index3);
                    this.TXnames[0].AppendText("\t\t\t");
                }
                this.TXnames[0].Text = this.TXnames[0].Text.TrimEnd();
                this.TXnames[0].Size = new Size(num1, num2);
                this.TXnames[0].Dock = DockStyle.Top;
                this.TXnames[0].ScrollBars = RichTextBoxScrollBars.None;
                Control.ControlCollection controls = this.FormFinalSchedule.Controls;
                Control[] controlArray = new Control[1];
                int index4 = 0;
                RichTextBox richTextBox1 = this.TXnames[0];
                controlArray[index4] = (Control)richTextBox1;
                controls.AddRange(controlArray);
                Control.ControlCollection controls1 = this.FormFinalSchedule.Controls;
                Control[] controlArray1 = new Control[1];
                int index5 = 0;
                RichTextBox richTextBox2 = this.richTextBox2[1];
                controlArray1[index5] = (Control)richTextBox2;
                controls1.AddRange(controlArray1);
                this.FormFinalSchedule.Text = "Final Schedule";
                // Passing this as the owner shows the schedule as an owned, non-modal window, so
                // the method carries on and adds the step button.
                this.FormFinalSchedule.Show((IWin32Window)this);
                this.buttonSimulate1 = new Button();
                this.buttonSimulate1.Name = "buttonS1";
                this.buttonSimulate1.Size = new Size(170, 20);
                this.buttonSimulate1.TextAlign = ContentAlignment.MiddleCenter;
                // The button sits 150 pixels right of the last column's left edge, which is
                // beginX+(NOT-1)*(tWidth+tGap), and 100 pixels above beginY.
                this.buttonSimulate1.Location = new Point(this.beginX + (this.NOT - 1) * this.tWidth + (this.NOT - 1) * this.tGap + 150, this.beginY - 100);
                this.buttonSimulate1.Text = "STEP BY STEP (Ctrl+S)";
                this.buttonSimulate1.Click += new EventHandler(this.OnButtonSimulateStepByStepLockTreeProtocolClick);
                Control.ControlCollection controls2 = this.splitContainer1.Panel1.Controls;
                Control[] controlArray2 = new Control[1];
                int index6 = 0;
                Button button1 = this.buttonSimulate1;
                controlArray2[index6] = (Control)button1;
                controls2.AddRange(controlArray2);
                this.toolButtonBack.Enabled = true;
                this.menuShortKeyBack.Enabled = true;
                this.HideAllInTPCreate();
                this.menuCreateTPNew.Enabled = true;
                this.menuCreateTPExport.Enabled = true;
                this.menuCreateTPExecute.Enabled = true;
                this.ShowTabPage(this.treeDiagramPage);
                this.ShowTabPage(this.waitForGraphPage);
            }
            // On failure, str3 holds the reason set by the rule that failed, and
            // CreateNewTPschedule runs with the same arguments.
            if (!flag)
                return;
            MessageBox.Show("Tree protocol failed. " + str3, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.CreateNewTPschedule(sender, e);
        }

        /// <summary>
        /// Steps back by rebuilding the view and replaying every forward step except the last one.
        /// </summary>
        private void OnButtonBackTreeLockProtocolClick(object sender, EventArgs e)
        {
            int index1 = 0;
            for (; index1 < this.NOT; ++index1)
            {
                this.richTextBoxSimulResult[index1].Visible = false;
                this.richTextBoxSimulResult[index1].Text = "";
                this.txNameTextBox[index1].Visible = false;
            }
            int index2 = 0;
            for (; index2 < this.NOT; ++index2)
            {
                this.richTextBox1[index2].Dispose();
                this.txNameTextBox[index2].Visible = true;
            }
            this.After(sender, e);
            // Each box is moved down 14 pixels per unit of its transaction's timeStamp; a
            // timeStamp of 3 moves it 42 pixels.
            for (int index3 = 0; index3 < this.NOT; ++index3)
            {
                for (int index4 = 0; index4 < this.timeStamp[index3]; ++index4)
                {
                    Point location = this.richTextBox1[index3].Location;
                    int x = location.X;
                    Point point = this.richTextBox1[index3].Location;
                    int y = point.Y + 14;
                    this.richTextBox1[index3].Location = new Point(x, y);
                }
            }
            // The counters are reset and then OnButtonSimulateTreeLockProtocolForward runs step-1
            // times with backProcessing set. If step was 5, the view ends at step 4; if step was 0
            // or 1, nothing is replayed.
            int num1 = this.step;
            this.step = 0;
            this.line = 0;
            this.actualScheduleLine = 0;
            this.numOfNewColl = 0;
            this.numOfActualBackColl = this.NOT;
            for (int index3 = 0; index3 < num1 - 1; ++index3)
            {
                this.backProcessing = true;
                ++this.step;
                this.OnButtonSimulateTreeLockProtocolForward(sender, e);
                // After each replayed step, numOfActualBackColl becomes NOT plus the columns added
                // so far.
                this.numOfActualBackColl = this.NOT + this.numOfNewColl;
            }
            this.backProcessing = false;
            // The step button is added again with the same size, placement and handler as in
            // OnCreateTPscheduleClick.
            this.buttonSimulate1 = new Button();
            this.buttonSimulate1.Name = "buttonS1";
            this.buttonSimulate1.Size = new Size(170, 20);
            this.buttonSimulate1.TextAlign = ContentAlignment.MiddleCenter;
            this.buttonSimulate1.Location = new Point(this.beginX + (this.NOT - 1) * this.tWidth + (this.NOT - 1) * this.tGap + 150, this.beginY - 100);
            this.buttonSimulate1.Text = "STEP BY STEP (Ctrl+S)";
            this.buttonSimulate1.Click += new EventHandler(this.OnButtonSimulateStepByStepLockTreeProtocolClick);
            Control.ControlCollection controls = this.splitContainer1.Panel1.Controls;
            Control[] controlArray = new Control[1];
            int index5 = 0;
            Button button = this.buttonSimulate1;
            controlArray[index5] = (Control)button;
            controls.AddRange(controlArray);
            this.toolButtonBack.Enabled = true;
            this.menuShortKeyBack.Enabled = true;
        }

        /// <summary>
        /// Grants the lock LockType on var to transaction numOfTransaction, updating VarsDP,
        /// TXtable and the drawn cells. A granted lock also ends the transaction's wait.
        /// </summary>
        private void LockVarDP(string var, string LockType, int numOfTransaction)
        {
            // Both searches stop at the first name match. If the name is absent, the index ends at
            // NOV.
            int index1 = 0;
            for (; index1 < this.NOV && this.VarsDP[index1].var1 != var; ++index1)
            {
            }
            int index2 = 0;
            for (; index2 < this.NOV && this.TXtable[numOfTransaction].LockedVars[index2].Var != var; ++index2)
            {
            }
            // The transaction's old lock letter is painted over in the background brush. Drawing
            // errors are caught so the state changes below still happen.
            try
            {
                this.objGraphics.DrawString(this.VarsDP[index1].LockType, this.f, this.bWhite, (PointF)this.lockedVarsPoint[numOfTransaction][index2]);
            }
            catch
            {
            }
            this.VarsDP[index1].LockType = LockType;
            // A LockedBy value of 1 marks the transaction as a holder of the variable.
            this.VarsDP[index1].LockedBy[numOfTransaction] = 1;
            // A shared lock raises NumOfLocks by one; for example, two current sharers become
            // three.
            if (LockType == "S")
            {
                try
                {
                    this.objGraphics.DrawString(this.VarsDP[index1].NumOfLocks.ToString(), this.f, this.bWhite, (PointF)this.numOfLocksPoint[index1]);
                    this.objGraphics.DrawString(this.TXtable[numOfTransaction].LockedVars[index2].LockType.ToString(), this.f, this.bWhite, (PointF)this.lockedVarsPoint[numOfTransaction][index2]);
                }
                catch
                {
                }
                this.VarsDP[index1].NumOfLocks = this.VarsDP[index1].NumOfLocks + 1;
                try
                {
                    this.objGraphics.DrawString(this.VarsDP[index1].NumOfLocks.ToString(), this.f, this.b, (PointF)this.numOfLocksPoint[index1]);
                }
                catch
                {
                }
                this.TXtable[numOfTransaction].LockedVars[index2].LockType = "S";
                try
                {
                    // The shared fields f and b are replaced by Arial 10 and blue here, so every
                    // later drawing that uses f and b uses these.
                    this.f = new Font("Arial", 10f);
                    this.b = (Brush)new SolidBrush(Color.Blue);
                    int index3 = 0;
                    for (; index3 < this.NOV && this.VarsDP[index3].var1 != var; ++index3)
                    {
                    }
                    this.objGraphics.DrawString("S", this.f, this.b, (PointF)this.lockTypePoint[index3]);
                }
                catch
                {
                }
            }
            else if (LockType == "X")
            {
                try
                {
                    this.objGraphics.DrawString(this.TXtable[numOfTransaction].LockedVars[index2].LockType.ToString(), this.f, this.bWhite, (PointF)this.lockedVarsPoint[numOfTransaction][index2]);
                }
                catch
                {
                }
                this.TXtable[numOfTransaction].LockedVars[index2].LockType = "X";
                // An X lock sets the count to 1 only when it was 0. When the count is already
                // nonzero, it is left as it is.
                if (this.VarsDP[index1].NumOfLocks == 0)
                {
                    try
                    {
                        this.objGraphics.DrawString(this.VarsDP[index1].NumOfLocks.ToString(), this.f, this.bWhite, (PointF)this.numOfLocksPoint[index1]);
                    }
                    catch
                    {
                    }
                    this.VarsDP[index1].NumOfLocks = 1;
                    try
                    {
                        this.objGraphics.DrawString(this.VarsDP[index1].NumOfLocks.ToString(), this.f, this.b, (PointF)this.numOfLocksPoint[index1]);
                    }
                    catch
                    {
                    }
                }
                try
                {
                    // A local font and brush are used here, so f and b are not changed in the X
                    // branch.
                    Font font = new Font("Arial", 10f);
                    Brush brush = (Brush)new SolidBrush(Color.Blue);
                    int index3 = 0;
                    for (; index3 < this.NOV && this.VarsDP[index3].var1 != var; ++index3)
                    {
                    }
                    this.objGraphics.DrawString("X", font, brush, (PointF)this.lockTypePoint[index3]);
                }
                catch
                {
                }
            }
            if (!this.TXtable[numOfTransaction].WaitStatus)
                return;
            this.TXtable[numOfTransaction].WaitStatus = false;
        }

        /// <summary>
        /// Finds the smallest timestamp among transactions that hold any lock on var and stores
        /// that transaction's index in smallestHolding.
        /// </summary>
        private int GetSmallestTXholdingLock(string var)
        {
            this.smallestHolding = -1;
            int num = 1000;
            int index1 = 0;
            // The variable's index is taken from TXtable[0] and used for every transaction, so all
            // LockedVars lists must list variables in the same order.
            for (; index1 < this.NOV && this.TXtable[0].LockedVars[index1].Var != var; ++index1)
            {
            }
            int index2 = 0;
            while (index2 < this.NOT)
            {
                // The comparison is strict, so on equal timestamps the lower index wins.
                // Timestamps of 1000 or more are never picked.
                if (this.TXtable[index2].LockedVars[index1].LockType != "" && this.timeStamp[index2] < num)
                {
                    num = this.timeStamp[index2];
                    this.smallestHolding = index2;
                }
                ++index2;
            }
            // The method returns the timestamp, not the index. With timestamps [5,2,2] and all
            // three holding, it returns 2 and smallestHolding becomes 1.
            if (num < 1000)
                return num;
            return -1;
        }

        /// <summary>
        /// Counts the transactions whose LockedBy entry for var is 2, meaning they wait for X.
        /// </summary>
        private int GetNumOfWaitingX(string var)
        {
            int index1 = 0;
            for (; index1 < this.NOV && this.VarsDP[index1].var1 != var; ++index1)
            {
            }
            int index2 = 0;
            int num = 0;
            while (index2 < this.NOT)
            {
                if (this.VarsDP[index1].LockedBy[index2] == 2)
                    ++num;
                ++index2;
            }
            return num;
        }

        /// <summary>
        /// Counts the transactions whose LockedBy entry for var is 0, meaning they wait for S.
        /// </summary>
        private int GetNumOfWaitingS(string var)
        {
            int index1 = 0;
            for (; index1 < this.NOV && this.VarsDP[index1].var1 != var; ++index1)
            {
            }
            int index2 = 0;
            int num = 0;
            while (index2 < this.NOT)
            {
                if (this.VarsDP[index1].LockedBy[index2] == 0)
                    ++num;
                ++index2;
            }
            return num;
        }

        /// <summary>
        /// Returns the index of the X waiter with the smallest timestamp; on equal timestamps the
        /// lower index wins. -1 when none waits for X.
        /// </summary>
        private int GetSmallestWaitingX(string var)
        {
            int index1 = 0;
            for (; index1 < this.NOV && this.VarsDP[index1].var1 != var; ++index1)
            {
            }
            // index2 set to -1 means no waiter has been found yet, so the first X waiter is taken
            // without comparison. There is no 1000 cap here, unlike in GetSmallestWaiting.
            int index2 = -1;
            for (int index3 = 0; index3 < this.NOT; ++index3)
                if (this.VarsDP[index1].LockedBy[index3] == 2 && (index2 == -1 || this.timeStamp[index3] < this.timeStamp[index2]))
                    index2 = index3;
            return index2;
        }

        /// <summary>
        /// Returns the index of the waiter with the smallest timestamp, whether it waits for S or
        /// X, or -1 if there is none. With T0 holding, T1 waiting for X at 4 and T2 waiting for S
        /// at 2, it returns 2.
        /// </summary>
        private int GetSmallestWaiting(string var)
        {
            int index1 = 0;
            for (; index1 < this.NOV && this.VarsDP[index1].var1 != var; ++index1)
            {
            }
            int num1 = 1000;
            int num2 = 1000;
            int index2 = 0;
            while (index2 < this.NOT)
            {
                if (this.VarsDP[index1].LockedBy[index2] == 2 || this.VarsDP[index1].LockedBy[index2] == 0)
                {
                    if (this.timeStamp[index2] < num1)
                    {
                        num1 = this.timeStamp[index2];
                        num2 = index2;
                    }
                }
                ++index2;
            }
            // num2 stays at 1000 only when no waiter has a timestamp below 1000.
            if (num2 == 1000)
                return -1;
            return num2;
        }

        /// <summary>
        /// Releases var held by numOfTransaction, updates the count and the drawn cells, and then
        /// passes the lock to waiters.
        /// </summary>
        private void UnLockVarDP(string var, string LockType, int numOfTransaction)
        {
            int index1 = 0;
            for (; index1 < this.NOV && this.TXtable[numOfTransaction].LockedVars[index1].Var != var; ++index1)
            {
            }
            try
            {
                // Both letters are painted over because the letter currently drawn is not checked.
                this.objGraphics.DrawString("X", this.f, this.bWhite, (PointF)this.lockedVarsPoint[numOfTransaction][index1]);
                this.objGraphics.DrawString("S", this.f, this.bWhite, (PointF)this.lockedVarsPoint[numOfTransaction][index1]);
            }
            catch
            {
            }
            this.TXtable[numOfTransaction].LockedVars[index1].LockType = "";
            int index2 = 0;
            for (; index2 < this.NOV && this.VarsDP[index2].var1 != var; ++index2)
            {
            }
            try
            {
                this.objGraphics.DrawString(this.VarsDP[index2].NumOfLocks.ToString(), this.f, this.bWhite, (PointF)this.numOfLocksPoint[index2]);
                this.objGraphics.DrawString(LockType.ToString(), this.f, this.bWhite, (PointF)this.lockedVarsPoint[numOfTransaction][index1]);
            }
            catch
            {
            }
            // The count drops by one; one remaining sharer leaves a count of 1, which the upgrade
            // check below relies on.
            this.VarsDP[index2].NumOfLocks = this.VarsDP[index2].NumOfLocks - 1;
            try
            {
                this.objGraphics.DrawString(this.VarsDP[index2].NumOfLocks.ToString(), this.f, this.b, (PointF)this.numOfLocksPoint[index2]);
            }
            catch
            {
            }
            // A LockedBy value of -1 removes the releaser from both the holders and the waiters.
            this.VarsDP[index2].LockedBy[numOfTransaction] = -1;
            // For lock types other than X and S, the method returns without handing the lock to
            // anyone.
            if (!(LockType == "X" | LockType == "S"))
                return;
            if (LockType == "X")
            {
                this.VarsDP[index2].LockType = "";
            }
            else if (LockType == "S")
            {
                // When the last sharer leaves, the variable's type is cleared. While sharers
                // remain, its cell shows S again.
                if (this.VarsDP[index2].NumOfLocks == 0)
                {
                    try
                    {
                        this.objGraphics.DrawString(this.VarsDP[index2].NumOfLocks.ToString(), this.f, this.bWhite, (PointF)this.numOfLocksPoint[index2]);
                        this.objGraphics.DrawString(LockType.ToString(), this.f, this.bWhite, (PointF)this.lockedVarsPoint[numOfTransaction][index1]);
                    }
                    catch
                    {
                    }
                    this.VarsDP[index2].LockType = "";
                }
                else
                {
                    try
                    {
                        int index3 = 0;
                        for (; index3 < this.NOV && this.VarsDP[index3].var1 != var; ++index3)
                        {
                        }
                        this.objGraphics.DrawString("S", this.f, this.b, (PointF)this.lockTypePoint[index3]);
                    }
                    catch
                    {
                    }
                }
            }
            // Hand-off happens only when at least one S or X waiter exists.
            int num1 = this.GetNumOfWaitingS(var) + this.GetNumOfWaitingX(var);
            if (num1 <= 0)
                return;
            // The smallest-timestamp waiter of either kind decides the branch. Its cell is found
            // with index1, the releaser's LockedVars index.
            int smallestWaiting = this.GetSmallestWaiting(var);
            try
            {
                this.objGraphics.DrawString("X", this.f, this.bWhite, (PointF)this.lockedVarsPoint[smallestWaiting][index1]);
                this.objGraphics.DrawString("S", this.f, this.bWhite, (PointF)this.lockedVarsPoint[smallestWaiting][index1]);
            }
            catch
            {
            }
            if (this.VarsDP[index2].LockedBy[smallestWaiting] == 2)
            {
                int waitingVarIndex = 0;
                for (; waitingVarIndex < this.NOV && this.TXtable[smallestWaiting].LockedVars[waitingVarIndex].Var != var; ++waitingVarIndex)
                {
                }
                // With no holders left, the X waiter gets the full lock through LockVarDP, which
                // sets the count to 1 and clears its wait.
                if (this.VarsDP[index2].NumOfLocks == 0)
                {
                    try
                    {
                        this.objGraphics.DrawString(this.VarsDP[index2].NumOfLocks.ToString(), this.f, this.bWhite, (PointF)this.numOfLocksPoint[index2]);
                    }
                    catch
                    {
                    }
                    this.LockVarDP(var, "X", smallestWaiting);
                    try
                    {
                        this.f = new Font("Arial", 10f);
                        this.b = (Brush)new SolidBrush(Color.Blue);
                        int index3 = 0;
                        for (; index3 < this.NOV && this.VarsDP[index3].var1 != var; ++index3)
                        {
                        }
                        this.objGraphics.DrawString("X", this.f, this.b, (PointF)this.lockTypePoint[index3]);
                        int index4 = 0;
                        for (; index4 < this.NOV && this.TXtable[smallestWaiting].LockedVars[index4].Var != var; ++index4)
                        {
                        }
                        this.objGraphics.DrawString("X", this.f, this.b, (PointF)this.lockedVarsPoint[smallestWaiting][index4]);
                    }
                    catch
                    {
                    }
                    this.VarsDP[index2].LockedBy[smallestWaiting] = 1;
                    return;
                }
                // With holders left, an X waiter is served only if it is the single remaining
                // holder and holds S. For example, T1 and T2 share, T2 waits for X, and T1
                // unlocks. Otherwise the waiter stays queued.
                if (this.VarsDP[index2].NumOfLocks != 1 || !(this.TXtable[smallestWaiting].LockedVars[waitingVarIndex].LockType == "S"))
                    return;
                this.UpgradeLock(smallestWaiting, var);
                try
                {
                    // The graphics object, background brush, font and brush are created again from
                    // executeMemoryBitmap and processPage before S is painted over with X.
                    this.objGraphics = Graphics.FromImage((Image)this.executeMemoryBitmap);
                    this.bWhite = (Brush)new SolidBrush(this.processPage.BackColor);
                    this.f = new Font("Arial", 10f);
                    this.b = (Brush)new SolidBrush(Color.Blue);
                    int index3 = 0;
                    for (; index3 < this.NOV && this.VarsDP[index3].var1 != var; ++index3)
                    {
                    }
                    this.objGraphics.DrawString("S", this.f, this.bWhite, (PointF)this.lockTypePoint[index3]);
                    this.objGraphics.DrawString("X", this.f, this.b, (PointF)this.lockTypePoint[index3]);
                    int index4 = 0;
                    for (; index4 < this.NOV && this.TXtable[smallestWaiting].LockedVars[index4].Var != var; ++index4)
                    {
                    }
                    this.objGraphics.DrawString("X", this.f, this.b, (PointF)this.lockedVarsPoint[smallestWaiting][index4]);
                }
                catch
                {
                }
            }
            else
            {
                // When the smallest waiter wants S, every S waiter gets S at once. With T1 (S,
                // timestamp 3), T2 (X, timestamp 5) and T3 (S, timestamp 7), T1 and T3 both lock
                // and T2 keeps waiting.
                if (this.VarsDP[index2].LockedBy[smallestWaiting] != 0)
                    return;
                for (int index3 = 0; index3 < this.NOT; ++index3)
                {
                    if (this.VarsDP[index2].LockedBy[index3] == 0)
                    {
                        this.LockVarDP(var, "S", index3);
                        try
                        {
                            this.f = new Font("Arial", 10f);
                            this.b = (Brush)new SolidBrush(Color.Blue);
                            int index4 = 0;
                            for (; index4 < this.NOV && this.VarsDP[index4].var1 != var; ++index4)
                            {
                            }
                            this.objGraphics.DrawString("S", this.f, this.b, (PointF)this.lockTypePoint[index4]);
                            int index5 = 0;
                            for (; index5 < this.NOV && this.TXtable[index3].LockedVars[index5].Var != var; ++index5)
                            {
                            }
                            this.objGraphics.DrawString("S", this.f, this.b, (PointF)this.lockedVarsPoint[index3][index5]);
                        }
                        catch
                        {
                        }
                        this.VarsDP[index2].LockedBy[index3] = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the current action, then an ABORT row in the same column, then adds a starred
        /// name to the header. It consumes two action positions and adds two rows in total.
        /// </summary>
        private void AddAbortAction()
        {
            this.AddAction(this.linesOfActions2[this.lastTransaction][this.actPosOfLinesOfActions1[this.lastTransaction]].action);
            ++this.actPosOfLinesOfActions1[this.lastTransaction];
            ++this.actualScheduleLine;
            for (int index = 0; index < this.collumn[this.lastTransaction]; ++index)
                this.richTextBox2[0].AppendText("\t\t\t");
            this.richTextBox2[0].AppendText("ABORT");
            for (int index = this.collumn[this.lastTransaction] + 1; index < this.actualMaxCollumn + 1; ++index)
                this.richTextBox2[0].AppendText("\t\t\t");
            this.richTextBox2[0].AppendText("\n");
            this.TXnames[0].AppendText("T" + this.lastTransaction);
            // The number of stars is TimesAborted+1, so transaction 2 with TimesAborted 1 gets
            // "T2**" followed by three tabs.
            for (int index = 0; index < this.TimesAborted[this.lastTransaction] + 1; ++index)
                this.TXnames[0].AppendText("*");
            this.TXnames[0].AppendText("\t\t\t");
            // This second advance moves past the action after the one written, without writing it.
            ++this.actPosOfLinesOfActions1[this.lastTransaction];
            ++this.finalNumOfRows;
        }

        /// <summary>
        /// Records that transaction TX waits for var: 0 for S and 2 for X, and marks the
        /// transaction as waiting.
        /// </summary>
        private void PutIntoQueu(int TX, string var, string lockType)
        {
            int index1 = 0;
            for (; index1 < this.NOV && this.VarsDP[index1].var1 != var; ++index1)
            {
            }
            // The loop stops at TX only when 0 ≤ TX < NOT. Otherwise index2 ends at NOT and the
            // method returns without changes, as it also does for lock types other than S and X.
            int index2 = 0;
            while (index2 < this.NOT && index2 != TX)
                ++index2;
            if (index2 != TX)
                return;
            if (lockType == "S")
            {
                this.VarsDP[index1].LockedBy[index2] = 0;
                this.TXtable[index2].WaitStatus = true;
            }
            else
            {
                if (!(lockType == "X"))
                    return;
                this.VarsDP[index1].LockedBy[index2] = 2;
                this.TXtable[index2].WaitStatus = true;
            }
        }

        /// <summary>
        /// Turns the transaction's shared lock on var into X, both in VarsDP and in TXtable.
        /// NumOfLocks and LockedBy are left unchanged, drawing is left to the caller, and the wait
        /// is cleared.
        /// </summary>
        private void UpgradeLock(int numOfTransaction, string var)
        {
            int index1 = 0;
            for (; index1 < this.NOV && this.VarsDP[index1].var1 != var; ++index1)
            {
            }
            this.VarsDP[index1].LockType = "X";
            int index2 = 0;
            for (; index2 < this.NOV && this.TXtable[numOfTransaction].LockedVars[index2].Var != var; ++index2)
            {
            }
            this.TXtable[numOfTransaction].LockedVars[index2].LockType = "X";
            if (!this.TXtable[numOfTransaction].WaitStatus)
                return;
            this.TXtable[numOfTransaction].WaitStatus = false;
        }

        /// <summary>
        /// Writes one row in the column collumn[lastTransaction], padded up to actualMaxCollumn.
        /// With collumn 1 and actualMaxCollumn 3, the row has one tab group before the action and
        /// two after it.
        /// </summary>
        private void AddAction(string action)
        {
            for (int index = 0; index < this.collumn[this.lastTransaction]; ++index)
                this.richTextBox2[0].AppendText("\t\t\t");
            this.richTextBox2[0].AppendText(action);
            for (int index = this.collumn[this.lastTransaction] + 1; index < this.actualMaxCollumn + 1; ++index)
                this.richTextBox2[0].AppendText("\t\t\t");
            this.richTextBox2[0].AppendText("\n");
            ++this.finalNumOfRows;
        }
    }
}
