/*
 * Drives the transaction simulator's form end to end through the Gui helpers. Each test picks a
 * mode button, enters transactions and builds a schedule, then checks the schedule rows, the
 * header of transaction columns, dialog messages, exported files or drawn pixels. Create and
 * Simulate give the tests one shared path from a fresh form to a finished schedule. Schedule,
 * Header, Steps and Pixels read results back inside Gui.Run, and several tests read the form's
 * fields by name with Gui.Get. Dialog texts gather in Gui.Messages and failures in Gui.Errors, and
 * some tests clear Messages first so that only the messages from later steps are counted.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tsimul.Tests
{
    public class SimulationTests
    {
        /// <summary>New Simulation, the transactions typed and read, Create Serializable Schedule, then the named buttons (UP/DOWN).</summary>
        static Form1 Create(string mode, string buttons, params string[] transactions)
        {
            Form1 form = Gui.Start();
            Gui.Click(form, mode);
            Gui.Click(form, "menuSimulNew");
            Gui.Type(form, "menuSimulAddTransaction", transactions);
            Gui.Click(form, "menuSimulReadTransactions");
            Gui.Click(form, "menuSimulSimulate");
            // Empty entries are dropped, so "" presses nothing and "buttonD1 buttonD2 buttonD2"
            // presses three buttons in that order, with buttonD2 pressed twice.
            foreach (string button in buttons.Split(' ').Where(b => b != ""))
                Gui.Press(form, button);
            return form;
        }

        internal static Form1 Simulate(string mode, string buttons, params string[] transactions)
        {
            Form1 form = Create(mode, buttons, transactions);
            // Runs the rest of the schedule at once, so every test that uses Simulate starts from
            // a finished schedule.
            Gui.Press(form, "SIMULATE TILL THE END");
            return form;
        }

        /// <summary>The created schedule, a row a line, each row's action without the column padding.</summary>
        static string[] Schedule(Form1 form)
        {
            string text = null;
            // The first box of richTextBox2 holds the created schedule, and it is read inside
            // Gui.Run.
            Gui.Run(() => text = Gui.Get<RichTextBox[]>(form, "richTextBox2")[0].Text);
            // TrimEnd drops the final newline so no empty last row appears, and Trim strips the
            // padding around each action. For example, "  X(A)  \n  R(A)\n" gives {"X(A)",
            // "R(A)"}.
            return text.TrimEnd('\n').Split('\n').Select(l => l.Trim()).ToArray();
        }

        static string Header(Form1 form)
        {
            string text = null;
            Gui.Run(() => text = Gui.Get<RichTextBox[]>(form, "TXnames")[0].Text);
            // Tabs are split with empty entries removed and joined by single spaces, so
            // "T0\tT1\t\tT1*" becomes "T0 T1 T1*".
            return string.Join(" ", text.Split(new[] { '\t' }, System.StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void TwoPhaseLockCreatesExportsAndExecutesConflictingTransactions()
        {
            // Two transactions both read and write A. 2PL runs them one after the other, each
            // taking X(A) and releasing it with UNLOCK(A).
            Form1 form = Simulate("toolButtonCreate2PL", "", "R(A)\nW(A)", "R(A)\nW(A)");
            Assert.Equal(new[] { "X(A)", "R(A)", "W(A)", "UNLOCK(A)", "X(A)", "R(A)", "W(A)", "UNLOCK(A)" }, Schedule(form));
            // The temporary path is given to AnswerFile before Export is clicked, and the file
            // read afterwards shows the export was written there.
            string file = Gui.TempFile(null);
            Gui.AnswerFile(file);
            Gui.Click(form, "menuSimulExport");
            Assert.Equal(new[] { "X(A)", "R(A)", "W(A)", "UNLOCK(A)", "X(A)", "R(A)", "W(A)", "UNLOCK(A)" },
                File.ReadAllText(file).TrimEnd('\n').Split('\n').Select(l => l.Trim()));
            File.Delete(file);
            // ExecuteToTheEnd must report true, meaning the execute view ran through all eight
            // rows of the schedule.
            Assert.True(Gui.ExecuteToTheEnd(form, "menuSimulExec"));
            Assert.Empty(Gui.Errors);
        }

        [Fact]
        public void TwoPhaseLockTypedTransactionsExecuteAfterStepsAndBack()
        {
            Form1 form = Simulate("toolButtonCreate2PL", "", "R(A)\nW(A)", "R(B)\nW(B)");
            // Three steps, then one Back, must still leave a schedule that executes to the end
            // without errors.
            Gui.Press(form, "STEP BY STEP (Ctrl+S)", 3);
            Gui.Click(form, "menuShortKeyBack");
            Assert.True(Gui.ExecuteToTheEnd(form, "menuSimulExec"));
            Assert.Empty(Gui.Errors);
        }

        [Fact]
        public void TwoPhaseLockDeadlockShowsTheBlockedLocks()
        {
            // Each transaction takes X on its first variable and then asks for the other's.
            // Creation stops after the two blocked requests, which gives six rows.
            Form1 form = Simulate("toolButtonCreate2PL", "", "W(A)\nW(B)", "W(B)\nW(A)");
            Assert.Equal(new[] { "X(A)", "X(B)", "W(A)", "W(B)", "X(B)", "X(A)" }, Schedule(form));
            // The exact list means creation reports the deadlock only once.
            Assert.Equal(new[] { "Transactions read.", "Deadlock detected." }, Gui.Messages);
            Gui.Click(form, "menuSimulExec");
            // Executing the six rows reports the deadlock a second time.
            Gui.Press(form, "EXECUTE (Ctrl+X)", 6);
            Assert.Equal(2, Gui.Messages.Count(m => m == "Deadlock detected."));
        }

        [Fact]
        public void TwoPhaseLockDeadlockAfterOneTransactionFinished()
        {
            // The first transaction finishes, so its UNLOCK(C) is the seventh row (index 6). The
            // rows after the eighth are the two blocked requests.
            Form1 form = Simulate("toolButtonCreate2PL", "", "W(C)", "W(A)\nW(B)", "W(B)\nW(A)");
            Assert.Equal("UNLOCK(C)", Schedule(form)[6]);
            Assert.Equal(new[] { "X(B)", "X(A)" }, Schedule(form).Skip(7));
            Assert.Contains("Deadlock detected.", Gui.Messages);
            Gui.Click(form, "menuSimulExec");
            Assert.Empty(Gui.Errors);
        }

        [Fact]
        public void TwoPhaseLockExecuteDetectsTheDeadlockAfterDown()
        {
            // buttonD0 is pressed before the schedule is simulated. Clearing Messages afterwards
            // makes the assertion see only what the execute view reports.
            Form1 form = Simulate("toolButtonCreate2PL", "buttonD0", "W(A)\nW(B)", "W(B)\nW(A)");
            Gui.Messages.Clear();
            Gui.Click(form, "menuSimulExec");
            Gui.Press(form, "EXECUTE (Ctrl+X)", 6);
            Assert.Contains("Deadlock detected.", Gui.Messages);
        }

        [Fact]
        public void WaitDieLetsTheOlderUpgraderWaitAndTheYoungerDie()
        {
            Form1 form = Simulate("toolButtonCreateWaitDie", "buttonD1", "R(A)\nW(A)", "R(A)\nW(A)");
            // Four column labels for two transactions. Each star adds one column for another run
            // of T1.
            Assert.Equal("T0 T1 T1* T1**", Header(form));
            Assert.True(Gui.ExecuteToTheEnd(form, "menuSimulExec"));
        }

        [Fact]
        public void DownMakesTheOtherTransactionDieAndRestart()
        {
            Form1 form = Simulate("toolButtonCreateWaitDie", "buttonD0", "R(A)\nW(A)", "R(A)\nW(A)");
            // With buttonD0 it is T0 that gets the starred columns instead.
            Assert.Equal("T0 T1 T0* T0**", Header(form));
            // Both transactions take S(A) and read A. Both then ask for X(A) to upgrade, and the
            // seventh row is an ABORT.
            Assert.Equal(new[] { "S(A)", "S(A)", "R(A)", "R(A)", "X(A)", "X(A)", "ABORT" }, Schedule(form).Take(7));
        }

        [Fact]
        public void WaitDieExecuteKeepsWhichTransactionEachColumnHolds()
        {
            // Three transactions with restarts chosen by the buttons, executed to the end.
            Form1 form = Simulate("toolButtonCreateWaitDie", "buttonD1 buttonD2 buttonD2", "W(A)\nW(C)", "W(A)\nW(B)", "W(B)\nW(D)\nW(E)");
            Assert.True(Gui.ExecuteToTheEnd(form, "menuSimulExec"));
            string[] labels = null;
            // Each TXtable element's TXnumber field is read by reflection, in array order.
            Gui.Run(() => labels = Gui.Get<System.Array>(form, "TXtable").Cast<object>()
                .Select(t => t.GetType().GetField("TXnumber").GetValue(t).ToString()).ToArray());
            // Column order 0, 2, 1 shows that the second column holds transaction 2, not 1.
            Assert.Equal(new[] { "0", "2", "1" }, labels);
        }

        [Fact]
        public void WaitDieExportBeforeExecuteWritesTheCreatedSchedule()
        {
            Form1 form = Simulate("toolButtonCreateWaitDie", "buttonD1", "R(A)\nW(A)", "R(A)\nW(A)");
            string file = Gui.TempFile(null);
            Gui.AnswerFile(file);
            Gui.Click(form, "menuSimulExport");
            // Export runs before any execute, and the file must equal the created schedule row for
            // row.
            Assert.Equal(Schedule(form), File.ReadAllText(file).TrimEnd('\n').Split('\n').Select(l => l.Trim()));
            File.Delete(file);
        }

        /// <summary>Each result column of the step-by-step view, a line a row.</summary>
        static string[][] Steps(Form1 form)
        {
            string[][] columns = null;
            // numOfColl limits the read to the columns in use, because the richTextBoxSimulResult
            // array may hold more boxes.
            int count = Gui.Get<int>(form, "numOfColl");
            Gui.Run(() => columns = Gui.Get<RichTextBox[]>(form, "richTextBoxSimulResult").Take(count).Select(c => c.Lines).ToArray());
            return columns;
        }

        static void AssertRowsMatchTheSchedule(Form1 form, int rows)
        {
            // linesOfActionsDP holds the schedule as columns of actions.
            string[][] schedule = Gui.Get<string[][]>(form, "linesOfActionsDP");
            string[][] shown = Steps(form);
            for (int column = 0; column < shown.Length; column++)
                for (int row = 0; row < rows; row++)
                    Assert.Equal(row < schedule[column].Length ? schedule[column][row].Trim() : "", row < shown[column].Length ? shown[column][row].Trim() : "");
        }

        [Fact]
        public void StepByStepAndBackKeepRestartedColumnsInTheirRows()
        {
            Form1 form = Simulate("toolButtonCreateWaitDie", "", "R(A)\nW(A)", "R(A)\nW(A)", "R(A)\nW(A)");
            // tLen is the number of schedule rows. Stepping that many times shows every row, and
            // Back must leave one row fewer in every column.
            int rows = Gui.Get<int>(form, "tLen");
            for (int row = 0; row < rows; row++)
                Gui.Click(form, "menuShortkeySimulateStepByStep");
            AssertRowsMatchTheSchedule(form, rows);
            Gui.Click(form, "toolButtonBack");
            AssertRowsMatchTheSchedule(form, rows - 1);
            Assert.Empty(Gui.Errors);
        }

        [Fact]
        public void BackAfterClicksPastTheLastRowTakesARowAway()
        {
            Form1 form = Simulate("toolButtonCreate2PL", "", "W(B)\nW(A)", "W(A)", "R(B)");
            int rows = Gui.Get<int>(form, "tLen");
            // Two extra presses go past the last row. One Back must still hide exactly the last
            // row, not one of the extra presses.
            Gui.Press(form, "STEP BY STEP (Ctrl+S)", rows + 2);
            Gui.Click(form, "toolButtonBack");
            int shown = 0;
            // Trailing blank lines are skipped, so the count is the last non-empty row. The
            // largest count over the existing columns must be rows - 1.
            Gui.Run(() => shown = Gui.Get<RichTextBox[]>(form, "richTextBoxSimulResult").Where(c => c != null).Max(c => c.Lines.Reverse().SkipWhile(l => l.Trim() == "").Count()));
            Assert.Equal(rows - 1, shown);
        }

        [Fact]
        public void WaitDieExecuteAfterBackKeepsTheRestartedColumns()
        {
            Form1 form = Simulate("toolButtonCreateWaitDie", "buttonD1 buttonD2 buttonD2", "W(A)", "W(A)\nW(B)", "W(B)\nR(B)\nR(B)\nR(B)\nR(B)");
            Gui.Press(form, "STEP BY STEP (Ctrl+S)", 3);
            Gui.Click(form, "toolButtonBack");
            Assert.True(Gui.ExecuteToTheEnd(form, "menuSimulExec"));
        }

        [Fact]
        public void WaitDieLetsTheOldestWaitBehindYoungerWaiters()
        {
            Form1 form = Simulate("toolButtonCreateWaitDie", "buttonD0 buttonD2 buttonD2", "W(C)\nW(A)", "W(B)\nW(B)\nW(B)\nW(A)", "W(A)\nR(A)\nR(A)\nR(A)");
            // No starred labels, so the oldest transaction waits and no column restarts.
            Assert.Equal("T0 T1 T2", Header(form));
            Assert.True(Gui.ExecuteToTheEnd(form, "menuSimulExec"));
        }

        /// <summary>Pixels of the area of the form's bitmap that have one of the colours.</summary>
        static int Pixels(Form1 form, string bitmap, System.Func<Bitmap, Rectangle> area, params Color[] colours)
        {
            int pixels = 0;
            Gui.Run(() =>
            {
                Bitmap image = Gui.Get<Bitmap>(form, bitmap);
                Rectangle r = area(image);
                // Colours are compared as ARGB integers, because Color equality also checks
                // whether a colour is named, while GetPixel returns unnamed colours.
                int[] argb = colours.Select(c => c.ToArgb()).ToArray();
                // The rectangle is half-open: Right and Bottom are excluded, as the loop bounds
                // show.
                for (int x = r.Left; x < r.Right; x++)
                    for (int y = r.Top; y < r.Bottom; y++)
                        if (argb.Contains(image.GetPixel(x, y).ToArgb())) pixels++;
            });
            return pixels;
        }

        static int ArcPixels(Form1 form)
        {
            // Counts pixels over the whole memoryBitmap in any of the colours in the form's
            // penColor array.
            return Pixels(form, "memoryBitmap", graph => new Rectangle(Point.Empty, graph.Size), Gui.Get<Color[]>(form, "penColor"));
        }

        [Fact]
        public void WaitForGraphDrawsTheArcAfterAnUnlock()
        {
            Form1 form = Simulate("toolButtonCreateWaitDie", "buttonD2", "W(C)", "W(B)\nW(A)", "W(A)\nW(E)");
            // The eighth row, X(A), is a request for A made after UNLOCK(C), while the column that
            // took X(A) in row 3 still holds A.
            Assert.Equal(new[] { "X(C)", "X(B)", "X(A)", "W(C)", "W(B)", "W(A)", "UNLOCK(C)", "X(A)" }, Schedule(form).Take(8));
            // Seven steps show rows up to UNLOCK(C). The eighth step must add arc pixels to the
            // wait-for graph.
            Gui.Press(form, "STEP BY STEP (Ctrl+S)", 7);
            int before = ArcPixels(form);
            Gui.Press(form, "STEP BY STEP (Ctrl+S)");
            Assert.True(ArcPixels(form) > before);
        }

        /// <summary>Pixels of the execute view's lock table cell of this transaction and variable drawn in blue.</summary>
        static int LockMarkPixels(Form1 form, int transaction, string variable)
        {
            object tx = Gui.Get<System.Array>(form, "TXtable").GetValue(transaction);
            // LockedVars is read by reflection. The slot of the variable in it picks the matching
            // cell in lockedVarsPoint.
            object[] lockedVars = ((System.Array)tx.GetType().GetField("LockedVars").GetValue(tx)).Cast<object>().ToArray();
            int slot = System.Array.FindIndex(lockedVars, v => (string)v.GetType().GetField("Var").GetValue(v) == variable);
            Point cell = Gui.Get<Point[][]>(form, "lockedVarsPoint")[transaction][slot];
            // Only the 15 by 15 square at that cell is searched, and only for Color.Blue.
            return Pixels(form, "executeMemoryBitmap", view => new Rectangle(cell, new Size(15, 15)), Color.Blue);
        }

        [Fact]
        public void WaitDieExecuteMarksEverySharedLockGrantedAtAnUnlock()
        {
            Form1 form = Simulate("toolButtonCreateWaitDie", "buttonD0 buttonD2 buttonD2", "R(C)\nR(C)\nR(A)", "R(C)\nR(C)\nR(C)\nR(C)\nR(A)", "W(A)\nW(A)\nW(A)\nW(A)\nW(A)\nW(A)\nW(A)\nW(A)");
            // Filtering out reads and writes leaves the lock rows for A: one X(A), then two S(A)
            // rows and an UNLOCK(A).
            Assert.Equal(new[] { "X(A)", "S(A)", "S(A)", "UNLOCK(A)" }, Schedule(form).Where(a => a.EndsWith("(A)") && !a.StartsWith("W") && !a.StartsWith("R")).Take(4));
            Gui.Click(form, "menuSimulExec");
            // Twenty presses execute past those rows. Both transactions 0 and 1 must then show a
            // blue mark in their cell for A.
            Gui.Press(form, "EXECUTE (Ctrl+X)", 20);
            Assert.True(LockMarkPixels(form, 0, "A") > 0);
            Assert.True(LockMarkPixels(form, 1, "A") > 0);
        }

        [Fact]
        public void ImportedTransactionsAreSimulated()
        {
            // The blank line separates two transactions. Each one gives a lock, a read, a write
            // and an unlock, so 8 rows in all.
            string file = Gui.TempFile("R(A)\nW(A)\n\nR(B)\nW(B)\n");
            Form1 form = Gui.Start();
            Gui.Click(form, "toolButtonCreate2PL");
            Gui.Click(form, "menuSimulNew");
            Gui.AnswerFile(file);
            Gui.Click(form, "menuSimulImportTransactions");
            Gui.Click(form, "menuSimulSimulate");
            Gui.Press(form, "SIMULATE TILL THE END");
            Assert.Equal(8, Schedule(form).Length);
            Assert.Contains("R(B)", Schedule(form));
            File.Delete(file);
        }

        [Fact]
        public void EmptyTransactionIsRefused()
        {
            Form1 form = Gui.Start();
            Gui.Click(form, "toolButtonCreate2PL");
            Gui.Click(form, "menuSimulNew");
            // The second transaction is an empty string, and reading must report it as an empty
            // transaction.
            Gui.Type(form, "menuSimulAddTransaction", "R(A)", "");
            Gui.Click(form, "menuSimulReadTransactions");
            Assert.Contains("Invalid schedule. Empty transaction found.", Gui.Messages);
        }
    }
}
