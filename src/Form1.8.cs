/*
 * Builds and shows a lock-based schedule for the form's transactions, settling lock conflicts by
 * transaction number so that no deadlock can form. OnCreateScheduleDeadlockPrevent first expands
 * each transaction's action list. It inserts S or X locks before reads and writes, and UNLOCK
 * lines at the end. It then steps through the expanded lists in the order End() picks, granting,
 * queueing or aborting lock requests against the shared VarsDP and TXtable state. An aborted
 * transaction restarts from its first action in a new column; afterwards DeleteAbortedTransactions
 * and the row helpers rebuild linesOfActionsDP without aborted columns. AddTX adds one more input
 * column while NOT is below MaxNOT.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tsimul
{
	partial class Form1
	{
		// <Description> Starts when button in MenuBar clicked. Shows resulting schedule in a new window. Calculates
		// 				resulting schedule with Deadlock prevention. </Description>
		// <Param: sender> Standardized input for event </Param>
		// <Param: e> Standardized input for event </Param>
		
		private void OnCreateScheduleDeadlockPrevent(object sender, EventArgs e)
		{
			// Create final schedule
			usedDP = true;
			// Panel1 is emptied before ShowImportedDatas and this method add their boxes, so
			// controls from an earlier run do not stay behind.
			this.splitContainer1.Panel1.Controls.Clear();
			
			// Prepare the boxes
			ShowImportedDatas(sender, e);

			// Initial settings
			actPosOfLinesOfActions1 = new int[NOT];
			linesOfActions2 = new Action[NOT][];
			endOfTransaction = new bool[NOT];
			strVar = "";
			
			// collumn maps each transaction to its output column; it starts as the identity, and
			// Abort moves a transaction to a fresh column after actualMaxCollumn.
			collumn = new int[NOT];
			for (var p = 0; p < NOT; p++)
			{
				collumn[p] = p;
			}
			actualMaxCollumn = NOT - 1;
			
			TimesAborted = new int[NOT];
			for (var p = 0; p < NOT; p++)
			{
				TimesAborted[p] = 0;
			}
			
			lastTransaction = -1;
			
			// Produce locks and unlocks in each line
			for (var i = 0; i < NOT; i++)
			{
				actPosOfLinesOfActions1[i] = 0;
				
				// This VarsDP only tracks locks while one line is expanded and is replaced after
				// the loop; it reads variables1[j] for every j below NOV, so variables1 must hold
				// that many names after GetNumOfVars(i).
				NOV = GetNumOfVars(i);				
				VarsDP = new VarDP[NOV];
				
				for (var j = 0; j < NOV; j++)
				{
					VarsDP[j].var1 = variables1[j];
					VarsDP[j].LockType = "";
					VarsDP[j].NumOfLocks = 0;
					VarsDP[j].LockedBy = new int[NOT];
					
					for(var p = 0; p < NOT; p++)
					{
						VarsDP[j].LockedBy[p] = -1;
					}
				}
				
				
				// The jagged array is recreated on every pass, so only row i is filled and used
				// before the next pass. Three slots per action cover one inserted lock, the action
				// itself and one UNLOCK per variable, as long as NOV does not exceed
				// numOfLines[i].
				linesOfActions1 = new string[NOT][];				
				linesOfActions1[i] = new string[numOfLines[i] * 3];
				
				for (var j = 0; j < numOfLines[i]; j++)
				{
					var action = GetVar(linesOfActions[i][j]);
					var p = 0;
					
					while (p < NOV && action != VarsDP[p].var1)
					{
						p++;
					}
					
					// A write needs X: X(var) is inserted when the variable is unlocked or only
					// S-locked so far in this line, and nothing when X is already recorded.
					// Example: R(A) then W(A) expands to S(A), R(A), X(A), W(A).
					if (linesOfActions[i][j].Substring(0, 1) == "W" && action == VarsDP[p].var1)
					{
						if (VarsDP[p].NumOfLocks == 0)
						{
							VarsDP[p].LockType = "X";
							VarsDP[p].NumOfLocks = 1;
							linesOfActions1[i][actPosOfLinesOfActions1[i]] = "X(" + action + ")";
							actPosOfLinesOfActions1[i] += 1;
						}
						else if (VarsDP[p].LockType == "S")
						{
							VarsDP[p].LockType = "X";
							VarsDP[p].NumOfLocks = 1;
							linesOfActions1[i][actPosOfLinesOfActions1[i]] = "X(" + action + ")";
							actPosOfLinesOfActions1[i] += 1;
						}
					}
					
					// Any other action, such as a read, gets S(var) only when the variable has no
					// lock yet; a write has already set NumOfLocks to 1, so it never gets a second
					// lock line here.
					if (linesOfActions[i][j].Substring(0, 1) != "X" &&
					    linesOfActions[i][j].Substring(0, 1) != "S" &&
					    linesOfActions[i][j].Substring(0, 1) != "U" && action == VarsDP[p].var1 &&
					    VarsDP[p].NumOfLocks == 0)
					{
						VarsDP[p].LockType = "S";
						VarsDP[p].NumOfLocks = 1;
						linesOfActions1[i][actPosOfLinesOfActions1[i]] = "S(" + action + ")";
						actPosOfLinesOfActions1[i] += 1;
					}
					
					// Explicit X or S lines in the input are copied unchanged but recorded, so
					// later actions on that variable do not insert another lock.
					if (linesOfActions[i][j].Substring(0, 1) == "X" && action == VarsDP[p].var1)
					{
						VarsDP[p].LockType = "X";
						VarsDP[p].NumOfLocks = 1;
					}
					if (linesOfActions[i][j].Substring(0, 1) == "S" && action == VarsDP[p].var1)
					{
						VarsDP[p].LockType = "S";
						VarsDP[p].NumOfLocks = 1;
					}
					
					linesOfActions1[i][actPosOfLinesOfActions1[i]] = linesOfActions[i][j];
					actPosOfLinesOfActions1[i] += 1;
				}
				
				//for each unique item, add unlocked
				
				for(var j = 0; j < NOV; j++)
				{
					// One UNLOCK per variable, in VarsDP order, follows all actions, so each lock
					// is held until the line ends. Example: R(A), W(B) gives S(A), R(A), X(B),
					// W(B), UNLOCK(A), UNLOCK(B) when variables1 lists A first.
					linesOfActions1[i][actPosOfLinesOfActions1[i]] = "UNLOCK(" + VarsDP[j].var1 + ")";
					actPosOfLinesOfActions1[i] += 1;
				}
				
				// From here actPosOfLinesOfActions1[i] is the index of the last entry, which is
				// why the loops below use <=.
				actPosOfLinesOfActions1[i]--; //so that lines and actPos have same lenght
				
				//create boxes with actions
				richTextBox1 = new RichTextBox[NOT];
				
				string var = "";
				
				// Shows the expanded line in a read-only box in column i, below the input boxes;
				// richTextBox1 is also recreated per pass, and the box stays on Panel1.
				richTextBox1[i] = new RichTextBox();
				richTextBox1[i].Location = new System.Drawing.Point(beginX + i * tWidth + i * tGap, beginY + tReadDatasHeight + 20);
				var = i.ToString();
				richTextBox1[i].Name = "richTextBox1" + var;
				richTextBox1[i].Size = new System.Drawing.Size(tWidth, tOutDatasHeight);
				richTextBox1[i].TabIndex = 50;
				richTextBox1[i].Text = "";
				richTextBox1[i].Enabled = true;
				richTextBox1[i].ReadOnly = true;
				richTextBox1[i].Font = font;
				
				for (var j = 0; j <= actPosOfLinesOfActions1[i]; j++)
				{
					richTextBox1[i].AppendText(linesOfActions1[i][j]);
					richTextBox1[i].AppendText("\n");
				}
				
				this.splitContainer1.Panel1.Controls.AddRange(new Control[]{richTextBox1[i]});
				
				var l = 0;
				var m = GetVar(linesOfActions1[i][0]);
				
				// linesOfActions2 keeps the expanded line as Action entries at indexes 0 to
				// actPosOfLinesOfActions1[i]; the scheduling loop reads only this copy.
				linesOfActions2[i] = new Action[actPosOfLinesOfActions1[i] + 1];
				
				for (var j = 0; j <= actPosOfLinesOfActions1[i]; j++)
				{
					linesOfActions2[i][j].action = linesOfActions1[i][j];
					
					if (GetVar(linesOfActions2[i][j].action) == m)
					{
						l++;
					}
					else
					{
						l++;
						m = GetVar(linesOfActions2[i][j].action);
					}
				}
				
				// strVar collects each line's strOfVars1 separated by spaces, so a variable used
				// in several lines appears more than once until DeleteDuplicity.
				if (strVar == "")
				{
					strVar = strOfVars1;
				}
				else
				{
					strVar = strVar + " " + strOfVars1;
				}
			}
			
			for (var i = 0; i < NOT; i++)
			{
				// The counters switch from write positions to read cursors: each transaction
				// restarts at its first expanded action and none is finished.
				actPosOfLinesOfActions1[i] = 0;
				endOfTransaction[i] = false;
			}
			
			// Find unique vars in tables
			
			strVar1 = DeleteDuplicity(strVar);
			
			variables1 = strVar1.Split(delemeter, strVar1.Length);
			
			NOV = variables1.Length;
			// VarsDP now holds one lock entry per unique variable across all transactions, with
			// every LockedBy slot starting at -1.
			VarsDP = new VarDP[NOV];
			
			for (var i = 0; i < NOV; i++)
			{							
				VarsDP[i].var1 = variables1[i];
				VarsDP[i].LockType = "";
				VarsDP[i].NumOfLocks = 0;
				VarsDP[i].LockedBy = new int[NOT];
				
				for(var j = 0; j < NOT; j++)
				{
					VarsDP[i].LockedBy[j] = -1;
				}
			}
			
			// Set number of locktypes for each unique var
			TXtable = new TX[NOT];
			for (var i = 0; i < NOT; i++)
			{
				// TXtable lists every variable per transaction with an empty LockType; Abort and
				// the UNLOCK branch read it to find which locks a transaction holds.
				TXtable[i].TXnumber = i;
				TXtable[i].WaitStatus = false;
				TXtable[i].LockedVars = new LockedVar[NOV];
				
				for (var j = 0; j < NOV; j++)
				{
					TXtable[i].LockedVars[j].LockType = "";
					TXtable[i].LockedVars[j].Var = variables1[j];
				}
			}
			
			// create boxes for final results
			richTextBox2 = new RichTextBox[3];
			// The text of richTextBox2[0] is later copied into [1] for the new window, and [2]
			// receives the schedule without aborted transactions; only [0] is positioned here.
			richTextBox2[0] = new RichTextBox();
			richTextBox2[0].Location = new Point(beginX, beginY + tReadDatasHeight + tOutDatasHeight + 40);
			richTextBox2[0].Name = "richTextBox20";
			richTextBox2[0].Size = new System.Drawing.Size(tWidth * NOT + tGap * (NOT - 1), tFinalHeight);
			richTextBox2[0].TabIndex = 60;
			richTextBox2[0].Text = "";
			richTextBox2[0].Enabled = true;
			richTextBox2[0].ReadOnly = true;
			richTextBox2[0].AutoSize = true;
			richTextBox2[0].Font = font;
			
			richTextBox2[1] = new RichTextBox();
			richTextBox2[1].Name = "richTextBox202";
			richTextBox2[1].TabIndex = 602;
			richTextBox2[1].Text = "";
			richTextBox2[1].Enabled = true;
			richTextBox2[1].ReadOnly = true;
			richTextBox2[1].AutoSize = true;
			richTextBox2[1].Font = font;
			
			richTextBox2[2] = new RichTextBox();
			
			TXnames = new RichTextBox[2];
			// Header row of the new window: T0 to T(NOT-1), each followed by three tabs.
			TXnames[0] = new RichTextBox();
			TXnames[0].Location = new Point(10, 10);
			TXnames[0].Name = "TXnames";
			TXnames[0].TabIndex = 6020;
			TXnames[0].Text = "";
			TXnames[0].Enabled = true;
			TXnames[0].ReadOnly = true;
			TXnames[0].AutoSize = true;
			TXnames[0].Font = font;
			
			for (var i = 0; i < NOT; i++)
			{
				TXnames[0].AppendText("T" + i);
				TXnames[0].AppendText("\t\t\t");
			}
			
			var c = "";
			
			// write operations and add them to a schedule
			while ((lastTransaction = End()) != -1)
			{
				// Each pass handles the next action of the transaction End() returns, until it
				// returns -1. The branch is chosen by the action's first letters: X, S, UNLO, or
				// anything else as a read or write. A branch that neither grants, queues nor
				// aborts leaves the cursor in place, so the action is tried again on a later pass.
				GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
				c = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
				
				// LOCK X
				if (linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action.Substring(0, 1) == "X")
				{
					// LOCK - Nobody holds the lock
					if (LockType(c) == "")
					{
						// A free variable is granted at once, the lock action is written and the
						// cursor moves on.
						LockVarDP(c, "X", lastTransaction);
						AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
						actualScheduleLine++;
						actPosOfLinesOfActions1[lastTransaction]++;
						
						c = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
					}
					// LOCKED X
					else if (LockType(c) == "X")
					{
						// Abort
						if (lastTransaction > GetSmallestTXholdingLock(c))
						{
							// Conflict rule used throughout: a request from a higher number than
							// the lowest holder gets an ABORT entry and Abort; a lower number
							// waits. Example: T2 asking for X on a variable T0 holds is aborted,
							// while T0 asking on T2's lock waits.
							AddAbortAction();
							Abort(lastTransaction);
						}
						// wait
						else if (lastTransaction < GetSmallestTXholdingLock(c))
						{
							// With nobody queued on c the request waits first; otherwise it is
							// compared with the lowest waiting number the same way as with the
							// holder.
							var i = GetNumOfWaitingS(c) + GetNumOfWaitingX(c);
							
							// wait as first
							if (i == 0)
							{
								// A queued request is still written to the schedule and the cursor
								// passes it; the lock is granted later in the read/write branch
								// through WaitStatus and LockedBy.
								PutIntoQueu(lastTransaction, c, "X");
								AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
								actPosOfLinesOfActions1[lastTransaction]++;
								actualScheduleLine++;
								
								c = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
							}
							else
							{
								// Abort from waiting Queue
								if (lastTransaction > GetSmallestWaiting(c))
								{
									AddAbortAction();
									Abort(lastTransaction);
								}
								// wait in waiting Queue
								else if (lastTransaction < GetSmallestWaiting(c))
								{
									PutIntoQueu(lastTransaction, c, "X");
									AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
									actPosOfLinesOfActions1[lastTransaction]++;
									actualScheduleLine++;
									
									c = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
								}
							}
						}
					}
					// LOCKED S
					else if (LockType(c) == "S")
					{
						// more than one lock, upgrade not possible
						if (GetNumOfLocks(c) > 1)
						{
							// Abort
							if (lastTransaction > GetSmallestTXholdingLock(c))
							{
								// With several S holders the request cannot upgrade; a number no
								// higher than the lowest holder waits, behind queued X requests
								// only if lower than the lowest of them.
								AddAbortAction();
								Abort(lastTransaction);
							}
							// wait at the beginning
							else if (lastTransaction <= GetSmallestTXholdingLock(c))
							{
								// wait after numberlock
								if (GetNumOfWaitingX(c) > 0)
								{
									// Abort
									if (lastTransaction > GetSmallestWaitingX(c))
									{
										AddAbortAction();
										Abort(lastTransaction);
									}
									// wait after one TX in SWaitingList
									else if (lastTransaction < GetSmallestWaitingX(c))
									{
										PutIntoQueu(lastTransaction, c, "X");
										AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
										actPosOfLinesOfActions1[lastTransaction]++;
										actualScheduleLine++;
										
										c = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
									}
								}
								// wait in XWaitingList on the fist place
								else
								{
									PutIntoQueu(lastTransaction, c, "X");
									AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
									actPosOfLinesOfActions1[lastTransaction]++;
									actualScheduleLine++;
									
									c = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
								}
							}
						}
						// Abort
						else if (lastTransaction > GetSmallestTXholdingLock(c))
						{
							AddAbortAction();
							Abort(lastTransaction);
						}
						// upgrade
						else if (lastTransaction == GetSmallestTXholdingLock(c))
						{
							// The single S holder asking for X is upgraded in place; this arises
							// when a write follows a read of the same variable in one line.
							UpgradeLock(lastTransaction, c);
							AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
							actPosOfLinesOfActions1[lastTransaction]++;
							actualScheduleLine++;
						}
						// wait at beginning
						else
						{
							// A lower number than the single S holder waits; with others queued it
							// is compared with the lowest queued X request.
							var d = GetNumOfWaitingS(c) + GetNumOfWaitingX(c);
							
							// wait at the beginning
							if (d == 0)
							{
								PutIntoQueu(lastTransaction, c, "X");
								AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
								actPosOfLinesOfActions1[lastTransaction]++;
								actualScheduleLine++;
								
								c = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
							}
							else
							{
								// Abort from waiting
								if (lastTransaction > GetSmallestWaitingX(c))
								{
									AddAbortAction();
									Abort(lastTransaction);
								}
								// wait in Queue
								else if (lastTransaction < GetSmallestWaitingX(c))
								{
									PutIntoQueu(lastTransaction, c, "X");
									AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
									actPosOfLinesOfActions1[lastTransaction]++;
									actualScheduleLine++;
									
									c = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
								}
							}
						}
					}
				}
				// LOCK S
				else if (linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action.Substring(0, 1) == "S")
				{
					// LOCK - nobody holds the lock or S locked
					if (LockType(c) == "" || LockType(c) == "S")
					{
						// S requests share: they are granted when the variable is free or already
						// S-locked, whatever is queued.
						LockVarDP(c, "S", lastTransaction);
						AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
						actPosOfLinesOfActions1[lastTransaction]++;
						actualScheduleLine++;
						
						c = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
					}
					// LOCKED X
					else if (LockType(c) == "X")
					{
						// Abort
						if (lastTransaction > GetSmallestTXholdingLock(c))
						{
							AddAbortAction();
							Abort(lastTransaction);
						}
						// wait
						else if (lastTransaction < GetSmallestTXholdingLock(c))
						{
							var d = GetNumOfWaitingS(c) + GetNumOfWaitingX(c);
							
							// wait
							if (d == 0)
							{
								PutIntoQueu(lastTransaction, c, "S");
								AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
								actPosOfLinesOfActions1[lastTransaction]++;
								actualScheduleLine++;
								
								c = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
							}
							else
							{
								// Abort
								if (lastTransaction > GetSmallestWaiting(c))
								{
									AddAbortAction();
									Abort(lastTransaction);
								}
								// wait
								else if (lastTransaction < GetSmallestWaiting(c))
								{
									PutIntoQueu(lastTransaction, c, "S");
									AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
									actPosOfLinesOfActions1[lastTransaction]++;
									actualScheduleLine++;
									
									c = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
								}
							}
						}
					}
				}
				// UNLOCK
				else if (linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action.Substring(0, 4) == "UNLO")
				{
					// UNLOCK releases the lock TXtable records for this transaction on c, using
					// the type stored there, so an upgraded lock is released as X.
					var d = 0;
					
					while (d < NOV && VarsDP[d].var1 != c)
					{
						d++;
					}
					
					var f = 0;
					
					while (f < NOT && VarsDP[d].LockedBy[f] != 1)
					{
						f++;
					}
					
					var g = 0;
					
					while (g < NOV && TXtable[lastTransaction].LockedVars[g].Var != c)
					{
						g++;
					}
					
					// When TXtable records no lock of this transaction on c, nothing is written
					// and the same UNLOCK is tried again on a later pass.
					if (TXtable[lastTransaction].LockedVars[g].LockType != "")
					{
						UnLockVarDP(TXtable[lastTransaction].LockedVars[g].Var, TXtable[lastTransaction].LockedVars[g].LockType, lastTransaction);
						AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
						actPosOfLinesOfActions1[lastTransaction]++;
						actualScheduleLine++;
						
						// Only this branch can move the cursor past the last entry, since every
						// expanded line ends with UNLOCK lines; reaching the end marks the
						// transaction finished.
						if (actPosOfLinesOfActions1[lastTransaction] < linesOfActions2[lastTransaction].Length)
						{
							c = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
						}
						else
						{
							endOfTransaction[lastTransaction] = true;
						}
					}
				}
				// WRITE or READ
				else
				{
					var d = 0;
					var p1 = "";
					
					// get the ordinal number
					while (d < NOV && VarsDP[d].var1 != c)
					{
						d++;
					}
					
					// p1 keeps this action's variable because c may be replaced by the next
					// action's variable before the lock grant below.
					p1 = c;
					
					var g = 0;
					
					while (g < NOV && TXtable[lastTransaction].LockedVars[g].Var != c)
					{
						g++;
					}
					
					// locked by X
					if (VarsDP[d].LockType == "X")
					{
						AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
						actPosOfLinesOfActions1[lastTransaction]++;
						actualScheduleLine++;
						
						c = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
					}
					// locked by S
					else if (VarsDP[d].LockType == "S")
					{
						// only write if it s READ
						if (linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action.Substring(0, 1) != "W")
						{
							// Under an S lock only non-write actions proceed; a write stays at the
							// cursor and is retried later.
							AddAction(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
							actPosOfLinesOfActions1[lastTransaction]++;
							actualScheduleLine++;
							
							c = GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
						}
					}
					
					// A waiting transaction gets its queued lock here: LockedBy 0 is granted as S
					// and 2 as X, and the flag is cleared whether or not either code matched.
					if (TXtable[lastTransaction].WaitStatus)
					{
						if (VarsDP[d].LockedBy[lastTransaction] == 0)
						{
							LockVarDP(p1, "S", lastTransaction);
						}
						else if (VarsDP[d].LockedBy[lastTransaction] == 2)
						{
							LockVarDP(p1, "X", lastTransaction);
						}
						
						TXtable[lastTransaction].WaitStatus = false;
					}
				}
			}
			
			// Size of final schedule
			var finalWidth = tWidth * (actualMaxCollumn + 1) + tGap * actualMaxCollumn;
			// The width counts the columns added by Abort: NOT = 3 with one abort gives
			// actualMaxCollumn 3, so 4 * tWidth + 3 * tGap; the height is 20 pixels per
			// finalNumOfRows.
			var namesHeight = 20;
			var rowHeight = 20;
			var finalHeight = finalNumOfRows * rowHeight;
			
			richTextBox2[0].Size = new System.Drawing.Size(finalWidth, tFinalHeight);
			
			// The box joins the main panel only when it fits the panel's width; the new window
			// shows the schedule in every case.
			if (finalWidth < this.splitContainer1.Panel1.Width)
			{
				this.splitContainer1.Panel1.Controls.AddRange(new Control[]{richTextBox2[0]});
			}
			
			// Show final schedule in a new window
			FormFinalSchedule = new Form();
			FormFinalSchedule.StartPosition = FormStartPosition.CenterScreen;
			FormFinalSchedule.Width = finalWidth;
			FormFinalSchedule.Height = namesHeight + finalHeight;
			
			richTextBox2[1].Text = richTextBox2[0].Text;
			richTextBox2[1].Size = new System.Drawing.Size(finalWidth, finalHeight);
			richTextBox2[1].Location = new Point(0, namesHeight);
			
			// TrimEnd drops the tabs after the last name.
			TXnames[0].Text = TXnames[0].Text.TrimEnd();
			TXnames[0].Size = new System.Drawing.Size(finalWidth, namesHeight);
			TXnames[0].Dock = DockStyle.Top;
			
			FormFinalSchedule.Controls.AddRange(new Control[]{TXnames[0]});
			FormFinalSchedule.Controls.AddRange(new Control[]{richTextBox2[1]});
			FormFinalSchedule.Text = "Final Schedule";
			FormFinalSchedule.Show(this);
			
			// Runs after the window is shown, so the window keeps aborted transactions; this call
			// sets the maxDPlength and linesOfActionsDP that the loop below reads.
			DeleteAbortedTransactions();
			
			// Write schedule without aborted transactions
			for (var i = 0; i < maxDPlength; i++)
			{
				for (var j = 0; j < NOT; j++)
				{
					try
					{
						// A blank cell, or one that throws because it is null or past a shorter
						// column's end, prints as twelve spaces so later cells stay aligned.
						if (linesOfActionsDP[j][i].Trim() == "")
						{
							richTextBox2[2].AppendText("            ");
						}
						else
						{
							richTextBox2[2].AppendText(linesOfActionsDP[j][i]);
						}
					}
					catch
					{
						richTextBox2[2].AppendText("            ");
					}
				}
				
				richTextBox2[2].AppendText("\n");
			}
		}
		
		/// <summary>
		/// Removes every column of linesOfActionsDP containing an ABORT cell, rebuilding the array
		/// after each removal.
		/// </summary>
		private void DeleteAbortedTransactions()
		{
			//create temp boxes with actions, tableDP
			tReadDatasHeight = 400;
			
			// maxDPlength is the longest column before any removal; the caller keeps using it as
			// its row count.
			maxDPlength = 0;
			
			deleteTX = new int[NOT];
			
			// set delete param
			for (var i = 0; i < NOT; i++)
			{
				deleteTX[i] = 0;
				
				if (linesOfActionsDP[i].Length > maxDPlength)
				{
					maxDPlength = linesOfActionsDP[i].Length;
				}
			}
			
			// get delete param
			for (var i = 0; i < maxDPlength; i++)
			{
				for (var j = 0; j < NOT; j++)
				{
					try
					{
						// A column is flagged once any trimmed cell reads ABORT; missing or null
						// cells throw and are skipped.
						if (linesOfActionsDP[j][i].Trim() == "ABORT")
						{
							deleteTX[j] = 1;
						}
					}
					catch
					{

					}
				}
			}
			
			// delete from schedule
			var k = 0;
			
			while (k < NOT)
			{
				// k is not advanced after a removal because the flags shift left, so index k then
				// holds the next column's flag.
				if (deleteTX[k] == 1)
				{
					for (var i = k; i < NOT - 1; i++)
					{
						deleteTX[i] = deleteTX[i + 1];
					}
					
					DeleteTXfromSchedule(k);
					
					// The visible arrays are rebuilt as copies of numOfLinesDPtemp and
					// linesOfActionsDPtemp, so these must hold the schedule without column k after
					// DeleteTXfromSchedule.
					linesOfActionsDP = new string[NOT][];
					numOfLinesDP = new int[NOT];
					
					for (var i = 0; i < NOT; i++)
					{
						numOfLinesDP[i] = numOfLinesDPtemp[i];
						linesOfActionsDP[i] = new string[numOfLinesDP[i]];
					}
					
					for (var i = 0; i < NOT; i++)
					{
						for (var j = 0; j < numOfLinesDP[i]; j++)
						{
							linesOfActionsDP[i][j] = linesOfActionsDPtemp[i][j];
						}
					}
				}
				else
				{
					k++;
				}
			}
		}
		
		// Delete a row in one TX
		private void DeleteRowInTX(int numOfTX, int numOfRow)
		{
			// Copies the rows before and after numOfRow into linesHelp, then back into a column
			// one shorter. Example: 5 rows, numOfRow 1 keeps rows 0, 2, 3, 4 as rows 0 to 3.
			// numOfRow must be below the row count, as the callers check.
			int NumOfR = numOfLinesDPtemp[numOfTX] - 1;
			
			linesHelp = new string[NumOfR];
			
			for (var j = 0; j < numOfRow; j++)
			{
				linesHelp[j] = linesOfActionsDPtemp[numOfTX][j];
			}
			
			for (var j = numOfRow; j < NumOfR; j++)
			{
				linesHelp[j] = linesOfActionsDPtemp[numOfTX][j + 1];
			}
			
			numOfLinesDPtemp[numOfTX] = NumOfR;
			linesOfActionsDPtemp[numOfTX] = new string[numOfLinesDPtemp[numOfTX]];
			
			for (var j = 0; j < numOfLinesDPtemp[numOfTX]; j++)
			{
				linesOfActionsDPtemp[numOfTX][j] = linesHelp[j];
			}
		}
		
		// Delete a row in chosen TXs
		private void DeleteRow(int numOfRow)
		{
			for (var i = 0; i < NOT; i++)
			{
				if (numOfRow < numOfLinesDPtemp[i])
				{
					// Columns too short to have that row are left unchanged.
					DeleteRowInTX(i, numOfRow);
				}
			}
		}
		
		// Delete a row in TXs in simulation
		private void DeleteRowSimul(int numOfRow)
		{
			// Same as DeleteRow, over the first numOfColl columns instead of NOT.
			for (var i = 0; i < numOfColl; i++)
			{
				if (numOfRow < numOfLinesDPtemp[i])
				{
					DeleteRowInTX(i, numOfRow);
				}
			}
		}
		
		// Find chosen row with no actions in TX
		private bool EmptyRowInTX(int numOfTX, int numOfRow)
		{
			// A cell counts as empty when blank after trimming, and also when reading it throws,
			// as for a null cell or a row past the column's end.
			try
			{
				if (linesOfActionsDPtemp[numOfTX][numOfRow].Trim() == "")
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch
			{
				return true;
			}
		}
		
		// Find a row with no actions in chosen TXs
		private bool EmptyRow(int numOfRow)
		{
			var j = 0;
			
			// True only when columns 0 to NOT-1 are all empty at this row. EmptyRowInTX runs
			// before the bound check, so it is also called with j equal to NOT; the j < NOT test
			// then ends the loop whatever it returns.
			while (EmptyRowInTX(j, numOfRow) && j < NOT)
			{
				j++;
			}
			if (j == NOT)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		// Find a row with no actions in TXs in simulation
		private bool EmptyRowSimul(int numOfRow)
		{
			// Same as EmptyRow, bounded by numOfColl.
			var j = 0;
			
			while (EmptyRowInTX(j, numOfRow) && j < numOfColl)
			{
				j++;
			}
			
			if (j == numOfColl)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		// Abort chosen TX
		private void Abort(int numOfAbortedTX)
		{
			TimesAborted[numOfAbortedTX] = TimesAborted[numOfAbortedTX] + 1;
			
			// The aborted transaction restarts from its first expanded action, after the loop
			// below releases every lock TXtable records for it.
			actPosOfLinesOfActions1[numOfAbortedTX] = 0;
			
			for (var j = 0; j < NOV; j++)
			{
				if (TXtable[numOfAbortedTX].LockedVars[j].LockType != "")
				{
					UnLockVarDP(TXtable[numOfAbortedTX].LockedVars[j].Var, TXtable[numOfAbortedTX].LockedVars[j].LockType, numOfAbortedTX);
				}
			}
			
			// Each abort opens a column after the current last one: with NOT = 3 the first abort
			// uses column 3, the next 4.
			actualMaxCollumn++;
			
			collumn[numOfAbortedTX] = actualMaxCollumn;
		}
		
		//Adding new TX
		private void AddTX()
		{
			
			// Does nothing at MaxNOT; richTextBox and txNameTextBox must already have room for
			// index NOT - 1.
			if (NOT < MaxNOT)
			{
				NOT = NOT + 1;
				var k = "";
				//pridani dalsiho okna
				richTextBox[NOT - 1] = new RichTextBox();
				// The name suffix is the new NOT, one more than the index, while the header text
				// below uses the index.
				richTextBox[NOT - 1].Location = new Point(beginX + (NOT - 1) * tWidth + (NOT - 1) * tGap, beginY);
				k = NOT.ToString();
				richTextBox[NOT - 1].Name = "richTextBox" + k;
				richTextBox[NOT - 1].Size = new System.Drawing.Size(tWidth, tReadDatasHeight);
				richTextBox[NOT - 1].TabIndex = NOT;
				richTextBox[NOT - 1].Text = "";
				richTextBox[NOT - 1].Font = font;
				this.splitContainer1.Panel1.Controls.AddRange(new Control[]{richTextBox[NOT - 1]});
				
				//pridani dalsiho jmena transakce
				txNameTextBox[NOT - 1] = new TextBox();
				txNameTextBox[NOT - 1].Location = new Point(beginX + (NOT - 1) * tWidth + (NOT - 1) * tGap, beginY - 30);
				txNameTextBox[NOT - 1].Name = "txNameTextBox" + k;
				txNameTextBox[NOT - 1].Size = new System.Drawing.Size(tWidth, 20);
				txNameTextBox[NOT - 1].TabIndex = 2 * NOT;
				int q = NOT - 1;
				txNameTextBox[NOT - 1].Text = "T" + q;
				txNameTextBox[NOT - 1].Font = font;
				txNameTextBox[NOT - 1].Enabled = false;
				this.splitContainer1.Panel1.Controls.AddRange(new Control[]{txNameTextBox[NOT - 1]});
			}
		}
	}
}
