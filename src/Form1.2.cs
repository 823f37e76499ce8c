/*
 * Lets the user type transactions into text boxes, parses them into rows of actions, checks lock
 * rules on them and replays increment and decrement actions on variables. Each read handler turns
 * the boxes into linesOfActions and numOfLines. The checks (WellFormedControl, TwoPhaseControl,
 * FirstToSecondTest) and the simulation then read those arrays. NOT counts the transaction boxes
 * and NOTV the variable boxes. In the simulation and the well-formed check, a schedule row is one
 * row index across all transactions, and the first transaction with a non-empty line at that row
 * is the one that acts. Mode flags such as scheduleTestClicked and scheduleLocksClicked decide
 * which menu items are enabled after each step and which reset routine runs when input is
 * rejected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Tsimul
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Asks for confirmation on close; answering No sets Cancel, so the form stays open.
        /// </summary>
        private void onClosing(object sender, CancelEventArgs e)
        {
            if (MessageBox.Show("Really want to close?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        private void close(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Adds one transaction column: a RichTextBox for its actions and a disabled name box above
        /// it, both at slot NOT-1 after NOT is raised. First it sets menu items by mode: test mode
        /// alone, locks mode, or tree lock mode outside create. ShowImportedDatas calls it
        /// repeatedly with NOT reset to zero to rebuild slots 0, 1, 2 in order.
        /// </summary>
        private void OnAddTransactionClick(object sender, EventArgs e)
        {
            menuCreateTPAddImport.Enabled = false;
            if (scheduleTestClicked && !scheduleLocksClicked)
            {
                HideAllInTest();
                menuTestNew.Enabled = true;
                menuTestAdd.Enabled = true;
                menuTestAddTransaction.Enabled = true;
                menuTestRead.Enabled = true;
            }
            else if (scheduleLocksClicked)
            {
                HideAllInLocks();
                menuLocksNew.Enabled = true;
                menuLocksAdd.Enabled = true;
                menuLocksAddTransaction.Enabled = true;
                menuLocksRead.Enabled = true;
            }
            else if (!scheduleCreateClicked && scheduleTestTreeLockClicked)
            {
                menuTreeLockImportSchedule.Enabled = false;
                menuTreeLockReadSchedule.Enabled = true;
            }

            // At MaxNOT no box is added, but the menu changes above and the Read item below still
            // take effect.
            if (NOT < MaxNOT)
            {
                NOT++;
                string n = "";
                richTextBox[NOT - 1] = new RichTextBox();
                // Columns are tWidth + tGap apart. With the values NewInputTransactions sets
                // (beginX 24, tWidth 130, tGap 10), the third transaction (NOT = 3) sits at x = 24
                // + 2*140 = 304.
                richTextBox[NOT - 1].Location = new System.Drawing.Point(beginX + (NOT - 1) * tWidth + (NOT - 1) * tGap, beginY);
                n = NOT.ToString();
                richTextBox[NOT - 1].Name = "richTextBox" + n;
                richTextBox[NOT - 1].Size = new System.Drawing.Size(tWidth, tReadDatasHeight);
                richTextBox[NOT - 1].TabIndex = NOT;
                richTextBox[NOT - 1].Text = "";
                richTextBox[NOT - 1].Font = font;

                splitContainer1.Panel1.Controls.AddRange(new Control[] { richTextBox[NOT - 1] });

                txNameTextBox[NOT - 1] = new TextBox();
                // The name box sits 30 pixels above the action box in the same column.
                txNameTextBox[NOT - 1].Location = new System.Drawing.Point(beginX + (NOT - 1) * tWidth + (NOT - 1) * tGap, beginY - 30);
                txNameTextBox[NOT - 1].Name = "txNameTextBox" + n;
                txNameTextBox[NOT - 1].Size = new System.Drawing.Size(tWidth, 20);
                txNameTextBox[NOT - 1].TabIndex = 2 * NOT;
                int k = NOT - 1;
                // Labels are zero-based (T0 for the first column), while control names use the
                // one-based NOT.
                txNameTextBox[NOT - 1].Text = "T" + k.ToString();
                txNameTextBox[NOT - 1].Font = font;
                // Disabled, so the label cannot be edited.
                txNameTextBox[NOT - 1].Enabled = false;
                splitContainer1.Panel1.Controls.AddRange(new Control[] { txNameTextBox[NOT - 1] });
            }
            // Enabled on every call, so Read becomes available once any transaction column has
            // been requested.
            menuCreateTPRead.Enabled = true;
        }

        /// <summary>
        /// Adds one variable column on processPage: a name box at y 20 and a two-digit start value
        /// box at y 40. OnSimulateClick places its result boxes at y 80 in the same columns.
        /// Columns are tSimulWidth + tGap apart, so with 50 and 10 the second variable (NOTV = 2)
        /// is at x = 24 + 60 = 84.
        /// </summary>
        private void OnAddVariableClick(object sender, EventArgs e)
        {
            if (NOTV < MaxNOTV)
            {
                NOTV++;
                string n = "";
                textBox[NOTV - 1] = new TextBox();
                textBox[NOTV - 1].Location = new System.Drawing.Point(beginX + (NOTV - 1) * tSimulWidth + (NOTV - 1) * tGap, 20);
                n = NOTV.ToString();
                textBox[NOTV - 1].Name = "textBox" + n;
                textBox[NOTV - 1].Size = new System.Drawing.Size(tSimulWidth, 50);
                textBox[NOTV - 1].TabIndex = NOTV;
                textBox[NOTV - 1].Text = "";
                processPage.Controls.AddRange(new Control[] { textBox[NOTV - 1] });

                textBoxStartValue[NOTV - 1] = new System.Windows.Forms.MaskedTextBox();
                textBoxStartValue[NOTV - 1].Location = new System.Drawing.Point(beginX + (NOTV - 1) * tSimulWidth + (NOTV - 1) * tGap, 40);
                n = NOTV.ToString();
                textBoxStartValue[NOTV - 1].Name = "textBoxStartValue" + n;
                textBoxStartValue[NOTV - 1].Size = new System.Drawing.Size(tSimulWidth, 50);
                // Both boxes of a column share TabIndex NOTV.
                textBoxStartValue[NOTV - 1].TabIndex = NOTV;
                textBoxStartValue[NOTV - 1].Text = "0";
                textBoxStartValue[NOTV - 1].Mask = "00";

                processPage.Controls.AddRange(new Control[] { textBoxStartValue[NOTV - 1] });
                // Simulation becomes runnable once at least one variable box exists.
                menuSimulReadTransactions.Enabled = true;
            }
        }

        /// <summary>
        /// Adds variable boxes until NOTV equals NOV. Each call to OnAddVariableClick raises NOTV
        /// by one only while NOTV is below MaxNOTV, which is what lets the loop end. If NOTV is
        /// already at or above NOV, nothing is added.
        /// </summary>
        private void OnAddAllVariablesClick(object sender, EventArgs e)
        {
            while (NOTV < NOV)
            {
                OnAddVariableClick(sender, e);
            }
        }

        /// <summary>
        /// Wipes the shared memoryBitmap to WhiteSmoke and queues a repaint of waitForGraphPage.
        /// </summary>
        private void PaintPanelWaitForClear()
        {
            Graphics memoryGraph = Graphics.FromImage(memoryBitmap);
            memoryGraph.Clear(Color.WhiteSmoke);
            // The Graphics from FromImage holds a GDI handle, so it is disposed right after the
            // clear.
            memoryGraph.Dispose();
          

            waitForGraphPage.Invalidate();
        }

        /// <summary>
        /// Wipes memoryBitmap and queues a repaint of the graph panel for the current mode:
        /// splitContainer2 without locks, splitContainer3 with them. It then clears again through
        /// PaintPanelWaitForClear, so both views are repainted blank.
        /// </summary>
        private void PaintPanelClear()
        {
            Graphics memoryGraph = Graphics.FromImage(memoryBitmap);
            memoryGraph.Clear(Color.WhiteSmoke);
            memoryGraph.Dispose();

            if(!scheduleTestWithLocks)
                splitContainer2.Panel2.Invalidate();
            else
                splitContainer3.Panel2.Invalidate();
            
            PaintPanelWaitForClear();

        }
        
        /// <summary>
        /// InitializeExecuteSurface runs first, so the repaint queued on processPage draws the
        /// reset surface.
        /// </summary>
        private void ExecutePaintPanelClear()
        {
            InitializeExecuteSurface();
            processPage.Invalidate();
        }
        /// <summary>
        /// Starts a new simulation. Every control on processPage is removed, including name, start
        /// value and result boxes from the previous run. NOTV returns to zero, so the next added
        /// variable takes slot 0.
        /// </summary>
        private void OnNewSimulationClick(object sender, EventArgs e)
        {
            processPage.Controls.Clear();
            NOTV = 0;

            GetNumOfVarsOfAllTransactions();
            
            menuSimulAdd2.Enabled = true;
            menuSimulImportTransactions.Enabled = true;
            menuSimulAddTransaction.Enabled = true;

            // Disabled until OnAddVariableClick adds the first variable box.
            menuSimulReadTransactions.Enabled = false;
            paintTab.SelectedTab = processPage;
        }

        private void OnSimulateClick(object sender, EventArgs e)
        {
            int i;
            // The empty catch covers the case with no result boxes from an earlier run, such as
            // the first simulation, or an earlier array shorter than NOTV.
            for (i = 0; i < NOTV; i++)
            {
                try
                {
                    processPage.Controls.Remove(richTextBoxSimul[i]);
                }
                catch { }
                
            }
            
            GetNumOfVarsOfAllTransactions();
            
            // Sized to the current NOTV, one result box per variable column.
            richTextBoxSimul = new RichTextBox[NOTV];

            for (i = 0; i < NOTV; i++)
            {
                string n = "";
                richTextBoxSimul[i] = new RichTextBox();
                richTextBoxSimul[i].Location = new System.Drawing.Point(beginX + i * tSimulWidth + i * tGap, 80);
                n = i.ToString();
                richTextBoxSimul[i].Name = "richTextBoxSimul" + n;
                richTextBoxSimul[i].Size = new System.Drawing.Size(tSimulWidth, tReadDatasHeight);
                richTextBoxSimul[i].TabIndex = i;
                richTextBoxSimul[i].Text = "";
                richTextBoxSimul[i].ForeColor = Color.Black;
                richTextBoxSimul[i].Font = font;
                richTextBoxSimul[i].Enabled = false;
                processPage.Controls.AddRange(new Control[] { richTextBoxSimul[i] });
            }

            // k becomes the longest transaction's line count, which is the number of schedule rows
            // to replay.
            int k;
            k = numOfLines[0];
            for (int l = 1; l < NOT; l++)
            {
                if (numOfLines[l] > k)
                    k = numOfLines[l];
            }

            for (i = 0; i < NOTV; i++)
            {
                // The "00" mask limits each start value to at most two digits, 0 to 99; a cleared
                // box starts at 0.
                int.TryParse(textBoxStartValue[i].Text, out varsSimul[i]);
            }
                

            string p;
            string vseb;
            int j, s;
            // Example: T0 has "I(A)" at row 0 and T1 has "D(A)" at row 1, with A starting at 5.
            // Row 0 appends 6 and row 1 appends 5 to A's box.
            for (i = 0; i < k; i++)
            {
                for (j = 0; j < NOT; j++)
                {
                    // Only the first transaction with a non-empty line at row i acts; the break
                    // below skips the rest, so one action runs per row.
                    if (i < numOfLines[j] && linesOfActions[j][i] != "")
                    {
                        vseb = GetVar(linesOfActions[j][i]);
                        for (s = 0; s < NOTV; s++)
                        {
                            p = textBox[s].Text.Trim();
                            // vseb comes from linesOfActions, which the read handlers upper-case,
                            // so the name box text is upper-cased for the compare.
                            if (p.ToUpper() == vseb)
                            {
                                if (linesOfActions[j][i].StartsWith("I") || linesOfActions[j][i].StartsWith("i"))
                                    varsSimul[s]++;
                                else if (linesOfActions[j][i].StartsWith("D") || linesOfActions[j][i].StartsWith("d"))
                                    varsSimul[s]--;
                            }
                            // Appended for every variable, matched or not, so all result boxes
                            // gain one line per executed row and stay row-aligned.
                            richTextBoxSimul[s].AppendText(varsSimul[s].ToString());
                            richTextBoxSimul[s].AppendText("\n");
                        }
                        break;
                    }
                }
            }
       }
        
        /// <summary>
        /// Returns true when an action of transaction k at row m is followed, at a later row n &gt;
        /// m in transaction l, by a conflicting action on the same variable: R then W, or W then W
        /// or R. A read followed by a read never counts. Example: k has "W(A)" at row 0 and l has
        /// "R(A)" at row 2, giving true.
        /// </summary>
        private bool FirstToSecondTest(int k, int l)
        {
            string[] prva = linesOfActions[k];
            string[] druga = linesOfActions[l];
            string v1 = "", v2 = "";
            
            int stop;
            // All three branches set stop to the smaller of the two line counts. So only rows of k
            // that also exist in l are scanned, while rows of l are scanned up to its own length.
            if (numOfLines[k] > numOfLines[l])
                stop = numOfLines[l] ;
            else if (numOfLines[k] < numOfLines[l])
                stop = numOfLines[k] ;
            else
                stop = numOfLines[k];
                    
            for (int m = 0; m < stop; m++)
            {
                // Empty lines mark rows where the transaction does not act and are skipped. The
                // prefix tests rely on the upper-case form the read handlers produce.
                if (prva[m] != "")
                {
                    v1 = GetVar(prva[m]);
                    if (prva[m].StartsWith("R"))
                    {
                        for (int n = m + 1; n < numOfLines[l]; n++)
                        {
                            if (druga[n] != "")
                            {
                                v2 = GetVar(druga[n]);
                                if ((druga[n].StartsWith("W")) && (v1 == v2))
                                    return true;
                            }

                        }
                    }
                    else if (prva[m].StartsWith("W"))
                    {
                        for (int n = m + 1; n < numOfLines[l]; n++)
                        {
                            if (druga[n] != "")
                            {
                                v2 = GetVar(druga[n]);
                                if (((druga[n].StartsWith("W") && v1 == v2)) || ((druga[n].StartsWith("R")) && v1 == v2))
                                    return true;
                            }
                        }
                    }
                }
            }
            return false;

		}


        /// <summary>
        /// Replays the schedule row by row against a lock table and returns false at the first
        /// breach, unchecking the checkbox for that rule. Vars1 is rebuilt from variables1 with
        /// LockedBy -1 meaning free, so each run starts with no locks held.
        /// </summary>
        private bool WellFormedControl()
        {
            bool kontrola = true;
            GetNumOfVarsOfAllTransactions();
            Vars1 = new Var1[NOV];
            for (int vv=0; vv < NOV; vv++)
            {
                Vars1[vv].var1 = variables1[vv];
                Vars1[vv].LockedBy = -1;
            }

            int BrojLinija;
            BrojLinija = numOfLines[0];
            
            for (int i = 1; i < NOT; i++)
            {
                if (numOfLines[i] > BrojLinija)
                    BrojLinija = numOfLines[i];
            }

            string linija = "", var;
            int bt = 0;
            // The acting transaction bt of row i is the first one with a non-empty line. A row
            // with none leaves linija empty, which matches no prefix and passes.
            for (int i = 0; i < BrojLinija; i++)
            {
                linija = "";
                for (int j = 0; j < NOT; j++)
                {
                    if (i < numOfLines[j] && linesOfActions[j][i] != "")
                    {
                        linija = linesOfActions[j][i];
                        bt = j;
                        break;
                    }
                }
                var = GetVar(linija);

                // The legal cases: X on a free variable gives the lock to bt, and U by the holder
                // sets it back to -1.
                if ((linija.StartsWith("X")) && IsLocked(var) == -1)
                    LockVar(var, bt);
                else if ((linija.StartsWith("U")) && IsLocked(var) == bt)
                    LockVar(var, -1);
                else
                {
                    if ((linija.StartsWith("X")) && (IsLocked(var) == bt))
                    {
                        kontrola = false;
                        wellFormedcheckBox2.Checked = false;
                        return kontrola;
                    }
                    if ((linija.StartsWith("X")) && (IsLocked(var) != -1))
                    {
                        kontrola = false;
                        wellFormedcheckBox0.Checked = false;
                        return kontrola;
                    }
                    if ((linija.StartsWith("U")) && (IsLocked(var) != bt))
                    {
                        kontrola = false;
                        wellFormedcheckBox3.Checked = false;
                        return kontrola;
                    }
                    if ((linija.StartsWith("R") || linija.StartsWith("W") || linija.StartsWith("A") || linija.StartsWith("I") || linija.StartsWith("D")))
                    {
                        if (IsLocked(var) == -1 || IsLocked(var) != bt)
                        {
                            kontrola = false;
                            wellFormedcheckBox1.Checked = false;
                            return kontrola;
                        }
                    }
                }
            }
            // Any lock still held after the last row fails the rule tracked by box 4.
            for (int vv = 0; vv < NOV; vv++)
            {
                if (Vars1[vv].LockedBy != -1)
                {
                    kontrola = false;
                    wellFormedcheckBox4.Checked = false;
                    return kontrola;
                }
                
            }
            return kontrola;
        }


        /// <summary>
        /// For an imported schedule, rebuilds the boxes from linesOfActions first, then runs the
        /// check and shows the verdict on wellFormedControlPage.
        /// </summary>
        private void OnWellFormedControlClick(object sender, EventArgs e)
        {
            if (scheduleImported)
                ShowImportedDatas(sender, e);

            if (WellFormedControl())
            {
                wellFormedGroupBox.Visible = true;
                wellFormedLabel.Text = "Transactions are well formed";
            }
            else
            {
                wellFormedGroupBox.Visible = true;
                wellFormedLabel.Text = "Transactions are NOT well formed";
            }
            
            ShowAllInLocks();
            menuLocksExport.Enabled = false;
            menuLocksImport.Enabled = false;
            splitContainer1.Panel2Collapsed = false;
            ShowTabPage(wellFormedControlPage);
            paintTab.SelectedTab = wellFormedControlPage;
        }

        /// <summary>
        /// ShowImportedDatasDP below has the same body, except that this one replaces the boxes of an
        /// earlier call.
        /// </summary>
        private void ShowImportedDatas(object sender, EventArgs e)
        {
            // NOT is zeroed so each OnAddTransactionClick call refills slot i in turn; the saved
            // count is written back after the loop.
            int statNOT = NOT;
            NOT = 0;
            for (int i = 0; i < statNOT; i++)
            {
                // The boxes of an earlier call are replaced, not piled up.
                splitContainer1.Panel1.Controls.Remove(richTextBox[i]);
                splitContainer1.Panel1.Controls.Remove(txNameTextBox[i]);
                // Runs after the old boxes of slot i are removed, so new controls are created
                // there and the lines are appended into them.
                OnAddTransactionClick(sender, e);
                for (int j = 0; j < linesOfActions[i].Length; j++)
                {
                    richTextBox[i].AppendText(linesOfActions[i][j]);
                    richTextBox[i].AppendText("\n");
                }
            }
            NOT = statNOT;
        }

        private void ShowImportedDatasDP(object sender, EventArgs e)
        {
            int statNOT = NOT;
            NOT = 0;
            for (int i = 0; i < statNOT; i++)
            {
                OnAddTransactionClick(sender, e);
                for (int j = 0; j < linesOfActions[i].Length; j++)
                {
                    richTextBox[i].AppendText(linesOfActions[i][j]);
                    richTextBox[i].AppendText("\n");
                }
            }
            NOT = statNOT;
        }

        /// <summary>
        /// True only if every transaction passes TwoPhaseControlOneTransaction; the loop stops at
        /// the first failure.
        /// </summary>
        private bool TwoPhaseControl(object sender, EventArgs e)
        {
            bool kontrola = true;
            for (int i = 0; i < NOT; i++ )
            {
                if (!TwoPhaseControlOneTransaction(linesOfActions[i]))
                {
                    kontrola = false;
                    break;
                }
            }
            return kontrola;
        }

        /// <summary>
        /// A transaction fails when any X follows any U in it, that is, it locks again after an
        /// unlock. Example: X(A), U(A), X(B) fails, while X(A), X(B), U(A), U(B) passes. Empty
        /// lines start with neither letter and are ignored.
        /// </summary>
        private bool TwoPhaseControlOneTransaction( string[] ArrOfAct )
        {
            int max = ArrOfAct.Length;
            bool kontrola = true;
            for (int i = 0; i < max; i++)
            {
                if (ArrOfAct[i].StartsWith("U"))
                {
                    for (int j = i + 1; j < max; j++)
                    {
                        if (ArrOfAct[j].StartsWith("X"))
                        {
                            kontrola = false;
                            return kontrola;
                        }
                    }
                }
            }
            return kontrola;
        }

        /// <summary>
        /// On failure twoPhasedcheckBox1 is unchecked; on success the checkbox is left as it was.
        /// </summary>
        private void OnTwoPhaseControlClick(object sender, EventArgs e)
        {
            if (scheduleImported)
                ShowImportedDatas(sender, e);
			
			if (TwoPhaseControl(sender, e))
            {
                twoPhasedControlGroupBox.Visible = true;
                twoPhasedLabel.Text = "Transactions are two-phased";
            }
            else
            {
                twoPhasedControlGroupBox.Visible = true;
                twoPhasedcheckBox1.Checked = false;
                twoPhasedLabel.Text = "Transactions are NOT two-phased";
            }
            
            ShowAllInLocks();
            menuLocksExport.Enabled = false;
            menuLocksImport.Enabled = false;
            splitContainer1.Panel2Collapsed = false;
            ShowTabPage(twoPhasedControlPage);
			paintTab.SelectedTab = twoPhasedControlPage;
        }

        /// <summary>
        /// Both checks run even when the first fails, so each can uncheck its own checkbox.
        /// SerialTestWithLocks runs only if both pass. When it returns false, the page is reset
        /// through NewSchedule1 and nothing below is shown.
        /// </summary>
        private void OnSerializabilityTestWithLocks(object sender, EventArgs e)
        {
            bool kontrola = true;
            if (!TwoPhaseControl(sender, e))
            {
                kontrola = false;
                lockPageCheckBox2.Checked = false;
            }
            if (!WellFormedControl())
            {
                kontrola = false;
                lockPageCheckBox1.Checked = false;
            }

            // Runs after the checks, which read linesOfActions rather than the boxes, so the
            // rebuild only refreshes what is shown.
            if (scheduleImported)
                ShowImportedDatas(sender, e);

            if (kontrola)
            {
                if (!SerialTestWithLocks(sender, e))
                {
                    NewSchedule1(sender, e);
                    return;
                }

                ShowAllInLocks();
                menuLocksImport.Enabled = false;
            }
            else
            {
                ShowAllInLocks();
                menuLocksExport.Enabled = false;
                menuLocksImport.Enabled = false;
                lockPageLabel.Text = "Schedule DOES NOT satisfy Lock protocol";
            }
            HideAllInTest();
            splitContainer1.Panel2Collapsed = false;
            ShowTabPage(lockPage);
            HideTabPage(serialGraphPage);
            paintTab.SelectedTab = lockPage;
            lockPageGroupBox.Visible = true;
        }

        /// <summary>
        /// Resets to create mode by clearing both drawing surfaces and Panel1, then making
        /// scheduleCreateClicked the only true flag of the four. It then calls Init and
        /// NewInputTransactions. The flags must be set before NewInputTransactions, which picks box
        /// heights from them.
        /// </summary>
        private void CreateNewSchedule(object sender, EventArgs e)
        {
            paintTab.SelectedTab = lockPage;
            ((Control)lithiumControl).Visible = false;
            PaintPanelClear();
            ExecutePaintPanelClear();
            splitContainer1.Panel1.Controls.Clear();
            scheduleTestClicked = false;
            scheduleLocksClicked = false;
            scheduleCreateClicked = true;
            scheduleTPcreateClicked = false;
            Init(sender, e);
            NewInputTransactions(sender, e);
            wellFormedGroupBox.Visible = false;
            twoPhasedControlGroupBox.Visible = false;
            actualPositionOfExecute = 0;
            splitContainer1.Panel2Collapsed = true;
        }

        /// <summary>
        /// Resets the transaction count and allocates the control and value arrays at their maximum
        /// sizes, so the add handlers can fill slots without resizing.
        /// </summary>
        private void NewInputTransactions(object sender, EventArgs e)
        {
            processPage.Controls.Clear();
            NOT = 0;
            
            
            beginX = 24; beginY = 105;
            tWidth = 130; tGap = 10;
            tSimulWidth = 50;

            // Create modes get shorter action boxes (150) to leave room for output; any other mode
            // gets 400.
            if ( !scheduleTestClicked && !scheduleLocksClicked && (scheduleCreateClicked || scheduleTPcreateClicked) )
            {
                tReadDatasHeight = 150;
                tOutDatasHeight = 200;
                tFinalHeight = 300;
            }
            if ((!scheduleCreateClicked && !scheduleTPcreateClicked))
            {
                tReadDatasHeight = 400;
            }

            richTextBox = new RichTextBox[MaxNOT];
            textBox = new TextBox[MaxNOTV];
            textBoxStartValue = new MaskedTextBox[MaxNOTV];
            varsSimul = new int[MaxNOTV];
            // NOT is zero here, so this array is empty until a read handler reallocates it.
            varsOfTransaction = new string[NOT][];
            buttonUP = new Button[MaxNOT];
            buttonDOWN = new Button[MaxNOT];
            timeStamp = new int[3 * MaxNOT];
            for (int i = 0; i < 3 * MaxNOT; i++)
            {
                timeStamp[i] = 0;
            }
            // These two arrays take three times MaxNOT slots, unlike the action box arrays.
            txNameTextBox = new TextBox[3 * MaxNOT];
            richTextBoxSimulResult = new RichTextBox[3 * MaxNOT];
        }

        /// <summary>
        /// Returns the box text without trailing blank or whitespace-only lines, joined with "\n"
        /// and with no newline after the last kept line. Example: "R(A)\nW(A)\n \n" gives
        /// "R(A)\nW(A)".
        /// </summary>
        private string DeleteEmptyLinesAtTheEnd(RichTextBox text)
        {
            RichTextBox pom = new RichTextBox();
            pom.Text = "";
            int j = text.Lines.Length - 1;

            // Walks j back past blank lines. Callers reject text whose trim is empty before
            // calling, so a non-blank line always stops the walk.
            for (; text.Lines[j].Trim() == ""; j--) ;
            for (int i = 0; i <= j; i++)
            {
                pom.AppendText(text.Lines[i]);
                if (i != j)
                {
                    pom.AppendText("\n");
                }
            }
            return pom.Text;
        }

        /// <summary>
        /// Reads the transaction boxes to create a tree lock schedule: each box is cleaned, its
        /// line count stored and each line normalized, then the set is validated. An empty box,
        /// failed validation or share locks restart through CreateNewTPschedule. If
        /// AfterImportCreateScheduleLockTreeProtocol returns false, the handler stops before the
        /// tree diagram page and menus change.
        /// </summary>
        private void OnReadTransactionsTreeLockProtocol(object sender, EventArgs e)
        {
            PaintPanelClear();

            InitPages();
            varsOfTransaction = new string[NOT][];
            linesOfActions = new string[NOT][];
            numOfLines = new int[NOT];
            TXtable = new TX[NOT];
            
            int i;
            string actions;
            string pomS;
            for (i = 0; i < NOT; i++)
            {
                pomS = "";
                if (richTextBox[i].Text.Trim() == "")
                {
                    MessageBox.Show("Invalid schedule. Empty transaction found.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CreateNewTPschedule(sender, e);
                    return;
                }
                // Writing the cleaned text back makes Lines.Length below exclude the trailing
                // blank lines.
                pomS = DeleteEmptyLinesAtTheEnd(richTextBox[i]);
                richTextBox[i].Text = pomS;
                numOfLines[i] = richTextBox[i].Lines.Length;

                linesOfActions[i] = new string[numOfLines[i]];
                for (int j = 0; j < numOfLines[i]; j++)
                {
                    // Normalizes a line, so " r ( a ) " becomes "R(A)", the form GetVar and the
                    // prefix checks expect.
                    actions = richTextBox[i].Lines[j].Trim().ToUpper();
                    linesOfActions[i][j] = actions.Replace(" ", "");
                }
            }
            // fileNumOfLines ends as the longest transaction's line count.
            fileNumOfLines = numOfLines[0];
            
            for (int k = 1; k < NOT; k++)
            {
                if (numOfLines[k] > fileNumOfLines)
                    fileNumOfLines = numOfLines[k];
            }

            if (IsImportedTransactionsFileOK(sender, e) && IsWithoutShareLocks(sender, e))
                MessageBox.Show("Transactions read.");
            else
            {
                // IsWithoutShareLocks is asked again to choose between the share lock message and
                // the general one.
                if (!IsWithoutShareLocks(sender, e))
                {
                    MessageBox.Show("Invalid transactions. Transactions probably contains SHARE LOCKS. Tree Lock Protocol expects EXCLUSIVE LOCKS only.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CreateNewTPschedule(sender, e);
                    return;
                }

                MessageBox.Show("Invalid transactions.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                CreateNewTPschedule(sender, e);
                return;
            }
            if (!AfterImportCreateScheduleLockTreeProtocol(sender, e))
                return;

            ShowTabPage(treeDiagramPage);

            HideAllInTPCreate();
            menuCreateTPNew.Enabled = true;
            menuCreateTPCreate.Enabled = true;
        }

        /// <summary>
        /// Reads the boxes like the other read handlers and accepts the schedule only if
        /// IsImportedScheduleOK and IsWithoutShareLocks pass; rejection resets through
        /// NewSchedule1. On success menus are set by mode, and in create mode they are left
        /// unchanged.
        /// </summary>
        private void OnReadTransactions2PLSerialTestClick(object sender, EventArgs e)
        {
            PaintPanelClear();

            InitPages();
            varsOfTransaction = new string[NOT][];
            linesOfActions = new string[NOT][];
            numOfLines = new int[NOT];
            TXtable = new TX[NOT];
            VarsDP = new VarDP[NOV];
            int i;
            string actions;
            string pomS;
            for (i = 0; i < NOT; i++)
            {
                if (richTextBox[i].Text.Trim() == "")
                {
                    MessageBox.Show("Invalid schedule. Empty transaction found.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    NewSchedule1(sender, e);
                    return;
                }

                pomS = "";
                pomS = DeleteEmptyLinesAtTheEnd(richTextBox[i]);
                richTextBox[i].Text = pomS;
                numOfLines[i] = richTextBox[i].Lines.Length;

                linesOfActions[i] = new string[numOfLines[i]];
                for (int j = 0; j < numOfLines[i]; j++)
                {
                    actions = richTextBox[i].Lines[j].Trim().ToUpper();
                    linesOfActions[i][j] = actions.Replace(" ", "");
                }
            }
            fileNumOfLines = numOfLines[0];
            for (int j = 1; j < NOT; j++)
            {
                if (numOfLines[j] > fileNumOfLines)
                    fileNumOfLines = numOfLines[j];
            }

            if (IsImportedScheduleOK(sender, e) && IsWithoutShareLocks(sender, e))
                MessageBox.Show("Schedule read.");
            else
            {
                if (!IsWithoutShareLocks(sender, e))
                {
                    MessageBox.Show("Invalid schedule. Schedule probably contains SHARE LOCKS. Two Phased Lock Serializability Test does NOT expect using SHARE LOCKS.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    NewSchedule1(sender, e);
                    return;
                }

                MessageBox.Show("Invalid schedule.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                NewSchedule1(sender, e);
                return;
            }
            
            if (!scheduleCreateClicked)
            {
                if (scheduleTestClicked)
                {
                    ShowAllInTest();
                    menuTestImportSchedule.Enabled = false;
                    menuTestAdd.Enabled = true;
                    menuTestAddTransaction.Enabled = true;
                    HideAllInProcess();
                    menuSimulNew.Enabled = true;
                }
                else if (scheduleLocksClicked)
                {
                    ShowAllInLocks();
                    menuLocksImport.Enabled = false;
                    menuLocksAdd.Enabled = true;
                    menuLocksAddTransaction.Enabled = true;
                    menuLocksExport.Enabled = false;
                    HideAllInProcess();
                    menuSimulNew.Enabled = true;
                }
                else if (scheduleTestTreeLockClicked)
                {
                    menuTreeLockSerializabilityTest.Enabled = true;
                }
                else if (scheduleTestTreeLockClicked)
                {
                    menuTreeLockSerializabilityTest.Enabled = true;
                }
            }
            splitContainer1.Panel2Collapsed = true;
        }

        /// <summary>
        /// Reads and checks like the 2PL handler, but a rejected schedule resets through
        /// OnTreeLockNew.
        /// </summary>
        private void OnReadTransactionsTreeLockProtocolClick(object sender, EventArgs e)
        {
            PaintPanelClear();

            InitPages();
            varsOfTransaction = new string[NOT][];
            linesOfActions = new string[NOT][];
            numOfLines = new int[NOT];
            TXtable = new TX[NOT];
            VarsDP = new VarDP[NOV];
            int i;
            string actions;
            string pomS;
            for (i = 0; i < NOT; i++)
            {
                if (richTextBox[i].Text.Trim() == "")
                {
                    MessageBox.Show("Invalid schedule. Empty transaction found.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    OnTreeLockNew(sender, e);
                    return;
                }
                pomS = "";
                pomS = DeleteEmptyLinesAtTheEnd(richTextBox[i]);
                richTextBox[i].Text = pomS;
                numOfLines[i] = richTextBox[i].Lines.Length;

                linesOfActions[i] = new string[numOfLines[i]];
                for (int j = 0; j < numOfLines[i]; j++)
                {
                    actions = richTextBox[i].Lines[j].Trim().ToUpper();
                    linesOfActions[i][j] = actions.Replace(" ", "");
                }
            }
            fileNumOfLines = numOfLines[0];
            for (int j = 1; j < NOT; j++)
            {
                if (numOfLines[j] > fileNumOfLines)
                    fileNumOfLines = numOfLines[j];
            }

            if (IsImportedScheduleOK(sender, e) && IsWithoutShareLocks(sender, e))
                MessageBox.Show("Schedule read.");
            else
            {
                if (!IsWithoutShareLocks(sender, e))
                {
                    MessageBox.Show("Invalid schedule. Schedule probably contains SHARE LOCKS. Tree Lock Protocol Serializability Test does NOT expect using SHARE LOCKS.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    OnTreeLockNew(sender, e);
                    return;
                }

                MessageBox.Show("Invalid schedule.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                OnTreeLockNew(sender, e);
                return;
            }

            if (!scheduleCreateClicked)
            {
                if (scheduleTestClicked)
                {
                    ShowAllInTest();
                    menuTestImportSchedule.Enabled = false;
                    menuTestAdd.Enabled = true;
                    menuTestAddTransaction.Enabled = true;
                    HideAllInProcess();
                    menuSimulNew.Enabled = true;
                }
                else if (scheduleLocksClicked)
                {
                    ShowAllInLocks();
                    menuLocksImport.Enabled = false;
                    menuLocksAdd.Enabled = true;
                    menuLocksAddTransaction.Enabled = true;
                    menuLocksExport.Enabled = false;
                    HideAllInProcess();
                    menuSimulNew.Enabled = true;
                }
                else if (scheduleTestTreeLockClicked)
                {
                    menuTreeLockSerializabilityTest.Enabled = true;
                }
                else if (scheduleTestTreeLockClicked)
                {
                    menuTreeLockSerializabilityTest.Enabled = true;
                }
            }
            splitContainer1.Panel2Collapsed = true;
        }


        /// <summary>
        /// Reads like the other handlers, but the schedule must pass IsWithoutLocks, since the
        /// conflict test takes actions without locks; rejection resets through NewSchedule.
        /// </summary>
        private void OnReadTransactionsClick(object sender, EventArgs e)
        {
            PaintPanelClear();

            InitPages();
            varsOfTransaction = new string[NOT][];
            linesOfActions = new string[NOT][];
            numOfLines = new int[NOT];
            TXtable = new TX[NOT];
            VarsDP = new VarDP[NOV];
            int i;
            string actions;
            string pomS;
            for (i = 0; i < NOT; i++)
            {
                if (richTextBox[i].Text.Trim() == "")
                {
                    MessageBox.Show("Invalid schedule. Empty transaction found.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    NewSchedule(sender, e);
                    return;
                }

                pomS = "";
                pomS = DeleteEmptyLinesAtTheEnd(richTextBox[i]);
                richTextBox[i].Text = pomS;
                numOfLines[i] = richTextBox[i].Lines.Length;

                linesOfActions[i] = new string[numOfLines[i]];
                for (int j = 0; j < numOfLines[i]; j++)
                {
                    actions = richTextBox[i].Lines[j].Trim().ToUpper();
                    linesOfActions[i][j] = actions.Replace(" ", "");
                }
            }
            fileNumOfLines = numOfLines[0];
            for (int j = 1; j < NOT; j++)
            {
                if (numOfLines[j] > fileNumOfLines)
                    fileNumOfLines = numOfLines[j];
            }

            if(IsImportedScheduleOK(sender, e) && IsWithoutLocks(sender, e))
                MessageBox.Show("Schedule read.");
            else
            {
                if (!IsWithoutLocks(sender, e))
                {
                    MessageBox.Show("Invalid schedule. Schedule probably contains LOCKS. Conflict serializability test does NOT expect using LOCKS.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    NewSchedule(sender, e);
                    return;
                }

                MessageBox.Show("Invalid schedule.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                NewSchedule(sender, e);
                return;
            }
            
            if (!scheduleCreateClicked)
            {
                if (scheduleTestClicked)
                {
                    ShowAllInTest();
                    menuTestImportSchedule.Enabled = false;
                    menuTestAdd.Enabled = true;
                    menuTestAddTransaction.Enabled = true;
                    HideAllInProcess();
                    menuSimulNew.Enabled = true;
                }
                else if (scheduleLocksClicked)
                {
                    ShowAllInLocks();
                    menuLocksImport.Enabled = false;
                    menuLocksAdd.Enabled = true;
                    menuLocksAddTransaction.Enabled = true;
                    menuLocksExport.Enabled = false;
                    HideAllInProcess();
                    menuSimulNew.Enabled = true;
                }
                else if (scheduleTestTreeLockClicked)
                {
                    menuTreeLockSerializabilityTest.Enabled = true;
                }
                else if (scheduleTestTreeLockClicked)
                {
                    menuTreeLockSerializabilityTest.Enabled = true;
                }
            }
            splitContainer1.Panel2Collapsed = true;
        }

        /// <summary>
        /// Returns the text between the first "(" and the first ")", or "" for an empty row.
        /// Example: for "R(A)", "(" is at 1 and ")" at 3, so Substring(2, 1) gives "A".
        /// </summary>
        private string GetVar(string Row)
        {
            string pom = "";
            if (Row != "")
                pom = Row.Substring(Row.IndexOf("(") + 1, Row.IndexOf(")") - Row.IndexOf("(") - 1);
            return pom;
        }
    }
}
