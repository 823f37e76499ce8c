namespace Tsimul 
{ // StartChunk Form1
public partial class Form1 : System.Windows.Forms.Form {

// StartChunk OnButtonExecuteTreeLockProtocolClick
private void OnButtonExecuteTreeLockProtocolClick(
    object sender, 
    System.EventArgs e
    )

    {
        b = new System.Drawing.SolidBrush(System.Drawing.Color.Blue);
        bWhite = new System.Drawing.SolidBrush(System.Drawing.Color.WhiteSmoke);
        f = new System.Drawing.Font("Arial",10);
        fTX = new System.Drawing.Font("Arial",10, System.Drawing.FontStyle.Bold);
        point = new System.Drawing.Point(10,10);
        point2 = new System.Drawing.Point(20,20);
        point3 = new System.Drawing.Point(40,90);
        penBorder = new System.Drawing.Pen(System.Drawing.Color.Red, 2);
        string val = "";
        // A step runs only while unexecuted schedule rows remain and no deadlock has been
        // reported. Once deadlockDetected is set, each later click only re-highlights the current
        // row.
        if( actualPositionOfExecute < tLen && deadlockDetected == false ) {	//Scheduler not finish!
            //find transaction which is not done	Tsimul: Welche TX ist noch nicht abgearbeitet 
            int i = 0;
            bool Ok = false;
            // Each schedule row has one column per transaction. The first transaction with a
            // non-blank entry at this position is the one whose action runs. For example, if
            // transaction 0 is blank here and transaction 1 holds "X(a)", transaction 1 runs.
            while( i < NOT && !Ok ) {
                try {
                    if( linesOfActionsDP[i][actualPositionOfExecute].Trim() == "")
                        i++;
                    else {
                        //valid lastTransaction has been found
                        Ok = true;
                    }
                } catch (System.Exception) {
                    // A transaction whose action list is shorter than the schedule throws here. It
                    // is skipped just like a blank entry.
                    i++;
                }
            }
            // If every transaction is blank at this position, no lock state changes. The row is
            // still highlighted and the position still advances below.
            if( i < NOT ) {
            //one postion in the schedule left to be done. Has a transaction been found?
                lastTransaction = i; //i is the index of the next transaction to be executed	Tsimul: TX die als nächstes ausgeführt wird 
                // GetVar extracts the data item name from the action text. The first character of
                // the same text selects the action kind: X or U here, and anything else counts as
                // a read or write.
                val = GetVar(linesOfActionsDP[i][actualPositionOfExecute].Trim());
                //search type of action:
                if( linesOfActionsDP[i][actualPositionOfExecute].Substring(0,1) == "X") {
                //if X-lock and 
                    // X-lock, Einträge in type, number, LockedVarsPoint
                    // x-lock anfordern                    
                    if( LockType(val) == "") {				//Step Xj1.: processing variable is not locked, set X-Lock
                        //set X-lock for variable val lastTransaction
                        //find var 'val'
                        int j = 0;
                        for(; j<NOV && VarsDP[j].var1 != val; j++);
                        try {
                            // The old lock count is drawn over in the background colour before
                            // LockVarDP changes it. Otherwise the new number would be printed on
                            // top of the old one at the same point. Any exception while erasing is
                            // ignored so the lock is still set.
                            objGraphics.DrawString( (VarsDP[j].NumOfLocks).ToString() ,f,bWhite,numOfLocksPoint[j]);
                        } catch ( System.Exception ) { }
                        LockVarDP(val,"X",lastTransaction);
                        objGraphics.DrawString("X",f,b,lockTypePoint[j]);
                        //find val in TXtable[lastTransaction]
                        int k = 0;
                        for(; k < NOV && TXtable[lastTransaction].LockedVars[k].Var != val ; k++); 
                        objGraphics.DrawString("X",f,b,lockedVarsPoint[lastTransaction][k]);    
                    } else
                    if(LockType(val) == "X") {				//case1: processing variable is locked by an X_Lock
                        // Transactions are ordered by index. A requester with a larger index than
                        // the smallest transaction holding the lock is reported as a deadlock.
                        // Only a smaller index may wait in the queue. The holder's index is left
                        // in smallestHolding.
                        GetSmallestTXholdingLock(val);
                        if(lastTransaction > smallestHolding) {
                        //Is last Transaction bigger than the current TX that holds the lock, i.e. a deadlock?
                            System.Windows.Forms.MessageBox.Show("Deadlock detected.", "Invalid Schedule", 
                                    System.Windows.Forms.MessageBoxButtons.OK, 
                                    System.Windows.Forms.MessageBoxIcon.Error);
                            deadlockDetected = true;
                            // Returning here skips the row highlighting and the position advance
                            // below, so the offending row stays where it was.
                            return;
                        } else
                        if(lastTransaction < smallestHolding) {
                            //Is last Transaction smaller than the current TX that holds the lock.
                            int valNumW = GetNumOfWaitingS(val) + GetNumOfWaitingX(val);
                            // If nobody is waiting on the item yet, the request is queued without
                            // comparing it against other waiters.
                            if(valNumW == 0) {			//set X-lock request in queue, PROBLEM: irrelevant if queue empty?
                                PutIntoQueu(lastTransaction,val,"X");
                            } else {
                                // A waiting requester must also have a smaller index than every
                                // transaction already queued for this item. If its index equals
                                // the smallest waiter, it is neither queued nor reported.
                                if(lastTransaction > GetSmallestWaiting(val)) {
                                // REMEMBER the smallest transaction number waiting for locks.
                                    System.Windows.Forms.MessageBox.Show("Deadlock detected.", "Invalid Schedule", 
                                            System.Windows.Forms.MessageBoxButtons.OK, 
                                            System.Windows.Forms.MessageBoxIcon.Error);
                                    deadlockDetected = true;
                                    return;
                                }
                                // When the requester itself holds the X lock, neither comparison
                                // matches and the step changes no lock state.
                                if(lastTransaction < GetSmallestWaiting(val))
                                    PutIntoQueu(lastTransaction,val,"X");
                            }
                        } // end if(lastTransaction < GetSmallestTXholdingLock(val))
                        // what about last transaction => equal)_?
                    } 
                } else if(linesOfActionsDP[i][actualPositionOfExecute].Substring(0,1) == "U") {
                    //release lock:
                    //find variable in Struct VarsDP
                    //PROBLEM: doesn't not work with deadlock solutions 1 and 2.
                    int j = 0;
                    while ( j < NOV && VarsDP[j].var1 != val)
                        j++; //now variable found
                    int k = 0;
                    while ( k < NOT && VarsDP[j].LockedBy[k] != 1)
                        k++;  //now variable found
                    int m = 0;
                    for (; m < NOV && TXtable[lastTransaction].LockedVars[m].Var != val; m++); 
                    // Only an item this transaction actually holds a lock on is released.
                    // Otherwise the unlock step changes nothing.
                    if (TXtable[lastTransaction].LockedVars[m].LockType != "") {
                        int n;
                        int p = 0;
                        for (n = 0; n < NOV && VarsDP[n].var1 != val; n++);
                        // Both letters are painted in the background colour because the cell may
                        // show either S or X. Painting both clears whichever one is there.
                        objGraphics.DrawString("X",f,bWhite,lockTypePoint[n]);			
                        objGraphics.DrawString("S",f,bWhite,lockTypePoint[n]);
                        try {
                            objGraphics.DrawString((VarsDP[n].NumOfLocks).ToString() ,f,bWhite,numOfLocksPoint[n]);                            
                        } catch (System.Exception) { }
                        for (p = 0; p < NOV && TXtable[lastTransaction].LockedVars[p].Var != val; p++);
                        try {
                            objGraphics.DrawString("X",f,bWhite,lockedVarsPoint[lastTransaction][p]);
                            objGraphics.DrawString("S",f,bWhite,lockedVarsPoint[lastTransaction][p]);
                            objGraphics.DrawString((VarsDP[n].NumOfLocks).ToString() ,f,bWhite,numOfLocksPoint[n]);
                            objGraphics.DrawString((TXtable[lastTransaction].LockedVars[p].LockType).ToString(),f,bWhite,lockedVarsPoint[ lastTransaction ][ p ]);			
                        } catch (System.Exception) { }
                        // The lock is released only after the old count and lock letters have been
                        // erased. The erasing must use the count from before the release, which is
                        // why these steps come first.
                        UnLockVarDP( TXtable[lastTransaction].LockedVars[m].Var , TXtable[lastTransaction].LockedVars[m].LockType , lastTransaction );
                        // This makes the process tab repaint with the updated lock tables.
                        processPage.Invalidate();
                        // Once a transaction's action pointer has passed the end of its own action
                        // list, this unlock marks it as finished.
                        if (actPosOfLinesOfActions1[lastTransaction] >= linesOfActions2[lastTransaction].Length)
                            endOfTransaction[lastTransaction] = true;
                    }
                } else {				//read oder write-Operation durchführen
                    //In case of W or R Operation:
                    int j = 0;
                    string var = "";
                    // In this handler an action beginning with S also ends up in this branch,
                    // because no separate S-lock branch exists here.
                    for (; j < NOV && VarsDP[j].var1 != val; j++) ;
                    var = val;
                    int k = 0;
                    for (; k < NOV && TXtable[lastTransaction].LockedVars[k].Var != val; k++);
                    //Stimmt meine Vermutung?: Hier wird ein Slock angefordert, wenn 1. TX noch verwaltet wird, -> 1 steht für Slock bzw. 2 steht für Xlock
                    if (TXtable[lastTransaction].WaitStatus == true) {
                        //sperre von slock_unlock verschoben!!
                        if (VarsDP[j].LockedBy[lastTransaction] == 0) {
                            int q;
                            for (q = 0; q < NOV && VarsDP[q].var1 != val; q++);
                            try {
                                //sperre von slock_unlock verschoben!!
                                objGraphics.DrawString( (VarsDP[q].NumOfLocks).ToString() ,f,bWhite,numOfLocksPoint[q]);
                            } catch (System.Exception) { }
                            LockVarDP(var,"S",lastTransaction);
                            objGraphics.DrawString("S",f,b,lockTypePoint[q]);		//hier wird Slock angefordert.
                            
                            int p = 0;
                            for (; p < NOV && TXtable[lastTransaction].LockedVars[p].Var != val; p++);
                            objGraphics.DrawString("S",f,b,lockedVarsPoint[lastTransaction][p]);
                        } else
                            if (VarsDP[j].LockedBy[lastTransaction] == 2) {
                                int q;
                                for (q = 0; q < NOV && VarsDP[q].var1 != val; q++);
                                int p= 0;
                                for (; p < NOV && TXtable[lastTransaction].LockedVars[p].Var != val; p++);
                                // The transaction's cell is cleared of both letters before the
                                // granted X lock is drawn.
                                objGraphics.DrawString("S",f,bWhite,lockedVarsPoint[lastTransaction][p]);
                                objGraphics.DrawString("X",f,bWhite,lockedVarsPoint[lastTransaction][p]);
                                try {
                                    objGraphics.DrawString( (VarsDP[q].NumOfLocks).ToString() ,f,bWhite,numOfLocksPoint[q]);
                                } catch (System.Exception) { }	
                                LockVarDP(var,"X",lastTransaction);
                                objGraphics.DrawString("X",f,b,lockTypePoint[q]);
                                objGraphics.DrawString("X",f,b,lockedVarsPoint[lastTransaction][p]);
                            } // end if (VarsDP[j].LockedBy[lastTransaction] == 2)
                        // The waiting flag is cleared even when the lock state is neither 0 nor 2.
                        // In that case nothing is granted.
                        TXtable[lastTransaction].WaitStatus = false;   //Merkt sich der Wektor das ein S_Lock schon wartet!?
                    }	// end if (TXtable[lastTransaction].WaitStatus == true)		
                }	// end read oder write-Option
                //with TXTable[lastTransaction do: LockedVars, NumOfLocked..., LastKnownLockType...
            } //if(i < NOT) //i is the index of the next transaction to be executed
        } //end Scheduler checks every line... 
        // The previous row returns to the executed colour and the current row is marked. This only
        // happens for steps that did not stop on a deadlock.
        if( actualPositionOfExecute < tLen ) {
            if(actualPositionOfExecute > 0) {
                //Tsimul: <-- vorhergende Zeile ist grün 
                TXexecuteLines[actualPositionOfExecute-1].BackColor = System.Drawing.Color.Lavender;
            }
            TXexecuteLines[actualPositionOfExecute].BackColor = System.Drawing.Color.LightSteelBlue;
        }
        // After the last row the position moves past it, so later clicks run no row again and
        // TXexecuteLines is never indexed past tLen-1.
        if( actualPositionOfExecute < tLen )
            actualPositionOfExecute++;
        // The process tab is brought to the front so the drawing just done is visible.
        paintTab.SelectedTab = processPage;
        processPage.Invalidate(); 		// allow Tab to be updated?
    } //end OnExecuteTreeLockProtocol

// EndChunk

// StartChunk OnButtonExecuteClick
private void OnButtonExecuteClick(object sender,
            System.EventArgs e)
    {
        // The brushes, fonts, points and pen are recreated on every click and overwrite the form
        // fields used for drawing.
        b = new System.Drawing.SolidBrush(System.Drawing.Color.Blue);
        bWhite = new System.Drawing.SolidBrush(System.Drawing.Color.WhiteSmoke);
        f = new System.Drawing.Font("Arial",10);
        fTX = new System.Drawing.Font("Arial",10, System.Drawing.FontStyle.Bold);
        point = new System.Drawing.Point(10,10);
        point2 = new System.Drawing.Point(20,20);
        point3 = new System.Drawing.Point(40,90);
        penBorder = new System.Drawing.Pen(System.Drawing.Color.Red, 2);
        string val = "";
        if( actualPositionOfExecute<tLen && deadlockDetected == false ) {	//Scheduler not finish!
            //find transaction which is not done	Tsimul: Welche TX ist noch nicht abgearbeitet 
            int i = 0;
            bool Ok = false;
            while( i < NOT && !Ok) {
                try {
                    if( linesOfActionsDP[i][actualPositionOfExecute].Trim() == "" )
                        i++;
                    else {
                        //valid lastTransaction has been found
                        Ok = true;
                    }
                } catch (System.Exception) {
                    i++;
                }
            }
            if( i < NOT ) {
            //one postion in the schedule left to be done. Has a transaction been found?
                lastTransaction = i;
                val = GetVar(linesOfActionsDP[i][actualPositionOfExecute].Trim());
                //search type of action:
                if( linesOfActionsDP[i][actualPositionOfExecute].Substring(0,1) == "X") {
                //if X-lock and 
                    // X-lock, Einträge in type, number, LockedVarsPoint [DL-FREE] Tsimul: Wer besitzt X lock ist das [DL-free] 
                    // x-lock anfordern                    
                    if( LockType(val) == "") {				//Step Xj1.: processing variable is not locked, set X-Lock
                        //set X-lock for variable val lastTransaction
                        //find var 'val'
                        int j = 0;
                        for(; j<NOV && VarsDP[j].var1 != val; j++);
                        try {
                            // The old count is erased before LockVarDP changes NumOfLocks, for the
                            // same reason as in the tree-lock handler.
                            objGraphics.DrawString( (VarsDP[j].NumOfLocks).ToString() ,f,bWhite,numOfLocksPoint[j]);
                        } catch ( System.Exception ) { }
                        LockVarDP(val,"X",lastTransaction);
                        objGraphics.DrawString("X",f,b,lockTypePoint[j]);
                        //find val in TXtable[lastTransaction]
                        int k = 0;
                        for(; k < NOV && TXtable[lastTransaction].LockedVars[k].Var != val ; k++); 
                        objGraphics.DrawString("X",f,b,lockedVarsPoint[lastTransaction][k]);    
                    } else
                    if(LockType(val) == "X") {				//case1: processing variable is locked by an X_Lock
                        // Against an X holder, the same ordering rule applies as in the tree-lock
                        // handler. A larger index than the holder is a deadlock, and a smaller one
                        // may wait.
                        if(lastTransaction > GetSmallestTXholdingLock(val)) {
                        //Is last Transaction bigger than the current TX that holds the lock, i.e. a deadlock?
                            System.Windows.Forms.MessageBox.Show("Deadlock detected.", "Invalid Schedule", 
                                    System.Windows.Forms.MessageBoxButtons.OK, 
                                    System.Windows.Forms.MessageBoxIcon.Error);
                            deadlockDetected = true;
                            return;
                        } else
                        if(lastTransaction < GetSmallestTXholdingLock(val)) {
                            // Is last Transaction smaller than the current TX that holds the lock.
                            int valNumW = GetNumOfWaitingS(val) + GetNumOfWaitingX(val);
                            if(valNumW == 0) {			//set X-lock request in queue, PROBLEM: irrelevant if queue empty?
                                PutIntoQueu(lastTransaction,val,"X");
                            } else {
                                if(lastTransaction > GetSmallestWaiting(val)) {
                                    // REMEMBER the smallest transaction number waiting for locks.
                                    System.Windows.Forms.MessageBox.Show("Deadlock detected.", "Invalid Schedule", 
                                            System.Windows.Forms.MessageBoxButtons.OK, 
                                            System.Windows.Forms.MessageBoxIcon.Error);
                                    deadlockDetected = true;
                                    return;
                                }
                                if(lastTransaction < GetSmallestWaiting(val))
                                    PutIntoQueu(lastTransaction,val,"X");
                            }
                        } // end if(lastTransaction < GetSmallestTXholdingLock(val))
                        // what about last transaction => equal)_?
                    } else if (LockType(val) == "S") { 		//Step Xj3.: processing variable is locked by an S_Lock
                        // With several shared holders, the X request is compared against the
                        // smallest holder. A larger index is a deadlock. Otherwise it is queued,
                        // unless a queued X request has a smaller index than this one.
                        if (GetNumOfLocks(val) > 1) {		//Problem: multiple locks S,S,X,S?
                            if(lastTransaction > GetSmallestTXholdingLock(val)) {
                            //Is last Transaction bigger than the current TX that holds the lock, i.e. a deadlock?
                                System.Windows.Forms.MessageBox.Show("Deadlock detected.", "Invalid Schedule", 
                                System.Windows.Forms.MessageBoxButtons.OK, 
                                System.Windows.Forms.MessageBoxIcon.Error);
                                deadlockDetected = true;
                                return;
                            } else
                            if(lastTransaction <= GetSmallestTXholdingLock(val)) {
                                if(GetNumOfWaitingX(val) > 0) {
                                    // Only queued X requests are compared here. Queued S requests
                                    // do not block an X request on a shared-locked item.
                                    if(lastTransaction > GetSmallestWaitingX(val)) {
                                        System.Windows.Forms.MessageBox.Show("Deadlock detected.", "Invalid Schedule", 
                                        System.Windows.Forms.MessageBoxButtons.OK, 
                                        System.Windows.Forms.MessageBoxIcon.Error);
                                        deadlockDetected = true;
                                        return;
                                    }
                                    if(lastTransaction < GetSmallestWaitingX(val))
                                        PutIntoQueu(lastTransaction, val, "X");
                                } else {
                                    PutIntoQueu(lastTransaction, val, "X");
                                }
                            } //end if(lastTransaction > GetSmallestTXholdingLock(val))
                        } else { 				//if only one S_lock
                            //and it belongs to the current TX:
                            if(lastTransaction > GetSmallestTXholdingLock(val)) {	//case 1: Xj4.
                            //Is last Transaction bigger than the current TX that holds the lock, i.e. a deadlock?
                                System.Windows.Forms.MessageBox.Show("Deadlock detected.", "Invalid Schedule", 
                                System.Windows.Forms.MessageBoxButtons.OK, 
                                System.Windows.Forms.MessageBoxIcon.Error);
                                deadlockDetected = true;
                                return;
                            } else	// Xj5. 			Pruefe, ob T die naechst groessere TX(unabh. von den Transkation_numbers) ist, die eine Sperre haelt oder angefordert hat. sonst Lock request in Warteschlange eintragen, Transaktionsnummer und X eintragen 
                            	if(lastTransaction == GetSmallestTXholdingLock(val)) { 			//case Xj6.1:(upgrade S into X lock hold by current transaction, Xj6.1.1: remove transnum from queue,
                                    // In the item's cell, S is erased and X drawn. In the
                                    // transaction's cell, both letters are erased and X is
                                    // redrawn.
                                    UpgradeLock(lastTransaction, val);				//upgrade S into X lock hold by current transaction
                                    int n;
                                    for( n = 0; n < NOV && VarsDP[n].var1 != val; n++ );
                                    objGraphics.DrawString("S",f,bWhite,lockTypePoint[n]);
                                    //b,f: Tsimul: wohl die Farbe und font für den Text, f=Arial 10, b = blue
                                    objGraphics.DrawString("X",f,b,lockTypePoint[n]);
                                    int p = 0;
                                    for(; p < NOV && TXtable[lastTransaction].LockedVars[p].Var != val ; p++ );
                                    objGraphics.DrawString("X",f,bWhite,lockedVarsPoint[lastTransaction][p]);
                                    objGraphics.DrawString("S",f,bWhite,lockedVarsPoint[lastTransaction][p]);
                                    objGraphics.DrawString("X",f,b,lockedVarsPoint[lastTransaction][p]);
                            } else {
                                // The larger and equal cases have already been handled, so this
                                // branch covers a requester smaller than the single S holder. That
                                // requester waits.
                                int valNumW = GetNumOfWaitingS(val) + GetNumOfWaitingX(val);
                                if(valNumW == 0) {		  	// Xj3.3: x-Lock request in queue, PROBLEM: irrelevant if queue empty?, Xj3.3 put Transaction Number in queue, Pruefe, ob die Warteschlange leer
                                    PutIntoQueu(lastTransaction,val, "X");
                                } else {
                                    // An index equal to the smallest queued X request is neither
                                    // queued nor reported.
                                    if(lastTransaction > GetSmallestWaitingX(val)) {	//Step66.3.2(Yes), Pruefe, ob Transaktion nummer kleiner ist als die kleineste Transaktion in der Warteschlange
                                    // REMEMBER the smallest transaction number waiting for locks.
                                        System.Windows.Forms.MessageBox.Show("Deadlock detected.", "Invalid Schedule", 
                                        System.Windows.Forms.MessageBoxButtons.OK, 
                                        System.Windows.Forms.MessageBoxIcon.Error);
                                        deadlockDetected = true;
                                        return;
                                    }
                                    if(lastTransaction < GetSmallestWaitingX(val)) //Step66.3.3 Transaktionsnummer einfügen in Warteschlange
                                        PutIntoQueu(lastTransaction, val, "X");
                                }
                            } //end case Xj5. (processing variable is locked (current transaction) by an S_Lock, only one lock, Xj4,5)
                        } // XjY (Y=4or3/5), end processing var. is locked by an S_Lock, only one S_lock
                    } // Xj1,3 end. (processing variable is locked by an X_ or S_Lock)
                } else if(linesOfActionsDP[i][actualPositionOfExecute].Substring(0,1) == "S") {
                    // S-lock, Einträge in type, number, LockedVarsPoint
                    // S-lock anfordern                    
                    if( LockType(val) == "" || LockType(val) == "S") {		//Sj1.: processing variable is not locked or by an S_Lock
                        //set S-lock for variable val lastTransaction
                        //find var 'val'
                        int j = 0;
                        for(; j<NOV && VarsDP[j].var1 != val; j++);
                        try {
                            objGraphics.DrawString( (VarsDP[j].NumOfLocks).ToString() ,f,bWhite,numOfLocksPoint[j]);
                        } catch ( System.Exception ) { }	//DrawString (..) [DL-free]Tsimul hier wird die anzahl der Slock aus dem NumOfLock array herausgelesen. 
                        LockVarDP(val,"S",lastTransaction);
                        objGraphics.DrawString("S",f,b,lockTypePoint[j]); 	 //[DL-FREE] Tsimul: S Lock Anzeige wird erzeugt: 'S' ,die farbe blau
                        //find val in TXtable[lastTransaction]
                        int k = 0;
                        for(; k < NOV && TXtable[lastTransaction].LockedVars[k].Var != val ; k++); 
                        objGraphics.DrawString("S",f,b,lockedVarsPoint[lastTransaction][k]);    // Tsimul: ob der eingegangene Text geaendert wird, [DL-free] ist eine blaue 'S'.
                        //f is the font and b is some brush maybe colors, etc. 
                    } else
                    if(LockType(val) == "X") {				//Sj3.: processing variable is locked by an X_Lock and
                            // An S request on an X-locked item follows the same index rule as an X
                            // request. An equal index, meaning the requester already holds the X
                            // lock, changes nothing.
                            if(lastTransaction > GetSmallestTXholdingLock(val)) {	// Sj4:
                            //Is last Transaction bigger than the current TX that holds the lock, i.e. a deadlock?
                                System.Windows.Forms.MessageBox.Show("Deadlock detected.", "Invalid Schedule", 
                                System.Windows.Forms.MessageBoxButtons.OK, 
                                System.Windows.Forms.MessageBoxIcon.Error);
                                deadlockDetected = true;
                                return;
                            } else
                            if(lastTransaction < GetSmallestTXholdingLock(val)) {	//Sj5: 	Pruefe ob letze Transactiosnummer kleiner als die laufende bzw kleiner” als die aktuelle X_lock Transactionsnummer
                            // Is last Transaction smaller than the current TX that holds the lock.
                                int valNumW = GetNumOfWaitingS(val) + GetNumOfWaitingX(val);
                                // An empty queue takes the S request directly. Otherwise the
                                // request must have a smaller index than the smallest waiter,
                                // whether that waiter asked for S or X.
                                if(valNumW == 0) {		//Sj5.1: add transaction number to queu. 
                                    PutIntoQueu(lastTransaction,val,"S");			//put S_lock request in queue, Transaktionsnummer in Warteschlange einfuegen, PROBLEM: irrelevant if queue empty?
                                } else {
                                    if(lastTransaction > GetSmallestWaiting(val)) {
                                    // REMEMBER the smallest transaction number waiting for locks.
                                        System.Windows.Forms.MessageBox.Show("Deadlock detected.", "Invalid Schedule", 
                                        System.Windows.Forms.MessageBoxButtons.OK, 
                                        System.Windows.Forms.MessageBoxIcon.Error);
                                        deadlockDetected = true;
                                        return;
                                    }
                                    if(lastTransaction < GetSmallestWaiting(val))
                                        PutIntoQueu(lastTransaction,val,"S");
                                }
                            } // end if(lastTransaction > GetSmallestTXholdingLock(val)) Sj3-5.
                    } // Sj1-3. end
                } else if(linesOfActionsDP[i][actualPositionOfExecute].Substring(0,1) == "U") {
                    //release lock:
                    //find variable in Struct VarsDP
                    //PROBLEM: doesn't not work with deadlock solutions 1 and 2.
                    int j = 0;
                    while ( j < NOV && VarsDP[j].var1 != val)
                        j++; //now variable found
                    int k = 0;
                    while ( k < NOT && VarsDP[j].LockedBy[k] != 1)
                        k++;  //now variable found
                    int m = 0;
                    for (; m < NOV && TXtable[lastTransaction].LockedVars[m].Var != val; m++);
                    // Only an item this transaction holds a lock on is released. Otherwise the
                    // unlock step changes nothing.
                    if (TXtable[lastTransaction].LockedVars[m].LockType != "") {
                         //only consider when we find a valid lock
                        int n, p = 0;
                        for (n = 0; n < NOV && VarsDP[n].var1 != val; n++);
                        // Both letters are painted in the background colour because the cell may
                        // show either S or X.
                        objGraphics.DrawString("X",f,bWhite,lockTypePoint[n]);		//remove lock	
                        objGraphics.DrawString("S",f,bWhite,lockTypePoint[n]);
                        try {
                            objGraphics.DrawString( (VarsDP[n].NumOfLocks).ToString() ,f,bWhite,numOfLocksPoint[n]);
                        } catch (System.Exception) { }
                        for (p = 0; p < NOV && TXtable[lastTransaction].LockedVars[p].Var != val; p++);
                        try {
                            objGraphics.DrawString("X",f,bWhite,lockedVarsPoint[lastTransaction][p]);
                            objGraphics.DrawString("S",f,bWhite,lockedVarsPoint[lastTransaction][p]);
                            objGraphics.DrawString( (VarsDP[n].NumOfLocks).ToString() ,f,bWhite,numOfLocksPoint[n]);
                            objGraphics.DrawString( (TXtable[lastTransaction].LockedVars[p].LockType).ToString(),f,bWhite,lockedVarsPoint[ lastTransaction ][ p ]);	
                        } catch (System.Exception) { }
                        // The release comes after the old count and lock letters have been erased,
                        // because the erasing must use the values from before the release.
                        UnLockVarDP( TXtable[lastTransaction].LockedVars[m].Var , TXtable[lastTransaction].LockedVars[m].LockType , lastTransaction );
                        processPage.Invalidate(); 		// allow Tab to be updated?
                        // Once a transaction's action pointer has passed the end of its own action
                        // list, this unlock marks it as finished.
                        if (actPosOfLinesOfActions1[lastTransaction] >= linesOfActions2[lastTransaction].Length)
                            endOfTransaction[lastTransaction] = true;
                    }
            } else {				//read oder write-Operation durchführen
                //In case of W or R Operation:
                int j = 0;
                string var = "";
                for (; j < NOV && VarsDP[j].var1 != val; j++) ;
                var = val;
                int k = 0;
                for (; k < NOV && TXtable[lastTransaction].LockedVars[k].Var != val; k++);
                //Schreibe oder lese Operator wird durchgeführt und ausgegeben. Benutze rechte (X lock)oder einfach (S lock)
                if (TXtable[lastTransaction].WaitStatus == true) {
                    //sperre von slock_unlock verschoben!!
                    if (VarsDP[j].LockedBy[lastTransaction] == 0) {
                        int q;
                        for (q = 0; q < NOV && VarsDP[q].var1 != val; q++);
                        try {
                            //sperre von slock_unlock verschoben!!
                            objGraphics.DrawString( (VarsDP[q].NumOfLocks).ToString() ,f,bWhite,numOfLocksPoint[q]);
                        } catch (System.Exception) { }
                        LockVarDP(var,"S",lastTransaction);
                        objGraphics.DrawString("S",f,b,lockTypePoint[q]);		//set S-Lock	
                        
                        int p = 0;
                        for (; p < NOV && TXtable[lastTransaction].LockedVars[p].Var != val; p++);
                        objGraphics.DrawString("S",f,b,lockedVarsPoint[lastTransaction][p]);
                    } else if (VarsDP[j].LockedBy[lastTransaction] == 2) {
                        int q;
                        for (q = 0; q < NOV && VarsDP[q].var1 != val; q++);
                        int p= 0;
                        for (; p < NOV && TXtable[lastTransaction].LockedVars[p].Var != val; p++);
                        objGraphics.DrawString("S",f,bWhite,lockedVarsPoint[lastTransaction][p]);
                        objGraphics.DrawString("X",f,bWhite,lockedVarsPoint[lastTransaction][p]);
                        try {
                            objGraphics.DrawString( (VarsDP[q].NumOfLocks).ToString() ,f,bWhite,numOfLocksPoint[q]);
                        } catch (System.Exception) { }	
                        LockVarDP(var,"X",lastTransaction);
                        objGraphics.DrawString("X",f,b,lockTypePoint[q]);
                        objGraphics.DrawString("X",f,b,lockedVarsPoint[lastTransaction][p]);
                    } //end else if (VarsDP[j].LockedBy[lastTransaction] == 2)		
                    // The waiting flag is cleared even when the lock state matched neither case.
                    // In that case nothing is granted.
                    TXtable[lastTransaction].WaitStatus = false;
                }	// end if (TXtable[lastTransaction].WaitStatus == true)
            }	// end read oder write-Option
            } //if(i < NOT) //i is the index of the next transaction to be executed
        } //end Scheduler not finish
        // The previous row returns to the executed colour and the current row is marked. This is
        // skipped when a deadlock returned earlier.
        if( actualPositionOfExecute < tLen ) {
            if(actualPositionOfExecute > 0)
                TXexecuteLines[actualPositionOfExecute-1].BackColor = System.Drawing.Color.Lavender;
            TXexecuteLines[actualPositionOfExecute].BackColor = System.Drawing.Color.LightSteelBlue;
        }
        // After the last row the position moves past it, so later clicks run no row again and
        // TXexecuteLines is never indexed past tLen-1.
        if( actualPositionOfExecute < tLen )
            actualPositionOfExecute++;
        paintTab.SelectedTab = processPage;
        processPage.Invalidate();		// allow Tab to be updated?
    } //end OnExecute
// EndChunk
} // StartChunk End Form1
} // EndChunk EndFile
