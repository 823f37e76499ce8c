using System;
using System.IO;
using System.Windows.Forms;

namespace Tsimul
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns the distinct non-space characters of s in last-occurrence order, separated by
		/// single spaces. For example, "A B A" gives "B A".
		/// </summary>
		string DeleteDuplicity (string s)
		{
			int i; 
			string str1;

			string[] stringy;
			char[] delemeter = new char[1]; 
			delemeter[0] = ' ';
			str1 = "";

			stringy = s.Split(delemeter, s.Length);
			foreach (string word in stringy)
			{
				// Replace removes every occurrence of the token, even inside longer tokens, and
				// then appends one copy at the end. Only single-character tokens survive intact.
				s = s.Replace(word, "") + " " + word;

			}
			s = s.Trim();
			// s must contain at least one non-space character, because s[0] is read
			// unconditionally.
			str1 = str1 + s[0];
			
			for(i = 1; i < s.Length; i++)
				if(s[i] != ' ')
					str1 = str1 + " " + s[i];

			return str1;
		}

		/// <summary>
		/// Picks the next transaction to run, round-robin. The search starts just after
		/// lastTransaction and wraps to 0, so the transaction that ran last gets the lowest
		/// priority. A candidate must have a timeStamp no later than actualScheduleLine, must not
		/// be ended, and must not be waiting on a lock.
		/// </summary>
		int EndLockProtocol()
		{
			bool EmptyFlag;
			int retV;
			while (true)
			{
				retV = -1;
				EmptyFlag = true;
				for (int i = lastTransaction + 1; i < NOT; i++)
				{
					if (actualScheduleLine >= timeStamp[i])
					{
						EmptyFlag = false;

						if (!endOfTransaction[i] && !IsWaiting4UnlockedVar(i))
						{
							return i;
						}
					}
				}
				for (int i = 0; i <= lastTransaction; i++)
				{
					if (actualScheduleLine >= timeStamp[i])
					{
						EmptyFlag = false;
						if (!endOfTransaction[i] && !IsWaiting4UnlockedVar(i))
							return i;
					}
				}

				// No transaction has started yet at this line, so time advances and the search
				// repeats.
				if (EmptyFlag)
				{
					actualScheduleLine++;
					continue;
				}
				if (retV != -1)
					break;
				bool LastTranInProtocol = false;

				// Only an open transaction that is not yet due can still be chosen later: every
				// open one that is due is blocked here.
				for (int i = 0; i < NOT; i++)
					if (endOfTransaction[i] == false && actualScheduleLine < timeStamp[i])
					{
						LastTranInProtocol = true;
						break;
					}
				// Every transaction has ended or is blocked for good, so -1 is returned.
				if (!LastTranInProtocol)
					break;
				// Some open transactions are not yet due. Time advances and the search repeats.
				actualScheduleLine++;
			}
			return retV;
		}

		/// <summary>
		/// Same selection rule as EndLockProtocol.
		/// </summary>
		int End()
		{
			bool EmptyFlag;
			int retV;

			while (true)
			{
				EmptyFlag = true; 
				retV = -1;
				for (int i = lastTransaction + 1; i < NOT; i++)
				{
					if (actualScheduleLine >= timeStamp[i])
					{
						EmptyFlag = false;

						if (!endOfTransaction[i] && !IsWaiting4UnlockedVar(i))
						{
							return i;
						}
					}
				}
				for (int i = 0; i <= lastTransaction; i++ )
				{
					if (actualScheduleLine >= timeStamp[i])
					{
						EmptyFlag = false;
						if (!endOfTransaction[i] && !IsWaiting4UnlockedVar(i))
						return i;
					}
				}

				if (EmptyFlag)
				{
					actualScheduleLine++;
					continue;
				}
				if (retV != -1)
				{
					break;
				}
				bool LastTranInProtocol = false;
				
				// As in EndLockProtocol, only an open transaction that is not yet due keeps the
				// search going.
				for (int i = 0; i < NOT; i++ )
					if (endOfTransaction[i] == false && actualScheduleLine < timeStamp[i])
					{
						LastTranInProtocol = true;
						break;
					}
				if (!LastTranInProtocol)
				{
					break;
				}
				actualScheduleLine++;

			}
			return retV;
		}

		/// <summary>
		/// A transaction counts as waiting only when its WaitStatus is set and some locked variable
		/// has LockedBy[TX] equal to 0 or 2. Any exception is treated as not waiting.
		/// </summary>
		bool IsWaiting4UnlockedVar(int TX)
		{
			try
			{
				if (TXtable[TX].WaitStatus == true)
				{
					for (int i = 0; i < NOV; i++)
						if (VarsDP[i].NumOfLocks > 0)
						{
							if (VarsDP[i].LockedBy[TX] == 0 || VarsDP[i].LockedBy[TX] == 2)
								return true;
						}
					return false;
				}
				else
				{
					return false;
				}

			}
			catch
			{
				return false;
			}
		}

		int IsLocked(string var)
		{
			int i = 0;

			while (i < NOV && Vars1[i].var1 != var) i++;
			// -1 means either "not in Vars1" or "unlocked", because UnLockVar also stores -1.
			if (i == NOV)
			{
				return -1;
			}
			return Vars1[i].LockedBy;
		}

		string LockType(string var)
		{
			int i = 0;

			while (i < NOV && VarsDP[i].var1 != var) i++;
			if (i == NOV)
			{
				// Unknown variables return this message text in place of a lock type, so callers
				// comparing lock types see a non-matching value.
				return "Variable is NOT in the list!";
			}
			return VarsDP[i].LockType;
		}

		int GetNumOfLocks(string var)
		{
			int z = 0;

			while (z < NOV && VarsDP[z].var1 != var) z++;
			if (z == NOV)
			{
				return -1;
			}
			return VarsDP[z].NumOfLocks;
		}

		void LockVar(string var, int numOfTransaction)
		{
			int i = 0;

			while (i < NOV && Vars1[i].var1 != var) i++;
			// var must be in Vars1, otherwise i reaches NOV and Vars1[NOV] is written.
			Vars1[i].LockedBy = numOfTransaction;
		}

		void UnLockVar(string var)
		{
			int i = 0;

			while (i < NOV && Vars1[i].var1 != var) i++;
			// Same precondition as LockVar.
			Vars1[i].LockedBy = -1;
		}

		//get info about variable
		int GetNumOfVars (int numOfTransaction)
		{
			variable = "";
			strOfVars = "";
			strOfVars1 = "";
			// NOV is cleared here and not set from the result. The caller stores the returned
			// count.
			NOV = 0;

			for (int j = 0; j < numOfLines[numOfTransaction]; j++)
			{
				// Collects the variable of every action into a space-separated list that still
				// holds repeats.
				variable = GetVar(linesOfActions[numOfTransaction][j]);

				if ((j == 0) && (variable != "") && (variable != " "))
				{
					strOfVars = variable;
				}
				else if ((variable != "") && (variable != " ") && (strOfVars != ""))
				{
					strOfVars = strOfVars + " " + variable;
				}
				else if (strOfVars == "")
				{
					strOfVars = variable;
				}
			}

			//we got with duplicities, now we must delete it and put result in new variable
			strOfVars1 = DeleteDuplicity(strOfVars);

			if (strOfVars1 != "")
			{
				// strOfVars2 accumulates across calls and is not reset here.
				strOfVars2 = strOfVars2 + " " + strOfVars1;
			}

			// The count limits how many pieces Split returns. Any extra pieces stay joined in the
			// last element.
			variables1 = strOfVars1.Split(delemeter, numOfLines[numOfTransaction]);

			// varsOfTransaction is filled only in these modes. HaveCommonVar reads it.
			if (scheduleTestClicked || scheduleLocksClicked || scheduleCreateClicked || scheduleTPcreateClicked)
			{
				varsOfTransaction[numOfTransaction] = new string[variables1.Length];
				varsOfTransaction[numOfTransaction] = strOfVars1.Split(delemeter, numOfLines[numOfTransaction]);
			}
			//index of actual transaction in business array is numOfTransaction
			
			return variables1.Length;
		}

		/// <summary>
		/// Needs Vars1 to hold NOV entries and variables1 to come from GetNumOfVars for the same
		/// transaction. Every write must follow a read of the same variable since the last write on
		/// it. The result is false at the first write that does not.
		/// </summary>
		bool ReadPrecedeTest(int k)
		{
			string[] stringOfActions = linesOfActions[k];
			bool retV = true;

			int numOfLines = stringOfActions.Length;

			//array of structures with variables' name
			for (int i = 0; i < NOV; i++)
			{
				Vars1[i].var1 = variables1[i];
				Vars1[i].LockedBy = -1;
			}

			string actV = "";
			for (int j = 0; j < numOfLines; j++)
			{
				if (stringOfActions[j].StartsWith("R"))
				{
					actV = GetVar(stringOfActions[j]);
					// A read marks the variable as held by transaction 0.
					LockVar(actV, 0);
				}
				else if (stringOfActions[j].StartsWith("W"))
				{
					actV = GetVar(stringOfActions[j]);
					if (IsLocked(actV) == -1)
					{	
						retV = false;
						return retV;
					}

					// A write releases the variable, so a second write needs a fresh read.
					UnLockVar(actV);
				}
			}

			return retV;
		}

		void OnExportScheduleClick(object sender, System.EventArgs e)
		{
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();

			saveFileDialog1.Filter = "Text file (*.txt)|*.txt";

			DialogResult result = saveFileDialog1.ShowDialog();

			saveFileDialog1.CheckFileExists = false;

			if (result == DialogResult.Cancel)
				return;

			string fileName = saveFileDialog1.FileName;

			if (fileName == "" || fileName == null)
			{
				MessageBox.Show("Invalid file name", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				// CreateText overwrites an existing file with the same name.
				sw = System.IO.File.CreateText(fileName);
				sw.Write(richTextBox2[0].Text);
				sw.Close();

				MessageBox.Show("The serialization graph was saved to '" + fileName + "'", "Graph saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		void OnImportScheduleTreeProtocolSerialTestClick(object sender, System.EventArgs e)
		{
			bool menuChosenButNothingChoice = false;
			
			scheduleImported = true;
			
			OpenFileDialog openFile1 = new OpenFileDialog();
			openFile1.Filter = "Schedule file (*.txt)|*.txt";
			DialogResult result = openFile1.ShowDialog();

			if (result == DialogResult.Cancel)
			{
				menuChosenButNothingChoice = true;
			}

			string fileName = openFile1.FileName;

			if (fileName == "" || fileName == null)
			{
				MessageBox.Show("Invalid file name or no file chosen.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				menuChosenButNothingChoice = true;

				//disable 'Read' command, but enable 'New' and 'Add' command
				OnTreeLockNew(sender, e);

				return;
			}

			//if read schedule in test
			if (scheduleTestClicked)
			{
				this.menuTestRead.Enabled = false;
				this.menuTestAdd.Enabled = false;
			}
			//if read schedule in locks
			if (scheduleLocksClicked)
			{
				this.menuLocksRead.Enabled = false;
				this.menuLocksAdd.Enabled = false;
			}

			// The first pass only counts lines so that importedRows can be sized exactly.
			StreamReader sr = System.IO.File.OpenText(fileName);

			fileNumOfLines = 0;

			string str;
			while ((str = sr.ReadLine()) != null) 
			{
				fileNumOfLines++;
			}
			sr.Close();

			importedRows = new string[fileNumOfLines];

			sr = System.IO.File.OpenText(fileName);
			int indexOfRows = 0;
			while ((str = sr.ReadLine()) != null) 
			{
				importedRows[indexOfRows] = str;
				indexOfRows++;
			}
			sr.Close();

			// The indentation of each line identifies its transaction: lines with the same leading
			// whitespace belong to the same transaction, and transactions are numbered in the
			// order their indentation first appears. For example, the lines "R(A)", "  W(B)",
			// "W(A)" give NOT = 2, with transaction 0 for no indent and transaction 1 for two
			// spaces. helpArray holds at most MaxNOT distinct indents.
			int numOfTexts = 0;
			string[] helpArray = new string[MaxNOT];

			int tempSize;
			string tempStr = importedRows[0].TrimEnd();
			string emptyStr = tempStr.TrimStart();
			tempSize = tempStr.Length - emptyStr.Length;
			
			// The file must have at least one line, because importedRows[0] is read
			// unconditionally. Blank lines have no indent and fall into the unindented
			// transaction.
			helpArray[0] = tempStr.Substring(0, tempSize);

			numOfTexts++;

			string Tr1, Tr2;
			
			//not each row start on the begining of the line!!!
			//calculate variable "number of transactions" =>
			//value of NOT
			for (int i = 1; i < fileNumOfLines; i++)
			{
				bool exist = false;
				//each row has theri white spaces

				tempStr = importedRows[i].TrimEnd();
				emptyStr = tempStr.TrimStart();
				tempSize = tempStr.Length - emptyStr.Length;

				Tr1 = tempStr.Substring(0, tempSize);

				for (int j = 0; j < numOfTexts && !exist; j++)
				{	
					if (helpArray[j] == Tr1)
					{
						exist = true;
					}
				}

				if (!exist)
				{
					helpArray[numOfTexts] = Tr1;
					numOfTexts++;
				}
			}
			
			NOT = numOfTexts;
			numOfLines = new int[NOT];

			for (int k = 0; k < NOT; k++)
				numOfLines[k] = 0;
			
			//calculate variable "number of transactions" =>
			//counter of lines for each transaction
			for (int i = 0; i < fileNumOfLines; i++)
			{
				//each row has theri white spaces
				tempStr = importedRows[i].TrimEnd();
				emptyStr = tempStr.TrimStart();
				tempSize = tempStr.Length - emptyStr.Length;

				Tr2 = tempStr.Substring(0, tempSize);

				for (int j = 0; j < NOT; j++)
				{
					if (Tr2 == helpArray[j])
					{
						// Each transaction's length becomes the index of its last file line plus
						// one, so its array can be indexed by file line number. In the example
						// above numOfLines = {3, 2}.
						numOfLines[j] = i + 1;
						break;
					}
				}
			}
			
			//we must create new array:
			//first index = number of transaction
			//second index = row of actions

			linesOfActions = new string[NOT][];

			//2. je to pocet transakcii = pocet poli v poli
			for (int j = 0; j < NOT; j++)
			{ 
				linesOfActions[j] = new string[numOfLines[j]];
				
			}

			//na konci kazdebo pola vsetky hodnoty nastav na nulu
			for (int i = 0; i < NOT; i++)
				for (int j = 0; j < numOfLines[i]; j++)
				{
					linesOfActions[i][j] = "";
				}
			
			for (int i = 0; i < fileNumOfLines; i++)
			{
				tempStr = importedRows[i].TrimEnd();
				emptyStr = tempStr.TrimStart();
				tempSize = tempStr.Length - emptyStr.Length;

				Tr1 = tempStr.Substring(0, tempSize);
				//compare if whit each transaction in array helpArray
				//if equal, add that line to proper row in linesOfActions

				for (int j = 0; j < NOT; j++)
				{
					//if is Tr1 = transaction in helpArray
					if (Tr1 == helpArray[j])
					{
						string tempRow = importedRows[i].Trim().ToUpper();
						// Row i of the file goes to slot i of its own transaction and every other
						// slot stays "". The example gives {"R(A)", "", "W(A)"} and {"", "W(B)"}.
						// Actions are stored trimmed, upper-cased and without spaces.
						linesOfActions[j][i] = tempRow.Replace(" ", "");
						
						break;
					}
				}
			}

			//if schedule's OK and don't contains SHARE LOCKS
			if (this.IsImportedScheduleOK(sender, e) && this.IsWithoutShareLocks(sender, e))
			{
				MessageBox.Show("Schedule imported from '" + fileName + "'");
			}
			else
			{
				//if the schedule contains SHARE LOCKS
				if (!IsWithoutShareLocks(sender, e))
				{
					MessageBox.Show("Invalid file chosen. File probably contains SHARE LOCKS. Tree Lock Protocol Serializability Test does NOT expect using SHARE LOCKS.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				
					//pomocou newu spravi:
					//navratenie akcii:
					//disabled menu READ
					//enable menu NEW a menu ADD
					OnTreeLockNew(sender, e);
				}
				else //if the schedule wasn't OK without any locks
				{
					MessageBox.Show("Invalid file chosen.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					
					//pomocou newu spravi:
					//navratenie akcii:
					//disabled menu READ
					//enable menu NEW a menu ADD
					OnTreeLockNew(sender, e);
				}

				return;
			}

			// varsOfTransaction is allocated only after validation passes.
			varsOfTransaction = new string[NOT][];

			if (scheduleImported) 
				ShowImportedDatas(sender, e);

			this.menuSimulNew.Enabled = true;

			if (scheduleTestClicked)
			{
				ShowAllInTest();
			}
			else if (scheduleLocksClicked)
			{
				ShowAllInLocks();

				this.menuLocksImport.Enabled = false;
				this.menuLocksExport.Enabled = false;
			}
			else if (scheduleTestTreeLockClicked)
			{
				ShowAllInTreeLock();

				this.menuTreeLockImportSchedule.Enabled = false;
			}

			if (menuChosenButNothingChoice && scheduleTestClicked)
			{
				this.menuTestRead.Enabled = false;
				this.menuTestAdd.Enabled = true;
				this.menuTestImportSchedule.Enabled = true;
				this.menuTestAddTransaction.Enabled = true;

				return;
			}
			if (menuChosenButNothingChoice && scheduleLocksClicked)
			{
				this.menuLocksAdd.Enabled = true;
				this.menuLocksAddTransaction.Enabled = true;

				//MAIN DIFFERENCE
				this.menuLocksImport.Enabled = true;
				this.menuLocksRead.Enabled = false;
			}
		}
		
		void OnImportSchedule2PLSerialTestClick(object sender, System.EventArgs e)
		{
			bool menuChosenButNothingChoice = false;
			
			scheduleImported = true;
			
			OpenFileDialog openFile1 = new OpenFileDialog();
			openFile1.Filter = "Schedule file (*.txt)|*.txt";
			DialogResult result = openFile1.ShowDialog();

			if (result == DialogResult.Cancel)
			{
				menuChosenButNothingChoice = true;
			}

			string fileName = openFile1.FileName;

			if (fileName == "" || fileName == null)
			{
				MessageBox.Show("Invalid file name or no file chosen.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				menuChosenButNothingChoice = true;

				//pomocou newu spravi:
				//navratenie akcii:
				//disabled menu READ
				//enable menu NEW a menu ADD
				NewSchedule1(sender, e);

				return;
			}

			//if read schedule in test
			if (scheduleTestClicked)
			{
				this.menuTestRead.Enabled = false;
				this.menuTestAdd.Enabled = false;
			}
			//if read schedule in locks
			if (scheduleLocksClicked)
			{
				this.menuLocksRead.Enabled = false;
				this.menuLocksAdd.Enabled = false;
			}

			StreamReader sr = System.IO.File.OpenText(fileName);

			fileNumOfLines = 0;

			string str;
			while ((str = sr.ReadLine()) != null) 
			{
				fileNumOfLines++;
			}
			sr.Close();

			importedRows = new string[fileNumOfLines];

			sr = System.IO.File.OpenText(fileName);
			int indexOfRows = 0;
			while ((str = sr.ReadLine()) != null) 
			{
				importedRows[indexOfRows] = str;
				indexOfRows++;
			}
			sr.Close();

			int numOfTexts = 0;
			string[] helpArray = new string[MaxNOT];

			int tempSize;
			string tempStr = importedRows[0].TrimEnd();
			string emptyStr = tempStr.TrimStart();
			tempSize = tempStr.Length - emptyStr.Length;
			
			helpArray[0] = tempStr.Substring(0, tempSize);

			numOfTexts++;

			string Tr1, Tr2;
			
			//not each row start on the begining of the line!!!
			//calculate variable "number of transactions" =>
			//value of NOT
			for (int i = 1; i < fileNumOfLines; i++)
			{
				bool exist = false;
				//each row has theri white spaces

				tempStr = importedRows[i].TrimEnd();
				emptyStr = tempStr.TrimStart();
				tempSize = tempStr.Length - emptyStr.Length;

				Tr1 = tempStr.Substring(0, tempSize);

				for (int j = 0; j < numOfTexts && !exist; j++)
				{	
					if (helpArray[j] == Tr1)
					{
						exist = true;
					}
				}

				if (!exist)
				{
					helpArray[numOfTexts] = Tr1;
					numOfTexts++;
				}
			}
			
			NOT = numOfTexts;
			numOfLines = new int[NOT];

			for (int k = 0; k < NOT; k++)
				numOfLines[k] = 0;
			
			//calculate variable "number of transactions" =>
			//counter of lines for each transaction
			for (int i = 0; i < fileNumOfLines; i++)
			{
				//each row has theri white spaces
				tempStr = importedRows[i].TrimEnd();
				emptyStr = tempStr.TrimStart();
				tempSize = tempStr.Length - emptyStr.Length;

				Tr2 = tempStr.Substring(0, tempSize);

				for (int j = 0; j < NOT; j++)
				{
					if (Tr2 == helpArray[j])
					{
						numOfLines[j] = i + 1;
						break;
					}
				}
			}
			
			//we must create new array:
			//first index = number of transaction
			//second index = row of actions

			linesOfActions = new string[NOT][];

			//2. je to pocet transakcii = pocet poli v poli
			for (int j = 0; j < NOT; j++)
			{ 
				linesOfActions[j] = new string[numOfLines[j]];
				
			}

			//na konci kazdebo pola vsetky hodnoty nastav na nulu
			for (int i = 0; i < NOT; i++)
				for (int j = 0; j < numOfLines[i]; j++)
				{
					linesOfActions[i][j] = "";
				}
			
			for (int i = 0; i < fileNumOfLines; i++)
			{
				tempStr = importedRows[i].TrimEnd();
				emptyStr = tempStr.TrimStart();
				tempSize = tempStr.Length - emptyStr.Length;

				Tr1 = tempStr.Substring(0, tempSize);
				//compare if whit each transaction in array helpArray
				//if equal, add that line to proper row in linesOfActions

				for (int j = 0; j < NOT; j++)
				{
					//if is Tr1 = transaction in helpArray
					if (Tr1 == helpArray[j])
					{
						string tempRow = importedRows[i].Trim().ToUpper();
						linesOfActions[j][i] = tempRow.Replace(" ", "");
						
						break;
					}
				}
			}

			//if schedule's OK and don't contains SHARE LOCKS
			if (this.IsImportedScheduleOK(sender, e) && this.IsWithoutShareLocks(sender, e))
			{
				MessageBox.Show("Schedule imported from '" + fileName + "'");
			}
			else
			{
				//if the schedule contains SHARE LOCKS
				if (!IsWithoutShareLocks(sender, e))
				{
					MessageBox.Show("Invalid file chosen. File probably contains SHARE LOCKS. Two Phased Lock Serializability Test does NOT expect using SHARE LOCKS.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				
					//pomocou newu spravi:
					//navratenie akcii:
					//disabled menu READ
					//enable menu NEW a menu ADD
					NewSchedule1(sender, e);
				}
				else //if the schedule wasn't OK without any locks
				{
					MessageBox.Show("Invalid file chosen.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					
					//pomocou newu spravi:
					//navratenie akcii:
					//disabled menu READ
					//enable menu NEW a menu ADD
					NewSchedule1(sender, e);
				}

				return;
			}

			varsOfTransaction = new string[NOT][];

			if (scheduleImported) 
				ShowImportedDatas(sender, e);

			this.menuSimulNew.Enabled = true;

			if (scheduleTestClicked)
			{
				ShowAllInTest();
			}
			else if (scheduleLocksClicked)
			{
				ShowAllInLocks();

				this.menuLocksImport.Enabled = false;
				this.menuLocksExport.Enabled = false;
			}
			else if (scheduleTestTreeLockClicked)
			{
				ShowAllInTreeLock();

				this.menuTreeLockImportSchedule.Enabled = false;
			}

			if (menuChosenButNothingChoice && scheduleTestClicked)
			{
				this.menuTestRead.Enabled = false;
				this.menuTestAdd.Enabled = true;
				this.menuTestImportSchedule.Enabled = true;
				this.menuTestAddTransaction.Enabled = true;

				return;
			}
			if (menuChosenButNothingChoice && scheduleLocksClicked)
			{
				this.menuLocksAdd.Enabled = true;
				this.menuLocksAddTransaction.Enabled = true;

				//MAIN DIFFERENCE
				this.menuLocksImport.Enabled = true;
				this.menuLocksRead.Enabled = false;
			}
		}

		void OnImportScheduleClick(object sender, System.EventArgs e)
		{
			bool menuChosenButNothingChoice = false;
			
			scheduleImported = true;
			
			OpenFileDialog openFile1 = new OpenFileDialog();
			openFile1.Filter = "Schedule file (*.txt)|*.txt";
			DialogResult result = openFile1.ShowDialog();

			if (result == DialogResult.Cancel)
			{
				menuChosenButNothingChoice = true;
			}

			string fileName = openFile1.FileName;

			if (fileName == "" || fileName == null)
			{
				MessageBox.Show("Invalid file name or no file chosen.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				menuChosenButNothingChoice = true;

				//pomocou newu spravi:
				//navratenie akcii:
				//disabled menu READ
				//enable menu NEW a menu ADD
				NewSchedule(sender, e);

				return;
			}

			//if read schedule in test
			if (scheduleTestClicked)
			{
				this.menuTestRead.Enabled = false;
				this.menuTestAdd.Enabled = false;
			}
			//if read schedule in locks
			if (scheduleLocksClicked)
			{
				this.menuLocksRead.Enabled = false;
				this.menuLocksAdd.Enabled = false;
			}

			StreamReader sr = System.IO.File.OpenText(fileName);

			fileNumOfLines = 0;

			string str;
			while ((str = sr.ReadLine()) != null) 
			{
				fileNumOfLines++;
			}
			sr.Close();

			importedRows = new string[fileNumOfLines];

			sr = System.IO.File.OpenText(fileName);
			int indexOfRows = 0;
			while ((str = sr.ReadLine()) != null) 
			{
				importedRows[indexOfRows] = str;
				indexOfRows++;
			}
			sr.Close();

			int numOfTexts = 0;
			string[] helpArray = new string[MaxNOT];

			int tempSize;
			string tempStr = importedRows[0].TrimEnd();
			string emptyStr = tempStr.TrimStart();
			tempSize = tempStr.Length - emptyStr.Length;
			
			helpArray[0] = tempStr.Substring(0, tempSize);

			numOfTexts++;

			string Tr1, Tr2;
			
			//not each row start on the begining of the line!!!
			//calculate variable "number of transactions" =>
			//value of NOT
			for (int i = 1; i < fileNumOfLines; i++)
			{
				bool exist = false;
				//each row has theri white spaces

				tempStr = importedRows[i].TrimEnd();
				emptyStr = tempStr.TrimStart();
				tempSize = tempStr.Length - emptyStr.Length;

				Tr1 = tempStr.Substring(0, tempSize);

				for (int j = 0; j < numOfTexts && !exist; j++)
				{	
					if (helpArray[j] == Tr1)
					{
						exist = true;
					}
				}

				if (!exist)
				{
					helpArray[numOfTexts] = Tr1;
					numOfTexts++;
				}
			}
			
			NOT = numOfTexts;
			numOfLines = new int[NOT];

			for (int k = 0; k < NOT; k++)
				numOfLines[k] = 0;
			
			//calculate variable "number of transactions" =>
			//counter of lines for each transaction
			for (int i = 0; i < fileNumOfLines; i++)
			{
				//each row has theri white spaces
				tempStr = importedRows[i].TrimEnd();
				emptyStr = tempStr.TrimStart();
				tempSize = tempStr.Length - emptyStr.Length;

				Tr2 = tempStr.Substring(0, tempSize);

				for(int j = 0; j < NOT; j++)
				{
					if (Tr2 == helpArray[j])
					{
						numOfLines[j] = i + 1;
						break;
					}
				}
			}
			
			//we must create new array:
			//first index = number of transaction
			//second index = row of actions

			linesOfActions = new string[NOT][];

			//2. je to pocet transakcii = pocet poli v poli
			for (int j = 0; j < NOT; j++)
			{ 
				linesOfActions[j] = new string[numOfLines[j]];
				
			}

			//na konci kazdebo pola vsetky hodnoty nastav na nulu
			for (int i = 0; i < NOT; i++)
				for (int j = 0; j < numOfLines[i]; j++)
				{
					linesOfActions[i][j] = "";
				}
			
			for (int i = 0; i < fileNumOfLines; i++)
			{
				tempStr = importedRows[i].TrimEnd();
				emptyStr = tempStr.TrimStart();
				tempSize = tempStr.Length - emptyStr.Length;

				Tr1 = tempStr.Substring(0, tempSize);
				//compare if whit each transaction in array helpArray
				//if equal, add that line to proper row in linesOfActions

				for (int j = 0; j < NOT; j++)
				{
					//if is Tr1 = transaction in helpArray
					if (Tr1 == helpArray[j])
					{
						string tempRow = importedRows[i].Trim().ToUpper();
						linesOfActions[j][i] = tempRow.Replace(" ", "");
						
						break;
					}
				}
			}

			//if schedule's OK and don't contains LOCKS
			if (this.IsImportedScheduleOK(sender, e) && this.IsWithoutLocks(sender, e))
			{
				MessageBox.Show("Schedule imported from '" + fileName + "'");
			}
			else
			{
				//if the schedule contains LOCKS
				if (!IsWithoutLocks(sender, e))
				{
					MessageBox.Show("Invalid file chosen. File probably contains LOCKS. Conflict serializability test does NOT expect using LOCKS.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				
					//pomocou newu spravi:
					//navratenie akcii:
					//disabled menu READ
					//enable menu NEW a menu ADD
					NewSchedule(sender, e);
				}
				else //if the schedule wasn't OK without any locks
				{
					MessageBox.Show("Invalid file chosen.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					
					//pomocou newu spravi:
					//navratenie akcii:
					//disabled menu READ
					//enable menu NEW a menu ADD
					NewSchedule(sender, e);
				}

				return;
			}

			varsOfTransaction = new string[NOT][];

			if (scheduleImported) 
				ShowImportedDatas(sender, e);

			this.menuSimulNew.Enabled = true;

			if (scheduleTestClicked)
			{
				ShowAllInTest();
			}
			else if (scheduleLocksClicked)
			{
				ShowAllInLocks();

				this.menuLocksImport.Enabled = false;
				this.menuLocksExport.Enabled = false;
			}
			else if (scheduleTestTreeLockClicked)
			{
				ShowAllInTreeLock();

				this.menuTreeLockImportSchedule.Enabled = false;
			}

			if (menuChosenButNothingChoice && scheduleTestClicked)
			{
				this.menuTestRead.Enabled = false;
				this.menuTestAdd.Enabled = true;
				this.menuTestImportSchedule.Enabled = true;
				this.menuTestAddTransaction.Enabled = true;

				return;
			}
			if (menuChosenButNothingChoice && scheduleLocksClicked)
			{
				this.menuLocksAdd.Enabled = true;
				this.menuLocksAddTransaction.Enabled = true;

				//MAIN DIFFERENCE
				this.menuLocksImport.Enabled = true;
				this.menuLocksRead.Enabled = false;
			}
		}

		bool IsWithoutLocks (object sender, System.EventArgs e)
		{
			bool WithoutLocks = true;

			for (int i = 0; i < NOT; i++)
			{
				for (int j = 0; j < numOfLines[i]; j++)
				{
					//'LO', 'UN', 'S(', 'X(' at the beginning of the action
					if (linesOfActions[i][j] != "") 
					{
						// An action shorter than two characters holds no lock.
						if (	linesOfActions[i][j].StartsWith("S(") ||
								linesOfActions[i][j].StartsWith("X(") ||
								linesOfActions[i][j].StartsWith("LO") ||
								linesOfActions[i][j].StartsWith("UN"))
						{
							WithoutLocks = false;
							return WithoutLocks;
						}
					}
				}
			}

			return WithoutLocks;
		}

		bool IsImportedScheduleOK(object sender, System.EventArgs e)
		{
			bool ScheduleIsOK = true;

			//1 transakcie
			if (NOT < 2)
			{
				ScheduleIsOK = false;
				return ScheduleIsOK;
			}
			
			// Walks the file line by line across all transactions. A transaction shorter than the
			// current line number throws on the index, and the catch below skips it.
			for (int i = 0; i < fileNumOfLines; i++)
			{
				int numDist = 0;
				
				for (int j = 0; j < NOT; j++)
				{
					try
					{
						if (linesOfActions[j][i] != "")
						{
							numDist++;

							int first;
							try
							{
								first = linesOfActions[j][i].IndexOf("(", 0, linesOfActions[j][i].Length);
								if (first < 0)
								{
									ScheduleIsOK = false;
									return ScheduleIsOK;
								}
							}
							catch
							{
								ScheduleIsOK = false;
								return ScheduleIsOK;
							}

							int second;
							try
							{
								second = linesOfActions[j][i].IndexOf(")", 0, linesOfActions[j][i].Length);
								if (second < 0)
								{
									ScheduleIsOK = false;
									return ScheduleIsOK;
								}
							}
							catch
							{
								ScheduleIsOK = false;
								return ScheduleIsOK;
							}

							if (first > second)
							{
								ScheduleIsOK = false;
								return ScheduleIsOK;
							}

							// Exactly one character must sit between the parentheses ("R(A)":
							// first = 1, second = 3), so variable names are single characters.
							// DeleteDuplicity and HaveCommonVar rely on this.
							if (second == first + 1)
							{
								ScheduleIsOK = false;
								return ScheduleIsOK;
							}

							if (second > first + 2)
							{
								ScheduleIsOK = false;
								return ScheduleIsOK;
							}
						}
						else
						{	
							//if it's not the last index, continue with the next one
							if (j < NOT - 1) continue;
						
						} 
			
					}
					catch
					{
						//index out of range, continue with the next one
						continue;
					}


					//exactly one action is expected on each line
					if ((numDist > 1) || (numDist == 0))
					{
						ScheduleIsOK = false;
						return ScheduleIsOK;
					}
				}
						
			}
			return ScheduleIsOK;

		}

		void OnImportTransactionsClick(object sender, System.EventArgs e)
		{
			bool menuChosenButNothingChoice = false;

			OpenFileDialog openFile1 = new OpenFileDialog();
			openFile1.Filter = "Transactions file (*.txt)|*.txt";
			DialogResult result = openFile1.ShowDialog();

			if (result == DialogResult.Cancel)
			{
				menuChosenButNothingChoice = true;
			}

			string fileName = openFile1.FileName;

			if (fileName == "" || fileName == null)
			{
				MessageBox.Show("Invalid file name or no file chosen.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				
				//like 'new' but this is different scheduleTestClicked and scheduleTPcreateClicked...
				CreateNewTPschedule(sender, e);
				return;
			}

			StreamReader sr = System.IO.File.OpenText(fileName);

			NOT = 1;

			string str;
			// NOT is 1 plus the number of transitions from a blank line to a non-blank line.
			// Transactions are separated by blank lines here, not by indentation.
			bool waiting4Transaction = false;
			while ((str = sr.ReadLine()) != null) 
			{
				if (waiting4Transaction && str.Trim() != "")
				{
					NOT = NOT + 1;
					waiting4Transaction = false;
				}

				if (str.Trim() == "") waiting4Transaction = true; 
			}			
			sr.Close();


			linesOfActions = new string[NOT][];
			numOfLines = new int[NOT];
			varsOfTransaction = new string[NOT][];

			sr = System.IO.File.OpenText(fileName);

			string tempRow;
			int i;
			for (i = 0; i < NOT; i++) numOfLines[i] = 0;
			waiting4Transaction = false;
			int numOfColumn = 0;
			while ((str = sr.ReadLine()) != null) 
			{
				if (str.Trim() != "") 
				{

					try
					{
						// Each transaction is capped at maxNumOfLinesInTransaction actions.
						if (numOfLines[numOfColumn] < maxNumOfLinesInTransaction)
						{
							numOfLines[numOfColumn] = numOfLines[numOfColumn] + 1;
						}
						else
						{
							MessageBox.Show("Invalid file imported.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							sr.Close();
							
							//like 'new' but this is different scheduleTestClicked and scheduleTPcreateClicked...
							CreateNewTPschedule(sender, e);
							return;
						}
					}
					catch
					{
						MessageBox.Show("Invalid file imported.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						sr.Close();
						
						//like 'new' but this is different scheduleTestClicked and scheduleTPcreateClicked...
						CreateNewTPschedule(sender, e);
						return;
					}
				} 
				else 
				{
					// Each blank line moves to the next transaction. Two or more blank lines in a
					// row before further actions push numOfColumn past NOT, and the resulting
					// index error is caught above and reported as an invalid file.
					numOfColumn++;
				}
			}
			sr.Close();

			for (i = 0; i < NOT; i++)
			{
				linesOfActions[i] = new string[numOfLines[i]];
			}

			sr = System.IO.File.OpenText(fileName);
			numOfColumn = 0;
			int numOfRow = 0;
			while ((str = sr.ReadLine()) != null) 
			{
				if (str.Trim() != "") 
				{
					tempRow = str.Trim().ToUpper();
					// Unlike schedule import, actions are packed from index 0 within each
					// transaction, with no empty slots.
					linesOfActions[numOfColumn][numOfRow] = tempRow.Replace(" ", "");
					numOfRow++;
				} 
				else 
				{
					numOfColumn++;
					numOfRow = 0;
				}
			}
			sr.Close();

			if (this.IsImportedTransactionsFileOK(sender, e) && this.IsWithoutShareLocks(sender, e))
			{
				MessageBox.Show("Transactions imported from '" + fileName + "'");
			}
			else
			{
				//if the schedule contains SHARE LOCKS
				if (!IsWithoutShareLocks(sender, e))
				{
					MessageBox.Show("Invalid file chosen. File probably contains SHARE LOCKS. Tree Lock Protocol expects EXCLUSIVE LOCKS only.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				
					CreateNewTPschedule(sender, e);
				}
				else //if the schedule wasn't OK without any locks
				{
					MessageBox.Show("Invalid file chosen.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				
					CreateNewTPschedule(sender, e);
				}

				return;
			}

			// Set only after the file passes validation.
			imported = true;

			if (!AfterImportCreateScheduleLockTreeProtocol(sender, e))
				return;

			this.menuCreateTPCreate.Enabled = true;

			this.menuCreateTPAddImport.Enabled = false;
			this.menuCreateTPAddTX.Enabled = false;
			this.menuCreateTPAdd.Enabled = false;

		}

		//if sched. doesn't contain shared locks
		bool IsWithoutShareLocks(object sender, System.EventArgs e)
		{
			bool WithoutSharedLocks = true;

			for (int i = 0; i < NOT; i++)
			{
				for (int j = 0; j < numOfLines[i]; j++)
				{
					//'S(', at the beginning of the action
					if (linesOfActions[i][j] != "") 
					{
						// Only shared locks are rejected. X(, LO and UN actions pass.
						if (linesOfActions[i][j].StartsWith("S("))
						{
							WithoutSharedLocks = false;
							return WithoutSharedLocks;
						}
					}
				}
			}

			return WithoutSharedLocks;
		}

		// open file to read only, generate open file dialog box
		System.IO.FileStream OpenFile()
		{
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			openFileDialog1.ShowReadOnly = true;

			if ( openFileDialog1.ShowDialog() == DialogResult.OK )
			{
				// If the file is to be read as read-only,
				// the dialog opens it.
				if(openFileDialog1.ReadOnlyChecked == true)
				{
					// With read-only checked, the dialog opens the file itself. Otherwise the file
					// is opened for reading and writing.
					return (System.IO.FileStream)openFileDialog1.OpenFile();
				}
				else
				{
					string fileName = openFileDialog1.FileName;
					return new System.IO.FileStream(fileName,
						System.IO.FileMode.Open,
						System.IO.FileAccess.ReadWrite);
				}
			}
			return null;
		}
		
		void Creatematrix()
		{
			matrix = new int[NOT][];
			for (int i= 0; i < NOT; i++)
					matrix[i] = new int[NOT];

	
			for (int i = 0; i < NOT; i++)
				for (int j = 0; j < NOT; j++)
					matrix[i][j] = 0;
		}

		/// <summary>
		/// Exact string match on any shared variable. Both varsOfTransaction entries must already
		/// be filled.
		/// </summary>
		bool HaveCommonVar(int a, int b)
		{
			string[] ab = varsOfTransaction[a];
			string[] ba = varsOfTransaction[b];

			bool exsist = false;

			int maxa = ab.Length;
			int maxb = ba.Length;

			for (int i = 0; i < maxa; i++)
				for (int j = 0; j < maxb; j++)
					if (ab[i] == ba[j])
						return true;

			return exsist;
		}

		void CreateListWithAmountOfDescendants()
		{
			amountOfDescendants = new int[NOT];

			int amount;
			for (int i = 0; i < NOT; i++)
			{
				amount = 0;
				for (int j = 0; j < NOT; j++)
				{
					// The row sum counts outgoing edges of transaction i. The row {0, 1, 1} gives
					// 2.
					amount = amount + matrix[i][j];
				}
				amountOfDescendants[i] = amount;
			}
		}

		void GetListOfPredecers()
		{
			listOfPredecers = new int[NOT][];
			int amount;
			int indexOfPredecers;
			for (int i = 0; i < NOT; i++)
			{
				amount = 0;
				for (int j = 0; j < NOT; j++)
				{
					if (matrix[j][i] != 0)
						amount++;
				}

				// A transaction with no incoming edge keeps a null entry in listOfPredecers, so
				// readers must check for null.
				if (amount > 0)
				{
					listOfPredecers[i] = new int[amount];
					indexOfPredecers = 0;
					for (int j = 0; j < NOT; j++)
					{
						if (matrix[j][i] != 0)
						{
							// Predecessors are listed in ascending order. Column {1, 0, 1} gives
							// {0, 2}.
							listOfPredecers[i][indexOfPredecers] = j;
							indexOfPredecers++;
						}
					}
				}
			}
		}
	}
}
