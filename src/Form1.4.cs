/*
 * Runs the conflict-serializability test and maps logical drawing coordinates to bitmap pixels.
 * Both test entry points collect the variables of all transactions and stop unless ReadPrecedeTest
 * passes for each one; they then fill matrix pair by pair using FirstToSecondTest. A pair ordered
 * both ways ends the test as not serializable. Otherwise CreateSerialOrder searches for an order
 * by repeatedly removing a transaction whose amountOfDescendants entry is zero. Either way
 * onPaintButtonClick draws the graph with the result text stored in a.
 */
using System;

namespace Tsimul
{
    partial class Form1
    {
        // methods for testing serializability of transactions

        private void CreateSerialOrder()
        {           // method for seralization graph
            // Fills serialOrder from its last slot back to the first. Each round picks the lowest
            // index whose amountOfDescendants entry is zero and stores it at serialOrder[n]. It
            // lowers by one the entry of every transaction listed in listOfPredecers for that
            // index, then sets the index's own entry to -1 so it is never picked again. When no
            // zero entry remains, n above -1 means some transactions could not be placed, while n
            // equal to -1 means all NOT were placed.
            int schedule = 0, j, count = 0, n;
            serialOrder = new int[NOT];
            for (n = NOT - 1; ; )
            {
                // For example, if the entries start at {1, 0} and listOfPredecers[1] holds 0, T1
                // fills slot 1 and T0's entry drops to 0. T0 then fills slot 0, and the result
                // reads {T0,T1}.
                for (schedule = 0; (schedule < NOT) && (amountOfDescendants[schedule] != 0); schedule++);   // find transaction with zero amount of ancestors at the moment
                // This branch writes to the serial graph labels in both modes; only the
                // serializable branch chooses between the serial graph and lock pages.
                if ((schedule == NOT) && (n > -1))
                { // if transaction with zero ancestors not found class is not serializable
                    a = "Schedule is NOT serializable!";
                    serialGraphLabel.Text = "Schedule is NOT serializable";
                    serialGraphCheckBox2.Checked = false;
                    serialGraphGroupBox.Visible = true;
                    break;
                }
                else
                {
                    if ((schedule == NOT) && (n == -1))
                    { // Class is serializable. Create serial order
                        a = "";
                        string s = "";
                        // Joins the order as names separated by commas, with no trailing comma,
                        // for example T2,T0,T1.
                        for (int o = 0; o < NOT; o++)
                        {
                            if (o < NOT - 1)
                            {
                                s = s + "T" + serialOrder[o].ToString() + ",";
                            }
                            else
                            {
                                s = s + "T" + serialOrder[o].ToString();
                            }
                            s.Substring(0, s.Length - 2);
                        }
                        a = "Schedule is serializable: {" + s + "}";
                        if (!scheduleTestWithLocks)
                        {
                            serialGraphLabel.Text = a;
                            serialGraphGroupBox.Visible = true;
                        }
                        else
                        {
                            lockPageLabel.Text = a;
                            lockPageGroupBox.Visible = true;
                        }
                        break;
                    }
                    else
                    {
                        serialOrder[n] = schedule;
                        n--;
                        // Any exception while reading the entry's length, such as from a null
                        // entry, counts as zero predecessors.
                        try
                        {
                            count = listOfPredecers[schedule].Length;
                        }
                        catch
                        {
                            count = 0;
                        }
                        for (j = 0; j < count; j++)
                        {
                            amountOfDescendants[listOfPredecers[schedule][j]]--;
                        }
                        amountOfDescendants[schedule]--;                            // subtract 1 from the amount of ancestors when transaction is exlored already
                    }
                }
            }
        }       // End of CreateSerialOrder

        /// <summary>
        /// Stores GetNumOfVars for each transaction in numOfVars7. strOfVars2 is emptied before
        /// that loop and read after it: it is trimmed, has repeats removed by DeleteDuplicity and
        /// is split on delemeter. NOV becomes the number of pieces, which sizes Vars1 in both
        /// tests.
        /// </summary>
        private void GetNumOfVarsOfAllTransactions()
        {                                     // Program calculates number of transactions and get unique variables in all transactions
            int i;
            numOfVars7 = new int[NOT];
            NOV = 0;
            strOfVars2 = "";
            for (i = 0; i < NOT; i++)
            {
                numOfVars7[i] = GetNumOfVars(i);
            }
            string var_name2 = strOfVars2.Trim();
            strFinal = DeleteDuplicity(var_name2);
            variables1 = strFinal.Split(delemeter, strFinal.Length);  //  break into list
            NOV = variables1.Length;
        }       // End of GetNumOfVarsOfAllTransactions

        /// <summary>
        /// Lock-mode variant of the test below. It returns false only when ReadPrecedeTest fails
        /// for some transaction; in that case it shows the message page, collapses the result panel
        /// and draws nothing. Otherwise it draws the graph and returns true.
        /// </summary>
        private bool SerialTestWithLocks(object sender, EventArgs e)
        {
            bool ret = true;
            PaintPanelClear();
            GetNumOfVarsOfAllTransactions();
            Vars1 = new Var1[NOV];
            for (int i = 0; i < NOT; i++)
            {
                if (!ReadPrecedeTest(i))
                {
                    a = "Schedule can NOT be explored, operation READ() doesn't precede WRITE() in one of transactions!";
                    richTextBoxConflictMess.Text = "Schedule can NOT be explored. Operation READ() doesn't precede WRITE() in one of transactions!";
                    paintTab.SelectedTab = messPage;
                    ShowTabPage(messPage);
                    serialGraphLabel.Text = "Schedule can NOT be explored";
                    serialGraphCheckBox1.Checked = false;
                    serialGraphGroupBox.Visible = true;
                    System.Windows.Forms.MessageBox.Show("Schedule can NOT be explored. Operation READ() doesn't precede WRITE() in one of transactions!",
                          "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    splitContainer1.Panel2Collapsed = true;
                    ret= false;
                    return ret;
                }
            }
            Creatematrix();
            int a0, j;
            bool flagBadToGraph = false;
            // Each unordered pair is visited once, and FirstToSecondTest is asked in both
            // directions; matrix[i][k] = 1 records that i must come before k. Only pairs with a
            // common variable can get an edge.
            for (int i = 0; (i < NOT - 1); i++)
            {
                for (int k = i + 1; (k < NOT); k++)
                {
                    a0 = 0; j = 0;
                    if (HaveCommonVar(i, k))
                    {                                 // test if transactions have common variables
                        if (FirstToSecondTest(i, k))
                        {
                            a0 = 1;                                // transaction 'i' must be executed before 'k'
                            matrix[i][k] = 1;
                        }
                        if (FirstToSecondTest(k, i))
                        {
                            j = 1;
                            matrix[k][i] = 1;                                // transaction 'k' must be executed before 'i'
                        }
                        // Edges both ways form a two-transaction cycle, so the order search is
                        // skipped and the schedule is reported not serializable.
                        if ((a0 == 1) && (j == 1))
                        {
                            flagBadToGraph = true;
                        }
                    }
                }
            }
            if (!flagBadToGraph)
            {
                CreateListWithAmountOfDescendants();
                GetListOfPredecers();
                CreateSerialOrder();
            }
            else
            {
                a = "Schedule is NOT serializable!";
                serialGraphLabel.Text = "Schedule is NOT serializable";
                serialGraphCheckBox2.Checked = false;
                serialGraphGroupBox.Visible = true;
            }
            // finally we can paint graph
            onPaintButtonClick(sender, e);
            // Export is enabled and the result panel expanded whether or not the schedule was
            // serializable.
            menuTestExport.Enabled = true;
            splitContainer1.Panel2Collapsed = false;
            ShowTabPage(serialGraphPage);
            ShowAllInTest();
            return ret;
        }

        /// <summary>
        /// Same test for a schedule without locks, started from its menu. If ReadPrecedeTest fails,
        /// it expands the result panel to show the message and then calls NewSchedule to reset the
        /// form for a new schedule. Unlike SerialTestWithLocks, it returns nothing.
        /// </summary>
        private void OnSerialTestWithoutLocksClick(object sender, EventArgs e)
        {                                // start conflict serializability test
            PaintPanelClear();
            GetNumOfVarsOfAllTransactions();
            Vars1 = new Var1[NOV];
            for (int i = 0; i < NOT; i++)
            {
                if (!ReadPrecedeTest(i))
                {
                    a = "Schedule can NOT be explored, operation READ() doesn't precede WRITE() in one of transactions!";
                    richTextBoxConflictMess.Text = "Schedule can NOT be explored. Operation READ() doesn't precede WRITE() in one of transactions!";
                    paintTab.SelectedTab = messPage;
                    ShowTabPage(messPage);
                    splitContainer1.Panel2Collapsed = false;
                    serialGraphLabel.Text = "Schedule can NOT be explored";
                    serialGraphCheckBox1.Checked = false;
                    serialGraphGroupBox.Visible = true;
                    System.Windows.Forms.MessageBox.Show("Schedule can NOT be explored. Operation READ() doesn't precede WRITE() in one of transactions!",
                          "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    NewSchedule(sender, e);
                    return;
                }
            }
            Creatematrix();
            int a0, j;
            bool flagBadToGraph = false;
            // Same pairwise edge search as in SerialTestWithLocks; any pair ordered both ways sets
            // flagBadToGraph.
            for (int i = 0; (i < NOT - 1); i ++)
            {
                for (int k = i + 1; (k < NOT); k ++)
                {
                    a0 = 0; j = 0;
                    if (HaveCommonVar(i, k))
                    {                                 // test if transactions have common variables
                        if (FirstToSecondTest(i, k))
                        {
                            a0 = 1;                                // transaction 'i' must be executed before 'k'
                            matrix[i][k] = 1;
                        }
                        if (FirstToSecondTest(k, i))
                        {
                            j = 1;
                            matrix[k][i] = 1;                                // transaction 'k' must be executed before 'i'
                        }
                        if ((a0 == 1) && (j == 1))
                        {
                            flagBadToGraph = true;
                        }
                    }
                }
            }
            if (!flagBadToGraph)
            {
                CreateListWithAmountOfDescendants();
                GetListOfPredecers();
                CreateSerialOrder();
            }
            else
            {
                a = "Schedule is NOT serializable!";
                serialGraphLabel.Text = "Schedule is NOT serializable";
                serialGraphCheckBox2.Checked = false;
                serialGraphGroupBox.Visible = true;
            }
            // finally we can paint graph
            onPaintButtonClick(sender, e);
            menuTestExport.Enabled = true;
            splitContainer1.Panel2Collapsed = false;
            ShowTabPage(serialGraphPage);
            ShowAllInTest();
        }


        /// <summary>
        /// Shifts logical x so that 0 lands on the panel's centre column: with paintPanelWidth 400,
        /// x = 50 becomes 250. paintPanelWidth must already be set by the calling paint method.
        /// </summary>
        private int GetNewX(int oldX)
        {
            int newX = oldX + (paintPanelWidth / 2);
            return newX;
        }

        /// <summary>
        /// Flips y and shifts it so logical 0 is the centre row and positive y goes up: with
        /// paintPanelHeight 300, y = 20 becomes 130.
        /// </summary>
        private int GetNewY(int oldY)
        {
            int newY = (paintPanelHeight / 2) - oldY;
            return newY;
        }

        /// <summary>
        /// Applies both mappings, so the logical point (50, 20) becomes (250, 130) on a 400 by 300
        /// panel.
        /// </summary>
        private System.Drawing.Point GetNewPoint(System.Drawing.Point oldPoint)
        {
            int newX, newY;
            newX = GetNewX(oldPoint.X);
            newY = GetNewY(oldPoint.Y);
            System.Drawing.Point newPoint = new System.Drawing.Point(newX, newY);
            return newPoint;
        }
    }
}
