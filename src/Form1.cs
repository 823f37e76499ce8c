/*
 * Holds the state of the main Windows Forms window. That state covers configuration limits, arrays
 * of text boxes, combo boxes and buttons, layout measurements, drawing resources such as pens,
 * fonts, brushes, bitmaps and a Graphics, file dialogs and writers, per-transaction bookkeeping
 * arrays, and the menu, toolbar, tab, check-box and radio-button controls. When the form is
 * constructed, the field initializers run first, including the layout constants and the ten-entry
 * color table. The constructor then calls InitializeComponent, the designer method that by
 * convention creates and lays out the controls. Most arrays are only declared here, so they stay
 * null until something allocates them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using Netron.Lithium;

namespace Tsimul
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// default value of variables, that have not initial value defined
        /// </summary>
        int defaultVarValue = 10;
        /// <summary>
        /// maximal allowed number of variables in transaction
        /// </summary>
        int MaxNOT = 15;
        /// <summary>
        /// maximal allowed number of variables
        /// </summary>
        int MaxNOTV = 15;
        /// <summary>
        /// direction for temporarily using file
        /// </summary>
        string dir = "";

        /// <summary>
        /// NP and AB are public, so code outside Form1 can read or replace them. Both are null
        /// until an instance is assigned.
        /// </summary>
        public NewProperties NP;
        public About AB;

        private int X;
        private int Y;
        /// <summary>
        /// These are arrays of controls, not controls. After allocation every element is null until
        /// a ComboBox is created and stored, and a control only appears once it is added to a
        /// Controls collection.
        /// </summary>
        public ComboBox[] combo;
        public ComboBox[] combo2;
        /// <summary>
        /// This is a jagged array: the outer array and each inner TextBox[] are allocated
        /// separately. Rows can differ in length, and a row never allocated is null.
        /// </summary>
        public TextBox[][] textBox3;  
        private string[] ArrayOfActions;
        private string[] ArrayOfActions2;
        /// <summary>
        /// Variables and A are value-type arrays. Once allocated, every element of Variables starts
        /// false and every element of A starts 0.
        /// </summary>
        private bool[] Variables;
        private int[] A;

        /// <summary>
        /// Fields without initializers, such as this one and NOT below, start at 0 when the form is
        /// constructed.
        /// </summary>
        private int activeForm;

        /// <summary>
        /// Both flags start false, the default for a bool field with no initializer.
        /// </summary>
        private bool processSchedule;
        private bool processTransaction;

        private int NOT;        
        /// <summary>
        /// These are separate RichTextBox arrays. Wherever one index is used across several of
        /// them, each must have been allocated at least that long, or the shorter one throws
        /// IndexOutOfRangeException.
        /// </summary>
        private RichTextBox[] richTextBox;
        private RichTextBox[] richTextBox1;
        private RichTextBox[] richTextBox2;
        private RichTextBox[] richTextBoxSimul;
        private RichTextBox[] text123;
        private RichTextBox[] TXnames;
        private RichTextBox[] TXexecuteLines;
        private RichTextBox[] richTextBoxSimulResult;
        private TextBox[] txNameTextBox;

        //Start form position
        private int beginX;
        private int beginY;

        //help variables to simulate description
        private int tWidth;
        private int tGap;
        private int tReadDatasHeight;
        private int tOutDatasHeight;
        private int tFinalHeight;
        private int tSimulWidth;

        //posision of static words
        private int bWidth;
        private int bHeight;
        /// <summary>
        /// bGap is one of the few layout values with an initializer, so it is already 10 before
        /// InitializeComponent runs. bWidth and bHeight start at 0.
        /// </summary>
        private int bGap = 10;

        /// <summary>
        /// These are jagged string arrays: each inner string[] is allocated on its own, so one can
        /// be null or shorter than another even when the outer array is full.
        /// </summary>
        private string[][] linesOfActions;
        private string[][] linesOfActions1;
        private string[][] linesOfActionsDP;
        private string[][] linesOfActionsDPtemp;
        private string[] linesHelp;

        private Var[] Vars;
        private Var1[] Vars1;

        /// <summary>
        /// Each of these int arrays has all elements at 0 right after allocation, so a count that
        /// is never written reads as 0.
        /// </summary>
        private int[] numOfLines;
        private int[] numOfLinesDP;
        private int[] numOfLinesDPtemp;

        private int[] actPosOfLinesOfActions1;
        /// <summary>
        /// After allocation every element is false until set.
        /// </summary>
        private bool[] endOfTransaction;

        /// <summary>
        /// This is a one-element char array holding only the space character. Passed to
        /// String.Split, it splits on spaces alone, and runs of spaces produce empty entries unless
        /// StringSplitOptions.RemoveEmptyEntries is also given.
        /// </summary>
        private char[] delemeter = { ' ' };
        private string strVar;
        private string strVar1;

        private int lastTransaction;
        private int NOV;

        //save file for only export windows:
        private SaveFileDialog saveFileDialog1;
        //file writer for schedule :
        private StreamWriter sw;
        //file writer for transaction description :
        private StreamWriter sw1;
        //file name for schedule :
        private string scheduleFileName;
        //file name for transaction description :
        private string transactionsFileName;
        //open file for save window:
        private OpenFileDialog openFileDialog1;
        //defines if the text description of transactioon has been imported from file
        private bool imported;
        //defines if the schedule has been imported from file
        private bool scheduleImported;
        //defines if schedule test has been clicked (to find out, if test can be cancelled on some event)
        private bool scheduleTestClicked;

        Action[][] linesOfActions2;

        string[] variables1;
        private string variable;

        /// <summary>
        /// The Form1. qualifier selects the Transaction type nested in Form1 rather than any other
        /// type of that name in scope.
        /// </summary>
        private Form1.Transaction[] tx;

        private int diameter;
        private int angle;
        private string strOfVars;
        private string strOfVars1;
        private string strOfVars2;
        private string strFinal;

        /// <summary>
        /// Graphics implements IDisposable and is tied to the surface it was created from. It must
        /// not be used after that surface is disposed, and it should be disposed itself once
        /// drawing ends.
        /// </summary>
        private Graphics objGraphics;
        /// <summary>
        /// numOfColor starts at 0.
        /// </summary>
        private int numOfColor = 0;

        /// <summary>
        /// penColor has exactly ten entries, so any index into it must stay within 0 to 9 or the
        /// access throws IndexOutOfRangeException.
        /// </summary>
        private Color[] penColor = new Color[] { Color.Black, Color.Blue, Color.Brown, Color.Fuchsia, Color.Green, Color.Orange, Color.Purple, Color.Red, Color.Tomato, Color.Yellow };

        //new
        int paintPanelWidth;
        int paintPanelHeight;
        int executePaintPanelWidth;
        int executePaintPanelHeight;
        int executeLastY;
        int executeLastVarY;

        //labels
        int XstartFirstCol;
        int XstartSeconCol;
        int XstartThirdCol;
        int XstartFourthCol;
        int XstartFifthCol;
        int XstartSixthCol;

        //model execution :
        int executeTXtableStartX = 10;
        /// <summary>
        /// These sizes have initializers, so their values are in place before InitializeComponent
        /// runs.
        /// </summary>
        int executeTXtableStartY = 10;
        int executeLineGap = 20;
        int executeTXtableWidth = 50;
        int executeTXtableHeight = 50;
        int executeTXtableStatusHeight = 20;
        int executeTXtableLockedVarsHeight = 20;
        
        int executeTXtableLockedVarsWidth = 50;
        int[] marginsLength;

        /// <summary>
        /// maxNumOfLinesInTransaction is fixed at 40 by its initializer. maxNumOfLines, declared
        /// further down, has no initializer and starts at 0, so the two are separate values.
        /// </summary>
        int maxNumOfLinesInTransaction = 40;
        int backButtonWidth = 100;
        int actualScheduleLine;

        /// <summary>
        /// Rectangle is a struct. Elements of an allocated Rectangle[] are empty rectangles at
        /// (0,0) with zero size rather than null, and the single Rectangle fields here also start
        /// empty.
        /// </summary>
        Rectangle[] rectTXtable;        
        Rectangle[] rectVarsDP;        
        Rectangle[] rectTXtableLockedVars; 
        Rectangle rectWaitStatus;
        Rectangle[] rectTXtableLockedVarsType;
        Rectangle rectVarsDPlockType;
        Rectangle rectVarsDPnumOfLocks;
        Rectangle[] rectVarsDPwaitingTX;
        Rectangle[] rectVarsDPwaitingLockType;


        /// <summary>
        /// Pen holds a GDI+ resource that Dispose releases.
        /// </summary>
        Pen penBorder;

        /// <summary>
        /// Point is a struct, so elements of these arrays start at (0,0). lockedVarsPoint is
        /// jagged, and each of its rows must be allocated separately before use.
        /// </summary>
        Point[] waitingPoint;
        Point[] lockTypePoint;
        Point[] numOfLocksPoint;
        Point[][] lockedVarsPoint;

        /// <summary>
        /// Bitmap is IDisposable. If a new Bitmap is assigned here without disposing the old one,
        /// the old bitmap's memory is held until finalization.
        /// </summary>
        Bitmap memoryBitmap;
        Bitmap executeMemoryBitmap;

        string[] importedRows;

        /// <summary>
        /// records the numbers of aborted transaction
        /// </summary>
        int[] deleteTX;
        /// <summary>
        /// NOTV starts at 0, while MaxNOTV above starts at 15 from its initializer.
        /// </summary>
        int NOTV;

        TextBox[] textBox;
        /// <summary>
        /// A MaskedTextBox accepts input only in the form its Mask allows. Elements of this array
        /// are null until created.
        /// </summary>
        MaskedTextBox[] textBoxStartValue;
        int[] varsSimul;
        int actualMaxCollumn;

        /// <summary>
        /// defines the ordering of collumns on the screen
        /// </summary>
        int[] collumn;
        /// <summary>
        /// actualPositionOfExecute starts at 0 and deadlockDetected starts false.
        /// </summary>
        int actualPositionOfExecute;
        bool deadlockDetected;

        /// <summary>
        /// Font implements IDisposable, as do Brush and Pen.
        /// </summary>
        Font f;
        Font fTX;
        Font fSimulResult;
        Font font;

        /// <summary>
        /// Brush is the abstract base class, so b and bWhite can hold any concrete brush such as a
        /// SolidBrush.
        /// </summary>
        Brush b;
        Brush bWhite;

        /// <summary>
        /// Point is a value type, so assigning one of these fields copies the coordinates and later
        /// changes do not affect the source.
        /// </summary>
        Point point;
        Point point2;
        Point point3;

        bool wasAborted;

        /// <summary>
        /// records, how many times some transaction has been aborted
        /// </summary>
        int[] TimesAborted;

        /// <summary>
        /// Shows, if some transaction has been aborted
        /// </summary>
        bool[] IsAborted;
        /// <summary>
        /// deadLock is a different field from deadlockDetected. Each starts false and must be set
        /// on its own.
        /// </summary>
        bool deadLock;
        int maxDPlength;
        /// <summary>
        /// margins and marginsSorted are distinct fields. If one array is assigned to the other,
        /// both names then refer to the same array, and sorting through one reorders what the other
        /// sees.
        /// </summary>
        string[] margins;
        string[] marginsSorted;

        int smallestHolding;
        int numOfColl;
        int line;
        int coll;
        int numOfNewColl;
        int maxX;

        int[] posTX;
        int whichCreateProtocolChosen;
        int oldNOT;

        /// <summary>
        /// Starts at 0, unlike maxNumOfLinesInTransaction, which starts at 40.
        /// </summary>
        private int maxNumOfLines;
        bool CreateWaitdieChosen;
        bool CreateTPChosen;
        /// <summary>
        /// step starts at 0.
        /// </summary>
        int step;

        int splitterDisOld;

        int numOfActualBackColl;
        bool backProcessing;
        int tLen;

        /// <summary>
        /// finalNumOfRows starts at 1 rather than the default 0.
        /// </summary>
        private int finalNumOfRows = 1;
        /// <summary>
        /// UpDownButtonWidth is 50 from its initializer, next to backButtonWidth at 100.
        /// </summary>
        int UpDownButtonWidth = 50;

        int[] actualPosOfTX;

        /// <summary>
        /// store the longest line of richTextBox
        /// </summary>
        int[] numOfVars7;

        /// <summary>
        /// stores the number of different variables in some transaction
        /// </summary>
        int[] amountOfDescendants;
        /// <summary>
        /// Jagged: each inner int[] is allocated separately and can be null or of any length.
        /// </summary>
        int[][] listOfPredecers;
        int[] serialOrder;
        int fileNumOfLines;
        /// <summary>
        /// the store for all variables, that are locked by some transaction
        /// </summary>
        string[][] varsOfTransaction;
        /// <summary>
        /// contains data for creating a serialization graph
        /// </summary>
        int[][] matrix;

        /// <summary>
        /// TX STATUS
        /// 0 - ready
        /// 1 - run
        /// 2 - Commit waiting
        /// 3 - abort waiting
        /// 4 - WaitDie waiting
        /// </summary>
        TX[] TXtable;

        /// <summary>
        /// The initializer keeps this field non-null before any result is stored, so calling string
        /// methods on it does not throw NullReferenceException.
        /// </summary>
        string treeLockSerTestResult = "";
        bool scheduleTestTreeLockClicked;
        VarDP[] VarsDP;
       
        #region var3 comment
        /// <summary>
        /// stores the given tree, defines the path from root to given node and the path number
        /// </summary>
        #endregion
        Var3[][] VarsLockedInTransaction;
        #region var2,var3 comment
        /// <summary>
        /// stores the ForUpdate, unlocked vars by the actual transaction,
        /// and the lock type
        /// </summary>
        #endregion
        Var2[][] VarsUnlockedInTransaction;

        /// <summary>
        /// Once allocated, every element of timeStamp starts at 0.
        /// </summary>
        int[] timeStamp;        
        bool scheduleLocksClicked;
        bool scheduleCreateClicked;
        bool scheduleTPcreateClicked;
        bool scheduleTestWithLocks;
        private string a;

        /// <summary>
        /// Form is IDisposable. A form shown with Show is disposed when it is closed, so it cannot
        /// be shown again afterwards.
        /// </summary>
        System.Windows.Forms.Form FormFinalSchedule;

        /// <summary>
        /// These flags are set to false explicitly, which is also the default for bool fields.
        /// </summary>
        bool alreadyOnce = false;
        bool erasing = false;
        bool treePainted = false;
        bool showedDiagramPage = false;
        bool usedDP = false;

        //controls
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// menuStrip1, StripMenuConflictSerTest and splitContainer1 are public, so code outside
        /// Form1 can reach them.
        /// </summary>
        public MenuStrip menuStrip1;
        private ToolStripMenuItem StripMenuFile;
        public ToolStripMenuItem StripMenuConflictSerTest;
        private ToolStripMenuItem menuTestAdd;
        private ToolStripMenuItem menuTestAddTransaction;
        private ToolStripMenuItem menuTestImportSchedule;
        private ToolStripMenuItem menuTestRead;
        private ToolStripMenuItem menuTestWithoutLocks;
        private ToolStripMenuItem StripMenuCreateScheduleSimulation;
        private ToolStripMenuItem StripMenuHelp;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusLabel;
        private ToolStrip toolStrip1;
        private ToolStripButton toolButtonTestSerConflict;
        private ToolStripButton toolButtonTest2PL;
        private ToolStripButton toolButtonTestTP;
        private ToolStripButton toolButtonCreate2PL;
        private ToolStripButton toolButtonCreateWaitDie;
        private ToolStripSeparator toolStripSeparator1;
        private Panel panel1;
        public SplitContainer splitContainer1;
        private ToolStripMenuItem menuFileExit;
        private ToolStripMenuItem menuTestNew;
        private ToolStripMenuItem menuTestExport;
        private ToolStripMenuItem menuSimulAdd2;
        private ToolStripMenuItem menuSimulAddTransaction;
        private ToolStripMenuItem menuSimulImportTransactions;
        private ToolStripMenuItem menuSimulReadTransactions;
        private ToolStripMenuItem menuSimulNew;
        private ToolStripMenuItem StripMenu2PLTest;
        private ToolStripMenuItem menuLocksNew;
        private ToolStripMenuItem menuLocksAdd;
        private ToolStripMenuItem menuLocksAddTransaction;
        private ToolStripMenuItem menuLocksImport;
        private ToolStripMenuItem menuLocksRead;
        private ToolStripMenuItem menuLocksWellFormed;
        private ToolStripMenuItem menuLocksTwophased;
        private ToolStripMenuItem menuLocksSerializabilityTest;
        private ToolStripMenuItem menuLocksExport;
        /// <summary>
        /// A TabPage appears in paintTab only after it has been added to paintTab.TabPages.
        /// </summary>
        private TabControl paintTab;
        private TabPage serialGraphPage;
        private TabPage processPage;
        private TabPage wellFormedControlPage;
        private TabPage twoPhasedControlPage;
        private GroupBox wellFormedGroupBox;
        private CheckBox wellFormedcheckBox1;
        private CheckBox wellFormedcheckBox4;
        private CheckBox wellFormedcheckBox3;
        private CheckBox wellFormedcheckBox2;
        private GroupBox twoPhasedControlGroupBox;
        private CheckBox twoPhasedcheckBox1;
        private Label wellFormedLabel;
        private Label twoPhasedLabel;
        private CheckBox wellFormedcheckBox0;
        private SplitContainer splitContainer2;
        private GroupBox serialGraphGroupBox;
        private Label serialGraphLabel;
        private CheckBox serialGraphCheckBox2;
        private CheckBox serialGraphCheckBox1;
        private TabPage lockPage;
        private SplitContainer splitContainer3;
        private GroupBox lockPageGroupBox;
        private CheckBox lockPageCheckBox1;
        private CheckBox lockPageCheckBox2;
        private Label lockPageLabel;
        private ToolStripMenuItem StripMenuEditTreeDiagram;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem menuTreeNewDiagram;
        private ToolStripMenuItem menuTreeRandom;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem menuTreeAddChild;
        private ToolStripMenuItem menuTreeImport;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem menuTreeExport;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem menuTreeClose;
        /// <summary>
        /// A ContextMenuStrip opens on right-click only for a control whose ContextMenuStrip
        /// property refers to it.
        /// </summary>
        private ContextMenuStrip lithiumMenu;
        private ToolStripMenuItem cmnuNewDiagram;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem cmnuAddChild;
        private ToolStripMenuItem cmnuDelete;
        private TabPage propertyPage;
        private PropertyGrid propertyGrid;
        private ToolStripMenuItem menuTreeDeleteNode;
        private ToolStripMenuItem StripMenuTreeLockSerTest;
        private ToolStripMenuItem menuTreeLockNew;
        private TabPage treeDiagramPage;
        /// <summary>
        /// LithiumControl comes from the Netron.Lithium namespace imported at the top.
        /// </summary>
        private LithiumControl lithiumControl;
        private ToolStripMenuItem menuTreeLockAdd;
        private ToolStripMenuItem menuTreeLockAddTx;
        private ToolStripMenuItem menuTreeLockImportSchedule;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem menuTreeLockReadSchedule;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem menuTreeLockSerializabilityTest;
        private ToolStripMenuItem StripMenuTreeLockCreateSchedule;
        private TabPage treeLockProtocolPage;
        private GroupBox treeLockGroupBox;
        private CheckBox treeLockCheckBox1;
        private CheckBox treeLockCheckBox4;
        private CheckBox treeLockCheckBox3;
        private CheckBox treeLockCheckBox2;
        private Label treeLockLabel1;
        private CheckBox treeLockCheckBox7;
        private CheckBox treeLockCheckBox6;
        private CheckBox treeLockCheckBox5;
        private ToolStripMenuItem menuCreateTPNew;
        private ToolStripMenuItem menuCreateTPAdd;
        private ToolStripMenuItem menuCreateTPAddTX;
        private ToolStripMenuItem menuCreateTPAddImport;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem menuCreateTPRead;
        private ToolStripMenuItem menuCreateTPCreate;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripMenuItem menuCreateTPExport;
        private ToolStripMenuItem menuSimulSimulate;
        private Button buttonExecute;
        private Button buttonExecuteSimul;
        /// <summary>
        /// Both arrays are null until allocated, and each button in them is null until it is
        /// created.
        /// </summary>
        private Button[] buttonUP;
        private Button[] buttonDOWN;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripMenuItem menuSimulExport;
        private ToolStripMenuItem menuSimulExec;
        private TabPage waitForGraphPage;
        private ToolStripMenuItem menuCreateTPExecute;
        private ToolStripMenuItem menuFileNew;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton toolButtonCreateTP;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStripLabel toolStripLabel1;
        private ToolStripLabel toolStripLabel2;
        private ToolStripButton toolButtonBack;
        private Panel panel2;
        private Label label1;
        private RichTextBox richTextBoxMessage;
        private TabPage messPage;
        private Panel panel3;
        private Label label2;
        private RichTextBox richTextBoxConflictMess;
        private ToolStripMenuItem StripMenuShortkeys;
        private ToolStripMenuItem menuShortKeyBack;
        private ToolStripMenuItem menuShortkeySimulateStepByStep;
        private ToolStripMenuItem menuShortkeyExecute;
        private ToolStripMenuItem StripMenuShortkeysTree;
        private ToolStripMenuItem menuShortkeySimulateStreeStep;
        private ToolStripMenuItem menuShortkeyExecuteTree;
        private ToolStripLabel toolLabel;
        private ToolStripLabel toolLabelActualModeName;
        private ToolStripLabel toolLabelEmpty;
        private ToolStripMenuItem usersManualEnglishToolStripMenuItem;
        private ToolStripMenuItem fullDocumentationCzechToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private CheckBox checkBoxWaitDie;
        private CheckBox checkBoxLock;
        /// <summary>
        /// RadioButtons with AutoCheck enabled, which is the default, clear each other when they
        /// share a container, so at most one of the two is checked there.
        /// </summary>
        private RadioButton radioButtonWaitDie;
        private RadioButton radioButtonLockProtocol;
        private Button buttonSimulate;
        private Button buttonSimulate1;
        private Button buttonBack;
        private Button buttonWaitForGraph;

        /// <summary>
        /// By the time this body runs, every field initializer above has already executed. These
        /// include defaultVarValue, MaxNOT, MaxNOTV, bGap, penColor, the execution-table sizes and
        /// finalNumOfRows.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
        }
    }
}
