/*
 * Reads an indented transaction schedule, from a file or from richTextBox2[0], and splits it into
 * one column of actions per transaction (TX), using each row's leading whitespace to decide which
 * TX the row belongs to. GetScheduleWithoutTX and GetSchedule fill the shared fields NOT,
 * numOfLinesDP and linesOfActionsDP, with each row kept at its original row index.
 * GetScheduleWithoutTX and DeleteTXfromSchedule also drop one TX by index and then remove empty
 * rows. ExecuteSchedule reads those fields, together with NOV and variables1, to build one text
 * line per time step, the initial TX and variable lock tables, and a drawing of both tables in
 * executeMemoryBitmap. PaintExecuteFromMemory copies that bitmap to the screen when a paint
 * happens, and InitializeExecuteSurface clears it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace Tsimul
{
    public partial class Form1 : Form
    {        
        /// <summary>
        /// Loads a schedule file, drops the TX at index numOfAbortedTX, removes empty rows, writes
        /// each remaining TX's rows into its richTextBox, and then shows the view for whichever
        /// menu mode is active.
        /// </summary>
        private void GetScheduleWithoutTX(int numOfAbortedTX)
        {
            // This is set before anything else, so the check near the end always finds it true and
            // the richTextBox fill always runs once a file has been read.
            scheduleImported = true;
            
            FileStream fileStream = OpenFile();
            if (fileStream != null)
            {
                // The stream is closed straight away because only its Name is used, to reopen the
                // file twice with File.OpenText.
                fileStream.Close();
                
                if (scheduleTestClicked)
                {
                    menuTestRead.Enabled = false;
                    menuTestAdd.Enabled = false;
                }
                if (scheduleLocksClicked)
                {
                    menuLocksRead.Enabled = false;
                    menuLocksAdd.Enabled = false;
                }
            }
            else
            {
                // No file was chosen, so the add and import entries are turned back on for the
                // active mode and the method returns; in tree-lock mode no menu is changed here.
                if (scheduleTestClicked == true)
                {                
                    menuTestRead.Enabled = false;
                    menuTestAdd.Enabled = true;
                    menuTestImportSchedule.Enabled = true;
                    menuTestAddTransaction.Enabled = true;
                }
                else if (scheduleLocksClicked == true)
                {
                    menuLocksAdd.Enabled = true;
                    menuLocksAddTransaction.Enabled = true;
                    menuLocksImport.Enabled = true;
                    menuLocksRead.Enabled = false;
                }
                return;
            }

            // counting length of file //
            //-----------------------------------------------//
            StreamReader sr = File.OpenText(fileStream.Name);
            // The first pass only counts lines so that importedRows can be sized exactly before
            // the second pass fills it.
            fileNumOfLines = 0;
            string s, s2;
            while ((s = sr.ReadLine()) != null)
            {
                fileNumOfLines++;
            }
            sr.Close();
            importedRows = new string[fileNumOfLines];
            //-----------------------------------------------//


            // reading rows from file and counting number of TXs //
            //-----------------------------------------------//                      

            sr = File.OpenText(fileStream.Name);
            int i = 0;
            while ((s = sr.ReadLine()) != null)
            {
                importedRows[i] = s;
                i++;
            }
            sr.Close();
            i = 0;
            int j = 0;
            string[] margins = new string[MaxNOT];

            // reading rows and determining margins and number of distinct margins (NOT) //
            int marginEnds;
            string importedRow;
            // A row's margin is its leading whitespace. TrimEnd runs first, so a whitespace-only
            // row gets the margin "" and is grouped with unindented rows. The first row seeds the
            // margin list, so the file needs at least one line.
            string s4 = importedRows[0].TrimEnd();
            string s5 = s4.TrimStart();
            marginEnds = s4.Length - s5.Length;
            margins[0] = s4.Substring(0, marginEnds);
            j++;
            // Distinct margins are collected in the order they first appear, and that order
            // becomes the TX index; margins has MaxNOT slots.
            for(int n = 1; n < fileNumOfLines; n++)
            {
                bool foundMargin = false;
                s4 = importedRows[n].TrimEnd();
                s5 = s4.TrimStart();
                marginEnds = s4.Length - s5.Length;
                importedRow = s4.Substring(0, marginEnds);
                for (int m = 0; m < j && !foundMargin; m++)
                {
                    if(margins[m] == importedRow)
                    {
                        foundMargin = true;
                    }
                }
                if(!foundMargin)
                {
                    margins[j] = importedRow;
                    j++;
                }
            }
            //-----------------------------------------------//
            NOT = j;

            numOfLines = new int[NOT];
            // This is one shorter than numOfLines because one TX is left out of the DP copies.
            numOfLinesDP = new int[NOT - 1];
            for (int n = 0; n < NOT; n++)
            {
                numOfLines[n] = 0;
            }
            // taking number of lines for each distinct margin //
            for (int n = 0; n < fileNumOfLines; n++)
            {
                // Later rows overwrite earlier ones, so numOfLines[m] ends as one past the index
                // of the last row of TX m. For rows "R(X)", "   W(Y)", "C": margins are "" and "
                // ", and numOfLines is [3, 2].
                s4 = importedRows[n].TrimEnd();
                s5 = s4.TrimStart();
                marginEnds = s4.Length - s5.Length;
                importedRow = s4.Substring(0, marginEnds);
                for (int m = 0; m < NOT; m++)
                {
                    if (importedRow == margins[m])
                    {
                        numOfLines[m] = n + 1;
                        break;
                    }
                }
            }

            //-----------------------------------------------//
            linesOfActions = new string[NOT][];              // array for storing lines for every TX //
            linesOfActionsDP = new string[NOT-1][];
            for (int m = 0; m < NOT; m++)
            {
                // Each TX array spans rows 0 up to its last row, so row n keeps index n across all
                // TXs. In the example, TX 0 becomes ["R(X)", "", "C"] and TX 1 becomes ["",
                // "W(Y)"], because rows owned by other TXs stay "".
                linesOfActions[m] = new string[numOfLines[m]];                
            }
            // The DP copies skip index numOfAbortedTX: lower TXs keep their index and higher ones
            // move down by one. With NOT = 3 and numOfAbortedTX = 1, DP[0] is TX 0 and DP[1] is TX
            // 2.
            for (int m = 0; m < numOfAbortedTX; m++)
            {
                linesOfActionsDP[m] = new string[numOfLines[m]];
                numOfLinesDP[m] = numOfLines[m];
            }
            for (int m = numOfAbortedTX; m < NOT - 1; m++)
            {
                linesOfActionsDP[m] = new string[numOfLines[m+1]];
                numOfLinesDP[m] = numOfLines[m+1];
            }

            for (int m = 0; m < NOT; m++)
            {
                for (int n = 0; n < numOfLines[m]; n++)
                {
                    linesOfActions[m][n] = "";
                }
            }
            for (int m = 0; m < NOT - 1; m++)
            {
                for (int n = 0; n < numOfLinesDP[m]; n++)
                {
                    linesOfActionsDP[m][n] = "";
                }
            }

            // setting only rows for every TX //
            for (int n = 0; n < fileNumOfLines; n++)
            {
                s4 = importedRows[n].TrimEnd();
                s5 = s4.TrimStart();
                marginEnds = s4.Length - s5.Length;
                importedRow = s4.Substring(0, marginEnds);
                for (int m = 0; m < NOT; m++)
                {
                    if (importedRow == margins[m])
                    {
                        // Each row is stored in upper case with every space removed, so "  r1 (x)"
                        // becomes "R1(X)".
                        s2 = importedRows[n].Trim().ToUpper();
                        linesOfActions[m][n] = s2.Replace(" ", "");
                        break;
                    }
                }
            }
            for (int m = 0; m < numOfAbortedTX; m++)
            {
                for (int n = 0; n < numOfLinesDP[m]; n++)
                {
                    linesOfActionsDP[m][n] = linesOfActions[m][n];
                }
            }
            for (int m = numOfAbortedTX; m < NOT - 1; m++)
            {
                for (int n = 0; n < numOfLinesDP[m]; n++)
                {
                    linesOfActionsDP[m][n] = linesOfActions[m+1][n];
                }
            }
            // From here on NOT counts only the TXs that are left.
            NOT--;
            // This local hides the field of the same name, so only the local bound shrinks as rows
            // are removed below.
            int maxDPlength = 0;
            for (int m = 0; m < NOT; m++)
            {
                if(numOfLinesDP[m] > maxDPlength)
                {
                    maxDPlength = numOfLinesDP[m];
                }
            }
            
            int l = 0;
            while(l < maxDPlength)
            {
                // The inner loop tests the same index l again after each DeleteRow and lowers the
                // bound by one for each removal; l only moves on once EmptyRow returns false.
                while(EmptyRow(l))
                {
                    DeleteRow(l);
                    maxDPlength--;
                }
                l++;
            }           

            varsOfTransaction = new string[NOT][];
            if (scheduleImported == true)
            {
                // NOT is held at 0 while AddTX is called once per remaining TX and is put back to
                // the saved count afterwards. Each TX's rows go one per line into richTextBox[n],
                // including empty strings as blank lines.
                int notTemp = NOT;
                NOT = 0;
                for (int n = 0; n < notTemp; n++)
                {
                    AddTX();
                    for (int m = 0; m < linesOfActionsDP[n].Length; m++)
                    {
                        richTextBox[n].AppendText(linesOfActionsDP[n][m]);
                        richTextBox[n].AppendText("\n");
                    }
                }
                NOT = notTemp;                
            }
            //---------------------------------------------------//

            menuSimulNew.Enabled = true;

            // Shows the imported schedule in the active mode's view and turns off that mode's
            // import (and, for locks, export) so the schedule is not imported twice.
            if (scheduleTestClicked)
            {
                ShowAllInTest();
            }
            else if (scheduleLocksClicked)
            {
                ShowAllInLocks();
                menuLocksImport.Enabled = false;
                menuLocksExport.Enabled = false;
            }
            else if (scheduleTestTreeLockClicked)
            {
                ShowAllInTreeLock();
                menuTreeLockImportSchedule.Enabled = false;                
            }
        }        
        /// <summary>
        /// Parses the text of richTextBox2[0] into linesOfActionsDP in the same row-aligned way as
        /// the file import, but keeps every TX and orders the TXs by sorted margin rather than by
        /// first appearance.
        /// </summary>
        private void GetSchedule()
        {
            // Only marginsLength[0] gets a real value here, the first row's indent width; the rest
            // stay 0.
            marginsLength = new int[MaxNOT + 5];
            for (int m = 0; m < MaxNOT; m++)
            {
                marginsLength[m] = 0;
            }
            // The last entry of Lines is not read, so text that ends with a newline contributes no
            // trailing empty row.
            fileNumOfLines = richTextBox2[0].Lines.Length - 1;
            importedRows = new string[fileNumOfLines];
            string s = "";
            int i;            
            for (i = 0; i < fileNumOfLines; i++)
            {
                s = richTextBox2[0].Lines[i];
                importedRows[i] = s;                
            }
            int j = 0;
            // Slots that no margin fills stay null, which the sort below relies on.
            margins = new string[MaxNOT+5];

            // reading rows and determining margins and number of distinct margins (NOT) //
            int marginEnds;
            string s2;
            string s3;
            string s4 = importedRows[0].TrimEnd();
            string s5 = s4.TrimStart();
            marginsLength[0] = s4.Length - s5.Length;
            marginEnds = s4.Length - s5.Length;
            margins[0] = s4.Substring(0, marginEnds);
            j++;
            for (int n = 1; n < fileNumOfLines; n++)
            {
                bool foundMargin = false;                
                s4 = importedRows[n].TrimEnd();
                s5 = s4.TrimStart();
                marginEnds = s4.Length - s5.Length;
                s2 = s4.Substring(0, marginEnds);
                for (int m = 0; m < j && !foundMargin; m++)
                {
                    if (margins[m] == s2)
                    {
                        foundMargin = true;
                    }
                }
                if (!foundMargin)
                {
                    margins[j] = s2;
                    j++;
                }
            }

            NOT = j;
            marginsSorted = new string[NOT];
            // The default string comparer puts nulls before any string, so the NOT real margins
            // land in the last NOT slots. Whitespace prefixes sort shorter first, so found margins
            // "    ", "", "  " end up as "", "  ", "    " at the top of the array.
            Array.Sort(margins);
            // k starts at the last slot, index MaxNOT + 4, and walks down, so marginsSorted[NOT -
            // 1] gets the largest margin and marginsSorted[0] the smallest.
            int k = MaxNOT + 4;

            
            for (int n = NOT - 1; n >= 0; n--)
            {
                marginsSorted[n] = margins[k];
                k--;
            }
            //-----------------------------------------------//
            
            numOfLinesDP = new int[NOT];
            for (int n = 0; n < NOT; n++)
            {
                numOfLinesDP[n] = 0;
            }
            // taking number of lines for each distinct margin //
            for (int n = 0; n < fileNumOfLines; n++)
            {
                s4 = importedRows[n].TrimEnd();
                s5 = s4.TrimStart();
                marginEnds = s4.Length - s5.Length;
                s2 = s4.Substring(0, marginEnds);
                for (int m = 0; m < NOT; m++)
                {
                    if (s2 == marginsSorted[m])
                    {
                        // As in the file import, numOfLinesDP[m] ends as one past the index of the
                        // last row whose margin equals marginsSorted[m].
                        numOfLinesDP[m] = n + 1;
                        break;
                    }
                }
            }

            //-----------------------------------------------//
            linesOfActionsDP = new string[NOT][];              // array for storing lines for every TX //
            for (int m = 0; m < NOT; m++)
            {
                // Each array is long enough to hold its TX's rows at their original row indexes;
                // all other positions are set to "" below.
                linesOfActionsDP[m] = new string[numOfLinesDP[m]];
            }
            for (int m = 0; m < NOT; m++)
            {
                for (int n = 0; n < numOfLinesDP[m]; n++)
                {
                    linesOfActionsDP[m][n] = "";
                }
            }
            

            // setting only rows for every TX //
            for (int n = 0; n < fileNumOfLines; n++)
            {
                s4 = importedRows[n].TrimEnd();
                s5 = s4.TrimStart();
                marginEnds = s4.Length - s5.Length;
                s2 = s4.Substring(0, marginEnds);
                for (int m = 0; m < NOT; m++)
                {
                    if (s2 == marginsSorted[m])
                    {
                        // Rows are normalised the same way as in the file import: trimmed,
                        // upper-cased and stripped of every space.
                        s3 = importedRows[n].Trim().ToUpper();
                        linesOfActionsDP[m][n] = s3.Replace(" ", "");
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Builds linesOfActionsDPtemp and numOfLinesDPtemp as copies of the DP arrays without the
        /// TX at numOfAbortedTX, then removes rows for which EmptyRow returns true, keeping the
        /// field maxDPlength in step with each removal.
        /// </summary>
        private void DeleteTXfromSchedule(int numOfAbortedTX)
        {
            // fileNumOfLines takes the current row count before any rows are removed below.
            fileNumOfLines = maxDPlength;
            linesOfActionsDPtemp = new string[NOT - 1][];
            numOfLinesDPtemp = new int[NOT - 1];
            // Only an index inside 0 to NOT-1 removes a TX. Sizes are copied with the same shift
            // as the file import: entries above the removed index move down by one.
            if (numOfAbortedTX >= 0 && numOfAbortedTX < NOT)
            {
                for (int n = 0; n < numOfAbortedTX; n++)
                {
                    linesOfActionsDPtemp[n] = new string[numOfLinesDP[n]];
                    numOfLinesDPtemp[n] = numOfLinesDP[n];
                }
                for (int n = numOfAbortedTX; n < NOT - 1; n++)
                {
                    linesOfActionsDPtemp[n] = new string[numOfLinesDP[n + 1]];
                    numOfLinesDPtemp[n] = numOfLinesDP[n + 1];
                }
            }
            else
            {
                // Every TX is kept, so the copies need one slot per TX.
                linesOfActionsDPtemp = new string[NOT][];
                // On this path NOT is left unchanged, and only the lengths are copied into the new
                // arrays before returning.
                numOfLinesDPtemp = new int[NOT];
                for (int n = 0; n < NOT; n++)
                {
                    linesOfActionsDPtemp[n] = new string[numOfLinesDP[n]];
                    numOfLinesDPtemp[n] = numOfLinesDP[n];
                }
                return;
            }
            
            if (numOfAbortedTX >= 0 && numOfAbortedTX < NOT)
            {
                for (int m = 0; m < NOT-1; m++)
                {
                    for (int n = 0; n < numOfLinesDPtemp[m]; n++)
                    {
                        // Every slot starts as "" and is then overwritten with the matching string
                        // from the shifted source TX.
                        linesOfActionsDPtemp[m][n] = "";
                    }
                }
            }
            if (numOfAbortedTX >= 0 && numOfAbortedTX < NOT)
            {
                for (int m = 0; m < numOfAbortedTX; m++)
                {
                    for (int n = 0; n < numOfLinesDPtemp[m]; n++)
                    {
                        linesOfActionsDPtemp[m][n] = linesOfActionsDP[m][n];
                    }
                }
                for (int m = numOfAbortedTX; m < NOT - 1; m++)
                {
                    for (int n = 0; n < numOfLinesDPtemp[m]; n++)
                    {
                        linesOfActionsDPtemp[m][n] = linesOfActionsDP[m + 1][n];
                    }
                }
                // NOT is lowered only on the valid-index path, after the copies are made, so the
                // loops above still use the old count.
                NOT--;
                int maxTempLength = 0;
                for (int m = 0; m < NOT; m++)
                {
                    if (numOfLinesDPtemp[m] > maxTempLength)
                    {
                        maxTempLength = numOfLinesDPtemp[m];
                    }
                }

                int l = 0;
                while (l < maxTempLength)
                {
                    // continue skips l++, so after a DeleteRow the same index is tested again.
                    // Both the local bound and the field maxDPlength drop by one for each removed
                    // row.
                    if (EmptyRow(l))
                    {
                        DeleteRow(l);
                        maxTempLength--;
                        maxDPlength--;
                        continue;
                    }
                    l++;
                }
            }
        }

        // Graphic display of execute TX section when called up //
        private void ExecuteSchedule(object sender, EventArgs e)
        {
            // Click handler that lays out the per-step schedule lines and an EXECUTE button in
            // Panel1, resets every TX and variable to hold no locks, and draws the TX and variable
            // tables into executeMemoryBitmap. It needs linesOfActionsDP, NOT, NOV and variables1
            // to be filled already.
            FormFinalSchedule.Dispose();
            
            
            menuShortkeyExecuteTree.Enabled = true;
            menuShortkeySimulateStreeStep.Enabled = false;
           
            toolButtonBack.Enabled = false;
            menuShortKeyBack.Enabled = false;
            menuCreateTPExecute.Enabled = false;

            splitContainer1.Panel2Collapsed = false;

            // tLen counts the same lines that GetSchedule parses from richTextBox2[0], so step t
            // matches row t of linesOfActionsDP.
            tLen = richTextBox2[0].Lines.Length - 1;
            TXexecuteLines = new RichTextBox[tLen];            
            for(int t = 0; t < tLen; t++)
            {
                TXexecuteLines[t] = new RichTextBox();
                TXexecuteLines[t].Text = "";
                // Each step line joins every TX's action for that row in TX order. An empty action
                // becomes three tabs, and a TX whose array ends before row t throws on the index,
                // so the catch pads that column the same way.
                for (int m = 0; m < NOT; m++)
                {
                    try
                    {
                        if(linesOfActionsDP[m][t].Trim() != "")
                        {
                            TXexecuteLines[t].AppendText(linesOfActionsDP[m][t]);
                        }
                        else
                        {
                            TXexecuteLines[t].AppendText("\t" + "\t" + "\t");
                        }                        
                    }
                    catch
                    {
                        TXexecuteLines[t].AppendText("\t" + "\t" + "\t");
                    }
                }
            }
            // clearing panel1 before drawing in it //
            splitContainer1.Panel1.Controls.Clear();

            // The step boxes are tWidth per TX wide, centred in Panel1 and stacked 20 pixels apart
            // starting at beginY - 60.
            int length = tWidth * NOT;
            int offY = 20;
            string name = "";
            for (int t = 0; t < tLen; t++)
            {
                TXexecuteLines[t].Location = new Point(splitContainer1.Panel1.Width / 2 - length / 2, beginY - 60 + t * offY);
                name = t.ToString();
                TXexecuteLines[t].Name = "TXexecuteLines" + name;
                TXexecuteLines[t].Size = new System.Drawing.Size(length, offY);
                TXexecuteLines[t].TabIndex = 500;
                TXexecuteLines[t].Enabled = true;
                TXexecuteLines[t].ReadOnly = true;             
                TXexecuteLines[t].Font = font;
                splitContainer1.Panel1.Controls.AddRange(new Control[] { TXexecuteLines[t] });
            }

            // adding button for execution in splitContainer1, panel1 //
            buttonExecute = new System.Windows.Forms.Button();
            buttonExecute.Height = 50;
            buttonExecute.Width = 150;            
            buttonExecute.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // The button sits one empty row below the last step line. Its click goes to
            // OnButtonExecuteTreeLockProtocolClick.
            buttonExecute.Location = new Point(splitContainer1.Panel1.Width / 2 - buttonExecute.Width / 2, beginY - 60 + (tLen + 1) * offY);
            buttonExecute.Text = "EXECUTE (Ctrl+X)";
            buttonExecute.Click += new EventHandler(OnButtonExecuteTreeLockProtocolClick);
            splitContainer1.Panel1.Controls.AddRange(new Control[] { buttonExecute });
            
            // Each variable starts with no lock type, zero locks and -1 in each of its NOT
            // LockedBy slots; var1 is taken from variables1, which must hold NOV entries.
            VarsDP = new VarDP[NOV];            
            for (int i = 0; i < NOV; i++)
            {
                VarsDP[i].var1 = (string)variables1[i];
                VarsDP[i].LockType = "";
                VarsDP[i].NumOfLocks = 0;
                VarsDP[i].LockedBy = new int[NOT];
                for (int j = 0; j < NOT; j++)
                {
                    VarsDP[i].LockedBy[j] = -1;
                }
            }
            
            // initial settings //
            TXtable = new TX[NOT];
            // Each TX is numbered by its index, starts not waiting, and has one LockedVars entry
            // per variable with an empty lock type.
            for (int i = 0; i < NOT; i++)
            {
                TXtable[i].TXnumber = i;
                TXtable[i].WaitStatus = false;              
                TXtable[i].LockedVars = new LockedVar[NOV];
                for (int j = 0; j < NOV; j++)
                {
                    TXtable[i].LockedVars[j].LockType = "";
                    TXtable[i].LockedVars[j].Var = (string)variables1[j];
                }
            }          
            paintTab.SelectedTab = processPage;
            ExecutePaintPanelClear();

            executePaintPanelWidth = processPage.Width;
            executePaintPanelHeight = processPage.Height;

            // All drawing below goes to the off-screen bitmap; nothing shows until processPage
            // repaints after the Invalidate at the end.
            objGraphics = Graphics.FromImage(executeMemoryBitmap);
            
            System.Drawing.Brush brushBlue;
            System.Drawing.Font d8pt;
            System.Drawing.Font d8ptB;
            Point XY;
            Point txLocation;
            Point txLocation2;
            System.Drawing.Pen pen;
            
            brushBlue = new System.Drawing.SolidBrush(System.Drawing.Color.Blue);
            d8pt = new System.Drawing.Font("Arial", (float)10);
            d8ptB = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Bold);            
            XY = new Point(10, 10);
            txLocation = new Point(20, 20);
            txLocation2 = new Point(40, 90);
            pen = new Pen(Color.Red, 2.0F);

            rectTXtable = new Rectangle[MaxNOT*5];
            rectVarsDP = new Rectangle[MaxNOTV*5];
            rectTXtableLockedVarsType = new Rectangle[MaxNOTV*5];
            rectVarsDPwaitingTX = new Rectangle[MaxNOT*5];
            rectVarsDPwaitingLockType = new Rectangle[MaxNOT*5];

            // Column X positions are multiples of executeTXtableWidth from the start X: 0, 2, 4,
            // 5, 6 and 7 widths.
            XstartFirstCol = executeTXtableStartX;
            XstartSeconCol = executeTXtableStartX + 2 * executeTXtableWidth;
            XstartThirdCol = executeTXtableStartX + 4 * executeTXtableWidth;
            XstartFourthCol = executeTXtableStartX + 5 * executeTXtableWidth;
            XstartFifthCol = executeTXtableStartX + 6 * executeTXtableWidth;
            XstartSixthCol = executeTXtableStartX + 7 * executeTXtableWidth;
            
            Point pointTXname = new Point(executeTXtableStartX, executeTXtableStartY);
            Point pointWaitStatus = new Point(XstartSeconCol, executeTXtableStartY);
            Point pointWaitingFor = new Point(XstartThirdCol, executeTXtableStartY);
            Point pointDegreePoint = new Point(XstartFourthCol, executeTXtableStartY);
            objGraphics.DrawString("Name", d8pt, brushBlue, pointTXname);
            objGraphics.DrawString("Locked Variables", d8pt, brushBlue, pointWaitingFor);

            
            // Two running Y values are kept: executeLastY for the TX name column and
            // executeLastVarY for the per-TX list of variables.
            executeLastY = executeTXtableStartY + 20;
            executeLastVarY = executeTXtableStartY + 20;
            waitingPoint = new Point[NOT];
            lockTypePoint = new Point[NOV];
            numOfLocksPoint = new Point[NOV]; 
            lockedVarsPoint = new Point[NOT][];         
            
            for (int n = 0; n < NOT; n++)
            {                
                rectTXtable[n] = new Rectangle(XstartFirstCol, executeLastY, executeTXtableWidth, executeTXtableHeight);                
                objGraphics.DrawRectangle(pen, rectTXtable[n]);
                
                txLocation = new Point(XstartFirstCol + 5, executeLastY + 5);
                objGraphics.DrawString("T" + TXtable[n].TXnumber.ToString(), d8ptB, brushBlue, txLocation);
                
                rectWaitStatus = new Rectangle(XstartSeconCol, executeLastY, executeTXtableWidth + 30, executeTXtableStatusHeight);
                // waitingPoint[n] and lockedVarsPoint[n][m] store text anchors for later drawing;
                // rectWaitStatus is computed for each TX but not drawn here.
                waitingPoint[n] = new Point(XstartSeconCol + 5, executeLastY + 5);
                
                lockedVarsPoint[n] = new Point[NOV];

                // The TX column moves down by one box plus the line gap, while the variable column
                // below moves down one box per variable.
                int lastYTemp = executeLastY + executeTXtableHeight + executeLineGap;
                executeLastY = lastYTemp;

                rectTXtableLockedVars = new Rectangle[NOV];

                for (int m = 0; m < NOV; m++)
                {
                    rectTXtableLockedVars[m] = new Rectangle(XstartThirdCol, executeLastVarY, executeTXtableLockedVarsWidth, executeTXtableLockedVarsHeight);
                    objGraphics.DrawRectangle(pen, rectTXtableLockedVars[m]);
                    // rectTXtableLockedVarsType is indexed by variable only and
                    // rectTXtableLockedVars is reallocated for each TX, so after the loop both
                    // hold the last TX's rectangles.
                    rectTXtableLockedVarsType[m] = new Rectangle(XstartFourthCol, executeLastVarY, executeTXtableLockedVarsWidth, executeTXtableLockedVarsHeight);
                    objGraphics.DrawRectangle(pen, rectTXtableLockedVarsType[m]);
                    lockedVarsPoint[n][m] = new Point(XstartFourthCol + 5, executeLastVarY + 5);
                    Point varLocktxLocation = new Point(XstartThirdCol + 5, executeLastVarY + 5);
                    objGraphics.DrawString(VarsDP[m].var1, d8pt, brushBlue, varLocktxLocation);
                    int lastTempVarY = executeLastVarY + executeTXtableLockedVarsHeight;
                    executeLastVarY = lastTempVarY;
                }
                // Both running Y values are set to the larger one, so the next TX starts below
                // whichever column grew more. With a TX box of 20, a gap of 10 and three variable
                // boxes of 20, the next TX starts 60 lower, not 30.
                if (executeLastY < executeLastVarY)
                    executeLastY = executeLastVarY;
                else
                    executeLastVarY = executeLastY;
            }

            // A black line the width of processPage separates the TX table from the variable
            // table.
            Pen penLine2 = new Pen(Color.Black, 2.0F);
            Point linePoint1 = new Point(0, executeLastY);
            Point linePoint2 = new Point(processPage.Width, executeLastY);
            objGraphics.DrawLine(penLine2, linePoint1, linePoint2);

            executeLastY = executeLastY + 10;
            Point pointVarName = new Point(executeTXtableStartX, executeLastY);
            Point pointLockType = new Point(XstartSeconCol, executeLastY);
            Point pointNumOfLocks = new Point(XstartThirdCol, executeLastY);
            Point pointWaitingTX = new Point(XstartFifthCol, executeLastY);
            Point pointWaitingTXType = new Point(XstartSixthCol, executeLastY);
            objGraphics.DrawString("Var name", d8pt, brushBlue, pointVarName);
            objGraphics.DrawString("Lock type", d8pt, brushBlue, pointLockType);
            objGraphics.DrawString("Num of locks", d8pt, brushBlue, pointNumOfLocks);
            executeLastY = executeLastY + 20;
            
            for (int n = 0; n < NOV; n++)
            {
                // rectTXtable is reused here for the variable rows, so its entries below NOV now
                // hold variable boxes instead of TX boxes.
                rectTXtable[n] = new Rectangle(XstartFirstCol, executeLastY, executeTXtableWidth, executeTXtableHeight);
                objGraphics.DrawRectangle(pen, rectTXtable[n]);

                txLocation = new Point(XstartFirstCol + 5, executeLastY + 5);
                objGraphics.DrawString(VarsDP[n].var1.ToString(), d8ptB, brushBlue, txLocation);

                rectVarsDPlockType = new Rectangle(XstartSeconCol, executeLastY, executeTXtableWidth, executeTXtableStatusHeight);
                objGraphics.DrawRectangle(pen, rectVarsDPlockType);
                // lockTypePoint and numOfLocksPoint keep where each variable's lock type and lock
                // count text goes in later drawing.
                lockTypePoint[n] = new Point(XstartSeconCol + 5, executeLastY + 5);

                rectVarsDPnumOfLocks = new Rectangle(XstartThirdCol, executeLastY, executeTXtableWidth, executeTXtableStatusHeight);
                objGraphics.DrawRectangle(pen, rectVarsDPnumOfLocks);
                numOfLocksPoint[n] = new Point(XstartThirdCol + 5, executeLastY + 5);

                int lastYTemp = executeLastY + executeTXtableHeight + executeLineGap;
                executeLastY = lastYTemp;
                if (executeLastY < executeLastVarY)
                    executeLastY = executeLastVarY;
                else
                    executeLastVarY = executeLastY;

                // These tab changes run once per variable; with NOV of zero the tab pages are left
                // as they were.
                HideTabPage(waitForGraphPage);
                ShowTabPage(processPage);
                ShowTabPage(treeDiagramPage);
            }            
            
            // Invalidate asks processPage to repaint, which is when the finished bitmap becomes
            // visible.
            processPage.Invalidate();
            splitContainer1.Panel2Collapsed = false;
            paintTab.SelectedTab = processPage;
        }
        
        /// <summary>
        /// Paint handler that copies executeMemoryBitmap at its full size to the top-left corner of
        /// the surface being painted.
        /// </summary>
        private void PaintExecuteFromMemory(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Graphics objDc = e.Graphics;
            objDc.DrawImage(executeMemoryBitmap, 0, 0, executeMemoryBitmap.Width, executeMemoryBitmap.Height);            
        }       
        /// <summary>
        /// Fills executeMemoryBitmap with WhiteSmoke and frees its Graphics, then hides the
        /// serial-graph and lock group boxes.
        /// </summary>
        private void InitializeExecuteSurface()
        {
            Graphics objGraphics;
            System.Drawing.Brush objBrush = new System.Drawing.SolidBrush(System.Drawing.Color.WhiteSmoke);
            
            Rectangle objRect;
            objGraphics = Graphics.FromImage(executeMemoryBitmap);
            
            objGraphics.Clear(System.Drawing.Color.WhiteSmoke);
            
            objRect = new Rectangle(0, 0, executeMemoryBitmap.Width, executeMemoryBitmap.Height);
            
            objGraphics.FillRectangle(objBrush, objRect);

            objGraphics.Dispose();
            serialGraphGroupBox.Visible = false;
            lockPageGroupBox.Visible = false;
        }
    }
}
