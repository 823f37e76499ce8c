/*
 * Combines three jobs on the main form: editing a tree diagram in a Netron Lithium control,
 * checking a lock schedule against the tree-lock protocol, and simulating transactions under
 * exclusive locks to build a final-schedule window. The lithiumControl field is replaced whenever
 * a new diagram is started. The flag treePainted decides whether a save prompt appears first, and
 * showedDiagramPage decides whether selections reach the property grid. TreeLockSerTest reads
 * parent-child links from the current diagram through FindPredecer, so the lock tree is whatever
 * diagram is loaded when the test runs. Both the test and the schedule simulation keep lock owners
 * in Vars1 through LockVar and IsLocked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
// Base library namespace import
using Netron.Lithium;
 


namespace Tsimul
{
    /// <summary>
    /// Form1 class.
    /// </summary>
    public partial class Form1 : Form
    {
        #region new layout
        #region TreeDiagram methods
        /// <summary>
        /// Resets the paint, process and tree-lock pages, then replaces lithiumControl with a fresh
        /// control wired to this form's handlers. The first call only sets treePainted. Later calls
        /// ask whether to save the old diagram first, and Cancel returns before the control is
        /// replaced.
        /// </summary>
        private void mnuNewDiagram_Click(object sender, EventArgs e)
        {
            // Any exception is swallowed, including the NullReferenceException thrown when no
            // final-schedule window has been built yet, so a missing window does not stop the
            // reset.
            try
            {
                FormFinalSchedule.Dispose();
            }
            catch
            {
            }
            splitContainer1.SplitterDistance = 750;
            paintTab.SelectedTab = propertyPage;
            treeDiagramPage.Controls.Clear();
            treeLockGroupBox.Visible = false;
            ShowAllInTreeDiagram();
            HideAllInTreeLock();
            HideAllInTPCreate();
            showedDiagramPage = false;
            PaintPanelClear();
            wellFormedGroupBox.Visible = false;
            twoPhasedControlGroupBox.Visible = false;
            lockPageGroupBox.Visible = false;
            processPage.Controls.Clear();
            treeLockGroupBox.Visible = false;
            // treePainted is false only until the first diagram is created; after that, every
            // replacement of the control goes through the save prompt.
            if (!treePainted)
            {
                treePainted = true;
                splitContainer1.Panel1.Controls.Clear();
            }
            else
            {
                DialogResult r = MessageBox.Show(this, "Save before exit?", "Confirmation", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (r == DialogResult.Cancel)
                {
                    return;
                }

                if (r == DialogResult.Yes)
                {
                    SaveDiagram();
                }

                splitContainer1.Panel1.Controls.Clear();
            }
            // create the control
            lithiumControl = new LithiumControl();
            // These settings give a horizontal tree with traditional connectors; Dock Fill makes
            // it take the whole of Panel1, so the Size and Location set here give way once it is
            // added.
            lithiumControl.AutoScroll = true;
            lithiumControl.BranchHeight = 70;
            lithiumControl.ConnectionType = Netron.Lithium.ConnectionType.Traditional;
            lithiumControl.Dock = DockStyle.Fill;
            lithiumControl.LayoutDirection = TreeDirection.Horizontal;
            lithiumControl.LayoutEnabled = true;
            lithiumControl.Location = new System.Drawing.Point(0, 0);
            lithiumControl.Name = "lithiumControl";
            lithiumControl.Size = new System.Drawing.Size(657, 363);
            lithiumControl.TabIndex = 3;
            lithiumControl.Text = "lithiumControl1";
            lithiumControl.Visible = true;
            lithiumControl.WordSpacing = 20;
            lithiumControl.ContextMenuStrip = lithiumMenu;

            // Handlers belong to this control instance, so every new control needs them again:
            // OnShowProps feeds the property grid, and the node events write to the status label.
            lithiumControl.OnShowProps += new ShowProps(lithiumControl_OnShowProps);
            lithiumControl.OnNewNode += new ShapeData(lithiumControl_OnNewNode);
            lithiumControl.OnDeleteNode += new ShapeData(lithiumControl_OnDeleteNode);

            HidePages();
            splitContainer1.Panel2Collapsed = false;

            //assign to the panel
            ShowTabPage(propertyPage);
            splitContainer1.Panel1.Controls.Add(lithiumControl);
            propertyGrid.Visible = true;

            lithiumControl.NewDiagram();
        }

        /// <summary>
        /// Same reset and control setup as mnuNewDiagram_Click, then fills the fresh diagram with
        /// random nodes. Unlike that handler, it neither disposes the final-schedule window nor
        /// calls HidePages or ShowTabPage, so the current tab layout stays as it is.
        /// </summary>
        private void mnuRandomDiagram_Click(object sender, EventArgs e)
        {
            treeDiagramPage.Controls.Clear();
            treeLockGroupBox.Visible = false;
            ShowAllInTreeDiagram();
            showedDiagramPage = false;
            PaintPanelClear();
            wellFormedGroupBox.Visible = false;
            twoPhasedControlGroupBox.Visible = false;
            lockPageGroupBox.Visible = false;
            processPage.Controls.Clear();
            treeLockGroupBox.Visible = false;
            if (!treePainted)
            {
                splitContainer1.Panel1.Controls.Clear();
                treePainted = true;
            }
            else
            {
                DialogResult r = MessageBox.Show(this, "Save before exit?", "Confirmation", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (r == DialogResult.Cancel)
                {
                    return;
                }

                if (r == DialogResult.Yes)
                {
                    SaveDiagram();
                }

                splitContainer1.Panel1.Controls.Clear();
            }
            // create the control
            lithiumControl = new LithiumControl();
            lithiumControl.AutoScroll = true;
            lithiumControl.BranchHeight = 70;
            lithiumControl.ConnectionType = Netron.Lithium.ConnectionType.Traditional;
            lithiumControl.Dock = DockStyle.Fill;
            lithiumControl.LayoutDirection = TreeDirection.Horizontal;
            lithiumControl.LayoutEnabled = true;
            lithiumControl.Location = new System.Drawing.Point(0, 0);
            lithiumControl.Name = "lithiumControl";
            lithiumControl.Size = new System.Drawing.Size(657, 363);
            lithiumControl.TabIndex = 3;
            lithiumControl.Text = "lithiumControl1";
            lithiumControl.Visible = true;
            lithiumControl.WordSpacing = 20;
            lithiumControl.ContextMenuStrip = lithiumMenu;

            lithiumControl.OnShowProps += new ShowProps(lithiumControl_OnShowProps);
            lithiumControl.OnNewNode += new ShapeData(lithiumControl_OnNewNode);
            lithiumControl.OnDeleteNode += new ShapeData(lithiumControl_OnDeleteNode);

            //assign to the panel
            splitContainer1.Panel1.Controls.Add(lithiumControl);
            propertyGrid.Visible = true;

            lithiumControl.NewDiagram();

            for (int I = 20, j = 0; j < I; j++)
            {

                lithiumControl.AddRandomNode("Node " + j);
            }
        }

        private void mnuAddChild_Click(object sender, EventArgs e)
        {
            lithiumControl.AddChild();
        }

        /// <summary>
        /// Loads a .gxl file into the existing lithiumControl, so a diagram control must already
        /// exist; cancelling the dialog leaves the current diagram untouched.
        /// </summary>
        private void OpenDiagram()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Diagram file (*.gxl)|*.gxl";

            DialogResult r = dlg.ShowDialog();
            if (r == DialogResult.Cancel)
            {
                return;
            }
            string file = dlg.FileName;

            // An OK with no file name is reported here instead of being passed to OpenGraph.
            if (file == "" || file == null)
            {
                MessageBox.Show("Invalid file name or no file chosen.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            lithiumControl.OpenGraph(file);
            MessageBox.Show("Diagram imported from '" + file + "'");
        }
        /// <summary>
        /// Event handler to open a diagram
        /// </summary>
        private void mnuOpen_Click(object sender, EventArgs e)
        {
            OpenDiagram();
        }
        /// <summary>
        /// save the current diagram.
        /// </summary>
        private void mnuSaveAs_Click(object sender, EventArgs e)
        {
            SaveDiagram();
        }

        /// <summary>
        /// Despite the name, this does not close the form. After the optional save, it moves the
        /// diagram onto its own tab, clears the drawing panels, reinitialises through Init and
        /// brings back the tree-lock menus.
        /// </summary>
        private void mnuExit_Click(object sender, EventArgs e)
        {
            DialogResult r = MessageBox.Show(this, "Save before exit?", "Save diagram", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (r == DialogResult.Cancel)
            {
                return;
            }

            if (r == DialogResult.Yes)
            {
                SaveDiagram();
            }
            // ShowDiagramPage reparents lithiumControl into treeDiagramPage. A WinForms control
            // has only one parent, so the control leaves Panel1 before Panel1 is cleared and the
            // diagram survives the clear.
            ShowDiagramPage();
            PaintPanelClear();
            splitContainer1.Panel1.Controls.Clear();
            Init(sender, e);
            HideAllInTreeLock();
            menuTreeLockNew.Enabled = true;
            StripMenuEditTreeDiagram.Visible = true;
            // The else branch is reached only when NP.TestTP is false and CreateTPChosen is true,
            // so its condition holds whenever it is tested and the create-schedule item is shown.
            if (NP.TestTP || !CreateTPChosen) { StripMenuTreeLockSerTest.Visible = true; }
            else if (NP.CreateTP || CreateTPChosen) { StripMenuTreeLockCreateSchedule.Visible = true; }
            menuCreateTPNew.Enabled = true;
            splitContainer1.Panel2Collapsed = false;
            ShowTabPage(treeDiagramPage);

        }
        /// <summary>
        /// delete based event
        /// </summary>
        private void mnuDelete_Click(object sender, EventArgs e)
        {
            lithiumControl.Delete();
        }

        /// <summary>
        /// Setting showedDiagramPage makes lithiumControl_OnShowProps ignore selections, so
        /// clicking nodes on this tab does not jump to propertyPage.
        /// </summary>
        private void ShowDiagramPage()
        {
            showedDiagramPage = true;
            this.lithiumControl.Visible = true;
            this.treeDiagramPage.Controls.Clear();
            this.treeDiagramPage.Controls.Add(this.lithiumControl);
            this.paintTab.SelectedTab = this.treeDiagramPage;
        }

        private void DoNothing(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The text looked up is fixed; a null result from FindPredecer shows the warning instead
        /// of a parent name.
        /// </summary>
        private void OnFindPredecerClick(object sender, EventArgs e)
        {
            string predec = "";
            string text = "Node 50";

            predec = FindPredecer(text);
            if (predec != null)
            {
                MessageBox.Show("predecer of " + text + "is: " + predec, "Find Predecer", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Text given NOT found", "Find Predecer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void lithiumControl_OnDeleteNode(ShapeBase shape)
        {
            Output("Shape '" + shape.Text + "' deleted");
        }

        private void lithiumControl_OnNewNode(ShapeBase shape)
        {
            Output("New node: " + shape.Text);
        }

        /// <summary>
        /// Each message overwrites the previous one, so only the latest node event stays visible.
        /// </summary>
        private void Output(string text)
        {
            statusLabel.Text = text;
        }
        /// <summary>
        /// Event fired when properties need to be shown
        /// </summary>
        private void lithiumControl_OnShowProps(object ent)
        {
            // Selections reach the property grid only while the diagram is not on treeDiagramPage;
            // otherwise the tab would switch away from the diagram on every click.
            if (!showedDiagramPage)
            {
                ShowProps(ent);
            }
        }

        private void ShowProps(object obj)
        {
            this.propertyGrid.SelectedObject = obj;
            this.paintTab.SelectedTab = (TabPage)propertyPage;
        }

        /// <summary>
        /// finds the name of the parent of the node with the given text
        /// </summary>
        private string FindPredecer(string textToFind)
        {
            // The visitor carries the search text into the depth-first walk and brings the
            // parent's name back out. The result is whatever parentName holds after the walk, and
            // callers treat null as not found.
            FrontEnd.InfoVisitor v = new FrontEnd.InfoVisitor();
            v.textToFind = textToFind;

            lithiumControl.DepthFirstTraversal(v);
            return v.parentName;
        }
        #endregion TreeDiagram methods
        #region TreeLockProtocol methods
        /// <summary>
        /// Starts a tree-lock session: clears the drawing panels, reinitialises, and leaves
        /// scheduleTestTreeLockClicked as the only schedule mode flag set before
        /// NewInputTransactions is called.
        /// </summary>
        private void OnTreeLockNew(object sender, EventArgs e)
        {
            PaintPanelClear();
            wellFormedGroupBox.Visible = false;
            twoPhasedControlGroupBox.Visible = false;
            splitContainer1.Panel1.Controls.Clear();
            Init(sender, e);
            StripMenuTreeLockSerTest.Visible = true;
            StripMenuEditTreeDiagram.Visible = true;
            scheduleLocksClicked = false;
            scheduleTestWithLocks = false;
            scheduleCreateClicked = false;
            scheduleTestClicked = false;
            scheduleTestTreeLockClicked = true;
            menuTreeLockNew.Enabled = true;
            menuTreeLockAdd.Enabled = true;
            menuTreeLockAddTx.Enabled = true;
            menuTreeLockImportSchedule.Enabled = true;
            NewInputTransactions(sender, e);
            splitContainer1.Panel2Collapsed = false;
            lithiumControl.Visible = true;
            ShowTabPage(treeDiagramPage);
        }
        /// <summary>
        /// Replays the schedule row by row and returns false at the first action that breaks the
        /// tree-lock protocol. On failure it unchecks the matching rule check box and overwrites
        /// treeLockLabel1 and treeLockSerTestResult. The success texts set first survive only if
        /// every row and the final all-unlocked check pass.
        /// </summary>
        private bool TreeLockSerTest()
        {
            treeLockSerTestResult = "Schedule is serializable";
            treeLockLabel1.Text = "Schedule is serializable";
            bool result = true;
            GetNumOfVarsOfAllTransactions();
            // Both per-transaction tables list the variables in variables1 order.
            // VarsLockedInTransaction tracks what a transaction holds now, and
            // VarsUnlockedInTransaction tracks what it has ever released. Because the order is
            // shared, an index found in one table addresses the same variable in the other.
            VarsLockedInTransaction = new Var3[NOT][];
            for (int i = 0; i < NOT; i++)
            {
                VarsLockedInTransaction[i] = new Var3[NOV];
                for (int j = 0; j < NOV; j++)
                {
                    VarsLockedInTransaction[i][j].var1 = variables1[j];
                    VarsLockedInTransaction[i][j].Locked = false;
                }
            }
            VarsUnlockedInTransaction = new Var2[NOT][];
            for (int i = 0; i < NOT; i++)
            {
                VarsUnlockedInTransaction[i] = new Var2[NOV];
                for (int j = 0; j < NOV; j++)
                {
                    VarsUnlockedInTransaction[i][j].var1 = variables1[j];
                    VarsUnlockedInTransaction[i][j].Unlocked = false;
                }
            }

            // True until a transaction locks its first variable: that first lock may take any
            // node, and later locks need the node's parent to be held.
            bool[] firstLockedVarInTX = new bool[NOT];
            for (int i = 0; i < NOT; i++)
            {
                firstLockedVarInTX[i] = true;
            }
            // Vars1 holds each variable's current owner, with -1 meaning free; LockVar and
            // IsLocked read and write these entries.
            Vars1 = new Var1[NOV];
            for (int i = 0; i < NOV; i++)
            {
                Vars1[i].var1 = variables1[i];
                Vars1[i].LockedBy = -1;
            }
            // Rows run to the length of the longest transaction; numOfLines[0] seeds the maximum,
            // so NOT must be at least 1.
            int lenghtOfLongestTX = numOfLines[0];
            for (int i = 1; i < NOT; i++)
            {
                if (numOfLines[i] > lenghtOfLongestTX)
                {
                    lenghtOfLongestTX = numOfLines[i];
                }
            }
            string pomLockString = "";
            string pomLockString2 = "";
            int indOfTransComeToLock = 0;
            // Each schedule row holds one action in one column: the first transaction with a
            // non-empty line at row i supplies the action and becomes the acting transaction.
            for (int i = 0; i < lenghtOfLongestTX; i++)
            {
                for (int j = 0; j < NOT; j++)
                {
                    if ((i < numOfLines[j]) && (linesOfActions[j][i] != ""))
                    {
                        pomLockString = linesOfActions[j][i];
                        indOfTransComeToLock = j;
                        break;
                    }
                }
                //pomLockString je string akce
                //pomLockString2 je jednotlivý var
                pomLockString2 = GetVar(pomLockString);
                // Lock on a free variable. A transaction's first lock is granted outright, later
                // locks need the parent held by the same transaction, and a variable the
                // transaction already released may not be locked again. A name missing from
                // variables1 matches no entry, so the row passes without a check.
                if (pomLockString.StartsWith("X") && (IsLocked(pomLockString2) == -1))//pokud je zamykáno a nestojí u toho U
                {
                    for (int j = 0; j < NOV; j++)
                    {
                        if (pomLockString2 == VarsUnlockedInTransaction[indOfTransComeToLock][j].var1)
                        {
                            if (firstLockedVarInTX[indOfTransComeToLock] && !VarsUnlockedInTransaction[indOfTransComeToLock][j].Unlocked)
                            {
                                //proměnnou lze zamknout, protože je first locked a nebyla v této tani unlocknuta
                                LockVar(pomLockString2, indOfTransComeToLock);
                                for (int k = 0; k < NOV; k++)
                                {
                                    if (VarsLockedInTransaction[indOfTransComeToLock][k].var1 == pomLockString2)
                                    {
                                        VarsLockedInTransaction[indOfTransComeToLock][k].Locked = true;
                                    }
                                }
                                if (!firstLockedVarInTX[indOfTransComeToLock]) { break; }
                                firstLockedVarInTX[indOfTransComeToLock] = false;
                                break;
                            }
                            else if (!firstLockedVarInTX[indOfTransComeToLock] && !VarsUnlockedInTransaction[indOfTransComeToLock][j].Unlocked)
                            {
                                // A non-first lock needs a node that the visitor resolves to a
                                // parent; a null parent fails the test.
                                string pomPredec = FindPredecer(pomLockString2);
                                if (pomPredec == null)
                                {
                                    treeLockSerTestResult = "a variable can be LOCKED by a transaction only if its PREDECER was locked in that transaction before-except first var";
                                    treeLockCheckBox6.Checked = false;
                                    treeLockLabel1.Text = "Schedule DOES NOT satisfy Lock tree protocol";
                                    result = false;
                                    return result;
                                }
                                else
                                {
                                    bool Found = false;
                                    // Diagram text is brought into variable form by trimming,
                                    // upper-casing and removing spaces, so a node labelled " Node
                                    // 5 " is compared as NODE5.
                                    string pomPredec1 = pomPredec.Trim().ToUpper();
                                    pomPredec = pomPredec1.Replace(" ", "");
                                    for (int k = 0; k < NOV; k++)
                                    {
                                        if (VarsLockedInTransaction[indOfTransComeToLock][k].var1 == pomPredec)
                                        {
                                            Found = true;
                                            // Locked flags in VarsLockedInTransaction are cleared
                                            // on unlock, so only a parent this transaction still
                                            // holds passes.
                                            if (VarsLockedInTransaction[indOfTransComeToLock][k].Locked)
                                            {
                                                LockVar(pomLockString2, indOfTransComeToLock);
                                                // Index j comes from the unlocked table; the shared
                                                // variables1 order makes it the same variable in the
                                                // locked table.
                                                VarsLockedInTransaction[indOfTransComeToLock][j].Locked = true;
                                            }
                                            else
                                            {
                                                treeLockSerTestResult = "predecer has been NOT locked yet -> we cannot Lock the actual var!";
                                                treeLockCheckBox6.Checked = false;
                                                treeLockLabel1.Text = "Schedule DOES NOT satisfy Lock tree protocol";
                                                result = false;
                                                return result;
                                            }
                                            break;
                                        }
                                    }
                                    // A parent name not among this transaction's variables fails
                                    // the same way as a parent that is not held.
                                    if (Found) { break; }
                                    else
                                    {
                                        treeLockSerTestResult = "predecer has been NOT locked yet -> we cannot Lock the actual var!";
                                        treeLockCheckBox6.Checked = false;
                                        treeLockLabel1.Text = "Schedule DOES NOT satisfy Lock tree protocol";
                                        result = false;
                                        return result;
                                    }
                                }
                            }
                            else if (VarsUnlockedInTransaction[indOfTransComeToLock][j].Unlocked)
                            {
                                treeLockSerTestResult = "a variable has been UNLOCKED and used again";
                                treeLockCheckBox7.Checked = false;
                                treeLockLabel1.Text = "Schedule DOES NOT satisfy Lock tree protocol";
                                result = false;
                                return result;
                            }
                        }
                    }
                }
                else if (pomLockString.StartsWith("U") && (IsLocked(pomLockString2) == indOfTransComeToLock))
                {
                    LockVar(pomLockString2, -1);
                    for (int j = 0; j < NOV; j++)
                    {
                        if ((pomLockString2 == VarsUnlockedInTransaction[indOfTransComeToLock][j].var1) && (!VarsUnlockedInTransaction[indOfTransComeToLock][j].Unlocked))
                        {
                            VarsUnlockedInTransaction[indOfTransComeToLock][j].Unlocked = true;
                            VarsLockedInTransaction[indOfTransComeToLock][j].Locked = false;
                            break;
                        }
                    }
                }
                else if (pomLockString.StartsWith("X") && (IsLocked(pomLockString2) == indOfTransComeToLock))
                {
                    treeLockSerTestResult = "wants to lock something already locked by itself";
                    treeLockCheckBox3.Checked = false;
                    treeLockLabel1.Text = "Schedule DOES NOT satisfy Lock tree protocol";
                    result = false;
                    return result;
                }
                else if (pomLockString.StartsWith("X") && (IsLocked(pomLockString2) != -1))
                {
                    treeLockSerTestResult = "wants to lock something locked by others";
                    treeLockCheckBox2.Checked = false;
                    treeLockLabel1.Text = "Schedule DOES NOT satisfy Lock tree protocol";
                    result = false;
                    return result;
                }
                else if (pomLockString.StartsWith("U") && (IsLocked(pomLockString2) != indOfTransComeToLock))
                {
                    treeLockCheckBox4.Checked = false;
                    treeLockLabel1.Text = "Schedule DOES NOT satisfy Lock tree protocol";
                    treeLockSerTestResult = "wants to unlock something locked by others ";
                    result = false;
                    return result;
                }
                else if (pomLockString.StartsWith("R") || pomLockString.StartsWith("W") || pomLockString.StartsWith("A") || pomLockString.StartsWith("I") || pomLockString.StartsWith("D"))
                {
                    if ((IsLocked(pomLockString2) == -1) || (IsLocked(pomLockString2) != indOfTransComeToLock))
                    {
                        treeLockSerTestResult = "transaction DID NOT LOCK an attribute and wants to use it";
                        treeLockCheckBox1.Checked = false;
                        treeLockLabel1.Text = "Schedule DOES NOT satisfy Lock tree protocol";
                        result = false;
                        return result;
                    }
                }
            }
            // After the last row every variable must be free again; any lock still held fails the
            // test.
            for (int i = 0; i < NOV; i++)
            {
                if (Vars1[i].LockedBy != -1)
                {
                    treeLockSerTestResult = "all vars werent UNLOCKED at the and of transactions";
                    treeLockCheckBox5.Checked = false;
                    treeLockLabel1.Text = "Schedule DOES NOT satisfy Lock tree protocol";
                    result = false;
                    return result;
                }
            }
            return result;
        }

        #endregion TreeLockProtocol methods
        #region Create Transaction Protocol methods
        /// <summary>
        /// Runs the check for its effects on the labels and check boxes and ignores the returned
        /// bool. It then shows the tree-lock results tab and disables the test menu item.
        /// </summary>
        private void OnTreeLockSerTest(object sender, EventArgs e)
        {
            TreeLockSerTest();

            splitContainer1.Panel2Collapsed = false;
            this.treeLockGroupBox.Visible = true;
            ShowTabPage(treeDiagramPage);
            ShowTabPage(treeLockProtocolPage);
            paintTab.SelectedTab = treeLockProtocolPage;
            this.menuTreeLockSerializabilityTest.Enabled = false;
        }

        /// <summary>
        /// Simulates the transactions under exclusive locks and writes each executed action as a
        /// row of richTextBox2[0]. It then builds FormFinalSchedule with a T0..Tn header over a
        /// copy of that text; the window is built here but not shown.
        /// </summary>
        private void OnCreateScheduleLockProtocol(object sender, EventArgs e)
        {
            // Every transaction starts again from its first action, none is marked ended, and the
            // row count starts afresh.
            finalNumOfRows = 1;
            for (int i = 0; i < NOT; i++)
            {
                actPosOfLinesOfActions1[i] = 0;
                endOfTransaction[i] = false;
            }

            // Variables are rebuilt from strVar with duplicates removed, and Vars1 restarts with
            // every variable free, so earlier runs leave no locks behind.
            strVar1 = DeleteDuplicity(strVar);

            variables1 = strVar1.Split(delemeter, strVar1.Length);

            NOV = variables1.Length;

            Vars1 = new Var1[NOV];
            for (int i = 0; i < NOV; i++)
            {
                Vars1[i].var1 = variables1[i];
                Vars1[i].LockedBy = -1;
            }

            // richTextBox2[0] collects the rows; its width fits NOT columns with NOT-1 gaps
            // between them.
            richTextBox2 = new RichTextBox[3];
            richTextBox2[0] = new RichTextBox();
            richTextBox2[0].Location = new Point(beginX, beginY + tReadDatasHeight + tOutDatasHeight + 40);
            richTextBox2[0].Name = "richTextBox20";
            richTextBox2[0].Size = new Size((tWidth * NOT) + (tGap * (NOT - 1)), tFinalHeight);
            richTextBox2[0].TabIndex = 60;
            richTextBox2[0].Text = "";
            richTextBox2[0].Enabled = true;
            richTextBox2[0].ReadOnly = true;
            richTextBox2[0].AutoSize = true;
            richTextBox2[0].Font = font;

            string pomLockString;
            string varInPomString;
            int IsLockedByThisCallingCounter = 0;
            // EndLockProtocol picks the transaction to advance and returns -1 to end the run.
            // pomLockString starts as the variable of that transaction's current action; after a
            // step it moves to the next action's variable, which drives the deadlock counter
            // below.
            while ((this.lastTransaction = this.EndLockProtocol()) != -1)
            {
                bool resetCounter = true;
                varInPomString = this.GetVar(linesOfActions2[this.lastTransaction][actPosOfLinesOfActions1[this.lastTransaction]].action);
                pomLockString = this.GetVar(linesOfActions2[this.lastTransaction][actPosOfLinesOfActions1[this.lastTransaction]].action);
                // A lock succeeds only on a free variable. A held variable leaves the transaction
                // at the same action and marks the pass as blocked by clearing resetCounter.
                if (((linesOfActions2[this.lastTransaction][actPosOfLinesOfActions1[this.lastTransaction]].action).Substring(0, 1)) == "X")
                {
                    if (IsLocked(pomLockString) == -1)
                    {
                        LockVar(pomLockString, lastTransaction);
                        //pokud není zamknuta tak ji zamkni,
                        for (int i = 0; i < lastTransaction; i++)
                        {
                            richTextBox2[0].AppendText("\t\t\t");
                        }
                        // Row layout: three tabs per earlier column, the action, three tabs per
                        // later column, then a newline. With NOT = 3 and lastTransaction = 1, the
                        // row is three tabs, the action, three tabs.
                        richTextBox2[0].AppendText(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                        for (int i = lastTransaction + 1; i < NOT; i++)
                        {
                            richTextBox2[0].AppendText("\t\t\t");
                        }
                        richTextBox2[0].AppendText("\n");
                        this.finalNumOfRows += 1;
                        this.actualScheduleLine++;
                        actPosOfLinesOfActions1[lastTransaction] += 1;
                        pomLockString = this.GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
                    }
                    else
                    {
                        resetCounter = false;
                    }
                }
                else if (((linesOfActions2[this.lastTransaction][actPosOfLinesOfActions1[this.lastTransaction]].action).Substring(0, 1)) == "U")
                {
                    // Only the holder may unlock; otherwise nothing is written, and the pass still
                    // resets the counter.
                    if (IsLocked(pomLockString) == lastTransaction)
                    {
                        UnLockVar(pomLockString);
                        for (int i = 0; i < lastTransaction; i++)
                        {
                            richTextBox2[0].AppendText("\t\t\t");
                        }
                        richTextBox2[0].AppendText(linesOfActions2[this.lastTransaction][actPosOfLinesOfActions1[this.lastTransaction]].action);
                        for (int i = lastTransaction + 1; i < NOT; i++)
                        {
                            richTextBox2[0].AppendText("\t\t\t");
                        }
                        richTextBox2[0].AppendText("\n");
                        this.actPosOfLinesOfActions1[this.lastTransaction] += 1;
                        this.finalNumOfRows += 1;
                        this.actualScheduleLine++;
                        // When this unlock was the transaction's last action, the transaction is
                        // marked ended and resetCounter is cleared; pomLockString keeps the freed
                        // variable, so the counter does not rise either.
                        if (actPosOfLinesOfActions1[lastTransaction] < linesOfActions2[lastTransaction].Length)//!!!!!!!!!!!! POZOR Na < !!!!!!!!!!!!!!
                        {
                            pomLockString = this.GetVar(linesOfActions2[this.lastTransaction][actPosOfLinesOfActions1[this.lastTransaction]].action);
                        }
                        else
                        {
                            this.endOfTransaction[this.lastTransaction] = true;
                            resetCounter = false;
                        }
                    }
                }
                else if (varInPomString.Equals(pomLockString) && (IsLocked(pomLockString) == lastTransaction))
                {
                    // Any other action runs only while its transaction holds the variable.
                    // varInPomString and pomLockString were read from the same action and are
                    // equal here, so the test rests on IsLocked alone.
                    for (int i = 0; i < lastTransaction; i++)
                    {
                        richTextBox2[0].AppendText("\t\t\t");
                    }
                    richTextBox2[0].AppendText(linesOfActions2[this.lastTransaction][actPosOfLinesOfActions1[this.lastTransaction]].action);
                    for (int i = lastTransaction + 1; i < NOT; i++)
                    {
                        richTextBox2[0].AppendText("\t\t\t");
                    }
                    richTextBox2[0].AppendText("\n");
                    this.finalNumOfRows += 1;
                    this.actualScheduleLine++;
                    this.actPosOfLinesOfActions1[this.lastTransaction] += 1;
                    pomLockString = this.GetVar(linesOfActions2[this.lastTransaction][actPosOfLinesOfActions1[this.lastTransaction]].action);
                }
                // resetCounter stays true for passes that wrote a row or did nothing on a foreign
                // unlock. It is false for a blocked lock and for a transaction's final unlock.
                if (resetCounter)
                {
                    IsLockedByThisCallingCounter = 0;
                }
                // The counter rises whenever pomLockString's variable is held by anyone, including
                // the acting transaction right after it locks and then uses the same variable.
                // Example: T0 holds A and waits for B while T1 holds B and waits for A. Every pass
                // is then a blocked lock, the counter climbs 1, 2, 3, and on the eleventh pass it
                // exceeds 10.
                if (IsLocked(pomLockString) != -1)
                {
                    IsLockedByThisCallingCounter++;
                    // More than 10 such passes count as a deadlock. The pending action of every
                    // unfinished transaction is written as its own row, and the simulation stops.
                    if (IsLockedByThisCallingCounter > 10)
                    {
                        for (int j = 0; j < NOT; j++)
                        {
                            // A finished transaction has no pending action.
                            if (actPosOfLinesOfActions1[j] >= linesOfActions2[j].Length)
                                continue;
                            for (int i = 0; i < j; i++)
                            {
                                richTextBox2[0].AppendText("\t\t\t");
                            }
                            richTextBox2[0].AppendText(linesOfActions2[j][actPosOfLinesOfActions1[j]].action);
                            for (int i = j + 1; i < NOT; i++)
                            {
                                richTextBox2[0].AppendText("\t\t\t");
                            }
                            richTextBox2[0].AppendText("\n");
                            this.finalNumOfRows += 1;
                            this.actualScheduleLine++;
                            this.actPosOfLinesOfActions1[j] += 1;
                            pomLockString = this.GetVar(linesOfActions2[j][actPosOfLinesOfActions1[j]].action);
                        }
                        MessageBox.Show("Deadlock detected.", "Invalid Schedule", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }
                }
            }
            this.GetSchedule();
            richTextBox2[1] = new RichTextBox();
            richTextBox2[1].Name = "richTextBox202n";
            richTextBox2[1].TabIndex = 602;
            richTextBox2[1].Text = "";
            richTextBox2[1].Enabled = true;
            richTextBox2[1].ReadOnly = true;
            richTextBox2[1].AutoSize = true;
            richTextBox2[1].Font = font;

            // det final shedule form size  
            int WidthOfFinalScheduleForm = (this.tWidth * this.NOT) + (this.tGap * this.NOT);
            // The window gives each of the NOT columns a gap, one more than richTextBox2[0] has.
            // The height is a 20-pixel header plus 20 per row. finalNumOfRows starts at 1, so five
            // written rows give 20 + 6 × 20 = 140 pixels.
            int HeightOfFinalScheduleForm, HeightRichTextBox0 = 20;
            int HeightOfRow = 20;
            HeightOfFinalScheduleForm = this.finalNumOfRows * HeightOfRow;

            FormFinalSchedule = new System.Windows.Forms.Form();
            FormFinalSchedule.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            FormFinalSchedule.Width = WidthOfFinalScheduleForm;
            FormFinalSchedule.Height = HeightRichTextBox0 + HeightOfFinalScheduleForm;

            // det final shedule form content
            richTextBox2[1].Text = richTextBox2[0].Text;
            // The copied schedule sits directly below the 20-pixel header strip.
            richTextBox2[1].Location = new Point(0, HeightRichTextBox0);
            richTextBox2[1].Size = new Size(WidthOfFinalScheduleForm, HeightOfFinalScheduleForm);

            TXnames = new RichTextBox[2];
            TXnames[0] = new RichTextBox();
            TXnames[0].Location = new Point(0 + 10, 0 + 10);
            TXnames[0].Name = "TXnames";
            TXnames[0].TabIndex = 6020;
            TXnames[0].Text = "";
            TXnames[0].Enabled = true;
            TXnames[0].ReadOnly = true;
            TXnames[0].AutoSize = true;
            TXnames[0].Font = font;
            // Header names are positional, T0 to T(NOT-1), each followed by the same three tabs
            // used between schedule columns, so each name lines up over its column.
            for (int i = 0; i < NOT; i++)
            {
                TXnames[0].AppendText("T" + i.ToString());
                TXnames[0].AppendText("\t\t\t");
            }
            // An empty char array makes TrimEnd strip trailing white space, which removes the last
            // three tabs: with NOT = 2 the header is T0, three tabs, T1.
            TXnames[0].Text = TXnames[0].Text.TrimEnd(new char[] { });
            TXnames[0].Size = new Size(WidthOfFinalScheduleForm, HeightRichTextBox0);
            TXnames[0].Dock = DockStyle.Top;
            TXnames[0].ScrollBars = RichTextBoxScrollBars.None;


            // The form owns both boxes, so disposing it in mnuNewDiagram_Click also disposes them.
            FormFinalSchedule.Controls.AddRange(new Control[] { TXnames[0], richTextBox2[1] });
            FormFinalSchedule.Text = "Final Schedule";
        }

    }
    #endregion Create Transaction Protocol methods
    #endregion new layout
}
