using System;
using System.Windows.Forms;

using System.ComponentModel;

using Netron.Lithium;

namespace Tsimul
{
    public partial class Form1
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.StripMenuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuConflictSerTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTestNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTestAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTestAddTransaction = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTestImportSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuTestRead = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTestWithoutLocks = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuTestExport = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenu2PLTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLocksNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLocksAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLocksAddTransaction = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLocksImport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuLocksRead = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuLocksWellFormed = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLocksTwophased = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLocksSerializabilityTest = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuLocksExport = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuCreateScheduleSimulation = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSimulNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSimulAdd2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSimulAddTransaction = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSimulImportTransactions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSimulReadTransactions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSimulSimulate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSimulExport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSimulExec = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuEditTreeDiagram = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeNewDiagram = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeRandom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.menuTreeAddChild = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeDeleteNode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.menuTreeImport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.menuTreeClose = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuTreeLockSerTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeLockNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeLockAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeLockAddTx = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTreeLockImportSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.menuTreeLockReadSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.menuTreeLockSerializabilityTest = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuTreeLockCreateSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCreateTPNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCreateTPAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCreateTPAddTX = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCreateTPAddImport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.menuCreateTPRead = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCreateTPCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.menuCreateTPExport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCreateTPExecute = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.usersManualEnglishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullDocumentationCzechToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuShortkeys = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShortKeyBack = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShortkeySimulateStepByStep = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShortkeyExecute = new System.Windows.Forms.ToolStripMenuItem();
            this.StripMenuShortkeysTree = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShortkeySimulateStreeStep = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShortkeyExecuteTree = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolButtonTestSerConflict = new System.Windows.Forms.ToolStripButton();
            this.toolButtonTest2PL = new System.Windows.Forms.ToolStripButton();
            this.toolButtonTestTP = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolButtonCreate2PL = new System.Windows.Forms.ToolStripButton();
            this.toolButtonCreateWaitDie = new System.Windows.Forms.ToolStripButton();
            this.toolButtonCreateTP = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonBack = new System.Windows.Forms.ToolStripButton();
            this.toolLabelEmpty = new System.Windows.Forms.ToolStripLabel();
            this.toolLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolLabelActualModeName = new System.Windows.Forms.ToolStripLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lithiumControl = new Netron.Lithium.LithiumControl();
            this.paintTab = new System.Windows.Forms.TabControl();
            this.serialGraphPage = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.serialGraphGroupBox = new System.Windows.Forms.GroupBox();
            this.serialGraphLabel = new System.Windows.Forms.Label();
            this.serialGraphCheckBox2 = new System.Windows.Forms.CheckBox();
            this.serialGraphCheckBox1 = new System.Windows.Forms.CheckBox();
            this.wellFormedControlPage = new System.Windows.Forms.TabPage();
            this.wellFormedGroupBox = new System.Windows.Forms.GroupBox();
            this.wellFormedcheckBox0 = new System.Windows.Forms.CheckBox();
            this.wellFormedLabel = new System.Windows.Forms.Label();
            this.wellFormedcheckBox4 = new System.Windows.Forms.CheckBox();
            this.wellFormedcheckBox3 = new System.Windows.Forms.CheckBox();
            this.wellFormedcheckBox2 = new System.Windows.Forms.CheckBox();
            this.wellFormedcheckBox1 = new System.Windows.Forms.CheckBox();
            this.twoPhasedControlPage = new System.Windows.Forms.TabPage();
            this.twoPhasedControlGroupBox = new System.Windows.Forms.GroupBox();
            this.twoPhasedLabel = new System.Windows.Forms.Label();
            this.twoPhasedcheckBox1 = new System.Windows.Forms.CheckBox();
            this.lockPage = new System.Windows.Forms.TabPage();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.lockPageGroupBox = new System.Windows.Forms.GroupBox();
            this.lockPageLabel = new System.Windows.Forms.Label();
            this.lockPageCheckBox2 = new System.Windows.Forms.CheckBox();
            this.lockPageCheckBox1 = new System.Windows.Forms.CheckBox();
            this.propertyPage = new System.Windows.Forms.TabPage();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.treeLockProtocolPage = new System.Windows.Forms.TabPage();
            this.treeLockGroupBox = new System.Windows.Forms.GroupBox();
            this.treeLockLabel1 = new System.Windows.Forms.Label();
            this.treeLockCheckBox7 = new System.Windows.Forms.CheckBox();
            this.treeLockCheckBox6 = new System.Windows.Forms.CheckBox();
            this.treeLockCheckBox5 = new System.Windows.Forms.CheckBox();
            this.treeLockCheckBox4 = new System.Windows.Forms.CheckBox();
            this.treeLockCheckBox3 = new System.Windows.Forms.CheckBox();
            this.treeLockCheckBox2 = new System.Windows.Forms.CheckBox();
            this.treeLockCheckBox1 = new System.Windows.Forms.CheckBox();
            this.waitForGraphPage = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.richTextBoxMessage = new System.Windows.Forms.RichTextBox();
            this.messPage = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.richTextBoxConflictMess = new System.Windows.Forms.RichTextBox();
            this.treeDiagramPage = new System.Windows.Forms.TabPage();
            this.processPage = new System.Windows.Forms.TabPage();
            this.lithiumMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmnuNewDiagram = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.cmnuAddChild = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.paintTab.SuspendLayout();
            this.serialGraphPage.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.serialGraphGroupBox.SuspendLayout();
            this.wellFormedControlPage.SuspendLayout();
            this.wellFormedGroupBox.SuspendLayout();
            this.twoPhasedControlPage.SuspendLayout();
            this.twoPhasedControlGroupBox.SuspendLayout();
            this.lockPage.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.lockPageGroupBox.SuspendLayout();
            this.propertyPage.SuspendLayout();
            this.treeLockProtocolPage.SuspendLayout();
            this.treeLockGroupBox.SuspendLayout();
            this.waitForGraphPage.SuspendLayout();
            this.panel2.SuspendLayout();
            this.messPage.SuspendLayout();
            this.panel3.SuspendLayout();
            this.lithiumMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StripMenuFile,
            this.StripMenuConflictSerTest,
            this.StripMenu2PLTest,
            this.StripMenuCreateScheduleSimulation,
            this.StripMenuEditTreeDiagram,
            this.StripMenuTreeLockSerTest,
            this.StripMenuTreeLockCreateSchedule,
            this.StripMenuHelp,
            this.StripMenuShortkeys,
            this.StripMenuShortkeysTree});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(5);
            this.menuStrip1.Size = new System.Drawing.Size(1146, 29);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // StripMenuFile
            // 
            this.StripMenuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileNew,
            this.toolStripSeparator7,
            this.menuFileExit});
            this.StripMenuFile.Name = "StripMenuFile";
            this.StripMenuFile.Size = new System.Drawing.Size(35, 19);
            this.StripMenuFile.Text = "&File";
            // 
            // menuFileNew
            // 
            this.menuFileNew.Name = "menuFileNew";
            this.menuFileNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.M | System.Windows.Forms.Keys.Control)));
            this.menuFileNew.Size = new System.Drawing.Size(184, 22);
            this.menuFileNew.Text = "Select Mode...";
            this.menuFileNew.Click += new System.EventHandler(this.NewProtocol);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(181, 6);
            // 
            // menuFileExit
            // 
            this.menuFileExit.Name = "menuFileExit";
            this.menuFileExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
            this.menuFileExit.Size = new System.Drawing.Size(184, 22);
            this.menuFileExit.Text = "Exit";
            this.menuFileExit.Click += new System.EventHandler(this.close);
            // 
            // StripMenuConflictSerTest
            // 
            this.StripMenuConflictSerTest.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTestNew,
            this.menuTestAdd,
            this.toolStripSeparator2,
            this.menuTestRead,
            this.menuTestWithoutLocks,
            this.toolStripSeparator3,
            this.menuTestExport});
            this.StripMenuConflictSerTest.Name = "StripMenuConflictSerTest";
            this.StripMenuConflictSerTest.Size = new System.Drawing.Size(143, 19);
            this.StripMenuConflictSerTest.Text = "&Conflict Serializability Test";
            // 
            // menuTestNew
            // 
            this.menuTestNew.Name = "menuTestNew";
            this.menuTestNew.Size = new System.Drawing.Size(248, 22);
            this.menuTestNew.Text = "New Test";
            this.menuTestNew.Click += new System.EventHandler(this.NewSchedule);
            // 
            // menuTestAdd
            // 
            this.menuTestAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTestAddTransaction,
            this.menuTestImportSchedule});
            this.menuTestAdd.Name = "menuTestAdd";
            this.menuTestAdd.Size = new System.Drawing.Size(248, 22);
            this.menuTestAdd.Text = "Add";
            // 
            // menuTestAddTransaction
            // 
            this.menuTestAddTransaction.Name = "menuTestAddTransaction";
            this.menuTestAddTransaction.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control)));
            this.menuTestAddTransaction.Size = new System.Drawing.Size(200, 22);
            this.menuTestAddTransaction.Text = "Transaction";
            this.menuTestAddTransaction.Click += new System.EventHandler(this.OnAddTransactionClick);
            // 
            // menuTestImportSchedule
            // 
            this.menuTestImportSchedule.Name = "menuTestImportSchedule";
            this.menuTestImportSchedule.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control)));
            this.menuTestImportSchedule.Size = new System.Drawing.Size(200, 22);
            this.menuTestImportSchedule.Text = "Import Schedule...";
            this.menuTestImportSchedule.Click += new System.EventHandler(this.OnImportScheduleClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(245, 6);
            // 
            // menuTestRead
            // 
            this.menuTestRead.Name = "menuTestRead";
            this.menuTestRead.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control)));
            this.menuTestRead.Size = new System.Drawing.Size(248, 22);
            this.menuTestRead.Text = "Read Schedule";
            this.menuTestRead.Click += new System.EventHandler(this.OnReadTransactionsClick);
            // 
            // menuTestWithoutLocks
            // 
            this.menuTestWithoutLocks.Name = "menuTestWithoutLocks";
            this.menuTestWithoutLocks.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.menuTestWithoutLocks.Size = new System.Drawing.Size(248, 22);
            this.menuTestWithoutLocks.Text = "Serializability Test";
            this.menuTestWithoutLocks.Click += new System.EventHandler(this.OnSerialTestWithoutLocksClick);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(245, 6);
            // 
            // menuTestExport
            // 
            this.menuTestExport.Name = "menuTestExport";
            this.menuTestExport.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control)));
            this.menuTestExport.Size = new System.Drawing.Size(248, 22);
            this.menuTestExport.Text = "Export Serialization Graph...";
            this.menuTestExport.Click += new System.EventHandler(this.OnExportGraphClick);
            // 
            // StripMenu2PLTest
            // 
            this.StripMenu2PLTest.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuLocksNew,
            this.menuLocksAdd,
            this.toolStripSeparator6,
            this.menuLocksRead,
            this.toolStripSeparator5,
            this.menuLocksWellFormed,
            this.menuLocksTwophased,
            this.menuLocksSerializabilityTest,
            this.toolStripSeparator4,
            this.menuLocksExport});
            this.StripMenu2PLTest.Name = "StripMenu2PLTest";
            this.StripMenu2PLTest.Size = new System.Drawing.Size(124, 19);
            this.StripMenu2PLTest.Text = "&2PL Serializability Test";
            // 
            // menuLocksNew
            // 
            this.menuLocksNew.Name = "menuLocksNew";
            this.menuLocksNew.Size = new System.Drawing.Size(248, 22);
            this.menuLocksNew.Text = "New Test";
            this.menuLocksNew.Click += new System.EventHandler(this.NewSchedule1);
            // 
            // menuLocksAdd
            // 
            this.menuLocksAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuLocksAddTransaction,
            this.menuLocksImport});
            this.menuLocksAdd.Name = "menuLocksAdd";
            this.menuLocksAdd.Size = new System.Drawing.Size(248, 22);
            this.menuLocksAdd.Text = "Add";
            // 
            // menuLocksAddTransaction
            // 
            this.menuLocksAddTransaction.Name = "menuLocksAddTransaction";
            this.menuLocksAddTransaction.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control)));
            this.menuLocksAddTransaction.Size = new System.Drawing.Size(200, 22);
            this.menuLocksAddTransaction.Text = "Transaction";
            this.menuLocksAddTransaction.Click += new System.EventHandler(this.OnAddTransactionClick);
            // 
            // menuLocksImport
            // 
            this.menuLocksImport.Name = "menuLocksImport";
            this.menuLocksImport.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control)));
            this.menuLocksImport.Size = new System.Drawing.Size(200, 22);
            this.menuLocksImport.Text = "Import Schedule...";
            this.menuLocksImport.Click += new System.EventHandler(this.OnImportSchedule2PLSerialTestClick);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(245, 6);
            // 
            // menuLocksRead
            // 
            this.menuLocksRead.Name = "menuLocksRead";
            this.menuLocksRead.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control)));
            this.menuLocksRead.Size = new System.Drawing.Size(248, 22);
            this.menuLocksRead.Text = "Read Schedule";
            this.menuLocksRead.Click += new System.EventHandler(this.OnReadTransactions2PLSerialTestClick);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(245, 6);
            // 
            // menuLocksWellFormed
            // 
            this.menuLocksWellFormed.Name = "menuLocksWellFormed";
            this.menuLocksWellFormed.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.W | System.Windows.Forms.Keys.Control)));
            this.menuLocksWellFormed.Size = new System.Drawing.Size(248, 22);
            this.menuLocksWellFormed.Text = "Well-formed Control";
            this.menuLocksWellFormed.Click += new System.EventHandler(this.OnWellFormedControlClick);
            // 
            // menuLocksTwophased
            // 
            this.menuLocksTwophased.Name = "menuLocksTwophased";
            this.menuLocksTwophased.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
            this.menuLocksTwophased.Size = new System.Drawing.Size(248, 22);
            this.menuLocksTwophased.Text = "Two-phased Control";
            this.menuLocksTwophased.Click += new System.EventHandler(this.OnTwoPhaseControlClick);
            // 
            // menuLocksSerializabilityTest
            // 
            this.menuLocksSerializabilityTest.Name = "menuLocksSerializabilityTest";
            this.menuLocksSerializabilityTest.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.menuLocksSerializabilityTest.Size = new System.Drawing.Size(248, 22);
            this.menuLocksSerializabilityTest.Text = "Serializability Test";
            this.menuLocksSerializabilityTest.Click += new System.EventHandler(this.OnSerializabilityTestWithLocks);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(245, 6);
            // 
            // menuLocksExport
            // 
            this.menuLocksExport.Name = "menuLocksExport";
            this.menuLocksExport.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control)));
            this.menuLocksExport.Size = new System.Drawing.Size(248, 22);
            this.menuLocksExport.Text = "Export Serialization Graph...";
            this.menuLocksExport.Click += new System.EventHandler(this.OnExportGraphClick);
            // 
            // StripMenuCreateScheduleSimulation
            // 
            this.StripMenuCreateScheduleSimulation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSimulNew,
            this.menuSimulAdd2,
            this.toolStripSeparator9,
            this.menuSimulReadTransactions,
            this.menuSimulSimulate,
            this.toolStripSeparator20,
            this.menuSimulExport,
            this.menuSimulExec});
            this.StripMenuCreateScheduleSimulation.Name = "StripMenuCreateScheduleSimulation";
            this.StripMenuCreateScheduleSimulation.Size = new System.Drawing.Size(157, 19);
            this.StripMenuCreateScheduleSimulation.Text = "&Creating Schedule Simulation";
            // 
            // menuSimulNew
            // 
            this.menuSimulNew.Name = "menuSimulNew";
            this.menuSimulNew.Size = new System.Drawing.Size(248, 22);
            this.menuSimulNew.Text = "New Simulation";
            this.menuSimulNew.Click += new System.EventHandler(this.SimulNewClick);
            // 
            // menuSimulAdd2
            // 
            this.menuSimulAdd2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSimulAddTransaction,
            this.menuSimulImportTransactions});
            this.menuSimulAdd2.Name = "menuSimulAdd2";
            this.menuSimulAdd2.Size = new System.Drawing.Size(248, 22);
            this.menuSimulAdd2.Text = "Add";
            // 
            // menuSimulAddTransaction
            // 
            this.menuSimulAddTransaction.Name = "menuSimulAddTransaction";
            this.menuSimulAddTransaction.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control)));
            this.menuSimulAddTransaction.Size = new System.Drawing.Size(218, 22);
            this.menuSimulAddTransaction.Text = "Transaction";
            this.menuSimulAddTransaction.Click += new System.EventHandler(this.SimulAddTXFirst);
            // 
            // menuSimulImportTransactions
            // 
            this.menuSimulImportTransactions.Name = "menuSimulImportTransactions";
            this.menuSimulImportTransactions.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control)));
            this.menuSimulImportTransactions.Size = new System.Drawing.Size(218, 22);
            this.menuSimulImportTransactions.Text = "Import Transactions...";
            this.menuSimulImportTransactions.Click += new System.EventHandler(this.SimulImportTransactionsClick);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(245, 6);
            // 
            // menuSimulReadTransactions
            // 
            this.menuSimulReadTransactions.Name = "menuSimulReadTransactions";
            this.menuSimulReadTransactions.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control)));
            this.menuSimulReadTransactions.Size = new System.Drawing.Size(248, 22);
            this.menuSimulReadTransactions.Text = "Read Transactions";
            this.menuSimulReadTransactions.Click += new System.EventHandler(this.SimulReadTransactionsClick);
            // 
            // menuSimulSimulate
            // 
            this.menuSimulSimulate.Name = "menuSimulSimulate";
            this.menuSimulSimulate.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
            this.menuSimulSimulate.Size = new System.Drawing.Size(248, 22);
            this.menuSimulSimulate.Text = "Create Serializable Schedule";
            this.menuSimulSimulate.Click += new System.EventHandler(this.SimulSimulateClick);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(245, 6);
            // 
            // menuSimulExport
            // 
            this.menuSimulExport.Name = "menuSimulExport";
            this.menuSimulExport.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control)));
            this.menuSimulExport.Size = new System.Drawing.Size(248, 22);
            this.menuSimulExport.Text = "Export Schedule...";
            this.menuSimulExport.Click += new System.EventHandler(this.OnExportSimulateScheduleClick1);
            // 
            // menuSimulExec
            // 
            this.menuSimulExec.Name = "menuSimulExec";
            this.menuSimulExec.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
            this.menuSimulExec.Size = new System.Drawing.Size(248, 22);
            this.menuSimulExec.Text = "Execute Schedule";
            this.menuSimulExec.Click += new System.EventHandler(this.Execute);
            // 
            // StripMenuEditTreeDiagram
            // 
            this.StripMenuEditTreeDiagram.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTreeNewDiagram,
            this.menuTreeRandom,
            this.toolStripSeparator10,
            this.menuTreeAddChild,
            this.menuTreeDeleteNode,
            this.toolStripSeparator11,
            this.menuTreeImport,
            this.menuTreeExport,
            this.toolStripSeparator12,
            this.menuTreeClose});
            this.StripMenuEditTreeDiagram.Name = "StripMenuEditTreeDiagram";
            this.StripMenuEditTreeDiagram.Size = new System.Drawing.Size(104, 19);
            this.StripMenuEditTreeDiagram.Text = "&Edit Tree Diagram";
            // 
            // menuTreeNewDiagram
            // 
            this.menuTreeNewDiagram.Name = "menuTreeNewDiagram";
            this.menuTreeNewDiagram.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.menuTreeNewDiagram.Size = new System.Drawing.Size(219, 22);
            this.menuTreeNewDiagram.Text = "New";
            this.menuTreeNewDiagram.Click += new System.EventHandler(this.mnuNewDiagram_Click);
            // 
            // menuTreeRandom
            // 
            this.menuTreeRandom.Name = "menuTreeRandom";
            this.menuTreeRandom.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.menuTreeRandom.Size = new System.Drawing.Size(219, 22);
            this.menuTreeRandom.Text = "Random Diagram";
            this.menuTreeRandom.Click += new System.EventHandler(this.mnuRandomDiagram_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(216, 6);
            // 
            // menuTreeAddChild
            // 
            this.menuTreeAddChild.Name = "menuTreeAddChild";
            this.menuTreeAddChild.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.menuTreeAddChild.Size = new System.Drawing.Size(219, 22);
            this.menuTreeAddChild.Text = "Add Child Node";
            this.menuTreeAddChild.Click += new System.EventHandler(this.mnuAddChild_Click);
            // 
            // menuTreeDeleteNode
            // 
            this.menuTreeDeleteNode.Name = "menuTreeDeleteNode";
            this.menuTreeDeleteNode.Size = new System.Drawing.Size(219, 22);
            this.menuTreeDeleteNode.Text = "Delete Node";
            this.menuTreeDeleteNode.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(216, 6);
            // 
            // menuTreeImport
            // 
            this.menuTreeImport.Name = "menuTreeImport";
            this.menuTreeImport.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.menuTreeImport.Size = new System.Drawing.Size(219, 22);
            this.menuTreeImport.Text = "Import Diagram...";
            this.menuTreeImport.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // menuTreeExport
            // 
            this.menuTreeExport.Name = "menuTreeExport";
            this.menuTreeExport.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.menuTreeExport.Size = new System.Drawing.Size(219, 22);
            this.menuTreeExport.Text = "Export Diagram...";
            this.menuTreeExport.Click += new System.EventHandler(this.mnuSaveAs_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(216, 6);
            // 
            // menuTreeClose
            // 
            this.menuTreeClose.Name = "menuTreeClose";
            this.menuTreeClose.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Alt)));
            this.menuTreeClose.Size = new System.Drawing.Size(219, 22);
            this.menuTreeClose.Text = "Close";
            this.menuTreeClose.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // StripMenuTreeLockSerTest
            // 
            this.StripMenuTreeLockSerTest.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTreeLockNew,
            this.menuTreeLockAdd,
            this.toolStripSeparator14,
            this.menuTreeLockReadSchedule,
            this.toolStripSeparator15,
            this.menuTreeLockSerializabilityTest});
            this.StripMenuTreeLockSerTest.Name = "StripMenuTreeLockSerTest";
            this.StripMenuTreeLockSerTest.Size = new System.Drawing.Size(153, 19);
            this.StripMenuTreeLockSerTest.Text = "&Tree Lock Serializability Test";
            // 
            // menuTreeLockNew
            // 
            this.menuTreeLockNew.Name = "menuTreeLockNew";
            this.menuTreeLockNew.Size = new System.Drawing.Size(197, 22);
            this.menuTreeLockNew.Text = "New Test";
            this.menuTreeLockNew.Click += new System.EventHandler(this.OnTreeLockNew);
            // 
            // menuTreeLockAdd
            // 
            this.menuTreeLockAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTreeLockAddTx,
            this.menuTreeLockImportSchedule});
            this.menuTreeLockAdd.Name = "menuTreeLockAdd";
            this.menuTreeLockAdd.Size = new System.Drawing.Size(197, 22);
            this.menuTreeLockAdd.Text = "Add";
            // 
            // menuTreeLockAddTx
            // 
            this.menuTreeLockAddTx.Name = "menuTreeLockAddTx";
            this.menuTreeLockAddTx.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control)));
            this.menuTreeLockAddTx.Size = new System.Drawing.Size(200, 22);
            this.menuTreeLockAddTx.Text = "Transaction";
            this.menuTreeLockAddTx.Click += new System.EventHandler(this.OnAddTransactionClick);
            // 
            // menuTreeLockImportSchedule
            // 
            this.menuTreeLockImportSchedule.Name = "menuTreeLockImportSchedule";
            this.menuTreeLockImportSchedule.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control)));
            this.menuTreeLockImportSchedule.Size = new System.Drawing.Size(200, 22);
            this.menuTreeLockImportSchedule.Text = "Import Schedule...";
            this.menuTreeLockImportSchedule.Click += new System.EventHandler(this.OnImportScheduleTreeProtocolSerialTestClick);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(194, 6);
            // 
            // menuTreeLockReadSchedule
            // 
            this.menuTreeLockReadSchedule.Name = "menuTreeLockReadSchedule";
            this.menuTreeLockReadSchedule.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control)));
            this.menuTreeLockReadSchedule.Size = new System.Drawing.Size(197, 22);
            this.menuTreeLockReadSchedule.Text = "Read Schedule";
            this.menuTreeLockReadSchedule.Click += new System.EventHandler(this.OnReadTransactionsTreeLockProtocolClick);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(194, 6);
            // 
            // menuTreeLockSerializabilityTest
            // 
            this.menuTreeLockSerializabilityTest.Name = "menuTreeLockSerializabilityTest";
            this.menuTreeLockSerializabilityTest.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.menuTreeLockSerializabilityTest.Size = new System.Drawing.Size(197, 22);
            this.menuTreeLockSerializabilityTest.Text = "Serializability Test";
            this.menuTreeLockSerializabilityTest.Click += new System.EventHandler(this.OnTreeLockSerTest);
            // 
            // StripMenuTreeLockCreateSchedule
            // 
            this.StripMenuTreeLockCreateSchedule.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCreateTPNew,
            this.menuCreateTPAdd,
            this.toolStripSeparator16,
            this.menuCreateTPRead,
            this.menuCreateTPCreate,
            this.toolStripSeparator17,
            this.menuCreateTPExport,
            this.menuCreateTPExecute});
            this.StripMenuTreeLockCreateSchedule.Name = "StripMenuTreeLockCreateSchedule";
            this.StripMenuTreeLockCreateSchedule.Size = new System.Drawing.Size(157, 19);
            this.StripMenuTreeLockCreateSchedule.Text = "&Creating Schedule Simulation";
            // 
            // menuCreateTPNew
            // 
            this.menuCreateTPNew.Name = "menuCreateTPNew";
            this.menuCreateTPNew.Size = new System.Drawing.Size(248, 22);
            this.menuCreateTPNew.Text = "New Simulation";
            this.menuCreateTPNew.Click += new System.EventHandler(this.CreateNewTPschedule);
            // 
            // menuCreateTPAdd
            // 
            this.menuCreateTPAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCreateTPAddTX,
            this.menuCreateTPAddImport});
            this.menuCreateTPAdd.Name = "menuCreateTPAdd";
            this.menuCreateTPAdd.Size = new System.Drawing.Size(248, 22);
            this.menuCreateTPAdd.Text = "Add";
            // 
            // menuCreateTPAddTX
            // 
            this.menuCreateTPAddTX.Name = "menuCreateTPAddTX";
            this.menuCreateTPAddTX.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control)));
            this.menuCreateTPAddTX.Size = new System.Drawing.Size(218, 22);
            this.menuCreateTPAddTX.Text = "Transaction";
            this.menuCreateTPAddTX.Click += new System.EventHandler(this.OnAddTransactionClick);
            // 
            // menuCreateTPAddImport
            // 
            this.menuCreateTPAddImport.Name = "menuCreateTPAddImport";
            this.menuCreateTPAddImport.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control)));
            this.menuCreateTPAddImport.Size = new System.Drawing.Size(218, 22);
            this.menuCreateTPAddImport.Text = "Import Transactions...";
            this.menuCreateTPAddImport.Click += new System.EventHandler(this.OnImportTransactionsClick);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(245, 6);
            // 
            // menuCreateTPRead
            // 
            this.menuCreateTPRead.Name = "menuCreateTPRead";
            this.menuCreateTPRead.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control)));
            this.menuCreateTPRead.Size = new System.Drawing.Size(248, 22);
            this.menuCreateTPRead.Text = "Read Transactions";
            this.menuCreateTPRead.Click += new System.EventHandler(this.OnReadTransactionsTreeLockProtocol);
            // 
            // menuCreateTPCreate
            // 
            this.menuCreateTPCreate.Name = "menuCreateTPCreate";
            this.menuCreateTPCreate.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
            this.menuCreateTPCreate.Size = new System.Drawing.Size(248, 22);
            this.menuCreateTPCreate.Text = "Create Serializable Schedule";
            this.menuCreateTPCreate.Click += new System.EventHandler(this.OnCreateTPscheduleClick);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(245, 6);
            // 
            // menuCreateTPExport
            // 
            this.menuCreateTPExport.Name = "menuCreateTPExport";
            this.menuCreateTPExport.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control)));
            this.menuCreateTPExport.Size = new System.Drawing.Size(248, 22);
            this.menuCreateTPExport.Text = "Export Schedule...";
            this.menuCreateTPExport.Click += new System.EventHandler(this.OnExportDPScheduleClick);
            // 
            // menuCreateTPExecute
            // 
            this.menuCreateTPExecute.Name = "menuCreateTPExecute";
            this.menuCreateTPExecute.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
            this.menuCreateTPExecute.Size = new System.Drawing.Size(248, 22);
            this.menuCreateTPExecute.Text = "Execute Schedule";
            this.menuCreateTPExecute.Click += new System.EventHandler(this.ExecuteSchedule);
            // 
            // StripMenuHelp
            // 
            this.StripMenuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.usersManualEnglishToolStripMenuItem,
            this.fullDocumentationCzechToolStripMenuItem,
            this.toolStripMenuItem1,
            this.toolStripSeparator8,
            this.aboutToolStripMenuItem});
            this.StripMenuHelp.Name = "StripMenuHelp";
            this.StripMenuHelp.Size = new System.Drawing.Size(40, 19);
            this.StripMenuHelp.Text = "&Help";
            // 
            // usersManualEnglishToolStripMenuItem
            // 
            this.usersManualEnglishToolStripMenuItem.Name = "usersManualEnglishToolStripMenuItem";
            this.usersManualEnglishToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.usersManualEnglishToolStripMenuItem.Text = "User\'s Manual";
            this.usersManualEnglishToolStripMenuItem.Click += new System.EventHandler(this.OnHelpClick);
            // 
            // fullDocumentationCzechToolStripMenuItem
            // 
            this.fullDocumentationCzechToolStripMenuItem.Name = "fullDocumentationCzechToolStripMenuItem";
            this.fullDocumentationCzechToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.fullDocumentationCzechToolStripMenuItem.Text = "Full Documentation (Czech)";
            this.fullDocumentationCzechToolStripMenuItem.Click += new System.EventHandler(this.OnFullDocumentationClick);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(205, 22);
            this.toolStripMenuItem1.Text = "Project Homepage";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.OnProjectHomepageClick);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(202, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // StripMenuShortkeys
            // 
            this.StripMenuShortkeys.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.StripMenuShortkeys.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuShortKeyBack,
            this.menuShortkeySimulateStepByStep,
            this.menuShortkeyExecute});
            this.StripMenuShortkeys.Name = "StripMenuShortkeys";
            this.StripMenuShortkeys.Size = new System.Drawing.Size(12, 19);
            this.StripMenuShortkeys.Text = "Shortkeys";
            this.StripMenuShortkeys.Visible = false;
            // 
            // menuShortKeyBack
            // 
            this.menuShortKeyBack.Name = "menuShortKeyBack";
            this.menuShortKeyBack.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control)));
            this.menuShortKeyBack.Size = new System.Drawing.Size(217, 22);
            this.menuShortKeyBack.Text = "Back";
            this.menuShortKeyBack.Click += new System.EventHandler(this.OnToolButtonBackClick);
            // 
            // menuShortkeySimulateStepByStep
            // 
            this.menuShortkeySimulateStepByStep.Name = "menuShortkeySimulateStepByStep";
            this.menuShortkeySimulateStepByStep.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.menuShortkeySimulateStepByStep.Size = new System.Drawing.Size(217, 22);
            this.menuShortkeySimulateStepByStep.Text = "Simulate Step By Step";
            this.menuShortkeySimulateStepByStep.Click += new System.EventHandler(this.OnButtonSimulateStepByStepClick);
            // 
            // menuShortkeyExecute
            // 
            this.menuShortkeyExecute.Name = "menuShortkeyExecute";
            this.menuShortkeyExecute.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
            this.menuShortkeyExecute.Size = new System.Drawing.Size(217, 22);
            this.menuShortkeyExecute.Text = "Execute";
            this.menuShortkeyExecute.Click += new System.EventHandler(this.OnMenuShortkeyExecuteClick);
            // 
            // StripMenuShortkeysTree
            // 
            this.StripMenuShortkeysTree.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.StripMenuShortkeysTree.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuShortkeySimulateStreeStep,
            this.menuShortkeyExecuteTree});
            this.StripMenuShortkeysTree.Name = "StripMenuShortkeysTree";
            this.StripMenuShortkeysTree.Size = new System.Drawing.Size(12, 19);
            this.StripMenuShortkeysTree.Text = "Shortkeys Tree";
            this.StripMenuShortkeysTree.Visible = false;
            // 
            // menuShortkeySimulateStreeStep
            // 
            this.menuShortkeySimulateStreeStep.Name = "menuShortkeySimulateStreeStep";
            this.menuShortkeySimulateStreeStep.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.menuShortkeySimulateStreeStep.Size = new System.Drawing.Size(199, 22);
            this.menuShortkeySimulateStreeStep.Text = "Tree Step by Step";
            this.menuShortkeySimulateStreeStep.Click += new System.EventHandler(this.OnButtonSimulateStepByStepLockTreeProtocolClick);
            // 
            // menuShortkeyExecuteTree
            // 
            this.menuShortkeyExecuteTree.Name = "menuShortkeyExecuteTree";
            this.menuShortkeyExecuteTree.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
            this.menuShortkeyExecuteTree.Size = new System.Drawing.Size(199, 22);
            this.menuShortkeyExecuteTree.Text = "Tree Execute";
            this.menuShortkeyExecuteTree.Click += new System.EventHandler(this.OnButtonExecuteTreeLockProtocolClick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 441);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1146, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(38, 17);
            this.statusLabel.Text = "Ready";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolButtonTestSerConflict,
            this.toolButtonTest2PL,
            this.toolButtonTestTP,
            this.toolStripSeparator1,
            this.toolStripSeparator18,
            this.toolStripLabel2,
            this.toolButtonCreate2PL,
            this.toolButtonCreateWaitDie,
            this.toolButtonCreateTP,
            this.toolStripSeparator19,
            this.toolStripSeparator21,
            this.toolButtonBack,
            this.toolLabelEmpty,
            this.toolLabel,
            this.toolLabelActualModeName});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 29);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(5);
            this.toolStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStrip1.Size = new System.Drawing.Size(1146, 33);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(111, 20);
            this.toolStripLabel1.Text = "Serializability Test";
            // 
            // toolButtonTestSerConflict
            // 
            this.toolButtonTestSerConflict.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonTestSerConflict.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonTestSerConflict.Image")));
            this.toolButtonTestSerConflict.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonTestSerConflict.Name = "toolButtonTestSerConflict";
            this.toolButtonTestSerConflict.Size = new System.Drawing.Size(23, 20);
            this.toolButtonTestSerConflict.Text = "Serializability Test - Conflict Protocol";
            this.toolButtonTestSerConflict.Click += new System.EventHandler(this.OntoolButtonTestSerConflict);
            // 
            // toolButtonTest2PL
            // 
            this.toolButtonTest2PL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonTest2PL.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonTest2PL.Image")));
            this.toolButtonTest2PL.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonTest2PL.Name = "toolButtonTest2PL";
            this.toolButtonTest2PL.Size = new System.Drawing.Size(23, 20);
            this.toolButtonTest2PL.Text = "Serializability Test - 2 Phase Lock Protocol";
            this.toolButtonTest2PL.Click += new System.EventHandler(this.OntoolButtonTest2PL);
            // 
            // toolButtonTestTP
            // 
            this.toolButtonTestTP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonTestTP.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonTestTP.Image")));
            this.toolButtonTestTP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonTestTP.Name = "toolButtonTestTP";
            this.toolButtonTestTP.Size = new System.Drawing.Size(23, 20);
            this.toolButtonTestTP.Text = "Serializability Test - Tree Lock Protocol";
            this.toolButtonTestTP.Click += new System.EventHandler(this.OntoolButtonTestTP);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(172, 20);
            this.toolStripLabel2.Text = "Creating Schedule Simulation";
            // 
            // toolButtonCreate2PL
            // 
            this.toolButtonCreate2PL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonCreate2PL.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonCreate2PL.Image")));
            this.toolButtonCreate2PL.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonCreate2PL.Name = "toolButtonCreate2PL";
            this.toolButtonCreate2PL.Size = new System.Drawing.Size(23, 20);
            this.toolButtonCreate2PL.Text = "Creating Schedule Simulation - 2 Phase Lock Protocol (no deadlock prevention)";
            this.toolButtonCreate2PL.Click += new System.EventHandler(this.OntoolButtonCreate2PL);
            // 
            // toolButtonCreateWaitDie
            // 
            this.toolButtonCreateWaitDie.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonCreateWaitDie.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonCreateWaitDie.Image")));
            this.toolButtonCreateWaitDie.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonCreateWaitDie.Name = "toolButtonCreateWaitDie";
            this.toolButtonCreateWaitDie.Size = new System.Drawing.Size(23, 20);
            this.toolButtonCreateWaitDie.Text = "Creating Schedule Simulation - Wait-Die Deadlock Prevention Protocol";
            this.toolButtonCreateWaitDie.Click += new System.EventHandler(this.OntoolButtonCreateWaitDie);
            // 
            // toolButtonCreateTP
            // 
            this.toolButtonCreateTP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonCreateTP.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonCreateTP.Image")));
            this.toolButtonCreateTP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonCreateTP.Name = "toolButtonCreateTP";
            this.toolButtonCreateTP.Size = new System.Drawing.Size(23, 20);
            this.toolButtonCreateTP.Text = "Creating Schedule Simulation - Tree Lock Protocol";
            this.toolButtonCreateTP.Click += new System.EventHandler(this.OntoolButtonCreateTP);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(6, 23);
            // 
            // toolButtonBack
            // 
            this.toolButtonBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonBack.Enabled = false;
            this.toolButtonBack.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonBack.Image")));
            this.toolButtonBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonBack.Name = "toolButtonBack";
            this.toolButtonBack.Size = new System.Drawing.Size(23, 20);
            this.toolButtonBack.Text = "Back (Ctrl+Z)";
            this.toolButtonBack.Click += new System.EventHandler(this.OnToolButtonBackClick);
            // 
            // toolLabelEmpty
            // 
            this.toolLabelEmpty.AutoSize = false;
            this.toolLabelEmpty.ForeColor = System.Drawing.SystemColors.Control;
            this.toolLabelEmpty.Name = "toolLabelEmpty";
            this.toolLabelEmpty.Size = new System.Drawing.Size(270, 20);
            // 
            // toolLabel
            // 
            this.toolLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolLabel.Name = "toolLabel";
            this.toolLabel.Size = new System.Drawing.Size(80, 20);
            this.toolLabel.Text = "Actual Mode:";
            // 
            // toolLabelActualModeName
            // 
            this.toolLabelActualModeName.Name = "toolLabelActualModeName";
            this.toolLabelActualModeName.Size = new System.Drawing.Size(35, 20);
            this.toolLabelActualModeName.Text = "NONE";
            this.toolLabelActualModeName.ToolTipText = "Actual Mode chosen by user";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.panel1.Location = new System.Drawing.Point(0, 62);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1146, 379);
            this.panel1.TabIndex = 4;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AutoScroll = true;
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splitContainer1.Panel1.Controls.Add(this.lithiumControl);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.Silver;
            this.splitContainer1.Panel2.Controls.Add(this.paintTab);
            this.splitContainer1.Panel2.ForeColor = System.Drawing.Color.Silver;
            this.splitContainer1.Size = new System.Drawing.Size(1142, 375);
            this.splitContainer1.SplitterDistance = 656;
            this.splitContainer1.TabIndex = 0;
            // 
            // lithiumControl
            // 
            this.lithiumControl.AutoScroll = true;
            this.lithiumControl.BranchHeight = 70;
            this.lithiumControl.ConnectionType = Netron.Lithium.ConnectionType.Default;
            this.lithiumControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lithiumControl.LayoutDirection = Netron.Lithium.TreeDirection.Horizontal;
            this.lithiumControl.LayoutEnabled = true;
            this.lithiumControl.Location = new System.Drawing.Point(0, 0);
            this.lithiumControl.Name = "lithiumControl";
            this.lithiumControl.Size = new System.Drawing.Size(656, 375);
            this.lithiumControl.TabIndex = 0;
            this.lithiumControl.Text = "lithiumControl1";
            this.lithiumControl.Visible = false;
            this.lithiumControl.WordSpacing = 20;
            // 
            // paintTab
            // 
            this.paintTab.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.paintTab.Controls.Add(this.serialGraphPage);
            this.paintTab.Controls.Add(this.wellFormedControlPage);
            this.paintTab.Controls.Add(this.twoPhasedControlPage);
            this.paintTab.Controls.Add(this.lockPage);
            this.paintTab.Controls.Add(this.propertyPage);
            this.paintTab.Controls.Add(this.treeLockProtocolPage);
            this.paintTab.Controls.Add(this.waitForGraphPage);
            this.paintTab.Controls.Add(this.messPage);
            this.paintTab.Controls.Add(this.treeDiagramPage);
            this.paintTab.Controls.Add(this.processPage);
            this.paintTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paintTab.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.paintTab.Location = new System.Drawing.Point(0, 0);
            this.paintTab.Name = "paintTab";
            this.paintTab.SelectedIndex = 0;
            this.paintTab.Size = new System.Drawing.Size(482, 375);
            this.paintTab.TabIndex = 0;
            // 
            // serialGraphPage
            // 
            this.serialGraphPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.serialGraphPage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.serialGraphPage.Controls.Add(this.splitContainer2);
            this.serialGraphPage.Location = new System.Drawing.Point(4, 25);
            this.serialGraphPage.Name = "serialGraphPage";
            this.serialGraphPage.Padding = new System.Windows.Forms.Padding(3);
            this.serialGraphPage.Size = new System.Drawing.Size(474, 346);
            this.serialGraphPage.TabIndex = 0;
            this.serialGraphPage.Text = "Protocol Without Locks";
            this.serialGraphPage.UseVisualStyleBackColor = true;
            this.serialGraphPage.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintFromMemory);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(3, 3);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.serialGraphGroupBox);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintFromMemory);
            this.splitContainer2.Size = new System.Drawing.Size(464, 336);
            this.splitContainer2.SplitterDistance = 107;
            this.splitContainer2.TabIndex = 0;
            // 
            // serialGraphGroupBox
            // 
            this.serialGraphGroupBox.Controls.Add(this.serialGraphLabel);
            this.serialGraphGroupBox.Controls.Add(this.serialGraphCheckBox2);
            this.serialGraphGroupBox.Controls.Add(this.serialGraphCheckBox1);
            this.serialGraphGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serialGraphGroupBox.ForeColor = System.Drawing.Color.Black;
            this.serialGraphGroupBox.Location = new System.Drawing.Point(0, 0);
            this.serialGraphGroupBox.Name = "serialGraphGroupBox";
            this.serialGraphGroupBox.Size = new System.Drawing.Size(464, 107);
            this.serialGraphGroupBox.TabIndex = 0;
            this.serialGraphGroupBox.TabStop = false;
            this.serialGraphGroupBox.Text = "Serializability Criteries";
            this.serialGraphGroupBox.Visible = false;
            // 
            // serialGraphLabel
            // 
            this.serialGraphLabel.AutoSize = true;
            this.serialGraphLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.serialGraphLabel.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.serialGraphLabel.ForeColor = System.Drawing.Color.Black;
            this.serialGraphLabel.Location = new System.Drawing.Point(30, 145);
            this.serialGraphLabel.Name = "serialGraphLabel";
            this.serialGraphLabel.Size = new System.Drawing.Size(210, 20);
            this.serialGraphLabel.TabIndex = 2;
            this.serialGraphLabel.Text = "Schedule is serializable";
            // 
            // serialGraphCheckBox2
            // 
            this.serialGraphCheckBox2.AutoSize = true;
            this.serialGraphCheckBox2.Checked = true;
            this.serialGraphCheckBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.serialGraphCheckBox2.Enabled = false;
            this.serialGraphCheckBox2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.serialGraphCheckBox2.ForeColor = System.Drawing.Color.Black;
            this.serialGraphCheckBox2.Location = new System.Drawing.Point(30, 90);
            this.serialGraphCheckBox2.Name = "serialGraphCheckBox2";
            this.serialGraphCheckBox2.Size = new System.Drawing.Size(224, 17);
            this.serialGraphCheckBox2.TabIndex = 1;
            this.serialGraphCheckBox2.Text = "No cycle in serialization graph";
            this.serialGraphCheckBox2.UseVisualStyleBackColor = true;
            // 
            // serialGraphCheckBox1
            // 
            this.serialGraphCheckBox1.AutoSize = true;
            this.serialGraphCheckBox1.Checked = true;
            this.serialGraphCheckBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.serialGraphCheckBox1.Enabled = false;
            this.serialGraphCheckBox1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.serialGraphCheckBox1.ForeColor = System.Drawing.Color.Black;
            this.serialGraphCheckBox1.Location = new System.Drawing.Point(30, 40);
            this.serialGraphCheckBox1.Name = "serialGraphCheckBox1";
            this.serialGraphCheckBox1.Size = new System.Drawing.Size(383, 17);
            this.serialGraphCheckBox1.TabIndex = 0;
            this.serialGraphCheckBox1.Text = "Operation READ() precedes WRITE() in all transactions";
            this.serialGraphCheckBox1.UseVisualStyleBackColor = true;
            // 
            // wellFormedControlPage
            // 
            this.wellFormedControlPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.wellFormedControlPage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.wellFormedControlPage.Controls.Add(this.wellFormedGroupBox);
            this.wellFormedControlPage.Location = new System.Drawing.Point(4, 25);
            this.wellFormedControlPage.Name = "wellFormedControlPage";
            this.wellFormedControlPage.Padding = new System.Windows.Forms.Padding(3);
            this.wellFormedControlPage.Size = new System.Drawing.Size(474, 346);
            this.wellFormedControlPage.TabIndex = 2;
            this.wellFormedControlPage.Text = "Well-formed Control";
            this.wellFormedControlPage.UseVisualStyleBackColor = true;
            // 
            // wellFormedGroupBox
            // 
            this.wellFormedGroupBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.wellFormedGroupBox.Controls.Add(this.wellFormedcheckBox0);
            this.wellFormedGroupBox.Controls.Add(this.wellFormedLabel);
            this.wellFormedGroupBox.Controls.Add(this.wellFormedcheckBox4);
            this.wellFormedGroupBox.Controls.Add(this.wellFormedcheckBox3);
            this.wellFormedGroupBox.Controls.Add(this.wellFormedcheckBox2);
            this.wellFormedGroupBox.Controls.Add(this.wellFormedcheckBox1);
            this.wellFormedGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wellFormedGroupBox.ForeColor = System.Drawing.Color.Black;
            this.wellFormedGroupBox.Location = new System.Drawing.Point(3, 3);
            this.wellFormedGroupBox.Name = "wellFormedGroupBox";
            this.wellFormedGroupBox.Size = new System.Drawing.Size(464, 336);
            this.wellFormedGroupBox.TabIndex = 0;
            this.wellFormedGroupBox.TabStop = false;
            this.wellFormedGroupBox.Text = "Well-formed Criteries";
            this.wellFormedGroupBox.Visible = false;
            // 
            // wellFormedcheckBox0
            // 
            this.wellFormedcheckBox0.AutoSize = true;
            this.wellFormedcheckBox0.Checked = true;
            this.wellFormedcheckBox0.CheckState = System.Windows.Forms.CheckState.Checked;
            this.wellFormedcheckBox0.Enabled = false;
            this.wellFormedcheckBox0.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.wellFormedcheckBox0.Location = new System.Drawing.Point(30, 40);
            this.wellFormedcheckBox0.Name = "wellFormedcheckBox0";
            this.wellFormedcheckBox0.Size = new System.Drawing.Size(136, 17);
            this.wellFormedcheckBox0.TabIndex = 6;
            this.wellFormedcheckBox0.Text = "Schedule is legal";
            this.wellFormedcheckBox0.UseVisualStyleBackColor = true;
            // 
            // wellFormedLabel
            // 
            this.wellFormedLabel.AutoSize = true;
            this.wellFormedLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.wellFormedLabel.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.wellFormedLabel.Location = new System.Drawing.Point(30, 302);
            this.wellFormedLabel.Name = "wellFormedLabel";
            this.wellFormedLabel.Size = new System.Drawing.Size(219, 20);
            this.wellFormedLabel.TabIndex = 5;
            this.wellFormedLabel.Text = "Schedule is well-formed";
            // 
            // wellFormedcheckBox4
            // 
            this.wellFormedcheckBox4.AutoSize = true;
            this.wellFormedcheckBox4.Checked = true;
            this.wellFormedcheckBox4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.wellFormedcheckBox4.Enabled = false;
            this.wellFormedcheckBox4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.wellFormedcheckBox4.ForeColor = System.Drawing.Color.Black;
            this.wellFormedcheckBox4.Location = new System.Drawing.Point(30, 240);
            this.wellFormedcheckBox4.Name = "wellFormedcheckBox4";
            this.wellFormedcheckBox4.Size = new System.Drawing.Size(458, 17);
            this.wellFormedcheckBox4.TabIndex = 3;
            this.wellFormedcheckBox4.Text = "At the end of a transation, attributes locked by itself are unlocked";
            this.wellFormedcheckBox4.UseVisualStyleBackColor = true;
            // 
            // wellFormedcheckBox3
            // 
            this.wellFormedcheckBox3.AutoSize = true;
            this.wellFormedcheckBox3.Checked = true;
            this.wellFormedcheckBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.wellFormedcheckBox3.Enabled = false;
            this.wellFormedcheckBox3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.wellFormedcheckBox3.ForeColor = System.Drawing.Color.Black;
            this.wellFormedcheckBox3.Location = new System.Drawing.Point(30, 190);
            this.wellFormedcheckBox3.Name = "wellFormedcheckBox3";
            this.wellFormedcheckBox3.Size = new System.Drawing.Size(492, 17);
            this.wellFormedcheckBox3.TabIndex = 2;
            this.wellFormedcheckBox3.Text = "Transaction DOES NOT unlock an attribute, if it was NOT locked by itself";
            this.wellFormedcheckBox3.UseVisualStyleBackColor = true;
            // 
            // wellFormedcheckBox2
            // 
            this.wellFormedcheckBox2.AutoSize = true;
            this.wellFormedcheckBox2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.wellFormedcheckBox2.Checked = true;
            this.wellFormedcheckBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.wellFormedcheckBox2.Enabled = false;
            this.wellFormedcheckBox2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.wellFormedcheckBox2.ForeColor = System.Drawing.Color.Black;
            this.wellFormedcheckBox2.Location = new System.Drawing.Point(30, 140);
            this.wellFormedcheckBox2.Name = "wellFormedcheckBox2";
            this.wellFormedcheckBox2.Size = new System.Drawing.Size(447, 17);
            this.wellFormedcheckBox2.TabIndex = 1;
            this.wellFormedcheckBox2.Text = "Transaction DOES NOT lock an attribute, if already done by itself";
            this.wellFormedcheckBox2.UseVisualStyleBackColor = false;
            // 
            // wellFormedcheckBox1
            // 
            this.wellFormedcheckBox1.AutoSize = true;
            this.wellFormedcheckBox1.Checked = true;
            this.wellFormedcheckBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.wellFormedcheckBox1.Enabled = false;
            this.wellFormedcheckBox1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.wellFormedcheckBox1.ForeColor = System.Drawing.Color.Black;
            this.wellFormedcheckBox1.Location = new System.Drawing.Point(30, 90);
            this.wellFormedcheckBox1.Name = "wellFormedcheckBox1";
            this.wellFormedcheckBox1.Size = new System.Drawing.Size(351, 17);
            this.wellFormedcheckBox1.TabIndex = 0;
            this.wellFormedcheckBox1.Text = "Transaction locks an attribute, if it wants to use it";
            this.wellFormedcheckBox1.UseVisualStyleBackColor = true;
            // 
            // twoPhasedControlPage
            // 
            this.twoPhasedControlPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.twoPhasedControlPage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.twoPhasedControlPage.Controls.Add(this.twoPhasedControlGroupBox);
            this.twoPhasedControlPage.Location = new System.Drawing.Point(4, 25);
            this.twoPhasedControlPage.Name = "twoPhasedControlPage";
            this.twoPhasedControlPage.Padding = new System.Windows.Forms.Padding(3);
            this.twoPhasedControlPage.Size = new System.Drawing.Size(474, 346);
            this.twoPhasedControlPage.TabIndex = 3;
            this.twoPhasedControlPage.Text = "Two-phased Control";
            this.twoPhasedControlPage.UseVisualStyleBackColor = true;
            // 
            // twoPhasedControlGroupBox
            // 
            this.twoPhasedControlGroupBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.twoPhasedControlGroupBox.Controls.Add(this.twoPhasedLabel);
            this.twoPhasedControlGroupBox.Controls.Add(this.twoPhasedcheckBox1);
            this.twoPhasedControlGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.twoPhasedControlGroupBox.ForeColor = System.Drawing.Color.Black;
            this.twoPhasedControlGroupBox.Location = new System.Drawing.Point(3, 3);
            this.twoPhasedControlGroupBox.Name = "twoPhasedControlGroupBox";
            this.twoPhasedControlGroupBox.Size = new System.Drawing.Size(464, 336);
            this.twoPhasedControlGroupBox.TabIndex = 0;
            this.twoPhasedControlGroupBox.TabStop = false;
            this.twoPhasedControlGroupBox.Text = "Two-phased Criteries";
            this.twoPhasedControlGroupBox.Visible = false;
            // 
            // twoPhasedLabel
            // 
            this.twoPhasedLabel.AutoSize = true;
            this.twoPhasedLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.twoPhasedLabel.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.twoPhasedLabel.Location = new System.Drawing.Point(30, 130);
            this.twoPhasedLabel.Name = "twoPhasedLabel";
            this.twoPhasedLabel.Size = new System.Drawing.Size(218, 20);
            this.twoPhasedLabel.TabIndex = 2;
            this.twoPhasedLabel.Text = "Schedule is two-phased";
            // 
            // twoPhasedcheckBox1
            // 
            this.twoPhasedcheckBox1.AutoSize = true;
            this.twoPhasedcheckBox1.Checked = true;
            this.twoPhasedcheckBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.twoPhasedcheckBox1.Enabled = false;
            this.twoPhasedcheckBox1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.twoPhasedcheckBox1.Location = new System.Drawing.Point(30, 40);
            this.twoPhasedcheckBox1.Name = "twoPhasedcheckBox1";
            this.twoPhasedcheckBox1.Size = new System.Drawing.Size(204, 17);
            this.twoPhasedcheckBox1.TabIndex = 0;
            this.twoPhasedcheckBox1.Text = "None of lock follows unlock";
            this.twoPhasedcheckBox1.UseVisualStyleBackColor = true;
            // 
            // lockPage
            // 
            this.lockPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lockPage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lockPage.Controls.Add(this.splitContainer3);
            this.lockPage.ForeColor = System.Drawing.Color.Black;
            this.lockPage.Location = new System.Drawing.Point(4, 25);
            this.lockPage.Name = "lockPage";
            this.lockPage.Padding = new System.Windows.Forms.Padding(3);
            this.lockPage.Size = new System.Drawing.Size(474, 346);
            this.lockPage.TabIndex = 4;
            this.lockPage.Text = "Lock Protocol";
            this.lockPage.UseVisualStyleBackColor = true;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(3, 3);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.lockPageGroupBox);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.LockProtocolPaintFromMemory);
            this.splitContainer3.Size = new System.Drawing.Size(464, 336);
            this.splitContainer3.SplitterDistance = 111;
            this.splitContainer3.TabIndex = 0;
            // 
            // lockPageGroupBox
            // 
            this.lockPageGroupBox.Controls.Add(this.lockPageLabel);
            this.lockPageGroupBox.Controls.Add(this.lockPageCheckBox2);
            this.lockPageGroupBox.Controls.Add(this.lockPageCheckBox1);
            this.lockPageGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lockPageGroupBox.Location = new System.Drawing.Point(0, 0);
            this.lockPageGroupBox.Name = "lockPageGroupBox";
            this.lockPageGroupBox.Size = new System.Drawing.Size(464, 111);
            this.lockPageGroupBox.TabIndex = 0;
            this.lockPageGroupBox.TabStop = false;
            this.lockPageGroupBox.Text = "Lock Protocol Criteries";
            this.lockPageGroupBox.Visible = false;
            // 
            // lockPageLabel
            // 
            this.lockPageLabel.AutoSize = true;
            this.lockPageLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lockPageLabel.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lockPageLabel.Location = new System.Drawing.Point(30, 145);
            this.lockPageLabel.Name = "lockPageLabel";
            this.lockPageLabel.Size = new System.Drawing.Size(210, 20);
            this.lockPageLabel.TabIndex = 2;
            this.lockPageLabel.Text = "Schedule is serializable";
            this.lockPageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lockPageCheckBox2
            // 
            this.lockPageCheckBox2.AutoSize = true;
            this.lockPageCheckBox2.Checked = true;
            this.lockPageCheckBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.lockPageCheckBox2.Enabled = false;
            this.lockPageCheckBox2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lockPageCheckBox2.Location = new System.Drawing.Point(30, 90);
            this.lockPageCheckBox2.Name = "lockPageCheckBox2";
            this.lockPageCheckBox2.Size = new System.Drawing.Size(165, 17);
            this.lockPageCheckBox2.TabIndex = 1;
            this.lockPageCheckBox2.Text = "Schedule two-phased";
            this.lockPageCheckBox2.UseVisualStyleBackColor = true;
            // 
            // lockPageCheckBox1
            // 
            this.lockPageCheckBox1.AutoSize = true;
            this.lockPageCheckBox1.Checked = true;
            this.lockPageCheckBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.lockPageCheckBox1.Enabled = false;
            this.lockPageCheckBox1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lockPageCheckBox1.Location = new System.Drawing.Point(30, 40);
            this.lockPageCheckBox1.Name = "lockPageCheckBox1";
            this.lockPageCheckBox1.Size = new System.Drawing.Size(168, 17);
            this.lockPageCheckBox1.TabIndex = 0;
            this.lockPageCheckBox1.Text = "Schedule well-formed";
            this.lockPageCheckBox1.UseVisualStyleBackColor = true;
            // 
            // propertyPage
            // 
            this.propertyPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.propertyPage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.propertyPage.Controls.Add(this.propertyGrid);
            this.propertyPage.ForeColor = System.Drawing.Color.Black;
            this.propertyPage.Location = new System.Drawing.Point(4, 25);
            this.propertyPage.Name = "propertyPage";
            this.propertyPage.Padding = new System.Windows.Forms.Padding(3);
            this.propertyPage.Size = new System.Drawing.Size(474, 346);
            this.propertyPage.TabIndex = 5;
            this.propertyPage.Text = "Diagram Properties";
            this.propertyPage.UseVisualStyleBackColor = true;
            // 
            // propertyGrid
            // 
            this.propertyGrid.BackColor = System.Drawing.Color.WhiteSmoke;
            this.propertyGrid.CommandsForeColor = System.Drawing.SystemColors.ControlText;
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.Location = new System.Drawing.Point(3, 3);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new System.Drawing.Size(464, 336);
            this.propertyGrid.TabIndex = 0;
            this.propertyGrid.Visible = false;
            // 
            // treeLockProtocolPage
            // 
            this.treeLockProtocolPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.treeLockProtocolPage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.treeLockProtocolPage.Controls.Add(this.treeLockGroupBox);
            this.treeLockProtocolPage.Location = new System.Drawing.Point(4, 25);
            this.treeLockProtocolPage.Name = "treeLockProtocolPage";
            this.treeLockProtocolPage.Padding = new System.Windows.Forms.Padding(3);
            this.treeLockProtocolPage.Size = new System.Drawing.Size(474, 346);
            this.treeLockProtocolPage.TabIndex = 7;
            this.treeLockProtocolPage.Text = "Tree Lock Protocol";
            // 
            // treeLockGroupBox
            // 
            this.treeLockGroupBox.Controls.Add(this.treeLockLabel1);
            this.treeLockGroupBox.Controls.Add(this.treeLockCheckBox7);
            this.treeLockGroupBox.Controls.Add(this.treeLockCheckBox6);
            this.treeLockGroupBox.Controls.Add(this.treeLockCheckBox5);
            this.treeLockGroupBox.Controls.Add(this.treeLockCheckBox4);
            this.treeLockGroupBox.Controls.Add(this.treeLockCheckBox3);
            this.treeLockGroupBox.Controls.Add(this.treeLockCheckBox2);
            this.treeLockGroupBox.Controls.Add(this.treeLockCheckBox1);
            this.treeLockGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeLockGroupBox.ForeColor = System.Drawing.Color.Black;
            this.treeLockGroupBox.Location = new System.Drawing.Point(3, 3);
            this.treeLockGroupBox.Name = "treeLockGroupBox";
            this.treeLockGroupBox.Size = new System.Drawing.Size(464, 336);
            this.treeLockGroupBox.TabIndex = 0;
            this.treeLockGroupBox.TabStop = false;
            this.treeLockGroupBox.Text = "Tree Lock Protocol Criteries";
            // 
            // treeLockLabel1
            // 
            this.treeLockLabel1.AutoSize = true;
            this.treeLockLabel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeLockLabel1.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.treeLockLabel1.Location = new System.Drawing.Point(27, 279);
            this.treeLockLabel1.Name = "treeLockLabel1";
            this.treeLockLabel1.Size = new System.Drawing.Size(62, 20);
            this.treeLockLabel1.TabIndex = 7;
            this.treeLockLabel1.Text = "label1";
            // 
            // treeLockCheckBox7
            // 
            this.treeLockCheckBox7.AutoSize = true;
            this.treeLockCheckBox7.Checked = true;
            this.treeLockCheckBox7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.treeLockCheckBox7.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.treeLockCheckBox7.Location = new System.Drawing.Point(30, 220);
            this.treeLockCheckBox7.Name = "treeLockCheckBox7";
            this.treeLockCheckBox7.Size = new System.Drawing.Size(468, 17);
            this.treeLockCheckBox7.TabIndex = 6;
            this.treeLockCheckBox7.Text = "Variable locked and unlocked by Tx T CAN\'T be LOCKED again with T";
            this.treeLockCheckBox7.UseVisualStyleBackColor = true;
            // 
            // treeLockCheckBox6
            // 
            this.treeLockCheckBox6.AutoSize = true;
            this.treeLockCheckBox6.Checked = true;
            this.treeLockCheckBox6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.treeLockCheckBox6.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.treeLockCheckBox6.Location = new System.Drawing.Point(30, 190);
            this.treeLockCheckBox6.Name = "treeLockCheckBox6";
            this.treeLockCheckBox6.Size = new System.Drawing.Size(667, 17);
            this.treeLockCheckBox6.TabIndex = 5;
            this.treeLockCheckBox6.Text = "Variable can be LOCKED by a Tx only if its PREDECER was LOCKed in that Tx before-" +
                "except first var";
            this.treeLockCheckBox6.UseVisualStyleBackColor = true;
            // 
            // treeLockCheckBox5
            // 
            this.treeLockCheckBox5.AutoSize = true;
            this.treeLockCheckBox5.Checked = true;
            this.treeLockCheckBox5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.treeLockCheckBox5.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.treeLockCheckBox5.Location = new System.Drawing.Point(30, 160);
            this.treeLockCheckBox5.Name = "treeLockCheckBox5";
            this.treeLockCheckBox5.Size = new System.Drawing.Size(354, 17);
            this.treeLockCheckBox5.TabIndex = 4;
            this.treeLockCheckBox5.Text = "At the end, attributes LOCKed by Tx are UNLOCKED";
            this.treeLockCheckBox5.UseVisualStyleBackColor = true;
            // 
            // treeLockCheckBox4
            // 
            this.treeLockCheckBox4.AutoSize = true;
            this.treeLockCheckBox4.Checked = true;
            this.treeLockCheckBox4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.treeLockCheckBox4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.treeLockCheckBox4.Location = new System.Drawing.Point(30, 130);
            this.treeLockCheckBox4.Name = "treeLockCheckBox4";
            this.treeLockCheckBox4.Size = new System.Drawing.Size(419, 17);
            this.treeLockCheckBox4.TabIndex = 3;
            this.treeLockCheckBox4.Text = "Tx DOES NOT UNLOCK attribute if it was NOT LOCKed by itself";
            this.treeLockCheckBox4.UseVisualStyleBackColor = true;
            // 
            // treeLockCheckBox3
            // 
            this.treeLockCheckBox3.AutoSize = true;
            this.treeLockCheckBox3.Checked = true;
            this.treeLockCheckBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.treeLockCheckBox3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.treeLockCheckBox3.Location = new System.Drawing.Point(30, 100);
            this.treeLockCheckBox3.Name = "treeLockCheckBox3";
            this.treeLockCheckBox3.Size = new System.Drawing.Size(382, 17);
            this.treeLockCheckBox3.TabIndex = 2;
            this.treeLockCheckBox3.Text = "Tx DOES NOT LOCK attribute if already DONE by ITSELF";
            this.treeLockCheckBox3.UseVisualStyleBackColor = true;
            // 
            // treeLockCheckBox2
            // 
            this.treeLockCheckBox2.AutoSize = true;
            this.treeLockCheckBox2.Checked = true;
            this.treeLockCheckBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.treeLockCheckBox2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.treeLockCheckBox2.Location = new System.Drawing.Point(30, 70);
            this.treeLockCheckBox2.Name = "treeLockCheckBox2";
            this.treeLockCheckBox2.Size = new System.Drawing.Size(558, 17);
            this.treeLockCheckBox2.TabIndex = 1;
            this.treeLockCheckBox2.Text = "Legality Condition - Tx DOES NOT LOCK attribute if already DONE by someone else";
            this.treeLockCheckBox2.UseVisualStyleBackColor = true;
            // 
            // treeLockCheckBox1
            // 
            this.treeLockCheckBox1.AutoSize = true;
            this.treeLockCheckBox1.Checked = true;
            this.treeLockCheckBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.treeLockCheckBox1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.treeLockCheckBox1.Location = new System.Drawing.Point(30, 40);
            this.treeLockCheckBox1.Name = "treeLockCheckBox1";
            this.treeLockCheckBox1.Size = new System.Drawing.Size(409, 17);
            this.treeLockCheckBox1.TabIndex = 0;
            this.treeLockCheckBox1.Text = "Legality Condition - Tx LOCKs an attribute if wants to use it";
            this.treeLockCheckBox1.UseVisualStyleBackColor = true;
            // 
            // waitForGraphPage
            // 
            this.waitForGraphPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.waitForGraphPage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.waitForGraphPage.Controls.Add(this.panel2);
            this.waitForGraphPage.Location = new System.Drawing.Point(4, 25);
            this.waitForGraphPage.Name = "waitForGraphPage";
            this.waitForGraphPage.Padding = new System.Windows.Forms.Padding(3);
            this.waitForGraphPage.Size = new System.Drawing.Size(474, 346);
            this.waitForGraphPage.TabIndex = 9;
            this.waitForGraphPage.Text = "Wait-for Graph";
            this.waitForGraphPage.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintFromMemoryWaitFor);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.richTextBoxMessage);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(3, 231);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(464, 108);
            this.panel2.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Log Messages";
            // 
            // richTextBoxMessage
            // 
            this.richTextBoxMessage.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.richTextBoxMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxMessage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.richTextBoxMessage.Location = new System.Drawing.Point(0, 30);
            this.richTextBoxMessage.Name = "richTextBoxMessage";
            this.richTextBoxMessage.Size = new System.Drawing.Size(460, 74);
            this.richTextBoxMessage.TabIndex = 0;
            this.richTextBoxMessage.Text = "";
            // 
            // messPage
            // 
            this.messPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.messPage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.messPage.Controls.Add(this.panel3);
            this.messPage.Location = new System.Drawing.Point(4, 25);
            this.messPage.Name = "messPage";
            this.messPage.Padding = new System.Windows.Forms.Padding(3);
            this.messPage.Size = new System.Drawing.Size(474, 346);
            this.messPage.TabIndex = 10;
            this.messPage.Text = "Log Messages";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.richTextBoxConflictMess);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(3, 231);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(464, 108);
            this.panel3.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Log Messages";
            // 
            // richTextBoxConflictMess
            // 
            this.richTextBoxConflictMess.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.richTextBoxConflictMess.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxConflictMess.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.richTextBoxConflictMess.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.richTextBoxConflictMess.Location = new System.Drawing.Point(0, 31);
            this.richTextBoxConflictMess.Name = "richTextBoxConflictMess";
            this.richTextBoxConflictMess.Size = new System.Drawing.Size(460, 73);
            this.richTextBoxConflictMess.TabIndex = 0;
            this.richTextBoxConflictMess.Text = "";
            // 
            // treeDiagramPage
            // 
            this.treeDiagramPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.treeDiagramPage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.treeDiagramPage.ForeColor = System.Drawing.Color.Black;
            this.treeDiagramPage.Location = new System.Drawing.Point(4, 25);
            this.treeDiagramPage.Name = "treeDiagramPage";
            this.treeDiagramPage.Padding = new System.Windows.Forms.Padding(3);
            this.treeDiagramPage.Size = new System.Drawing.Size(474, 346);
            this.treeDiagramPage.TabIndex = 6;
            this.treeDiagramPage.Text = "Tree Diagram";
            this.treeDiagramPage.UseVisualStyleBackColor = true;
            // 
            // processPage
            // 
            this.processPage.AutoScroll = true;
            this.processPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.processPage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.processPage.Location = new System.Drawing.Point(4, 25);
            this.processPage.Name = "processPage";
            this.processPage.Padding = new System.Windows.Forms.Padding(3);
            this.processPage.Size = new System.Drawing.Size(474, 346);
            this.processPage.TabIndex = 1;
            this.processPage.Text = "Execute Schedule";
            this.processPage.UseVisualStyleBackColor = true;
            this.processPage.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintExecuteFromMemory);
            // 
            // lithiumMenu
            // 
            this.lithiumMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuNewDiagram,
            this.toolStripSeparator13,
            this.cmnuAddChild,
            this.cmnuDelete});
            this.lithiumMenu.Name = "lithiumMenu";
            this.lithiumMenu.Size = new System.Drawing.Size(148, 76);
            // 
            // cmnuNewDiagram
            // 
            this.cmnuNewDiagram.Name = "cmnuNewDiagram";
            this.cmnuNewDiagram.Size = new System.Drawing.Size(147, 22);
            this.cmnuNewDiagram.Text = "New Diagram";
            this.cmnuNewDiagram.Click += new System.EventHandler(this.mnuNewDiagram_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(144, 6);
            // 
            // cmnuAddChild
            // 
            this.cmnuAddChild.Name = "cmnuAddChild";
            this.cmnuAddChild.Size = new System.Drawing.Size(147, 22);
            this.cmnuAddChild.Text = "Add Child Node";
            this.cmnuAddChild.Click += new System.EventHandler(this.mnuAddChild_Click);
            // 
            // cmnuDelete
            // 
            this.cmnuDelete.Name = "cmnuDelete";
            this.cmnuDelete.Size = new System.Drawing.Size(147, 22);
            this.cmnuDelete.Text = "Delete";
            this.cmnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1146, 463);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tsimul - v.07.05.28";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.onClosing);
            this.Load += new System.EventHandler(this.LoadInit);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.paintTab.ResumeLayout(false);
            this.serialGraphPage.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.serialGraphGroupBox.ResumeLayout(false);
            this.serialGraphGroupBox.PerformLayout();
            this.wellFormedControlPage.ResumeLayout(false);
            this.wellFormedGroupBox.ResumeLayout(false);
            this.wellFormedGroupBox.PerformLayout();
            this.twoPhasedControlPage.ResumeLayout(false);
            this.twoPhasedControlGroupBox.ResumeLayout(false);
            this.twoPhasedControlGroupBox.PerformLayout();
            this.lockPage.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.lockPageGroupBox.ResumeLayout(false);
            this.lockPageGroupBox.PerformLayout();
            this.propertyPage.ResumeLayout(false);
            this.treeLockProtocolPage.ResumeLayout(false);
            this.treeLockGroupBox.ResumeLayout(false);
            this.treeLockGroupBox.PerformLayout();
            this.waitForGraphPage.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.messPage.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.lithiumMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
