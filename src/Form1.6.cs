/*
 * Builds the tree locking protocol mode of the simulator. After and
 * AfterImportCreateScheduleLockTreeProtocol rewrite each transaction's action list: they insert an
 * X lock before the first use of a free variable, add closing UNLOCKs, and fail on an unlock of a
 * free variable or a second X. Both then lay out one column per transaction with a result box, a
 * name box and UP/DOWN buttons. Their results, linesOfActions2, actPosOfLinesOfActions1,
 * endOfTransaction and strVar, are Form1 state that OnCreateScheduleClick replays through End()
 * into a tab-aligned text schedule and a Final Schedule window. EndTreeLockProtocol chooses the
 * next runnable transaction in round-robin order, and CreateNewTPschedule resets the form into
 * this mode.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Tsimul
{
	public partial class Form1: System.Windows.Forms.Form
	{
		/// <summary>
		/// Replays the prepared action lists into one text schedule, one row per action, placed
		/// under its transaction's column, then builds FormFinalSchedule from that text.
		/// linesOfActions2 must already be filled by After or its import variant.
		/// </summary>
		private void OnCreateScheduleClick(object sender, EventArgs e)
		{
			int i;
			// Positions, end flags and the row count start fresh, so the schedule can be rebuilt
			// from the first action of every transaction.
			finalNumOfRows=1;
			for (i=0;i<NOT;i++)
			{
				actPosOfLinesOfActions1[i]=0;
				endOfTransaction[i]=false;
			}
			// strVar joins every transaction's variables with spaces, so names repeat;
			// deduplicating before the split gives one lock-table entry per variable.
			strVar1 = DeleteDuplicity(strVar);
			variables1 = strVar1.Split(delemeter,strVar1.Length); 
			NOV=variables1.Length;
			Vars1 = new Var1[NOV];
			
			for (i=0;i<NOV;i++)
			{
				Vars1[i].var1=variables1[i];
				// -1 marks a free variable, the value that IsLocked results are compared against
				// below.
				Vars1[i].LockedBy=-1;
			}
			
			richTextBox2 = new RichTextBox[3];
			
			// richTextBox2[0] is not added to any control collection in this method; it collects
			// the schedule text that richTextBox2[1] copies later.
			richTextBox2[0] = new RichTextBox();
			richTextBox2[0].Location = new Point(beginX,beginY+tReadDatasHeight+tOutDatasHeight+40);
			richTextBox2[0].Name = "richTextBox20";
			richTextBox2[0].Size = new System.Drawing.Size(tWidth * NOT+tGap*(NOT-1), tFinalHeight);
			richTextBox2[0].TabIndex=60;
			richTextBox2[0].Text="";
			richTextBox2[0].Enabled=true;
			richTextBox2[0].ReadOnly = true;
			richTextBox2[0].AutoSize=true;
			richTextBox2[0].Font=font;
			
			
			string str="",str1="";
			// Runs until End() returns -1; each pass moves the chosen transaction through
			// consecutive actions on one variable.
			while ((lastTransaction = End())!= -1)
			{
				// str1 fixes the variable of the first action in this run, and the inner loop
				// continues only while the next action uses the same variable, so one
				// transaction's block on a variable stays together in the schedule.
				str1=GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
				str=GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
				while (str.Equals(str1))
				{
					// An X action is written only when no transaction holds the variable;
					// otherwise the run ends and End() is asked again, so another transaction can
					// proceed.
					if (linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action.Substring(0,1)=="X")
					{
						if (IsLocked(str)!=-1)
							break;
						else
						{
							LockVar(str,lastTransaction);
							// Row layout is one "\t\t\t" per column before and after the action.
							// With NOT=3 and lastTransaction=1 the row is "\t\t\t" + action +
							// "\t\t\t" + newline, which puts it under T1.
							for (int j=0;j<lastTransaction;j++)
								richTextBox2[0].AppendText("\t\t\t");
							richTextBox2[0].AppendText(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
							for (int j=lastTransaction+1;j<NOT;j++)
								richTextBox2[0].AppendText("\t\t\t");
							richTextBox2[0].AppendText("\n");
							finalNumOfRows++;
							actPosOfLinesOfActions1[lastTransaction]+=1;
							str=GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
						}
					}	
					else if(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action.Substring(0,1)=="U")
					{	
						// Only the holder may unlock. If the unlock was the last entry, the
						// transaction is marked finished, so it is no longer chosen.
						if (IsLocked(str)==lastTransaction)
						{
							UnLockVar(str);
							for (int j=0;j<lastTransaction;j++)
								richTextBox2[0].AppendText("\t\t\t");
							richTextBox2[0].AppendText(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
							for (int j=lastTransaction+1;j<NOT;j++)
								richTextBox2[0].AppendText("\t\t\t");
							richTextBox2[0].AppendText("\n");
							actPosOfLinesOfActions1[lastTransaction]++;
							finalNumOfRows++;
							if (actPosOfLinesOfActions1[lastTransaction]<linesOfActions2[lastTransaction].Length)
								str=GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
							else
							{
								endOfTransaction[lastTransaction]=true;
								break;
							}
						}
						else
							continue;
					}
					else
					{
						// Reads and writes are written only while this transaction holds the
						// variable.
						if ((str.Equals(str1) && IsLocked(str)==lastTransaction))
						{
							for (int j=0;j<lastTransaction;j++)
								richTextBox2[0].AppendText("\t\t\t");
							richTextBox2[0].AppendText(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
							for (int j=lastTransaction+1;j<NOT;j++)
								richTextBox2[0].AppendText("\t\t\t");
							richTextBox2[0].AppendText("\n");
							finalNumOfRows++;
							actPosOfLinesOfActions1[lastTransaction]+=1;
							str=GetVar(linesOfActions2[lastTransaction][actPosOfLinesOfActions1[lastTransaction]].action);
						}
					}
				}
			}
			GetSchedule();
				
				
				
			richTextBox2[1] = new RichTextBox();
			richTextBox2[1].Name = "richTextBox202n";
			richTextBox2[1].TabIndex=602;
			richTextBox2[1].Text="";
			richTextBox2[1].Enabled=true;
			richTextBox2[1].ReadOnly = true;
			richTextBox2[1].AutoSize=true;
			richTextBox2[1].Font=font;
			// frmWidth counts one gap per column (NOT gaps), one more than the NOT-1 gaps used for
			// richTextBox2[0].
			int frmWidth=tWidth * NOT+tGap*NOT;;
			int frmHeight;
			int txHeight=20;
			int rtxHeight=20;
			
			// finalNumOfRows starts at 1, so the box has one spare 20-pixel row. For example, 5
			// written actions give 6*20 = 120 pixels, and the window is 20 + 120 = 140 high.
			frmHeight=finalNumOfRows*rtxHeight;
			
			FormFinalSchedule = new Form();
			FormFinalSchedule.StartPosition=FormStartPosition.CenterScreen;
			FormFinalSchedule.Width=frmWidth;
			FormFinalSchedule.Height=txHeight+frmHeight;
			
			richTextBox2[1].Text=richTextBox2[0].Text;
			richTextBox2[1].Location = new Point(0,txHeight);
			richTextBox2[1].Size = new System.Drawing.Size(frmWidth, frmHeight);
				
			TXnames = new RichTextBox[2];
			TXnames[0]=new RichTextBox();
			TXnames[0].Location=new Point(10,10);
			TXnames[0].Name="TXnames";
			TXnames[0].TabIndex=6020;
			TXnames[0].Text="";
			TXnames[0].Enabled=true;
			TXnames[0].ReadOnly=true;
			TXnames[0].AutoSize=true;
			TXnames[0].Font=font;

			// The header "T0\t\t\tT1..." uses the same three-tab spacing as the rows, so each name
			// lines up over its column; TrimEnd drops the trailing tabs.
			for (i=0;i<NOT;i++)
			{
				TXnames[0].AppendText("T"+i);
				TXnames[0].AppendText("\t\t\t");
			}
			TXnames[0].Text = TXnames[0].Text.TrimEnd();

			TXnames[0].Size = new System.Drawing.Size(frmWidth, txHeight);
			// Docking to the top keeps the header above the schedule box, which is placed at y =
			// txHeight.
			TXnames[0].Dock=DockStyle.Top;

			FormFinalSchedule.Controls.AddRange(new Control[]{TXnames[0]});
			FormFinalSchedule.Controls.AddRange(new Control[]{richTextBox2[1]});
			FormFinalSchedule.Text="Final Schedule";
		}

		/// <summary>
		/// Switches the form to tree-protocol create mode. It clears the painting area and the left
		/// panel, sets the create flag in place of the test and locks flags, reinitialises, asks
		/// for new input transactions and enables the create menus.
		/// </summary>
		private void CreateNewTPschedule(object sender, EventArgs e)
		{
			// State left by a simulation in another mode or an earlier one.
			usedDP=false;
			deadlockDetected=false;
			finalNumOfRows=1;
			paintTab.SelectedTab=treeDiagramPage;
			PaintPanelClear();
			splitContainer1.Panel1.Controls.Clear();
			scheduleTestClicked=false;
			scheduleLocksClicked=false;
			scheduleTPcreateClicked=true;
			Init(sender, e);
			StripMenuEditTreeDiagram.Visible=true;
			StripMenuTreeLockCreateSchedule.Visible=true;
			NewInputTransactions(sender,e);
			wellFormedGroupBox.Visible=false;
			twoPhasedControlGroupBox.Visible=false;
			actualScheduleLine=0;
			HideAllInTPCreate();
			menuCreateTPNew.Enabled=true;
			menuCreateTPAdd.Enabled=true;
			menuCreateTPAddImport.Enabled=true;
			menuCreateTPAddTX.Enabled=true;
			
			lithiumControl.Visible=true;
			ShowTabPage(treeDiagramPage);
			splitContainer1.Panel2Collapsed=false;	
		}
		/// <summary>
		/// Import path: rebuilds every transaction's action list under the tree protocol, shows
		/// each list, and on success lays out the simulation columns. After a failure it resets the
		/// form through CreateNewTPschedule and returns false.
		/// </summary>
		private bool AfterImportCreateScheduleLockTreeProtocol(object sender, EventArgs e)
		{
			splitContainer1.Panel1.Controls.Clear();
			bool FAIL=false;
			actPosOfLinesOfActions1 = new int[NOT];
			
			linesOfActions2 = new Action[NOT][];
			endOfTransaction = new bool[NOT];
			strVar="";
			lastTransaction=-1;
			// The NOV and variables1 left by this call size the per-transaction locked and
			// unlocked tables built next.
			GetNumOfVarsOfAllTransactions();
			
			VarsLockedInTransaction = new Var3[NOT][];
			int j,k;
			for (j=0;j<NOT;j++)
			{
				VarsLockedInTransaction[j]=new Var3[NOV];
				for (k=0;k<NOV;k++)
				{
					VarsLockedInTransaction[j][k].var1=variables1[k];
					VarsLockedInTransaction[j][k].Locked=false;
				} 
			} 

			VarsUnlockedInTransaction = new Var2[NOT][];
			int j1,l;
			for (j1=0;j1<NOT;j1++)
			{
				VarsUnlockedInTransaction[j1]=new Var2[NOV];
				for (l=0;l<NOV;l++)
				{
					VarsUnlockedInTransaction[j1][l].var1=variables1[l];
					VarsUnlockedInTransaction[j1][l].Unlocked=false;	
				} 
			} 
			
			richTextBox1 = new RichTextBox[NOT];

			for (int i=0;i<NOT;i++)
			{
				actPosOfLinesOfActions1[i]=0;
				// Unlike After, NOV is reset per transaction here: GetNumOfVars leaves this
				// transaction's own names in variables1, and Vars1 covers them.
				NOV=GetNumOfVars(i);
				Vars1 = new Var1[NOV];
				int m;
				for (m=0;m<NOV;m++)
				{
					Vars1[m].var1=variables1[m];
					Vars1[m].LockedBy=-1;
				} 
				string str;

				// linesOfActions1 is reallocated on every pass, so it holds only the current
				// transaction; the finished list is copied into linesOfActions2[i] below, which
				// keeps every transaction's list.
				linesOfActions1 = new string[NOT][];
				// Three slots per input line leave room for inserted X entries and the closing
				// UNLOCK entries.
				linesOfActions1[i]=new string[(numOfLines[i])*3];
				int j2;
				for (j2=0;j2<numOfLines[i];j2++)
				{
					str=GetVar(linesOfActions[i][j2]);
					int k1;
					for (k1=0;k1<NOV;k1++)
					{
						if(str==Vars1[k1].var1)
							break;
					}
					// The first action on a free variable, unless it begins with X, S or U, gets an
					// X(var) inserted before it, and this transaction becomes the holder.
					if (Vars1[k1].LockedBy==-1 && str==Vars1[k1].var1 && linesOfActions[i][j2].Substring(0,1)!="X" && linesOfActions[i][j2].Substring(0,1)!="S" && linesOfActions[i][j2].Substring(0,1)!="U")
					{	
						// Example: R(A), W(A), R(B) becomes X(A), R(A), W(A), X(B), R(B), followed
						// by UNLOCK(A) and UNLOCK(B). Once an input U frees a variable, a later
						// read or write on it gets a new X.
						Vars1[k1].LockedBy=i;
						linesOfActions1[i][actPosOfLinesOfActions1[i]]="X("+str+")";
						actPosOfLinesOfActions1[i]+=1;
					}
					else if (linesOfActions[i][j2].Substring(0,1)=="U")
					{
						// Unlocking a variable that no transaction holds breaks the protocol. FAIL
						// stops this transaction's lines, then the outer loop.
						if (Vars1[k1].LockedBy==-1) 
						{
							FAIL=true;
							break;
						}
						else
							Vars1[k1].LockedBy=-1;
					}
					else if (linesOfActions[i][j2].Substring(0,1)=="X")
					{
						// An explicit X on a variable that is already held fails, even when this
						// same transaction holds it.
						if (Vars1[k1].LockedBy==-1) 
						{
							Vars1[k1].LockedBy=i;
						}
						else
						{
							FAIL=true;
							break;
						}
					}
					// Each input line is copied after any inserted X, so the lock always comes
					// before the access.
					linesOfActions1[i][actPosOfLinesOfActions1[i]]=linesOfActions[i][j2];
					actPosOfLinesOfActions1[i]+=1;
				}
				if (FAIL)
					break;
				// Every variable still held gets an UNLOCK, in Vars1 order, so each list ends with
				// its locks released.
				for (int q=0;q<NOV;q++)
				{
					if (Vars1[q].LockedBy!=-1)
					{
						linesOfActions1[i][actPosOfLinesOfActions1[i]]="UNLOCK("+Vars1[q].var1+")";
						actPosOfLinesOfActions1[i]+=1;
					}	
				}
				// Turns the entry count into the index of the last entry, hence the <= bounds
				// below. For example, 7 entries leave 6, and linesOfActions2[i] gets 6+1 slots.
				actPosOfLinesOfActions1[i]--;
				
				string jj="";
					
				richTextBox1[i] = new RichTextBox();
				richTextBox1[i].Location = new Point(beginX+i*tWidth+i*tGap,beginY);
				jj=i.ToString();
				richTextBox1[i].Name = "richTextBox1Tree" + jj.ToString();
				richTextBox1[i].Size = new System.Drawing.Size(tWidth, tOutDatasHeight);
				richTextBox1[i].TabIndex=50;
				richTextBox1[i].Text="";
				richTextBox1[i].Enabled=true;
				richTextBox1[i].ReadOnly = true;
				richTextBox1[i].Font=font;
				
				
				for (j=0;j<=actPosOfLinesOfActions1[i];j++)
				{
					richTextBox1[i].AppendText(linesOfActions1[i][j]);
					richTextBox1[i].AppendText("\n");
				}
					
				splitContainer1.Panel1.Controls.AddRange(new Control[]{richTextBox1[i]});

				int actActNum;
				actActNum=0;
				String strTemp;
				strTemp=GetVar(linesOfActions1[i][0]);
				linesOfActions2[i]=new Action[actPosOfLinesOfActions1[i]+1];
				
				for (j=0;j<=actPosOfLinesOfActions1[i];j++)
				{
					linesOfActions2[i][j].action = linesOfActions1[i][j];
					if (GetVar(linesOfActions2[i][j].action)==strTemp)
						actActNum+=1;
					else
					{
						actActNum+=1;
						strTemp=GetVar(linesOfActions2[i][j].action);
					}
				}
				// strVar collects every transaction's variable string, separated by spaces;
				// OnCreateScheduleClick deduplicates it later.
				if (strVar=="")
					strVar=strOfVars1;
				else	
					strVar=strVar+" "+strOfVars1;
			}
			// A failure stops the loop at the failing transaction and goes back to New Simulation
			// before any simulation columns are built.
			if (FAIL)
			{
				MessageBox.Show("Tree protocol failed.","Warning",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				CreateNewTPschedule(sender, e);
				return false;
			}
			// Builds one column per transaction, stepped tWidth+tGap apart from beginX: the result
			// box at beginY, the name box 30 pixels above it, DOWN 70 and UP 100 pixels above,
			// both buttons centred. The arrays indexed by X must already hold NOT slots.
			maxX=beginX;
			for (int X = 0;X<NOT;X++)
			{
				richTextBoxSimulResult[X] = new RichTextBox();
				richTextBoxSimulResult[X].Location = new Point(maxX,beginY);
				richTextBoxSimulResult[X].Name = "richTextBoxSimulTree"+X.ToString();
				richTextBoxSimulResult[X].Size = new System.Drawing.Size(tWidth, (tReadDatasHeight*3));
				richTextBoxSimulResult[X].TabIndex=NOT;
				richTextBoxSimulResult[X].Text="";
				richTextBoxSimulResult[X].Font=fSimulResult;
				splitContainer1.Panel1.Controls.AddRange(new Control[]{richTextBoxSimulResult[X]});	
				
				txNameTextBox[X] = new TextBox();
				txNameTextBox[X].Location = new Point(maxX,beginY-30);
				txNameTextBox[X].Name = "txNameTextBoxTree"+X.ToString();
				txNameTextBox[X].Size = new System.Drawing.Size(tWidth, 20);
				txNameTextBox[X].TabIndex=NOT*2;
				txNameTextBox[X].Text = "T"+X.ToString();
				txNameTextBox[X].Font=font;
				txNameTextBox[X].Enabled=false;
				txNameTextBox[X].Visible=true;
				
				splitContainer1.Panel1.Controls.AddRange(new Control[]{txNameTextBox[X]});
				buttonUP[X]=new Button();
				buttonUP[X].Name="buttonU"+X;
				buttonUP[X].Size=new Size(UpDownButtonWidth,20);
				buttonUP[X].TextAlign=ContentAlignment.MiddleCenter;

				// Centring: with tWidth 100 and a button width of 40, the button starts at
				// maxX+30.
				buttonUP[X].Location=new Point(maxX+tWidth/2-UpDownButtonWidth/2,beginY-100);
				buttonUP[X].Text="UP";
				buttonUP[X].Click+=new EventHandler(OnButtonUpClick); 
				buttonUP[X].Enabled=true;
				
				buttonDOWN[X]=new Button();
				buttonDOWN[X].Name="buttonD"+X;
				buttonDOWN[X].Size=new Size(UpDownButtonWidth,20);
				buttonDOWN[X].TextAlign=ContentAlignment.MiddleCenter;
				
				buttonDOWN[X].Location=new Point(maxX+tWidth/2-UpDownButtonWidth/2,beginY-70);
				buttonDOWN[X].Text="DOWN";
				buttonDOWN[X].Click+=new EventHandler(OnButtonDownClick);
				buttonDOWN[X].Enabled=true;
				maxX+=tWidth+tGap;
				splitContainer1.Panel1.Controls.AddRange(new Control[]{buttonUP[X],buttonDOWN[X]});
				
			}
			return true;
		}
		/// <summary>
		/// Same rewriting and layout as the import variant, but one NOV and variables1 serve all
		/// transactions, and it sets alreadyOnce. On failure it only shows the warning and returns,
		/// so no simulation columns are built and the form is not reset.
		/// </summary>
		private void After(object sender, EventArgs e)
		{
			splitContainer1.Panel1.Controls.Clear();
			bool FAIL=false;
			actPosOfLinesOfActions1 = new int[NOT];
			
			linesOfActions2 = new Action[NOT][];
			endOfTransaction = new bool[NOT];
			strVar="";
			lastTransaction=-1;
			GetNumOfVarsOfAllTransactions();
			alreadyOnce=true;

			VarsLockedInTransaction = new Var3[NOT][];
			int j,k;
			for (j=0;j<NOT;j++)
			{
				VarsLockedInTransaction[j]=new Var3[NOV];
				for (k=0;k<NOV;k++)
				{
					VarsLockedInTransaction[j][k].var1=variables1[k];
					VarsLockedInTransaction[j][k].Locked=false;
				} 
			} 

			VarsUnlockedInTransaction = new Var2[NOT][];
			int j1,l;
			for (j1=0;j1<NOT;j1++)
			{
				VarsUnlockedInTransaction[j1]=new Var2[NOV];
				for (l=0;l<NOV;l++)
				{
					VarsUnlockedInTransaction[j1][l].var1=variables1[l];
					VarsUnlockedInTransaction[j1][l].Unlocked=false;	
				} 
			} 
			
			richTextBox1 = new RichTextBox[NOT];

			for (int i=0;i<NOT;i++)
			{
				actPosOfLinesOfActions1[i]=0;
				// Vars1 is rebuilt for each transaction, so lock holders from one transaction
				// never carry over into the rewriting of the next.
				Vars1 = new Var1[NOV];
				int m;
				for (m=0;m<NOV;m++)
				{
					Vars1[m].var1=variables1[m];
					Vars1[m].LockedBy=-1;
				} 
				string str;

				linesOfActions1 = new string[NOT][];
				linesOfActions1[i]=new string[(numOfLines[i])*3];
				int j2;
				for (j2=0;j2<numOfLines[i];j2++)
				{
					str=GetVar(linesOfActions[i][j2]);
					int k1;
					for (k1=0;k1<NOV;k1++)
					{
						if(str==Vars1[k1].var1)
							break;
					}
					if (Vars1[k1].LockedBy==-1 && str==Vars1[k1].var1 && linesOfActions[i][j2].Substring(0,1)!="X" && linesOfActions[i][j2].Substring(0,1)!="S" && linesOfActions[i][j2].Substring(0,1)!="U")
					{	
						Vars1[k1].LockedBy=i;
						linesOfActions1[i][actPosOfLinesOfActions1[i]]="X("+str+")";
						actPosOfLinesOfActions1[i]+=1;
					}
					else if (linesOfActions[i][j2].Substring(0,1)=="U")
					{
						if (Vars1[k1].LockedBy==-1) 
						{
							FAIL=true;
							break;
						}
						else
							Vars1[k1].LockedBy=-1;
					}
					else if (linesOfActions[i][j2].Substring(0,1)=="X")
					{
						if (Vars1[k1].LockedBy==-1) 
						{
							Vars1[k1].LockedBy=i;
						}
						else
						{
							FAIL=true;
							break;
						}
					}
					linesOfActions1[i][actPosOfLinesOfActions1[i]]=linesOfActions[i][j2];
					actPosOfLinesOfActions1[i]+=1;
				}
				if (FAIL)
					break;
				for (int q=0;q<NOV;q++)
				{
					if (Vars1[q].LockedBy!=-1)
					{
						linesOfActions1[i][actPosOfLinesOfActions1[i]]="UNLOCK("+Vars1[q].var1+")";
						actPosOfLinesOfActions1[i]+=1;
					}	
				}
				actPosOfLinesOfActions1[i]--;
				
				string jj="";
					
				richTextBox1[i] = new RichTextBox();
				richTextBox1[i].Location = new Point(beginX+i*tWidth+i*tGap,beginY);
				jj=i.ToString();
				richTextBox1[i].Name = "richTextBox1Tree" + jj.ToString();
				richTextBox1[i].Size = new System.Drawing.Size(tWidth, tOutDatasHeight);
				richTextBox1[i].TabIndex=50;
				richTextBox1[i].Text="";
				richTextBox1[i].Enabled=true;
				richTextBox1[i].ReadOnly = true;
				richTextBox1[i].Font=font;
				
				
				for (j=0;j<=actPosOfLinesOfActions1[i];j++)
				{
					richTextBox1[i].AppendText(linesOfActions1[i][j]);
					richTextBox1[i].AppendText("\n");
				}
					
				splitContainer1.Panel1.Controls.AddRange(new Control[]{richTextBox1[i]});

				int actActNum;
				actActNum=0;
				String strTemp;
				strTemp=GetVar(linesOfActions1[i][0]);
				linesOfActions2[i]=new Action[actPosOfLinesOfActions1[i]+1];
				
				for (j=0;j<=actPosOfLinesOfActions1[i];j++)
				{
					linesOfActions2[i][j].action = linesOfActions1[i][j];
					if (GetVar(linesOfActions2[i][j].action)==strTemp)
						actActNum+=1;
					else
					{
						actActNum+=1;
						strTemp=GetVar(linesOfActions2[i][j].action);
					}
				}
				if (strVar=="")
					strVar=strOfVars1;
				else	
					strVar=strVar+" "+strOfVars1;
			}
			if (FAIL)
			{
				MessageBox.Show("Tree protocol failed.","Warning",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}
			maxX=beginX;
			for (int X = 0;X<NOT;X++)
			{
				richTextBoxSimulResult[X] = new RichTextBox();
				richTextBoxSimulResult[X].Location = new Point(maxX,beginY);
				richTextBoxSimulResult[X].Name = "richTextBoxSimulTree"+X.ToString();
				richTextBoxSimulResult[X].Size = new System.Drawing.Size(tWidth, (tReadDatasHeight*3));
				richTextBoxSimulResult[X].TabIndex=NOT;
				richTextBoxSimulResult[X].Text="";
				richTextBoxSimulResult[X].Font=fSimulResult;
				splitContainer1.Panel1.Controls.AddRange(new Control[]{richTextBoxSimulResult[X]});	
				
				txNameTextBox[X] = new TextBox();
				txNameTextBox[X].Location = new Point(maxX,beginY-30);
				txNameTextBox[X].Name = "txNameTextBoxTree"+X.ToString();
				txNameTextBox[X].Size = new System.Drawing.Size(tWidth, 20);
				txNameTextBox[X].TabIndex=NOT*2;
				txNameTextBox[X].Text = "T"+X.ToString();
				txNameTextBox[X].Font=font;
				txNameTextBox[X].Enabled=false;
				txNameTextBox[X].Visible=true;
				
				splitContainer1.Panel1.Controls.AddRange(new Control[]{txNameTextBox[X]});
				buttonUP[X]=new Button();
				buttonUP[X].Name="buttonU"+X;
				buttonUP[X].Size=new Size(UpDownButtonWidth,20);
				buttonUP[X].TextAlign=ContentAlignment.MiddleCenter;

				buttonUP[X].Location=new Point(maxX+tWidth/2-UpDownButtonWidth/2,beginY-100);
				buttonUP[X].Text="UP";
				buttonUP[X].Click+=new EventHandler(OnButtonUpClick); 
				buttonUP[X].Enabled=true;
				
				buttonDOWN[X]=new Button();
				buttonDOWN[X].Name="buttonD"+X;
				buttonDOWN[X].Size=new Size(UpDownButtonWidth,20);
				buttonDOWN[X].TextAlign=ContentAlignment.MiddleCenter;
				
				buttonDOWN[X].Location=new Point(maxX+tWidth/2-UpDownButtonWidth/2,beginY-70);
				buttonDOWN[X].Text="DOWN";
				buttonDOWN[X].Click+=new EventHandler(OnButtonDownClick);
				buttonDOWN[X].Enabled=true;
				maxX+=tWidth+tGap;
				splitContainer1.Panel1.Controls.AddRange(new Control[]{buttonUP[X],buttonDOWN[X]});
				
			}
		}

		/// <summary>
		/// Chooses the next transaction to run: one whose timeStamp has been reached, that is not
		/// finished and that is not waiting for a variable. The search starts just after
		/// lastTransaction and wraps around; with NOT=3 and lastTransaction=1 the order is 2, 0, 1.
		/// Returns -1 once every transaction has ended.
		/// </summary>
		private int EndTreeLockProtocol()
		{
			bool end;
			int nextTransaction;
			while (true)
			{
				// end stays true only while no transaction has started by actualScheduleLine; in
				// that case the line advances and the search repeats.
				end=true;
				nextTransaction= -1;
				for (int i=lastTransaction+1; i<NOT;i++) 
				{
					if  (actualScheduleLine>=timeStamp[i]) 
					{
						end=false;
						if ( (!(endOfTransaction[i])) && (!(IsWaiting4UnlockedVar(i))) ) return i;
					}
				}
				for (int i=0;i<=lastTransaction;i++) 
				{
					if (actualScheduleLine>=timeStamp[i]) 
					{
						end=false;
						if ( (!(endOfTransaction[i])) && (!(IsWaiting4UnlockedVar(i))) ) return i;
					}
				}
				if (end)
					actualScheduleLine++;
				else
				{
					if (nextTransaction!= -1)
						break;
					// endOfSchedule becomes true when some transaction is still unfinished; if
					// none is, the loop exits and -1 is returned.
					bool endOfSchedule=false;
					for (int pomTX=0;pomTX<NOT;pomTX++)
					{
						if (!(endOfTransaction[pomTX]))
						{
							endOfSchedule=true;
							break;
						}
					}
					if (!endOfSchedule)
						break;
					// Some transactions are unfinished but none can run now, so time advances,
					// which can also bring later-starting transactions into the search.
					actualScheduleLine++;
				}
			}
			return nextTransaction;
		}
	}
}
