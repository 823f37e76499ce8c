/*
 * Builds the Wait-Die schedule simulation view and handles the toolbar, menu, tab-page and help
 * actions around it. ExecuteSimul reorders the surviving transactions into columns, writes their
 * actions row by row into text boxes, then paints the transaction table and the variable table
 * into an off-screen bitmap and records the text positions of each box in fields.
 * DeleteTXfromScheduleSimul builds shifted copies of the per-column action lines with one column
 * taken out, then removes empty rows and shrinks maxDPlength to match. Execute and the Ctrl+X
 * shortcut choose the Wait-Die path or the lock-protocol path from the two radio buttons. The
 * toolbar handlers keep exactly one mode button checked and show that mode's menus, while
 * HidePages, ShowTabPage and InsertTabPage detach and re-add tab pages in a chosen position.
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
        // --------------------------------------------- create schedule simulation ---------------------------------------------------

        private struct Action
        {
            public string action;
        }
        private struct Var1
        {
            public string var1;
            public int LockedBy;
        }
        private struct Var2
        {
            public string var1;
            public bool Unlocked;
        }
        private struct Var3
        {
            public string var1;
            public bool Locked;
        }
        private struct Var
        {
            public bool Locked;
            public int LockedBy;
        }
        /// <summary>
        /// Per-transaction lock entry; ExecuteSimul fills Var from variables1 and starts LockType
        /// as an empty string.
        /// </summary>
        private struct LockedVar
        {
            public string LockType;
            public string Var;
        }
        /// <summary>
        /// One transaction's state: TXnumber names the transaction (its index in TXtable, or after
        /// Wait-Die aborts the transaction its column holds), and LockedVars has one
        /// entry per variable in the order of variables1, with LockType starting empty.
        /// </summary>
        private struct TX
        {
            public int TXnumber;
            /// <summary>
            /// Starts false for every column when ExecuteSimul builds TXtable.
            /// </summary>
            public bool WaitStatus;
            public LockedVar[] LockedVars;
        }
        private struct Transaction
        {
            public string Name;
            public int xCoordinate;
            public int yCoordinate;
        }
        /// <summary>
        /// Per-variable display state, one entry per variable in variables1; LockType starts empty,
        /// NumOfLocks starts at 0, and LockedBy has NOT slots that all start at -1.
        /// </summary>
        private struct VarDP
        {
            public string var1;
            public string LockType;
            public int NumOfLocks;
            public int[] LockedBy;
        }

        // graphical display
        private void ExecuteSimul(object sender, EventArgs e)
        {
            int i;                      // loop
            int j;                      // loop
            int k;                      // loop

            int row;                        // loop

            string name = "";               // name of the rectangle textbox

            splitContainer1.Panel2Collapsed = false;

            // Called before collumn and timeStamp are read for the column ranking below.
            DeleteAbortedTransactionsSimul();
            // The surviving columns keep their order, so column k holds the transaction with the
            // k-th smallest collumn[]; its timestamp and label move with it.
            int[] txOfColumn = new int[NOT];
            int[] columnStamp = (int[])timeStamp.Clone();
            // The rank of k is how many transactions have a smaller collumn value, so distinct
            // values give each transaction its own column. Example: collumn {2, 0, 1} gives ranks
            // 2, 0, 1, so txOfColumn becomes {1, 2, 0} and timeStamp is reordered the same way.
            for (k = 0; k < NOT; k++)
            {
                int rank = 0;
                for (j = 0; j < NOT; j++)
                    if (collumn[j] < collumn[k]) rank++;
                txOfColumn[rank] = k;
                columnStamp[rank] = timeStamp[k];
            }
            // From here on timeStamp is indexed by column, not by the transaction's original
            // index.
            timeStamp = columnStamp;
            
            #region FillLineAction_TX
            // vyplneni prislusnych textboxu akcemi 
            for (i = 0; i < maxDPlength; i++)
            {
                // Row i is built one transaction column at a time, so column k of each line
                // belongs to transaction txOfColumn[k].
                for (k = 0; k < NOT; k++)
                {
                    try
                    {
                        // A blank entry, a column shorter than row i (index out of range) or a
                        // null entry (Trim throws) all append the same twelve-space filler, so
                        // later columns in the row keep their place.
                        if (linesOfActionsDP[k][i].Trim() == "")
                            richTextBox2[2].AppendText("            ");
                        else
                            richTextBox2[2].AppendText(linesOfActionsDP[k][i]);
                    }
                    catch
                    {
                        richTextBox2[2].AppendText("            ");
                    }
                }
                // One newline per row, so richTextBox2[2] ends up with maxDPlength lines.
                richTextBox2[2].AppendText("\n");

            }

            #endregion

            #region FillLinesExe_Simul
            // The array is sized from the line count of richTextBox2[0] minus one, but the loop
            // below fills maxDPlength entries, so tLen must be at least maxDPlength.
            tLen = richTextBox2[0].Lines.Length - 1;
            TXexecuteLines = new RichTextBox[tLen];

            //vyplneni jednotlivych radku
            for (i = 0; i < maxDPlength; i++)
            {
                TXexecuteLines[i] = new RichTextBox();
                TXexecuteLines[i].Text = "";

                //ki je kolekcni seznam akci delky t
                for (k = 0; k < NOT; k++)
                {
                    try
                    {
                        // Same per-column rule as above, but with three tabs as the filler for
                        // blank, missing or null entries.
                        if (linesOfActionsDP[k][i].Trim() != "")
                            TXexecuteLines[i].AppendText(linesOfActionsDP[k][i]);
                        else
                            TXexecuteLines[i].AppendText("\t\t\t");
                    }
                    catch (Exception)
                    {
                        TXexecuteLines[i].AppendText("\t\t\t");
                    }
                }
            }
            #endregion

            #region GUI_information
            // Clears Panel1 so controls from an earlier run do not stay next to the new rows.
            splitContainer1.Panel1.Controls.Clear();

            // Each row is one tWidth wide per transaction column.
            int rectLineWidth = tWidth * NOT;

            // Rows are 20 px tall, row r sits at beginY + 20*r, and its left edge is
            // Panel1.Width/2 - rectLineWidth/2 so the row is centred. Example: beginY 10 and
            // maxDPlength 4 put rows at 10, 30, 50, 70 and the button at 90.
            int rectCheckHeight = 20;

            //vyplneni prisl v boxech
            for (row = 0; row < maxDPlength; row++)
            {
                //rectangle of actions in a line
                TXexecuteLines[row].Location = new Point((splitContainer1.Panel1.Width / 2) - (rectLineWidth / 2), beginY + row * rectCheckHeight);
                name = row.ToString();
                TXexecuteLines[row].Name = "TXexecuteLines" + name;
                TXexecuteLines[row].Size = new System.Drawing.Size(rectLineWidth, rectCheckHeight);
                TXexecuteLines[row].TabIndex = 500;
                TXexecuteLines[row].Enabled = true;
                // Rows only display actions; editing is blocked.
                TXexecuteLines[row].ReadOnly = true;
                TXexecuteLines[row].Font = font;

                splitContainer1.Panel1.Controls.AddRange(new Control[] { TXexecuteLines[row] });
            }

            //button
            buttonExecuteSimul = new Button();

            buttonExecuteSimul.Height = 50;
            buttonExecuteSimul.Width = 150;
            buttonExecuteSimul.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            buttonExecuteSimul.Location = new Point((splitContainer1.Panel1.Width / 2) - (buttonExecuteSimul.Width / 2), beginY + maxDPlength * rectCheckHeight);
            buttonExecuteSimul.Text = "EXECUTE (Ctrl+X)";
            // The same handler is reached through OnMenuShortkeyExecuteClick when the Wait-Die
            // radio button is checked.
            buttonExecuteSimul.Click += new System.EventHandler(this.OnButtonExecuteSimulClick);

            splitContainer1.Panel1.Controls.AddRange(new Control[] { buttonExecuteSimul });

            // Enables the Ctrl+X shortcut now that the execute button exists.
            menuShortkeyExecute.Enabled = true;
            #endregion

            #region rectangle_painting_Simul

             /** _____________________________________________________PAINTING AUTOMAT RECTANGLES________________________ **/

             //Vytvareni pole struktur prislusejicich kazde prom
             VarsDP = new VarDP[NOV];

            //naplneni pole
             for (i = 0; i < NOV; i++)
             {
                 VarsDP[i].var1 = variables1[i];
                 VarsDP[i].LockType = "";
                 VarsDP[i].NumOfLocks = 0;
                 // One slot per transaction column; -1 is not a valid column index, so an
                 // untouched slot is easy to tell apart.
                 VarsDP[i].LockedBy = new int[NOT];
                 for (j = 0; j < NOT; j++)
                 {
                     VarsDP[i].LockedBy[j] = -1;
                 }
                
             }



             //Vytvareni pole struktur prislusejicich kazde transakci
             TXtable = new TX[NOT];

             //naplneni pole
             for (i = 0; i < NOT; i++)
             {
                 // The label names the transaction that column i holds.
                 TXtable[i].TXnumber = txOfColumn[i];
                 // Every column starts with no wait and an empty lock type for each variable, in
                 // the same order as variables1 and VarsDP.
                 TXtable[i].WaitStatus = false;
                 TXtable[i].LockedVars = new LockedVar[NOV];
                 for (k = 0; k < NOV; k++)
                 {
                     TXtable[i].LockedVars[k].LockType = "";
                     TXtable[i].LockedVars[k].Var = variables1[k];
                 }
             }

            //aby se prekreslila pageTab, musi byt process visible
            paintTab.SelectedTab = processPage;

            // Runs while processPage is the selected tab, after the selection on the line above.
            ExecutePaintPanelClear();

            //ziskani rozmeru panelu
            executePaintPanelWidth = (int)processPage.Width;
            executePaintPanelHeight = (int)processPage.Height;


            //novy Graphics objekt, ktery se musi udelat pokazde po zmene rozmeru pageTab
            objGraphics = Graphics.FromImage(executeMemoryBitmap);

            //nastaveni barev a fontu
            SolidBrush brush = new SolidBrush(Color.Blue);

            // The bold font is used for the transaction and variable names in the first column and
            // the regular font for everything else.
            Font drawFont = new Font("Arial", 10);
            Font drawFontDesc = new Font("Arial", 10, FontStyle.Bold);


            //umisteni textu do pageTabs
            Point point = new Point(10, 10);
            Point pointLabel = new Point(20, 20);
            Point pointTime = new Point(40, 90);

            // Red 2 px pen for every box outline; the black pen further down is only for the
            // separator line.
            Pen myPen = new Pen(Color.Red, 2);

            //malovani recktanglu

            //rectTXtable contains all transactions - transaction rectangles
            rectTXtable = new Rectangle[MaxNOT * 5];
            // Capacities come from MaxNOT and MaxNOTV, not from this run's NOT and NOV, so the
            // loops below rely on NOT and NOV staying within them.
            rectVarsDP = new Rectangle[MaxNOTV * 5];
             rectTXtableLockedVarsType = new Rectangle[MaxNOTV * 5];
             rectVarsDPwaitingTX = new Rectangle[MaxNOT * 5];
             rectVarsDPwaitingLockType = new Rectangle[MaxNOT * 5];

             //vykresleni radku s nadpisy zacinajic na x=20 y=20
             XstartFirstCol = executeTXtableStartX;
             // Column x positions step by executeTXtableWidth with uneven gaps. Example: start 20
             // and width 50 give 20, 120, 220, 270, 320 and 370.
             XstartSeconCol = executeTXtableStartX + (2 * executeTXtableWidth);
             XstartThirdCol = executeTXtableStartX + (4 * executeTXtableWidth);
             XstartFourthCol = executeTXtableStartX + (5 * executeTXtableWidth);
             XstartFifthCol = executeTXtableStartX + (6 * executeTXtableWidth);
             XstartSixthCol = executeTXtableStartX + (7 * executeTXtableWidth);
             Point labelTXname = new Point(executeTXtableStartX, executeTXtableStartY);
             Point labelTXwaiting = new Point(XstartSeconCol, executeTXtableStartY);
             Point labelTXlockedVars = new Point(XstartThirdCol, executeTXtableStartY);
             Point labelTXlockedVarsType = new Point(XstartFourthCol, executeTXtableStartY);

             // Only the Name and Locked Variables headings are drawn in the transaction table.
             objGraphics.DrawString("Name", drawFont, brush, labelTXname);
             objGraphics.DrawString("Locked Variables", drawFont, brush, labelTXlockedVars);


             // Two y cursors run side by side: executeLastY for the name boxes and executeLastVarY
             // for the stack of variable boxes next to them.
             executeLastY = executeTXtableStartY + 20;
             executeLastVarY = executeTXtableStartY + 20;

             waitingPoint = new Point[NOT];
             lockTypePoint = new Point[NOV];
             numOfLocksPoint = new Point[NOV];
             // Jagged array: one row per transaction, each filled below with NOV points in the
             // fourth column.
             lockedVarsPoint = new Point[NOT][];


            for (i = 0; i < NOT; i++)
            {
                // Name box for column i, labelled with "T" and the transaction number from
                // TXtable, not with the column index.
                rectTXtable[i] = new Rectangle(XstartFirstCol, executeLastY, executeTXtableWidth, executeTXtableHeight);
                objGraphics.DrawRectangle(myPen, rectTXtable[i]);
                Point pointTXname = new Point(XstartFirstCol + 5, executeLastY + 5);
                objGraphics.DrawString("T" + TXtable[i].TXnumber.ToString(), drawFontDesc, brush, pointTXname);

                // The wait-status rectangle is 30 px wider than a name box; only its text position
                // is kept, per transaction, in waitingPoint.
                rectWaitStatus = new Rectangle(XstartSeconCol, executeLastY, executeTXtableWidth + 30, executeTXtableStatusHeight);
                waitingPoint[i] = new Point(XstartSeconCol + 5, executeLastY + 5);

                lockedVarsPoint[i] = new Point[NOV];

                // The name cursor moves down by one box plus the line gap, independent of how tall
                // this transaction's variable stack becomes.
                executeLastY = executeLastY + executeTXtableHeight + executeLineGap;
                rectTXtableLockedVars = new Rectangle[NOV];
                // Each variable gets a name box in the third column and a lock-type box in the
                // fourth, stacked one executeTXtableLockedVarsHeight apart.
                for (j = 0; j < NOV; j++)
                {
                    rectTXtableLockedVars[j] = new Rectangle(XstartThirdCol, executeLastVarY, executeTXtableLockedVarsWidth, executeTXtableLockedVarsHeight);
                    objGraphics.DrawRectangle(myPen, rectTXtableLockedVars[j]);
                    rectTXtableLockedVarsType[j] = new Rectangle(XstartFourthCol, executeLastVarY, executeTXtableLockedVarsWidth, executeTXtableLockedVarsHeight);
                    objGraphics.DrawRectangle(myPen, rectTXtableLockedVarsType[j]);
                    lockedVarsPoint[i][j] = new Point(XstartFourthCol + 5, executeLastVarY + 5);

                    Point pointTXlockedVars = new Point(XstartThirdCol + 5, executeLastVarY + 5);

                    objGraphics.DrawString(VarsDP[j].var1, drawFont, brush, pointTXlockedVars);

                    executeLastVarY = executeLastVarY + executeTXtableLockedVarsHeight;
                }

                // Both cursors jump to the lower of the two so the next transaction starts below
                // everything drawn. Example: name height 30 with gap 10 and three variables of
                // height 20 move the cursors to 40 and 60, and both become 60.
                if (executeLastY < executeLastVarY)
                {
                    executeLastY = executeLastVarY;
                }
                else
                {
                    executeLastVarY = executeLastY;
                }
            }

            //vykresleni cary
            Pen line = new Pen(Color.Black, 2);
            // The separator spans the full page width just below the last transaction block.
            Point lineBegin = new Point(0, executeLastY);
            Point lineEnd = new Point(processPage.Width, executeLastY);
            objGraphics.DrawLine(line, lineBegin, lineEnd);

            // 10 px gap between the separator and the variable-table headings.
            executeLastY = executeLastY + 10;

            Point labelNameVars = new Point(executeTXtableStartX, executeLastY);
            Point labelLockTypeVars = new Point(XstartSeconCol, executeLastY);
            Point labelNumOfLocks = new Point(XstartThirdCol, executeLastY);
            Point labelWaitingTXVars = new Point(XstartFifthCol, executeLastY);
            Point labelWaitingLockType = new Point(XstartSixthCol, executeLastY);

            // Three headings are drawn for the variable table.
            objGraphics.DrawString("Var name", drawFont, brush, labelNameVars);
            objGraphics.DrawString("Lock type", drawFont, brush, labelLockTypeVars);
            objGraphics.DrawString("Num of locks", drawFont, brush, labelNumOfLocks);


            executeLastY = executeLastY + 20;
            for (i = 0; i < NOV; i++)
            {
                // Reuses rectTXtable, so its first NOV entries now hold the variable name boxes
                // instead of the transaction boxes with the same index.
                rectTXtable[i] = new Rectangle(XstartFirstCol, executeLastY, executeTXtableWidth, executeTXtableHeight);
                objGraphics.DrawRectangle(myPen, rectTXtable[i]);
                Point pointVarsDP = new Point(XstartFirstCol + 5, executeLastY + 5);
                objGraphics.DrawString(VarsDP[i].var1.ToString(), drawFontDesc, brush, pointVarsDP);

                // Lock-type and lock-count boxes per variable; only their text positions are kept,
                // in lockTypePoint and numOfLocksPoint.
                rectVarsDPlockType = new Rectangle(XstartSeconCol, executeLastY, executeTXtableWidth, executeTXtableStatusHeight);
                objGraphics.DrawRectangle(myPen, rectVarsDPlockType);
                lockTypePoint[i] = new Point(XstartSeconCol + 5, executeLastY + 5);

                rectVarsDPnumOfLocks = new Rectangle(XstartThirdCol, executeLastY, executeTXtableWidth, executeTXtableStatusHeight);
                objGraphics.DrawRectangle(myPen, rectVarsDPnumOfLocks);
                numOfLocksPoint[i] = new Point(XstartThirdCol + 5, executeLastY + 5);

                executeLastY = executeLastY + executeTXtableHeight + executeLineGap;

                // executeLastY is always ahead of executeLastVarY here, so in practice this copies
                // executeLastY into executeLastVarY and keeps the two cursors equal.
                if (executeLastY < executeLastVarY)
                {
                    executeLastY = executeLastVarY;
                }
                else
                {
                    executeLastVarY = executeLastY;
                }

            }

            //refresh vykreslene hodnoty
            processPage.Invalidate();
            #endregion

            // Disabled after a run; OnToolButtonBackClick enables it again for protocol choices 0
            // and 1.
            menuSimulExec.Enabled = false;
            paintTab.SelectedTab = processPage;
        }
        // i am deleting sideart not operation
        private void DeleteTXfromScheduleSimul(int numOfAbortedTX)
        {
            // pocet radku v panelu
            fileNumOfLines = maxDPlength;

            // temp stuktura
            linesOfActionsDPtemp = new string[numOfColl - 1][];
            // jeji delky
            numOfLinesDPtemp = new int[numOfColl - 1];


            #region VytvorRadkyPomocneStruktury
            // pokud lze vzit TX, ktera chce COMMIT, tak se vytvori struktura bez ni
            if (numOfAbortedTX >= 0 && numOfAbortedTX < numOfColl)
            {
                // When numOfAbortedTX names an existing column, the copies get numOfColl - 1
                // columns: columns before it keep their index and the rest move down by one.
                // Example: numOfColl 3 and numOfAbortedTX 1 make copy 0 from column 0 and copy 1
                // from column 2.
                for (int i = 0; i < numOfAbortedTX; i++)
                {
                    linesOfActionsDPtemp[i] = new string[numOfLinesDP[i]];
                    numOfLinesDPtemp[i] = numOfLinesDP[i];
                }

                // Shifted part: copy i takes its length from column i + 1.
                for (int i = numOfAbortedTX; i < numOfColl - 1; i++)
                {
                    linesOfActionsDPtemp[i] = new string[numOfLinesDP[i + 1]];
                    numOfLinesDPtemp[i] = numOfLinesDP[i + 1];
                }
            }
            //jinak se jede na plno
            else
            {
                // Every column is kept, so the copies need one slot per column.
                linesOfActionsDPtemp = new string[numOfColl][];
                // Out-of-range index: one copy slot per column with the original lengths.
                numOfLinesDPtemp = new int[numOfColl];
                for (int i = 0; i < numOfColl; i++)
                {
                    linesOfActionsDPtemp[i] = new string[numOfLinesDP[i]];
                    numOfLinesDPtemp[i] = numOfLinesDP[i];
                }

                // Returns early with numOfColl unchanged, the copies' strings left null, and no
                // empty-row removal.
                return;

            }
            #endregion

            #region Vycisteni_pomocne_struktury
            // vycisteni temp struktury jinak by tam po testu mohly byt zbytky
            if (numOfAbortedTX >= 0 && numOfAbortedTX < numOfColl)
            {
                // New string arrays start with null entries, so this sets every slot to an empty
                // string before the copy.
                for (int i = 0; i < numOfColl - 1; i++)
                {
                    for (int j = 0; j < (numOfLinesDPtemp[i]); j++)
                    {
                        linesOfActionsDPtemp[i][j] = "";
                    }
                }
            }
            #endregion


            #region ZkopirovatPuvodniStrukturuKromeokna
            // copy all but not that window not to write comit in it
            if (numOfAbortedTX >= 0 && numOfAbortedTX < numOfColl)
            {
                for (int i = 0; i < numOfAbortedTX; i++)
                {
                    for (int j = 0; j < numOfLinesDPtemp[i]; j++)
                    {
                        linesOfActionsDPtemp[i][j] = linesOfActionsDP[i][j];
                    }
                }
                // Same shift as above, now copying contents, so the removed column's actions never
                // reach the copies.
                for (int i = numOfAbortedTX; i < numOfColl - 1; i++)
                {
                    for (int j = 0; j < numOfLinesDPtemp[i]; j++)
                    {
                        linesOfActionsDPtemp[i][j] = linesOfActionsDP[i + 1][j];
                    }
                }

                // vyhodit to najede
                numOfColl = numOfColl - 1;

                // The longest remaining column bounds the empty-row scan.
                int maxLength = 0;

                // projet okna akci ve for
                for (int i = 0; i < numOfColl; i++)
                {
                    // maximialni delka okien akci
                    if (numOfLinesDPtemp[i] > maxLength)
                    {
                        maxLength = numOfLinesDPtemp[i];
                    }
                }

                // smazat prazdne radky
                int row = 0;
                // After a deletion row is not advanced, because the next row moves into its place
                // and must be checked too.
                while (row < maxLength)
                {

                    // if there is an empty row
                    // empty row is moved to the end of array
                    if (EmptyRowSimul(row))
                    {
                        // delete it
                        DeleteRowSimul(row);
                        // maxLength and maxDPlength shrink together, so the scan bound and the
                        // displayed row count stay in step.
                        maxLength = maxLength - 1;
                        // maxDLen has to decrease to be able to show results
                        maxDPlength = maxDPlength - 1;
                    }
                    else
                    {
                        row = row + 1;
                    }
                }
            }
             #endregion

            
            
        }

        private void executeScheduleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        // exec - okno se zmeni, kdyz uz uzivatel klepne na exec a pokracuje v editaci, my mu ho vratime
        private void Execute(object sender, EventArgs e)
        {
            // The final-schedule form is disposed before anything else runs.
            FormFinalSchedule.Dispose();
            menuShortkeyExecute.Enabled = false;
            menuShortkeySimulateStepByStep.Enabled = false;

            toolButtonBack.Enabled = false;
            menuShortKeyBack.Enabled = false;

            // Fixed splitter position for the execution layout, with Panel2 shown.
            splitContainer1.SplitterDistance = 750;

            splitContainer1.Panel2Collapsed = false;

            // Only one path runs, chosen by which radio button is checked; if both or neither are
            // checked, no schedule runs but the tab switching below still happens.
            if (radioButtonWaitDie.Checked == true && radioButtonLockProtocol.Checked == false)
            {
                ExecuteSimul(sender, e);

            }

            if (radioButtonLockProtocol.Checked == true && radioButtonWaitDie.Checked == false)
            {
                ExecuteSchedule(sender, e);
            }


            menuSimulExec.Enabled = false;

            // HidePages removes processPage as well; ShowTabPage then adds it back at the end, and
            // InsertTabPage selects it.
            HidePages();
            ShowTabPage(processPage);
            //ukazat processPage
            paintTab.SelectedTab = processPage;
        }


        // --- simul graph page :-P
        private void HidePages()
        {
            // Removing a page only detaches it from paintTab, so ShowTabPage can add the same
            // object back later.
            HideTabPage(serialGraphPage);
            HideTabPage(wellFormedControlPage);
            HideTabPage(twoPhasedControlPage);
            HideTabPage(lockPage);
            HideTabPage(propertyPage);
            HideTabPage(treeLockProtocolPage);
            HideTabPage(waitForGraphPage);
            HideTabPage(processPage);
            HideTabPage(treeDiagramPage);
            HideTabPage(messPage);
        }

        // -------------------- ToolStrip buttons -------------------------------------------------

        private void NewProtocol(object sender, EventArgs e)
        {
            // A fresh NewProperties dialog each time; nothing changes unless it closes with OK.
            NP = new NewProperties();

            if (NP.ShowDialog(this) == DialogResult.OK)
            {
                HideMenu();
                // Both creation flags are copied before the mode chain below, whichever branch it
                // takes.
                CreateTPChosen = NP.CreateTP;
                CreateWaitdieChosen = NP.CreateWaitDie;
                // The first true option wins, in this order: conflict test, 2PL test, tree test,
                // 2PL create, Wait-Die create, tree create. If none is true, only HideMenu and the
                // two flags take effect.
                if (NP.TestConflict == true)
                {
                    StripMenuConflictSerTest.Visible = true;
                    toolLabelActualModeName.Text = "Serializability Test - Conflict Protocol";
                    UnCheckToolButtons(sender, e);
                    toolButtonTestSerConflict.Checked = true;
                }
                else if (NP.Test2PL == true)
                {
                    StripMenu2PLTest.Visible = true;
                    toolLabelActualModeName.Text = "Serializability Test - 2 Phase Lock Protocol";
                    UnCheckToolButtons(sender, e);
                    toolButtonTest2PL.Checked = true;
                }
                else if (NP.TestTP == true)
                {
                    toolLabelActualModeName.Text = "Serializability Test - Tree Lock Protocol";
                    UnCheckToolButtons(sender, e);
                    toolButtonTestTP.Checked = true;
                    StripMenuEditTreeDiagram.Visible = true;
                    StripMenuTreeLockSerTest.Visible = true;
                }
                else if (NP.Create2PL == true)
                {
                    StripMenuCreateScheduleSimulation.Visible = true;
                    toolLabelActualModeName.Text = "Create Schedule Simulation - 2 Phase Lock Protocol (no deadlock prevention)";
                    UnCheckToolButtons(sender, e);
                    toolButtonCreate2PL.Checked = true;
                }
                else if (NP.CreateWaitDie == true)
                {
                    StripMenuCreateScheduleSimulation.Visible = true;
                    toolLabelActualModeName.Text = "Create Schedule Simulation - Wait-Die Deadlock Prevention Protocol";
                    UnCheckToolButtons(sender, e);
                    toolButtonCreateWaitDie.Checked = true;
                }
                else if (NP.CreateTP)
                {
                    StripMenuEditTreeDiagram.Visible = true;
                    StripMenuTreeLockCreateSchedule.Visible = true;
                    toolLabelActualModeName.Text = "Create Schedule Simulation - Tree Lock Protocol";
                    UnCheckToolButtons(sender, e);
                    toolButtonCreateTP.Checked = true;
                }
            }
        }
        /// <summary>
        /// Clears all six mode buttons; every caller then checks one, so at most one mode button
        /// stays checked.
        /// </summary>
        private void UnCheckToolButtons(object sender, EventArgs e)
        {
            //uncheck create tool
            toolButtonTestSerConflict.Checked = false;
            toolButtonTestTP.Checked = false;
            toolButtonTest2PL.Checked = false;

            toolButtonCreateWaitDie.Checked = false;
            toolButtonCreateTP.Checked = false;
            toolButtonCreate2PL.Checked = false;
        }
        /// <summary>
        /// Each mode button follows the same order: set the mode label, uncheck all buttons, check
        /// its own, hide menus, make a new NewProperties, then show its own menus.
        /// </summary>
        private void OntoolButtonTestSerConflict(object sender, EventArgs e)
        {
            toolLabelActualModeName.Text = "Serializability Test - Conflict Protocol";
            UnCheckToolButtons(sender, e);
            toolButtonTestSerConflict.Checked = true;
            HideMenu();
            NP = new NewProperties();
            StripMenuConflictSerTest.Visible = true;
        }
        private void OntoolButtonTest2PL(object sender, EventArgs e)
        {
            toolLabelActualModeName.Text = "Serializability Test - 2 Phase Lock Protocol";
            UnCheckToolButtons(sender, e);
            toolButtonTest2PL.Checked = true;
            HideMenu();
            NP = new NewProperties();
            StripMenu2PLTest.Visible = true;
        }
        /// <summary>
        /// Marks the tree-protocol choice as a test, not a creation.
        /// </summary>
        private void OntoolButtonTestTP(object sender, EventArgs e)
        {
            toolLabelActualModeName.Text = "Serializability Test - Tree Lock Protocol";
            UnCheckToolButtons(sender, e);
            toolButtonTestTP.Checked = true;
            HideMenu();
            NP = new NewProperties();
            StripMenuEditTreeDiagram.Visible = true;
            StripMenuTreeLockSerTest.Visible = true;
            CreateTPChosen = false;
        }
        private void OntoolButtonCreate2PL(object sender, EventArgs e)
        {
            // Checking this radio button sends Execute and the Ctrl+X shortcut down the
            // lock-protocol path.
            radioButtonLockProtocol.Checked = true;
            toolLabelActualModeName.Text = "Create Schedule Simulation - 2 Phase Lock Protocol (no deadlock prevention)";
            UnCheckToolButtons(sender, e);
            toolButtonCreate2PL.Checked = true;
            HideMenu();
            NP = new NewProperties();
            StripMenuCreateScheduleSimulation.Visible = true;
            CreateWaitdieChosen = false;
        }
        private void OntoolButtonCreateWaitDie(object sender, EventArgs e)
        {
            // Checking this radio button sends Execute and the Ctrl+X shortcut down the Wait-Die
            // path.
            radioButtonWaitDie.Checked = true;
            toolLabelActualModeName.Text = "Create Schedule Simulation - Wait-Die Deadlock Prevention Protocol";
            UnCheckToolButtons(sender, e);
            toolButtonCreateWaitDie.Checked = true;
            HideMenu();
            NP = new NewProperties();
            StripMenuCreateScheduleSimulation.Visible = true;
            CreateWaitdieChosen = true;
        }
        private void OntoolButtonCreateTP(object sender, EventArgs e)
        {
            toolLabelActualModeName.Text = "Create Schedule Simulation - Tree Lock Protocol";
            UnCheckToolButtons(sender, e);
            toolButtonCreateTP.Checked = true;
            HideMenu();
            NP = new NewProperties();
            StripMenuEditTreeDiagram.Visible = true;
            StripMenuTreeLockCreateSchedule.Visible = true;
            CreateTPChosen = true;
        }

        // button back action
        private void OnToolButtonBackClick(object sender, EventArgs e)
        {
            //if user chose create 2PL or create WD and he clicked to button back


            if (whichCreateProtocolChosen == 0 || whichCreateProtocolChosen == 1)
            {
                OnButtonBackClick(sender, e);

                //enable menu necessary throw simulation
                menuSimulExec.Enabled = true;
                // Re-enables the menus that a run disabled; for any whichCreateProtocolChosen
                // value other than 0, 1 or 2, the back button does nothing.
                menuSimulExport.Enabled = true;

            }
            //if user choosed createTP and clicked on button back
            else if (whichCreateProtocolChosen == 2)
            {

                OnButtonBackTreeLockProtocolClick(sender, e);
            }
            
         }
        // zahide Page Tab
        private void HideTabPage(TabPage tp)
        {
            // The Contains check makes hiding an already hidden page a no-op.
            if (paintTab.TabPages.Contains(tp))
            {
                paintTab.TabPages.Remove(tp);
            }
        }

        // ukaze tab page kam to take chceme
        private void ShowTabPage(TabPage tp)
        {
            // Adds the page after all currently shown pages.
            ShowTabPage(tp, paintTab.TabPages.Count);
        }

        private void ShowTabPage(TabPage tp, int index)
        {
            // A page that is already shown stays where it is and is not selected again.
            if (paintTab.TabPages.Contains(tp))
            {
                return;
            }
            InsertTabPage(tp, index);
        }

        // konkretne takhle to ukazu
         private void InsertTabPage(TabPage tabpage, int index)
        {
            // Check for valid index arguments
            if (index < 0 || index > paintTab.TabCount)
            {
                // TabCount itself is a valid index and means append at the end.
                throw new ArgumentException("Index out of Range.");
            }
            // Add the specifed tabPage to the end of the internal TabControl array
            paintTab.TabPages.Add(tabpage);
            // Swap the tabPage to the proper position using the the TabControl SwapTabPages method.
            if (index < paintTab.TabCount - 1)
            {
                // The page is added last, then swapped one step left until it reaches index.
                // Example: with three pages and index 1, it moves from 3 to 2, then to 1.
                do
                {
                    SwapTabPages(tabpage,
                    paintTab.TabPages[paintTab.TabPages.IndexOf(tabpage) - 1]);
                } while (paintTab.TabPages.IndexOf(tabpage) != index);
            }
            // Sets the newly inserted page as the selected tab.
            paintTab.SelectedTab = tabpage;
        }

        // rezame to z jine casti protoze potrebuju zpet pridat control kteri tam je
        private void SwapTabPages(TabPage tp1, TabPage tp2)
        {
            // Both pages must already be in paintTab, otherwise an ArgumentException is thrown.
            if (!paintTab.TabPages.Contains(tp1) || !paintTab.TabPages.Contains(tp2))
            {
                throw new ArgumentException("TabPages must be in the TabControls TabPageCollection.");
            }
            int Index1 = paintTab.TabPages.IndexOf(tp1);
            int Index2 = paintTab.TabPages.IndexOf(tp2);
            // Swaps the two pages by writing each into the other's position through the collection
            // indexer.
            paintTab.TabPages[Index1] = tp2;
            paintTab.TabPages[Index2] = tp1;
        }

        // samo to od sebe zmackne button - pruchod pres vsechny moznosti
        private void OnMenuShortkeyExecuteClick(object sender, EventArgs e)
        {
            // Uses the same radio-button rule as Execute: Wait-Die runs the simulation's execute
            // handler and the lock protocol runs the tree-lock execute handler.
            if (radioButtonWaitDie.Checked == true && radioButtonLockProtocol.Checked == false)
            {
                OnButtonExecuteSimulClick(sender, e);
            }

            if (radioButtonLockProtocol.Checked == true && radioButtonWaitDie.Checked == false)
            {
                OnButtonExecuteTreeLockProtocolClick(sender, e);
            }
        }

        // hides all new properties stuff
        private void HideNews(object sender, EventArgs e)
        {
            // Disables the three New menu entries together.
            menuTestNew.Enabled = false;
            menuLocksNew.Enabled = false;
            menuSimulNew.Enabled = false;
        }

        private void OnHelpClick(object sender, EventArgs e)
        {
            try
            {
                // Sets the process working directory to dir, so the relative documentation path
                // resolves there; the change stays in effect after this handler returns.
                Directory.SetCurrentDirectory(dir);
                System.Diagnostics.Process.Start("Documentation/documentationen.htm");
            }
            catch
            {
                // Any failure, including a missing dir, ends in this warning instead of an
                // exception.
                MessageBox.Show("Documentation files not found. Make sure this path includes documentation files: Documentation/documentationen.htm", "Documentation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void OnFullDocumentationClick(object sender, EventArgs e)
        {
            try
            {
                System.IO.Directory.SetCurrentDirectory(dir);
                System.Diagnostics.Process.Start("Documentation/index.html");
            }
            catch
            {
                MessageBox.Show("Documentation files not found. Make sure this path includes documentation files: Documentation/index.html", "Documentation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modally with this form as its owner.
            AB = new About();
            AB.ShowDialog(this);
        }

        private void OnProjectHomepageClick(object sender, EventArgs e)
        {
            try
            {
                // Any failure to open the page is reported as a connection error, whatever its
                // cause.
                System.Diagnostics.Process.Start("http://project.example/capabilities/overview.html");
            }
            catch
            {
                MessageBox.Show("Internet connection not available.", "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

    }
}
