/*
 * Prepares the transaction-schedule simulator. It reads the transactions typed into the
 * per-transaction text boxes, validates and normalises them, and expands each one into an action
 * list with inserted lock and unlock steps. It then builds the lock tables, creates the simulate
 * buttons and result columns, and steps back by rebuilding and replaying.
 * SimulReadTransactionsClick fills linesOfActions and numOfLines, an AfterReadTransactions method
 * expands them and accumulates strVar, and a ProcessInputDatas method turns strVar into
 * variables1, VarsDP and TXtable. The ProcessInputDatas methods index actPosOfLinesOfActions1 and
 * endOfTransaction, which are allocated only in the AfterReadTransactions methods, so those must
 * have run first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Tsimul
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Resets the simulation state for the lock protocol and adds the two simulate buttons to
        /// the left panel. It also rebuilds the per-variable lock table (VarsDP) and the
        /// per-transaction table (TXtable) from the variable names gathered in strVar. It differs
        /// from ProcessInputDatasForWaitDie only in the Click handler bound to "SIMULATE TILL THE
        /// END".
        /// </summary>
        private void ProcessInputDatasForLockProtocol(System.Object sender, System.EventArgs e)
        {

            // posTX gets three slots per transaction.
            posTX = new int[3 * NOT];

            //buttonSIMULATE
            this.buttonSimulate = new System.Windows.Forms.Button();
            this.buttonSimulate.Name = "buttonS";
            this.buttonSimulate.Size = new System.Drawing.Size(170, 20);
            this.buttonSimulate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // The button sits 150 px right of the left edge of the last transaction column; for
            // example beginX = 10, NOT = 3, tWidth = 100 and tGap = 20 give x = 10 + 200 + 40 +
            // 150 = 400, placed 100 px above beginY.
            this.buttonSimulate.Location = new System.Drawing.Point(beginX + (NOT - 1) * tWidth + (NOT - 1) * tGap + 150, beginY - 100);
            this.buttonSimulate.Text = "SIMULATE TILL THE END";
            // This is the only place the lock-protocol setup binds its own full-run handler; the
            // other two setup methods use OnButtonSimulateClick.
            this.buttonSimulate.Click += new System.EventHandler(this.OnButtonSimulateLockProtocolClick);

            this.buttonSimulate.Enabled = true;

            this.splitContainer1.Panel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.buttonSimulate });

            //button "Simulate Step by Step"
            this.buttonSimulate1 = new System.Windows.Forms.Button();
            // The step-by-step button starts hidden and sits 30 px below the full-run button
            // (beginY - 70 against beginY - 100).
            this.buttonSimulate1.Visible = false;
            this.buttonSimulate1.Name = "buttonS1";
            this.buttonSimulate1.Size = new System.Drawing.Size(170, 20);
            this.buttonSimulate1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSimulate1.Location = new System.Drawing.Point(beginX + (NOT - 1) * tWidth + (NOT - 1) * tGap + 150, beginY - 70);
            this.buttonSimulate1.Text = "STEP BY STEP (Ctrl+S)";
            this.buttonSimulate1.Click += new System.EventHandler(this.OnButtonSimulateStepByStepClick);

            this.splitContainer1.Panel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.buttonSimulate1 });

            int i, j, k;

            // Every transaction's read cursor goes back to the first action and is marked
            // unfinished; both arrays must already hold NOT entries.
            for (i = 0; i < this.NOT; i++)
            {
                this.actPosOfLinesOfActions1[i] = 0;
                this.endOfTransaction[i] = false;
            }

            // strVar holds one space-joined group of names per transaction, so the same variable
            // can appear several times; duplicates are removed before the names become the
            // variable list.
            this.strVar1 = this.DeleteDuplicity(this.strVar);
            // The count argument equals the string length, which is at least the number of pieces,
            // so it never merges trailing names into one element.
            this.variables1 = this.strVar1.Split(this.delemeter, this.strVar1.Length);
            // From here on NOV is the number of distinct variables across all transactions, not
            // the count for a single transaction.
            this.NOV = this.variables1.Length;
            this.VarsDP = new VarDP[this.NOV];
            for (i = 0; i < this.NOV; i++)
            {
                this.VarsDP[i].var1 = this.variables1[i];
                this.VarsDP[i].LockType = "";
                this.VarsDP[i].NumOfLocks = 0;
                // LockedBy has one slot per transaction, and -1 marks a slot with no holder; every
                // variable starts unlocked with NumOfLocks = 0 and an empty lock type.
                this.VarsDP[i].LockedBy = new int[this.NOT];
                for (j = 0; j < this.NOT; j++)
                    this.VarsDP[i].LockedBy[j] = -1;
            }

            // Each transaction gets an entry numbered by its index, not waiting, with one
            // LockedVars entry per distinct variable in the same order as variables1, so index k
            // refers to the same variable in VarsDP and in LockedVars.
            this.TXtable = new TX[this.NOT];
            for (j = 0; j < this.NOT; j++)
            {
                this.TXtable[j].TXnumber = j;
                this.TXtable[j].WaitStatus = false;
                this.TXtable[j].LockedVars = new LockedVar[this.NOV];
                for (k = 0; k < this.NOV; k++)
                {
                    this.TXtable[j].LockedVars[k].LockType = "";
                    this.TXtable[j].LockedVars[k].Var = this.variables1[k];
                }
            }

            // Transaction j starts in display position j; this identity mapping is what later
            // reordering works from.
            this.actualPosOfTX = new int[this.NOT];
            for (j = 0; j < this.NOT; j++)
                this.actualPosOfTX[j] = j;

            // The Simulate menu item is disabled once the buttons exist, so this setup cannot be
            // run again on the same panel.
            this.menuSimulSimulate.Enabled = false;
        }

        /// <summary>
        /// Same reset and button setup as ProcessInputDatasForLockProtocol, but "SIMULATE TILL THE
        /// END" is bound to OnButtonSimulateClick.
        /// </summary>
        private void ProcessInputDatasForWaitDie(System.Object sender, System.EventArgs e)
        {
            this.posTX = new int[3 * NOT];

            //buttonSIMULATE
            this.buttonSimulate = new System.Windows.Forms.Button();
            this.buttonSimulate.Name = "buttonS";
            this.buttonSimulate.Size = new System.Drawing.Size(170, 20);
            this.buttonSimulate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSimulate.Location = new System.Drawing.Point(beginX + (NOT - 1) * tWidth + (NOT - 1) * tGap + 150, beginY - 100);
            this.buttonSimulate.Text = "SIMULATE TILL THE END";
            // Wait-Die uses the general full-run handler rather than the lock-protocol one.
            this.buttonSimulate.Click += new System.EventHandler(this.OnButtonSimulateClick);

            this.buttonSimulate.Enabled = true;

            this.splitContainer1.Panel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.buttonSimulate });

            //button "Simulate Step by Step"
            this.buttonSimulate1 = new System.Windows.Forms.Button();
            this.buttonSimulate1.Visible = false;
            this.buttonSimulate1.Name = "buttonS1";
            this.buttonSimulate1.Size = new System.Drawing.Size(170, 20);
            this.buttonSimulate1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSimulate1.Location = new System.Drawing.Point(beginX + (NOT - 1) * tWidth + (NOT - 1) * tGap + 150, beginY - 70);
            this.buttonSimulate1.Text = "STEP BY STEP (Ctrl+S)";
            this.buttonSimulate1.Click += new System.EventHandler(this.OnButtonSimulateStepByStepClick);

            this.splitContainer1.Panel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.buttonSimulate1 });

            int i, j, k;

            for (i = 0; i < this.NOT; i++)
            {
                this.actPosOfLinesOfActions1[i] = 0;
                this.endOfTransaction[i] = false;
            }

            // The variable list is rebuilt from strVar exactly as in the lock-protocol setup, so
            // both protocols share the same indexing of VarsDP.
            this.strVar1 = this.DeleteDuplicity(this.strVar);
            this.variables1 = this.strVar1.Split(this.delemeter, this.strVar1.Length);
            this.NOV = this.variables1.Length;
            this.VarsDP = new VarDP[this.NOV];
            for (i = 0; i < this.NOV; i++)
            {
                this.VarsDP[i].var1 = this.variables1[i];
                this.VarsDP[i].LockType = "";
                this.VarsDP[i].NumOfLocks = 0;
                this.VarsDP[i].LockedBy = new int[this.NOT];
                for (j = 0; j < this.NOT; j++)
                    this.VarsDP[i].LockedBy[j] = -1;
            }

            this.TXtable = new TX[this.NOT];
            for (j = 0; j < this.NOT; j++)
            {
                this.TXtable[j].TXnumber = j;
                this.TXtable[j].WaitStatus = false;
                this.TXtable[j].LockedVars = new LockedVar[this.NOV];
                for (k = 0; k < this.NOV; k++)
                {
                    this.TXtable[j].LockedVars[k].LockType = "";
                    this.TXtable[j].LockedVars[k].Var = this.variables1[k];
                }
            }

            this.actualPosOfTX = new int[this.NOT];
            for (j = 0; j < this.NOT; j++)
                this.actualPosOfTX[j] = j;

            this.menuSimulSimulate.Enabled = false;
        }

        /// <summary>
        /// Runs the same reset and button setup as ProcessInputDatasForWaitDie, with the full-run
        /// button bound to OnButtonSimulateClick, for schedules entered by hand rather than
        /// imported.
        /// </summary>
        private void ProcessWhenDatasNotImported(System.Object sender, System.EventArgs e)
        {
            this.posTX = new int[3 * NOT];

            //buttonSIMULATE
            this.buttonSimulate = new System.Windows.Forms.Button();
            this.buttonSimulate.Name = "buttonS";
            this.buttonSimulate.Size = new System.Drawing.Size(170, 20);
            this.buttonSimulate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSimulate.Location = new System.Drawing.Point(beginX + (NOT - 1) * tWidth + (NOT - 1) * tGap + 150, beginY - 100);
            this.buttonSimulate.Text = "SIMULATE TILL THE END";
            this.buttonSimulate.Click += new System.EventHandler(this.OnButtonSimulateClick);

            this.buttonSimulate.Enabled = true;

            this.splitContainer1.Panel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.buttonSimulate });

            //button "Simulate Step by Step"
            this.buttonSimulate1 = new System.Windows.Forms.Button();
            this.buttonSimulate1.Visible = false;
            this.buttonSimulate1.Name = "buttonS1";
            this.buttonSimulate1.Size = new System.Drawing.Size(170, 20);
            this.buttonSimulate1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSimulate1.Location = new System.Drawing.Point(beginX + (NOT - 1) * tWidth + (NOT - 1) * tGap + 150, beginY - 70);
            this.buttonSimulate1.Text = "STEP BY STEP (Ctrl+S)";
            this.buttonSimulate1.Click += new System.EventHandler(this.OnButtonSimulateStepByStepClick);

            this.splitContainer1.Panel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.buttonSimulate1 });

            int i, j, k;

            for (i = 0; i < this.NOT; i++)
            {
                this.actPosOfLinesOfActions1[i] = 0;
                this.endOfTransaction[i] = false;
            }

            // strVar must already have been filled by an AfterReadTransactions method, otherwise
            // the variable list is built from an empty or stale string.
            this.strVar1 = this.DeleteDuplicity(this.strVar);
            this.variables1 = this.strVar1.Split(this.delemeter, this.strVar1.Length);
            this.NOV = this.variables1.Length;
            this.VarsDP = new VarDP[this.NOV];
            for (i = 0; i < this.NOV; i++)
            {
                this.VarsDP[i].var1 = this.variables1[i];
                this.VarsDP[i].LockType = "";
                this.VarsDP[i].NumOfLocks = 0;
                this.VarsDP[i].LockedBy = new int[this.NOT];
                for (j = 0; j < this.NOT; j++)
                    this.VarsDP[i].LockedBy[j] = -1;
            }

            this.TXtable = new TX[this.NOT];
            for (j = 0; j < this.NOT; j++)
            {
                this.TXtable[j].TXnumber = j;
                this.TXtable[j].WaitStatus = false;
                this.TXtable[j].LockedVars = new LockedVar[this.NOV];
                for (k = 0; k < this.NOV; k++)
                {
                    this.TXtable[j].LockedVars[k].LockType = "";
                    this.TXtable[j].LockedVars[k].Var = this.variables1[k];
                }
            }

            this.actualPosOfTX = new int[this.NOT];
            for (j = 0; j < this.NOT; j++)
                this.actualPosOfTX[j] = j;

            this.menuSimulSimulate.Enabled = false;
        }

        /// <summary>
        /// Reads the typed transactions, one text box per transaction. Each line is normalised into
        /// linesOfActions, and the schedule is checked with IsImportedTransactionsFileOK. On
        /// success it locks the editors and adds the protocol radio buttons. On an empty
        /// transaction or a failed check it shows an error, resets through SimulNewClick and
        /// returns early.
        /// </summary>
        private void SimulReadTransactionsClick(System.Object sender, System.EventArgs e)
        {

            // The panel is cleared and the pages re-initialised before the per-transaction arrays
            // are allocated again for NOT transactions.
            this.PaintPanelClear();
            this.InitPages();
            this.varsOfTransaction = new string[this.NOT][];
            this.linesOfActions = new string[this.NOT][];
            this.numOfLines = new int[this.NOT];
            // TXtable and VarsDP are only allocated here with the current NOV; the
            // ProcessInputDatas methods replace them once the distinct variables are known.
            this.TXtable = new TX[this.NOT];
            this.VarsDP = new VarDP[this.NOV];

            int i, j, l;
            string chStr, str2;

            for (i = 0; i < this.NOT; i++)
            {
                str2 = "";
                // A transaction containing only whitespace aborts the whole read, because every
                // column must have at least one action.
                if (this.richTextBox[i].Text.Trim() == "")
                {
                    System.Windows.Forms.MessageBox.Show("Invalid schedule. Empty transaction found.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    this.SimulNewClick(sender, e);
                    return;
                }
                // Trailing empty lines are stripped and written back to the box, so Lines.Length
                // below counts only lines up to the last non-empty one.
                str2 = this.DeleteEmptyLinesAtTheEnd(this.richTextBox[i]);
                this.richTextBox[i].Text = str2;
                this.numOfLines[i] = this.richTextBox[i].Lines.Length;
                this.linesOfActions[i] = new string[this.numOfLines[i]];
                for (j = 0; j < this.numOfLines[i]; j++)
                {
                    // Each action is trimmed, upper-cased and stripped of every space, so " r ( a
                    // ) " becomes "R(A)"; the expansion code later relies on the first character
                    // being the operation letter.
                    chStr = this.richTextBox[i].Lines[j].Trim().ToUpper();
                    this.linesOfActions[i][j] = chStr.Replace(" ", "");
                }
            }

            // fileNumOfLines becomes the length of the longest transaction; with 4, 6 and 5 lines
            // it ends as 6.
            this.fileNumOfLines = this.numOfLines[0];
            for (l = 1; l < this.NOT; l++)
            {
                if (this.numOfLines[l] > this.fileNumOfLines)
                    this.fileNumOfLines = this.numOfLines[l];
            }

            // Validation runs after all lines are normalised, so it sees the upper-case,
            // space-free form.
            if (this.IsImportedTransactionsFileOK(sender, e))
                System.Windows.Forms.MessageBox.Show("Transactions read.");
            else
            {
                System.Windows.Forms.MessageBox.Show("Invalid transactions.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                this.SimulNewClick(sender, e);
                return;
            }

            // The source boxes become read-only input once accepted; a new schedule goes through
            // SimulNewClick.
            for (i = 0; i < this.NOT; i++)
                this.richTextBox[i].Enabled = false;

            this.radioButtonWaitDie.AutoSize = true;
            // Both radio buttons sit 200 px to the right of the right edge of the last column, in
            // the same rows as the simulate buttons (beginY - 100 and beginY - 70).
            this.radioButtonWaitDie.Location = new System.Drawing.Point(beginX + NOT * tWidth + NOT * tGap + 200, beginY - 100);
            this.radioButtonWaitDie.Name = "radioButtonWaitDie";
            this.radioButtonWaitDie.Size = new System.Drawing.Size(254, 17);
            this.radioButtonWaitDie.TabIndex = 0;
            this.radioButtonWaitDie.TabStop = true;
            this.radioButtonWaitDie.Text = "Wait-Die Protocol";
            this.radioButtonWaitDie.UseVisualStyleBackColor = true;
            // Wait-Die is the default choice. Both buttons are added to the same panel, so
            // WinForms keeps only one of them checked.
            this.radioButtonWaitDie.Checked = true;

            this.radioButtonLockProtocol.AutoSize = true;
            this.radioButtonLockProtocol.Location = new System.Drawing.Point(beginX + NOT * tWidth + NOT * tGap + 200, beginY - 70);
            this.radioButtonLockProtocol.Name = "radioButtonLockProtocol";
            this.radioButtonLockProtocol.Size = new System.Drawing.Size(254, 17);
            this.radioButtonLockProtocol.TabIndex = 0;
            this.radioButtonLockProtocol.TabStop = true;
            this.radioButtonLockProtocol.Text = "Lock Protocol";
            this.radioButtonLockProtocol.UseVisualStyleBackColor = true;

            this.splitContainer1.Panel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.radioButtonWaitDie, this.radioButtonLockProtocol });
            // When the 2PL creation tool button is checked, the lock protocol is preselected
            // instead, which unchecks Wait-Die.
            if (this.toolButtonCreate2PL.Checked)
                this.radioButtonLockProtocol.Checked = true;

            // imported = false records that this schedule came from the editors, not from an
            // imported file.
            this.imported = false;
            // All simulation menu items are hidden or disabled first, then only New and Simulate
            // are re-enabled.
            this.HideAllInMenuSimul();
            this.menuSimulNew.Enabled = true;
            this.menuSimulSimulate.Enabled = true;
        }

        /// <summary>
        /// Expands each transaction into a lock-protocol action list. Every accessed variable gets
        /// an X lock before its first use, and UNLOCK actions for all of that transaction's
        /// variables are added at the end. The method shows each list in a read-only column, copies
        /// it into linesOfActions2 and adds a result box with UP and DOWN buttons per column. It
        /// also appends each transaction's variable names to strVar for the ProcessInputDatas step.
        /// </summary>
        private void AfterReadTransactionsLockProtocol()
        {

            // Resets per-run state: columns map one to one to transactions, no abort counts, and
            // lastTransaction = -1 for none yet.
            this.usedDP = true;

            this.actPosOfLinesOfActions1 = new int[this.NOT];

            this.linesOfActions2 = new Action[this.NOT][];
            this.endOfTransaction = new bool[this.NOT];

            this.strVar = "";

            this.collumn = new int[this.NOT];
            int i, j, k, m, n, o, q, r, t, u;
            for (j = 0; j < this.NOT; j++)
                this.collumn[j] = j;

            this.actualMaxCollumn = this.NOT - 1;

            this.TimesAborted = new int[this.NOT];
            for (j = 0; j < this.NOT; j++)
                this.TimesAborted[j] = 0;

            this.lastTransaction = -1;

            this.richTextBox1 = new System.Windows.Forms.RichTextBox[this.NOT];
            string varr, varr2;
            for (i = 0; i < this.NOT; i++)
            {
                this.richTextBox[i].Visible = false;
                this.actPosOfLinesOfActions1[i] = 0;
                // NOV and VarsDP are rebuilt for each transaction, so the lock state below is per
                // transaction and a lock taken by an earlier transaction does not affect this
                // expansion. Names come from variables1 in order, using the count that
                // GetNumOfVars returns for transaction i.
                this.NOV = this.GetNumOfVars(i);
                this.VarsDP = new VarDP[this.NOV];
                for (j = 0; j < this.NOV; j++)
                {
                    this.VarsDP[j].var1 = this.variables1[j];
                    this.VarsDP[j].LockType = "";
                    this.VarsDP[j].NumOfLocks = 0;
                    this.VarsDP[j].LockedBy = new int[this.NOT];
                    for (k = 0; k < this.NOT; k++)
                        this.VarsDP[j].LockedBy[k] = -1;
                }
                // The expanded list has room for three entries per original line, and
                // actPosOfLinesOfActions1[i] serves as its write cursor.
                this.linesOfActions1 = new string[this.NOT][];
                this.linesOfActions1[i] = new string[this.numOfLines[i] * 3];
                for (m = 0; m < this.numOfLines[i]; m++)
                {
                    // The empty loop only advances n to the index in VarsDP whose name matches the
                    // action's variable.
                    varr = this.GetVar(this.linesOfActions[i][m]);
                    for (n = 0; n < this.NOV && varr != this.VarsDP[n].var1; n++)
                    {
                    }
                    // A write to a variable with no lock yet gets "X(var)" inserted before it and
                    // marks the variable as locked once.
                    if (this.linesOfActions[i][m].Substring(0, 1) == "W" && varr == this.VarsDP[n].var1 && this.VarsDP[n].NumOfLocks == 0)
                    {
                        this.VarsDP[n].LockType = "X";
                        this.VarsDP[n].NumOfLocks = 1;
                        this.linesOfActions1[i][this.actPosOfLinesOfActions1[i]] = "X(" + varr + ")";
                        this.actPosOfLinesOfActions1[i] += 1;
                    }
                    // Any other action not starting with X or U also gets an X lock if the
                    // variable is still unlocked. For R(A), W(A), R(B) the result is X(A), R(A),
                    // W(A), X(B), R(B), because W(A) already finds A locked.
                    if (this.linesOfActions[i][m].Substring(0, 1) != "X" && this.linesOfActions[i][m].Substring(0, 1) != "U" && varr == this.VarsDP[n].var1 && this.VarsDP[n].NumOfLocks == 0)
                    {
                        this.VarsDP[n].LockType = "X";
                        this.VarsDP[n].NumOfLocks = 1;
                        this.linesOfActions1[i][this.actPosOfLinesOfActions1[i]] = "X(" + varr + ")";
                        this.actPosOfLinesOfActions1[i] += 1;
                    }
                    // An explicit X line in the input only records the lock; the line itself is
                    // copied below, so no extra lock is inserted.
                    if (this.linesOfActions[i][m].Substring(0, 1) == "X" && varr == this.VarsDP[n].var1)
                    {
                        this.VarsDP[n].LockType = "X";
                        this.VarsDP[n].NumOfLocks = 1;
                    }
                    // The original action is always copied after any inserted lock, so the lock
                    // precedes the access it protects.
                    this.linesOfActions1[i][this.actPosOfLinesOfActions1[i]] = this.linesOfActions[i][m];
                    this.actPosOfLinesOfActions1[i] += 1;
                }
                // One UNLOCK is appended for each variable of this transaction, in VarsDP order,
                // whether or not it was used by a lock line.
                for (o = 0; o < this.NOV; o++)
                {
                    this.linesOfActions1[i][this.actPosOfLinesOfActions1[i]] = "UNLOCK(" + this.VarsDP[o].var1 + ")";
                    this.actPosOfLinesOfActions1[i] += 1;
                }
                // The cursor is moved back by one so it holds the index of the last entry; the
                // loops below use <= for that reason. In the example above it ends at 6 for seven
                // entries.
                this.actPosOfLinesOfActions1[i] -= 1;
                varr2 = "";
                // Each expanded list is shown in a read-only box at column i, x = beginX + i *
                // (tWidth + tGap), one action per line.
                this.richTextBox1[i] = new System.Windows.Forms.RichTextBox();
                this.richTextBox1[i].Location = new System.Drawing.Point(beginX + (i * tWidth + i * tGap), beginY);
                varr2 = Convert.ToString(i);

                this.richTextBox1[i].Name = "richTextBox1" + varr2;
                this.richTextBox1[i].Size = new System.Drawing.Size(tWidth, tOutDatasHeight);
                this.richTextBox1[i].TabIndex = 50;
                this.richTextBox1[i].Text = "";
                this.richTextBox1[i].Enabled = true;
                this.richTextBox1[i].ReadOnly = true;
                this.richTextBox1[i].Font = this.font;

                for (q = 0; q <= this.actPosOfLinesOfActions1[i]; q++)
                {
                    this.richTextBox1[i].AppendText(this.linesOfActions1[i][q]);
                    this.richTextBox1[i].AppendText("\n");
                }

                this.splitContainer1.Panel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.richTextBox1[i] });

                //vytvoreni druhu pole linesOfActions2   

                r = 0;
                // linesOfActions2[i] gets one Action per expanded entry,
                // actPosOfLinesOfActions1[i] + 1 in all, holding the same action text as
                // linesOfActions1.
                string ch = this.GetVar(this.linesOfActions1[i][0]);
                this.linesOfActions2[i] = new Action[this.actPosOfLinesOfActions1[i] + 1];
                for (t = 0; t <= this.actPosOfLinesOfActions1[i]; t++)
                {
                    this.linesOfActions2[i][t].action = this.linesOfActions1[i][t];
                    if (this.GetVar(this.linesOfActions2[i][t].action) == ch)
                        r += 1;
                    else
                    {
                        r += 1;
                        ch = this.GetVar(this.linesOfActions2[i][t].action);
                    }
                }

                // strVar gathers strOfVars1 for every transaction, space-separated; duplicates are
                // left for DeleteDuplicity in the ProcessInputDatas methods.
                if (this.strVar == "")
                    this.strVar = this.strOfVars1;
                else
                    this.strVar = this.strVar + " " + this.strOfVars1;
            }

            // maxX walks across the columns from beginX; each pass places a result box at maxX and
            // then advances by tWidth + tGap.
            this.maxX = this.beginX;
            for (u = 0; u < this.NOT; u++)
            {
                this.richTextBoxSimulResult[u] = new System.Windows.Forms.RichTextBox();
                this.richTextBoxSimulResult[u].Location = new System.Drawing.Point(this.maxX, this.beginY);
                this.richTextBoxSimulResult[u].Name = "richTextBoxSimul" + Convert.ToString(u);
                // Lock-protocol result boxes are three read-data heights tall, against five for
                // Wait-Die.
                this.richTextBoxSimulResult[u].Size = new System.Drawing.Size(this.tWidth, this.tReadDatasHeight * 3);
                this.richTextBoxSimulResult[u].TabIndex = this.NOT;
                this.richTextBoxSimulResult[u].Text = "";
                this.richTextBoxSimulResult[u].Font = this.fSimulResult;

                this.splitContainer1.Panel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.richTextBoxSimulResult[u] });

                //Create button UP
                this.buttonUP[u] = new System.Windows.Forms.Button();
                this.buttonUP[u].Name = "buttonU" + Convert.ToString(u);
                this.buttonUP[u].Size = new System.Drawing.Size(this.UpDownButtonWidth, 20);
                this.buttonUP[u].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // UP is centred horizontally over the column (maxX + tWidth / 2 -
                // UpDownButtonWidth / 2) at beginY - 100, and DOWN uses the same x at beginY - 70.
                this.buttonUP[u].Location = new System.Drawing.Point(this.maxX + this.tWidth / 2 - this.UpDownButtonWidth / 2, this.beginY - 100);
                this.buttonUP[u].Text = "UP";
                this.buttonUP[u].Click += new System.EventHandler(this.OnButtonUpClick);

                this.buttonUP[u].Enabled = true;

                //Create button DOWN
                this.buttonDOWN[u] = new System.Windows.Forms.Button();
                this.buttonDOWN[u].Name = "buttonD" + Convert.ToString(u);
                this.buttonDOWN[u].Size = new System.Drawing.Size(this.UpDownButtonWidth, 20);
                this.buttonDOWN[u].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.buttonDOWN[u].Location = new System.Drawing.Point(this.maxX + this.tWidth / 2 - this.UpDownButtonWidth / 2, this.beginY - 70);
                this.buttonDOWN[u].Text = "DOWN";
                this.buttonDOWN[u].Click += new System.EventHandler(this.OnButtonDownClick);

                this.buttonDOWN[u].Enabled = true;

                this.maxX = this.maxX + this.tWidth + this.tGap;

                this.splitContainer1.Panel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.buttonUP[u], this.buttonDOWN[u] });
            }

            // Only New and Simulate stay available once the expansion is done.
            this.HideAllInMenuSimul();
            this.menuSimulNew.Enabled = true;
            this.menuSimulSimulate.Enabled = true;
        }

        /// <summary>
        /// Expands each transaction for Wait-Die. Reads get a shared S lock, writes get an
        /// exclusive X lock, and a write after a read upgrades S to X. Otherwise it follows the
        /// same layout, storage and strVar steps as AfterReadTransactionsLockProtocol, except that
        /// the result boxes are taller.
        /// </summary>
        private void AfterReadTransactionsWaiDie()
        {
            this.usedDP = true;

            this.actPosOfLinesOfActions1 = new int[this.NOT];

            this.linesOfActions2 = new Action[this.NOT][];
            this.endOfTransaction = new bool[this.NOT];

            this.strVar = "";

            this.collumn = new int[this.NOT];
            int i, j, k, m, n, o, q, r, t, u;
            for (j = 0; j < this.NOT; j++)
                this.collumn[j] = j;

            this.actualMaxCollumn = this.NOT - 1;

            this.TimesAborted = new int[this.NOT];
            for (j = 0; j < this.NOT; j++)
                this.TimesAborted[j] = 0;

            this.lastTransaction = -1;

            this.richTextBox1 = new System.Windows.Forms.RichTextBox[this.NOT];
            string varr, varr2;
            for (i = 0; i < this.NOT; i++)
            {
                this.richTextBox[i].Visible = false;

                this.actPosOfLinesOfActions1[i] = 0;

                this.NOV = this.GetNumOfVars(i);
                this.VarsDP = new VarDP[this.NOV];
                for (j = 0; j < this.NOV; j++)
                {
                    this.VarsDP[j].var1 = this.variables1[j];
                    this.VarsDP[j].LockType = "";
                    this.VarsDP[j].NumOfLocks = 0;
                    this.VarsDP[j].LockedBy = new int[this.NOT];
                    for (k = 0; k < this.NOT; k++)
                        this.VarsDP[j].LockedBy[k] = -1;
                }

                this.linesOfActions1 = new string[this.NOT][];
                this.linesOfActions1[i] = new string[this.numOfLines[i] * 3];
                for (m = 0; m < this.numOfLines[i]; m++)
                {
                    varr = this.GetVar(this.linesOfActions[i][m]);
                    for (n = 0; n < this.NOV && varr != this.VarsDP[n].var1; n++)
                    {
                    }
                    // A write inserts X(var) both when the variable is unlocked and when it holds
                    // only an S lock, so for R(A), W(A) the list becomes S(A), R(A), X(A), W(A).
                    // An X lock already held inserts nothing.
                    if (this.linesOfActions[i][m].Substring(0, 1) == "W" && varr == this.VarsDP[n].var1)
                    {
                        if ((this.VarsDP[n].NumOfLocks == 0))
                        {
                            this.VarsDP[n].LockType = "X";
                            this.VarsDP[n].NumOfLocks = 1;
                            this.linesOfActions1[i][this.actPosOfLinesOfActions1[i]] = "X(" + varr + ")";
                            this.actPosOfLinesOfActions1[i] += 1;
                        }
                         else if (this.VarsDP[n].LockType == "S")
                        {
                            this.VarsDP[n].LockType = "X";
                            this.VarsDP[n].NumOfLocks = 1;
                            this.linesOfActions1[i][this.actPosOfLinesOfActions1[i]] = "X(" + varr + ")";
                            this.actPosOfLinesOfActions1[i] += 1;
                        }
                    }
                    // Any action not starting with X, S or U on an unlocked variable gets an S
                    // lock. Writes never reach this branch, because the branch above has already
                    // marked the variable locked.
                    if (this.linesOfActions[i][m].Substring(0, 1) != "X" && this.linesOfActions[i][m].Substring(0, 1) != "S" && this.linesOfActions[i][m].Substring(0, 1) != "U" && varr == this.VarsDP[n].var1 && this.VarsDP[n].NumOfLocks == 0)
                    {
                        this.VarsDP[n].LockType = "S";
                        this.VarsDP[n].NumOfLocks = 1;
                        this.linesOfActions1[i][this.actPosOfLinesOfActions1[i]] = "S(" + varr + ")";
                        this.actPosOfLinesOfActions1[i] += 1;
                    }
                    // Explicit X or S lines in the input only update the recorded lock type and
                    // are copied unchanged below.
                    if (this.linesOfActions[i][m].Substring(0, 1) == "X" && varr == this.VarsDP[n].var1)
                    {
                        this.VarsDP[n].LockType = "X";
                        this.VarsDP[n].NumOfLocks = 1;
                    }
                    if (this.linesOfActions[i][m].Substring(0, 1) == "S" && varr == this.VarsDP[n].var1)
                    {
                        this.VarsDP[n].LockType = "S";
                        this.VarsDP[n].NumOfLocks = 1;
                    }
                    this.linesOfActions1[i][this.actPosOfLinesOfActions1[i]] = this.linesOfActions[i][m];
                    this.actPosOfLinesOfActions1[i] += 1;
                }
                // UNLOCK entries for every variable of the transaction close the list. For R(A),
                // W(A), R(B) the full list is S(A), R(A), X(A), W(A), S(B), R(B), UNLOCK(A),
                // UNLOCK(B), and the cursor ends at 7.
                for (o = 0; o < this.NOV; o++)
                {
                    this.linesOfActions1[i][this.actPosOfLinesOfActions1[i]] = "UNLOCK(" + this.VarsDP[o].var1 + ")";
                    this.actPosOfLinesOfActions1[i] += 1;
                }
                this.actPosOfLinesOfActions1[i] -= 1;
                varr2 = "";
                this.richTextBox1[i] = new System.Windows.Forms.RichTextBox();
                this.richTextBox1[i].Location = new System.Drawing.Point(beginX + (i * tWidth + i * tGap), beginY);
                varr2 = Convert.ToString(i);
                this.richTextBox1[i].Name = "richTextBox1" + varr2;
                this.richTextBox1[i].Size = new System.Drawing.Size(tWidth, tOutDatasHeight);
                this.richTextBox1[i].TabIndex = 50;
                this.richTextBox1[i].Text = "";
                this.richTextBox1[i].Enabled = true;
                this.richTextBox1[i].ReadOnly = true;
                this.richTextBox1[i].Font = this.font;

                for (q = 0; q <= this.actPosOfLinesOfActions1[i]; q++)
                {
                    this.richTextBox1[i].AppendText(this.linesOfActions1[i][q]);
                    this.richTextBox1[i].AppendText("\n");
                }

                this.splitContainer1.Panel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.richTextBox1[i] });

                //vytvoreni druhu pole linesOfActions2   

                r = 0;
                string ch = this.GetVar(this.linesOfActions1[i][0]);
                // linesOfActions2[i] mirrors the expanded text, one Action per entry up to the
                // inclusive cursor.
                this.linesOfActions2[i] = new Action[this.actPosOfLinesOfActions1[i] + 1];
                for (t = 0; t <= this.actPosOfLinesOfActions1[i]; t++)
                {
                    this.linesOfActions2[i][t].action = this.linesOfActions1[i][t];
                    if (this.GetVar(this.linesOfActions2[i][t].action) == ch)
                        r += 1;
                    else
                    {
                        r += 1;
                        ch = this.GetVar(this.linesOfActions2[i][t].action);
                    }
                }

                if (this.strVar == "")
                    this.strVar = this.strOfVars1;
                else
                    this.strVar = this.strVar + " " + this.strOfVars1;
            }

            this.maxX = this.beginX;
            for (u = 0; u < this.NOT; u++)
            {
                this.richTextBoxSimulResult[u] = new System.Windows.Forms.RichTextBox();
                this.richTextBoxSimulResult[u].Location = new System.Drawing.Point(this.maxX, this.beginY);
                this.richTextBoxSimulResult[u].Name = "richTextBoxSimul" + Convert.ToString(u);
                // Wait-Die result boxes are five read-data heights tall.
                this.richTextBoxSimulResult[u].Size = new System.Drawing.Size(this.tWidth, this.tReadDatasHeight * 5);
                this.richTextBoxSimulResult[u].TabIndex = this.NOT;
                this.richTextBoxSimulResult[u].Text = "";
                this.richTextBoxSimulResult[u].Font = this.fSimulResult;

                this.splitContainer1.Panel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.richTextBoxSimulResult[u] });

                //Create button UP
                this.buttonUP[u] = new System.Windows.Forms.Button();
                this.buttonUP[u].Name = "buttonU" + Convert.ToString(u);
                this.buttonUP[u].Size = new System.Drawing.Size(this.UpDownButtonWidth, 20);
                this.buttonUP[u].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.buttonUP[u].Location = new System.Drawing.Point(this.maxX + this.tWidth / 2 - this.UpDownButtonWidth / 2, this.beginY - 100);
                this.buttonUP[u].Text = "UP";
                this.buttonUP[u].Click += new System.EventHandler(this.OnButtonUpClick);

                this.buttonUP[u].Enabled = true;

                //Create button DOWN
                this.buttonDOWN[u] = new System.Windows.Forms.Button();
                this.buttonDOWN[u].Name = "buttonD" + Convert.ToString(u);
                this.buttonDOWN[u].Size = new System.Drawing.Size(this.UpDownButtonWidth, 20);
                this.buttonDOWN[u].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.buttonDOWN[u].Location = new System.Drawing.Point(this.maxX + this.tWidth / 2 - this.UpDownButtonWidth / 2, this.beginY - 70);
                this.buttonDOWN[u].Text = "DOWN";
                this.buttonDOWN[u].Click += new System.EventHandler(this.OnButtonDownClick);

                this.buttonDOWN[u].Enabled = true;

                this.maxX = this.maxX + this.tWidth + this.tGap;

                this.splitContainer1.Panel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.buttonUP[u], this.buttonDOWN[u] });
            }

            this.HideAllInMenuSimul();
            this.menuSimulNew.Enabled = true;
            this.menuSimulSimulate.Enabled = true;
        }

        /// <summary>
        /// Steps the Wait-Die simulation back one step by rebuilding it from scratch and replaying
        /// all earlier steps. It clears the result columns, disposes the expanded-list boxes,
        /// re-shows the imported data and runs SimulSimulateClick again. It then shifts the boxes
        /// by each transaction's timestamp and replays one step fewer than before with
        /// backProcessing set.
        /// </summary>
        private void OnButtonBackWaitDie(System.Object sender, System.EventArgs e)
        {
            int i;
            // numOfColl result boxes are cleared, not just NOT, so columns added for restarted
            // transactions are hidden too.
            for (i = 0; i < this.numOfColl; i++)
            {
                this.richTextBoxSimulResult[i].Visible = false;
                this.richTextBoxSimulResult[i].Text = "";
                this.txNameTextBox[i].Visible = false;
            }

            for (i = 0; i < this.NOT; i++)
            {
                // The expanded-list boxes are disposed because SimulSimulateClick creates them
                // again.
                this.richTextBox1[i].Dispose();
                this.txNameTextBox[i].Visible = true;
            }

            this.ShowImportedDatas(sender, e);
            // The rebuilt schedule keeps its restarted columns, so their order outlives the reset.
            int[] createdCollumn = this.collumn;
            this.SimulSimulateClick(sender, e);
            this.collumn = createdCollumn;

            int j;
            // Each box moves 14 px down for every timestamp unit of its transaction, so
            // timeStamp[i] = 2 shifts it by 28 px.
            for (i = 0; i < this.NOT; i++)
                for (j = 0; j < this.timeStamp[i]; j++)
                {
                    int X = this.richTextBox1[i].Location.X;
                    int Y = this.richTextBox1[i].Location.Y + 14;
                    this.richTextBox1[i].Location = new System.Drawing.Point(X, Y);
                }

            // The current step count is kept in o before step, line, schedule line and new-column
            // count return to their starting values.
            int o = this.step;
            this.step = 0;
            this.line = 0;
            this.actualScheduleLine = 0;
            this.numOfNewColl = 0;
            // Replay starts with only the original NOT columns counted.
            this.numOfActualBackColl = this.NOT;

            // Replaying o - 1 steps leaves the simulation one step before where it was; from step
            // 5 it runs four steps, and from step 0 or 1 it runs none and stays at the start.
            for (i = 0; i < o - 1; i++)
            {
                this.backProcessing = true;
                this.step += 1;
                // A forward step only runs while Wait-Die is the selected protocol. After each
                // step the count of active columns is recomputed as NOT plus the new columns
                // created so far.
                if (this.radioButtonWaitDie.Checked == true && this.radioButtonLockProtocol.Checked != true)
                {
                    this.OnButtonSimulateForward(sender, e);
                    this.numOfActualBackColl = this.NOT + this.numOfNewColl;
                }
            }
            // backProcessing is set only while replaying and is cleared once the replay ends.
            this.backProcessing = false;
        }

        /// <summary>
        /// Steps the lock-protocol simulation back one step the same way as OnButtonBackWaitDie:
        /// rebuild, shift the boxes by timestamp, then replay one step fewer.
        /// </summary>
        private void OnButtonBackLockProtocol(System.Object sender, System.EventArgs e)
        {
            int i;
            // Only the NOT original result columns are cleared here.
            for (i = 0; i < this.NOT; i++)
            {
                this.richTextBoxSimulResult[i].Visible = false;
                this.richTextBoxSimulResult[i].Text = "";
                this.txNameTextBox[i].Visible = false;
            }

            for (i = 0; i < this.NOT; i++)
            {
                this.richTextBox1[i].Dispose();
                this.txNameTextBox[i].Visible = true;
            }

            this.ShowImportedDatas(sender, e);
            // The column order is not saved around SimulSimulateClick, so the rebuild's collumn
            // array is kept.
            this.SimulSimulateClick(sender, e);

            int j;
            for (i = 0; i < this.NOT; i++)
                for (j = 0; j < this.timeStamp[i]; j++)
                {
                    int X = this.richTextBox1[i].Location.X;
                    int Y = this.richTextBox1[i].Location.Y + 14;
                    this.richTextBox1[i].Location = new System.Drawing.Point(X, Y);
                }

            int o = this.step;
            this.step = 0;
            this.line = 0;
            this.actualScheduleLine = 0;
            this.numOfNewColl = 0;
            this.numOfActualBackColl = this.NOT;

            // Replays o - 1 forward steps with backProcessing set, ending one step before the
            // current position.
            for (i = 0; i < o - 1; i++)
            {
                this.backProcessing = true;
                this.step += 1;
                // Forward steps run only while the lock protocol is selected; step still increases
                // on each pass.
                if (this.radioButtonLockProtocol.Checked == true && this.radioButtonWaitDie.Checked != true)
                {
                    this.OnButtonSimulateForward(sender, e);
                    this.numOfActualBackColl = this.NOT + this.numOfNewColl;
                }
            }
            // Normal forward stepping resumes with backProcessing cleared.
            this.backProcessing = false;
        }
    }
}
