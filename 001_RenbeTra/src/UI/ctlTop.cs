/*
 * Binds the SandBar menu bar and Standard toolbar on this user control to the application's
 * automation model and keeps the two in step. The constructor builds the controls. Initialize then
 * registers the Standard buttons and the File, Edit and Help menu items as model items, linking
 * each SandBar item and its model item through their Tag properties. A click on a SandBar item
 * becomes a Click on its model item, whose handlers call into _Application. Model change and
 * select events flow back to refresh the SandBar item's enabled, visible and checked state.
 * Toolbars and toolbar items added to or removed from the model's toolbar collection get SandBar
 * bars and buttons created or removed in the top dock.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TD.SandBar;

namespace RenbeTra.UI
{
    /// <summary>
    /// Summary description for ctlTop.
    /// </summary>
    public class ctlTop : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Shared by the menu bar and the Standard toolbar, so a toolbar button and its buddy menu
        /// item use the same ImageIndex (Cut is 4 on both, Redo 8).
        /// </summary>
        internal System.Windows.Forms.ImageList ilStandard;
        internal ImageList ilFormatting;
        /// <summary>
        /// Owns the four dock containers; its OwnerForm is reassigned each time the control's
        /// parent changes.
        /// </summary>
        internal SandBarManager SandBarManager;
        internal ToolBarContainer bottomSandBarDock;
        internal ToolBarContainer leftSandBarDock;
        internal ToolBarContainer rightSandBarDock;
        /// <summary>
        /// Holds the menu bar, the Standard toolbar and every SandBar toolbar created for a model
        /// toolbar; its height also sets this control's height.
        /// </summary>
        internal ToolBarContainer topSandBarDock;
        internal TD.SandBar.MenuBarItem mnuFile;
        internal TD.SandBar.MenuButtonItem mnuFileExit;
        internal TD.SandBar.MenuBarItem mnuEdit;
        internal TD.SandBar.MenuButtonItem mnuEditCut;
        internal TD.SandBar.MenuButtonItem mnuEditCopy;
        internal TD.SandBar.MenuButtonItem mnuEditPaste;
        internal TD.SandBar.MenuButtonItem mnuEditDelete;
        internal TD.SandBar.MenuButtonItem mnuEditSelectAll;
        /// <summary>
        /// The View menu, created disabled; it is not registered in the model, so its items never
        /// get a model Tag.
        /// </summary>
        internal TD.SandBar.MenuBarItem MenuBarItem4;
        internal TD.SandBar.MenuBarItem MenuBarItem6;
        internal TD.SandBar.MenuBarItem MenuBarItem7;
        internal TD.SandBar.ComboBoxItem ComboBoxItem3;
        internal TD.SandBar.ToolBar tbrStandard;
        private TD.SandBar.MenuButtonItem mnuFileNew;
        private TD.SandBar.MenuButtonItem mnuFileOpen;
        private TD.SandBar.MenuButtonItem mnuFileSave;
        private TD.SandBar.MenuButtonItem mnuFileSaveAs;
        private TD.SandBar.MenuButtonItem mnuFileClose;
        private TD.SandBar.MenuButtonItem mnuFilePrintPreview;
        private TD.SandBar.MenuButtonItem mnuFilePrint;
        private TD.SandBar.MenuButtonItem mnuFilePageSetup;
        private TD.SandBar.MenuButtonItem mnuEditSelectSimilar;
        private TD.SandBar.MenuButtonItem mnuEditSelectConnected;
        private TD.SandBar.MenuButtonItem mnuViewAttributes;
        private TD.SandBar.MenuButtonItem mnuViewMethods;
        private TD.SandBar.MenuButtonItem mnuViewCardinality;
        private TD.SandBar.MenuButtonItem mnuViewShadow;
        internal TD.SandBar.MenuButtonItem mnuToolsOptions;
        private TD.SandBar.MenuButtonItem mnuWindowClose;
        private TD.SandBar.MenuButtonItem mnuWindowCloseAll;
        private TD.SandBar.MenuButtonItem mnuHelpAbout;
        private TD.SandBar.MenuButtonItem mnuHelpWebsite;
        private ContainerBarClientPanel containerBarClientPanel1;
        /// <summary>
        /// Each of these buttons and the three after it is registered as a model item in
        /// BuildToolBarObjectModel, which also attaches its Activate handler.
        /// </summary>
        internal ButtonItem btnNew;
        internal ButtonItem btnOpen;
        internal ButtonItem btnSave;
        internal ButtonItem btnPrint;
        internal ButtonItem btnCut;
        internal ButtonItem btnCopy;
        internal ButtonItem btnPaste;
        internal MenuBar mnubarStandard;
        private MenuButtonItem mnuFileNewDiagram;
        private ButtonItem btnUndoAction;
        private ButtonItem btnRedoAction;
        private MenuButtonItem mnuEditUndo;
        private MenuButtonItem mnuEditRedo;
        private ButtonItem btnDelete;
        internal MenuBarItem toolsMenu;
        private ContainerBarClientPanel containerBarClientPanel2;

        /// <summary>
        /// Set in BuildToolBarObjectModel, the same method that attaches the button Activate
        /// handlers, so no button can reach ProcessButtonClick while this is still null.
        /// </summary>
        private RenbeTra.Automation.ToolBar _StandardToolBar = null;
        private ContainerBar containerBar1;
        private ContainerBar containerBar2;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Only creates the designer controls; the model binding waits until Initialize is called.
        /// </summary>
        public ctlTop()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is false on a finalizer call, and then only the base class runs;
            // components owns the two image lists created with it.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ctlTop));
            this.ilStandard = new System.Windows.Forms.ImageList(this.components);
            this.ilFormatting = new System.Windows.Forms.ImageList(this.components);
            this.SandBarManager = new TD.SandBar.SandBarManager();
            this.bottomSandBarDock = new TD.SandBar.ToolBarContainer();
            this.leftSandBarDock = new TD.SandBar.ToolBarContainer();
            this.rightSandBarDock = new TD.SandBar.ToolBarContainer();
            this.topSandBarDock = new TD.SandBar.ToolBarContainer();
            this.tbrStandard = new TD.SandBar.ToolBar();
            this.btnNew = new TD.SandBar.ButtonItem();
            this.btnOpen = new TD.SandBar.ButtonItem();
            this.btnSave = new TD.SandBar.ButtonItem();
            this.btnPrint = new TD.SandBar.ButtonItem();
            this.btnCut = new TD.SandBar.ButtonItem();
            this.mnuEditCut = new TD.SandBar.MenuButtonItem();
            this.btnCopy = new TD.SandBar.ButtonItem();
            this.mnuEditCopy = new TD.SandBar.MenuButtonItem();
            this.btnPaste = new TD.SandBar.ButtonItem();
            this.mnuEditPaste = new TD.SandBar.MenuButtonItem();
            this.btnUndoAction = new TD.SandBar.ButtonItem();
            this.mnuEditUndo = new TD.SandBar.MenuButtonItem();
            this.btnRedoAction = new TD.SandBar.ButtonItem();
            this.mnuEditRedo = new TD.SandBar.MenuButtonItem();
            this.btnDelete = new TD.SandBar.ButtonItem();
            this.mnubarStandard = new TD.SandBar.MenuBar();
            this.mnuFile = new TD.SandBar.MenuBarItem();
            this.mnuFileNew = new TD.SandBar.MenuButtonItem();
            this.mnuFileNewDiagram = new TD.SandBar.MenuButtonItem();
            this.mnuFileOpen = new TD.SandBar.MenuButtonItem();
            this.mnuFileClose = new TD.SandBar.MenuButtonItem();
            this.mnuFileSave = new TD.SandBar.MenuButtonItem();
            this.mnuFileSaveAs = new TD.SandBar.MenuButtonItem();
            this.mnuFilePageSetup = new TD.SandBar.MenuButtonItem();
            this.mnuFilePrintPreview = new TD.SandBar.MenuButtonItem();
            this.mnuFilePrint = new TD.SandBar.MenuButtonItem();
            this.mnuFileExit = new TD.SandBar.MenuButtonItem();
            this.mnuEdit = new TD.SandBar.MenuBarItem();
            this.mnuEditDelete = new TD.SandBar.MenuButtonItem();
            this.mnuEditSelectAll = new TD.SandBar.MenuButtonItem();
            this.mnuEditSelectSimilar = new TD.SandBar.MenuButtonItem();
            this.mnuEditSelectConnected = new TD.SandBar.MenuButtonItem();
            this.MenuBarItem4 = new TD.SandBar.MenuBarItem();
            this.mnuViewAttributes = new TD.SandBar.MenuButtonItem();
            this.mnuViewMethods = new TD.SandBar.MenuButtonItem();
            this.mnuViewCardinality = new TD.SandBar.MenuButtonItem();
            this.mnuViewShadow = new TD.SandBar.MenuButtonItem();
            this.toolsMenu = new TD.SandBar.MenuBarItem();
            this.mnuToolsOptions = new TD.SandBar.MenuButtonItem();
            this.MenuBarItem6 = new TD.SandBar.MenuBarItem();
            this.mnuWindowClose = new TD.SandBar.MenuButtonItem();
            this.mnuWindowCloseAll = new TD.SandBar.MenuButtonItem();
            this.MenuBarItem7 = new TD.SandBar.MenuBarItem();
            this.mnuHelpAbout = new TD.SandBar.MenuButtonItem();
            this.mnuHelpWebsite = new TD.SandBar.MenuButtonItem();
            this.ComboBoxItem3 = new TD.SandBar.ComboBoxItem();
            this.containerBar1 = new TD.SandBar.ContainerBar();
            this.containerBarClientPanel1 = new TD.SandBar.ContainerBarClientPanel();
            this.containerBar2 = new TD.SandBar.ContainerBar();
            this.containerBarClientPanel2 = new TD.SandBar.ContainerBarClientPanel();
            this.topSandBarDock.SuspendLayout();
            this.containerBar1.SuspendLayout();
            this.containerBar2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ilStandard
            // 
            this.ilStandard.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.ilStandard.ImageSize = new System.Drawing.Size(16, 16);
            this.ilStandard.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilStandard.ImageStream")));
            this.ilStandard.TransparentColor = System.Drawing.Color.Silver;
            // 
            // ilFormatting
            // 
            this.ilFormatting.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.ilFormatting.ImageSize = new System.Drawing.Size(16, 16);
            this.ilFormatting.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilFormatting.ImageStream")));
            this.ilFormatting.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // SandBarManager
            // 
            this.SandBarManager.BottomContainer = this.bottomSandBarDock;
            this.SandBarManager.LeftContainer = this.leftSandBarDock;
            this.SandBarManager.RightContainer = this.rightSandBarDock;
            this.SandBarManager.TopContainer = this.topSandBarDock;
            // 
            // bottomSandBarDock
            // 
            this.bottomSandBarDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomSandBarDock.Location = new System.Drawing.Point(0, 416);
            this.bottomSandBarDock.Manager = this.SandBarManager;
            this.bottomSandBarDock.Name = "bottomSandBarDock";
            this.bottomSandBarDock.Size = new System.Drawing.Size(544, 0);
            this.bottomSandBarDock.TabIndex = 32;
            // 
            // leftSandBarDock
            // 
            this.leftSandBarDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftSandBarDock.Location = new System.Drawing.Point(0, 52);
            this.leftSandBarDock.Manager = this.SandBarManager;
            this.leftSandBarDock.Name = "leftSandBarDock";
            this.leftSandBarDock.Size = new System.Drawing.Size(0, 364);
            this.leftSandBarDock.TabIndex = 31;
            // 
            // rightSandBarDock
            // 
            this.rightSandBarDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightSandBarDock.Location = new System.Drawing.Point(544, 52);
            this.rightSandBarDock.Manager = this.SandBarManager;
            this.rightSandBarDock.Name = "rightSandBarDock";
            this.rightSandBarDock.Size = new System.Drawing.Size(0, 364);
            this.rightSandBarDock.TabIndex = 33;
            // 
            // topSandBarDock
            // 
            this.topSandBarDock.Controls.Add(this.tbrStandard);
            this.topSandBarDock.Controls.Add(this.mnubarStandard);
            this.topSandBarDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.topSandBarDock.Location = new System.Drawing.Point(0, 0);
            this.topSandBarDock.Manager = this.SandBarManager;
            this.topSandBarDock.Name = "topSandBarDock";
            this.topSandBarDock.Size = new System.Drawing.Size(544, 52);
            this.topSandBarDock.TabIndex = 34;
            this.topSandBarDock.Resize += new System.EventHandler(this.topSandBarDock_Resize);
            // 
            // tbrStandard
            // 
            this.tbrStandard.Buttons.AddRange(new ToolbarItemBase[] {
                                                                        this.btnNew,
                                                                        this.btnOpen,
                                                                        this.btnSave,
                                                                        this.btnPrint,
                                                                        this.btnCut,
                                                                        this.btnCopy,
                                                                        this.btnPaste,
                                                                        this.btnUndoAction,
                                                                        this.btnRedoAction,
                                                                        this.btnDelete});
            this.tbrStandard.DockLine = 1;
            this.tbrStandard.Guid = new System.Guid("3a624b3c-b927-4415-9cc5-d0034144e659");
            this.tbrStandard.ImageList = this.ilStandard;
            this.tbrStandard.Location = new System.Drawing.Point(2, 26);
            this.tbrStandard.Name = "tbrStandard";
            this.tbrStandard.Size = new System.Drawing.Size(276, 26);
            this.tbrStandard.TabIndex = 29;
            this.tbrStandard.Text = "Standard";
            this.tbrStandard.ButtonClick += new TD.SandBar.ToolBar.ButtonClickEventHandler(this.tbrStandard_ButtonClick);
            // 
            // btnNew
            // 
            this.btnNew.ImageIndex = 0;
            this.btnNew.ToolTipText = "New";
            // 
            // btnOpen
            // 
            this.btnOpen.ImageIndex = 1;
            this.btnOpen.ToolTipText = "Open";
            // 
            // btnSave
            // 
            this.btnSave.ImageIndex = 2;
            this.btnSave.ToolTipText = "Save";
            // 
            // btnPrint
            // 
            this.btnPrint.BeginGroup = true;
            this.btnPrint.ImageIndex = 3;
            this.btnPrint.ToolTipText = "Print";
            // 
            // btnCut
            // 
            this.btnCut.BeginGroup = true;
            this.btnCut.BuddyMenu = this.mnuEditCut;
            this.btnCut.ImageIndex = 4;
            this.btnCut.ToolTipText = "Cut";
            // 
            // mnuEditCut
            // 
            this.mnuEditCut.BeginGroup = true;
            this.mnuEditCut.ImageIndex = 4;
            this.mnuEditCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this.mnuEditCut.Tag = "Cut the selected text to the clipboard";
            this.mnuEditCut.Text = "C&ut";
            this.mnuEditCut.Activate += new System.EventHandler(this.MenuItemActivate);
            // 
            // btnCopy
            // 
            this.btnCopy.BuddyMenu = this.mnuEditCopy;
            this.btnCopy.ImageIndex = 5;
            this.btnCopy.ToolTipText = "Copy";
            // 
            // mnuEditCopy
            // 
            this.mnuEditCopy.ImageIndex = 5;
            this.mnuEditCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.mnuEditCopy.Tag = "Copy the selected text to the clipboard";
            this.mnuEditCopy.Text = "&Copy";
            this.mnuEditCopy.Activate += new System.EventHandler(this.MenuItemActivate);
            // 
            // btnPaste
            // 
            this.btnPaste.BuddyMenu = this.mnuEditPaste;
            this.btnPaste.ImageIndex = 6;
            this.btnPaste.ToolTipText = "Paste";
            // 
            // mnuEditPaste
            // 
            this.mnuEditPaste.ImageIndex = 6;
            this.mnuEditPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.mnuEditPaste.Tag = "Paste the contents of the clipboard";
            this.mnuEditPaste.Text = "&Paste";
            this.mnuEditPaste.Activate += new System.EventHandler(this.MenuItemActivate);
            // 
            // btnUndoAction
            // 
            this.btnUndoAction.BuddyMenu = this.mnuEditUndo;
            this.btnUndoAction.ImageIndex = 7;
            this.btnUndoAction.ToolTipText = "Undo last action";
            // 
            // mnuEditUndo
            // 
            this.mnuEditUndo.ImageIndex = 7;
            this.mnuEditUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            this.mnuEditUndo.Text = "Undo";
            this.mnuEditUndo.Activate += new System.EventHandler(this.MenuItemActivate);
            // 
            // btnRedoAction
            // 
            this.btnRedoAction.BuddyMenu = this.mnuEditRedo;
            this.btnRedoAction.ImageIndex = 8;
            this.btnRedoAction.ToolTipText = "Redo last undo";
            // 
            // mnuEditRedo
            // 
            this.mnuEditRedo.ImageIndex = 8;
            this.mnuEditRedo.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
            this.mnuEditRedo.Text = "Redo";
            this.mnuEditRedo.Activate += new System.EventHandler(this.MenuItemActivate);
            // 
            // btnDelete
            // 
            this.btnDelete.BeginGroup = true;
            this.btnDelete.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDelete.Icon")));
            // 
            // mnubarStandard
            // 
            this.mnubarStandard.Buttons.AddRange(new ToolbarItemBase[] {
                                                                           this.mnuFile,
                                                                           this.mnuEdit,
                                                                           this.MenuBarItem4,
                                                                           this.toolsMenu,
                                                                           this.MenuBarItem6,
                                                                           this.MenuBarItem7,
                                                                           this.ComboBoxItem3});
            this.mnubarStandard.FlipLastItem = true;
            this.mnubarStandard.Guid = new System.Guid("e6e267cb-d3ab-4e6e-9119-9cea1368919b");
            this.mnubarStandard.ImageList = this.ilStandard;
            this.mnubarStandard.Location = new System.Drawing.Point(2, 0);
            this.mnubarStandard.Name = "mnubarStandard";
            this.mnubarStandard.Size = new System.Drawing.Size(542, 26);
            this.mnubarStandard.TabIndex = 28;
            this.mnubarStandard.ButtonClick += new TD.SandBar.ToolBar.ButtonClickEventHandler(this.mnubarStandard_ButtonClick);
            // 
            // mnuFile
            // 
            this.mnuFile.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
                                                                                               this.mnuFileNew,
                                                                                               this.mnuFileNewDiagram,
                                                                                               this.mnuFileOpen,
                                                                                               this.mnuFileClose,
                                                                                               this.mnuFileSave,
                                                                                               this.mnuFileSaveAs,
                                                                                               this.mnuFilePageSetup,
                                                                                               this.mnuFilePrintPreview,
                                                                                               this.mnuFilePrint,
                                                                                               this.mnuFileExit});
            this.mnuFile.Text = "&File";
            // 
            // mnuFileNew
            // 
            this.mnuFileNew.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftN;
            this.mnuFileNew.Text = "&New";
            this.mnuFileNew.Activate += new System.EventHandler(this.MenuItemActivate);
            // 
            // mnuFileNewDiagram
            // 
            this.mnuFileNewDiagram.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            this.mnuFileNewDiagram.Text = "New &Diagram";
            this.mnuFileNewDiagram.Activate += new System.EventHandler(this.MenuItemActivate);
            // 
            // mnuFileOpen
            // 
            this.mnuFileOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            this.mnuFileOpen.Text = "&Open";
            this.mnuFileOpen.Activate += new System.EventHandler(this.MenuItemActivate);
            // 
            // mnuFileClose
            // 
            this.mnuFileClose.Shortcut = System.Windows.Forms.Shortcut.CtrlF4;
            this.mnuFileClose.Text = "&Close";
            this.mnuFileClose.Activate += new System.EventHandler(this.MenuItemActivate);
            // 
            // mnuFileSave
            // 
            this.mnuFileSave.BeginGroup = true;
            this.mnuFileSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this.mnuFileSave.Text = "&Save";
            this.mnuFileSave.Activate += new System.EventHandler(this.MenuItemActivate);
            // 
            // mnuFileSaveAs
            // 
            this.mnuFileSaveAs.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
            this.mnuFileSaveAs.Text = "Save &As...";
            this.mnuFileSaveAs.Activate += new System.EventHandler(this.MenuItemActivate);
            // 
            // mnuFilePageSetup
            // 
            this.mnuFilePageSetup.BeginGroup = true;
            this.mnuFilePageSetup.Enabled = false;
            this.mnuFilePageSetup.Text = "Pa&ge Setup...";
            // 
            // mnuFilePrintPreview
            // 
            this.mnuFilePrintPreview.Enabled = false;
            this.mnuFilePrintPreview.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftP;
            this.mnuFilePrintPreview.Text = "Print Pre&view";
            // 
            // mnuFilePrint
            // 
            this.mnuFilePrint.Enabled = false;
            this.mnuFilePrint.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            this.mnuFilePrint.Text = "&Print";
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.BeginGroup = true;
            this.mnuFileExit.Shortcut = System.Windows.Forms.Shortcut.AltF4;
            this.mnuFileExit.Text = "E&xit";
            this.mnuFileExit.Activate += new System.EventHandler(this.MenuItemActivate);
            // 
            // mnuEdit
            // 
            this.mnuEdit.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
                                                                                               this.mnuEditUndo,
                                                                                               this.mnuEditRedo,
                                                                                               this.mnuEditCut,
                                                                                               this.mnuEditCopy,
                                                                                               this.mnuEditPaste,
                                                                                               this.mnuEditDelete,
                                                                                               this.mnuEditSelectAll,
                                                                                               this.mnuEditSelectSimilar,
                                                                                               this.mnuEditSelectConnected});
            this.mnuEdit.Text = "&Edit";
            // 
            // mnuEditDelete
            // 
            this.mnuEditDelete.Shortcut = System.Windows.Forms.Shortcut.Del;
            this.mnuEditDelete.Tag = "Delete the selection";
            this.mnuEditDelete.Text = "&Delete";
            this.mnuEditDelete.Activate += new System.EventHandler(this.MenuItemActivate);
            // 
            // mnuEditSelectAll
            // 
            this.mnuEditSelectAll.BeginGroup = true;
            this.mnuEditSelectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            this.mnuEditSelectAll.Tag = "Select all text within the control";
            this.mnuEditSelectAll.Text = "Select &All";
            this.mnuEditSelectAll.Activate += new System.EventHandler(this.MenuItemActivate);
            // 
            // mnuEditSelectSimilar
            // 
            this.mnuEditSelectSimilar.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftA;
            this.mnuEditSelectSimilar.Text = "Select &Similar";
            this.mnuEditSelectSimilar.Activate += new System.EventHandler(this.MenuItemActivate);
            // 
            // mnuEditSelectConnected
            // 
            this.mnuEditSelectConnected.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftC;
            this.mnuEditSelectConnected.Text = "Select &Connected";
            this.mnuEditSelectConnected.Activate += new System.EventHandler(this.MenuItemActivate);
            // 
            // MenuBarItem4
            // 
            this.MenuBarItem4.Enabled = false;
            this.MenuBarItem4.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
                                                                                          this.mnuViewAttributes,
                                                                                          this.mnuViewMethods,
                                                                                          this.mnuViewCardinality,
                                                                                          this.mnuViewShadow});
            this.MenuBarItem4.Text = "&View";
            // 
            // mnuViewAttributes
            // 
            this.mnuViewAttributes.Checked = true;
            this.mnuViewAttributes.Text = "View &Attributes";
            // 
            // mnuViewMethods
            // 
            this.mnuViewMethods.Checked = true;
            this.mnuViewMethods.Text = "View &Methods";
            // 
            // mnuViewCardinality
            // 
            this.mnuViewCardinality.Checked = true;
            this.mnuViewCardinality.Text = "View &Cardinality";
            // 
            // mnuViewShadow
            // 
            this.mnuViewShadow.Checked = true;
            this.mnuViewShadow.Text = "View &Shadow";
            // 
            // toolsMenu
            // 
            this.toolsMenu.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
                                                                                                   this.mnuToolsOptions});
            this.toolsMenu.Text = "&Tools";
            // 
            // mnuToolsOptions
            // 
            this.mnuToolsOptions.Enabled = false;
            this.mnuToolsOptions.IconSize = new System.Drawing.Size(32, 32);
            this.mnuToolsOptions.Shortcut = System.Windows.Forms.Shortcut.ShiftF12;
            this.mnuToolsOptions.Text = "&Options...";
            // 
            // MenuBarItem6
            // 
            this.MenuBarItem6.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
                                                                                                      this.mnuWindowClose,
                                                                                                      this.mnuWindowCloseAll});
            this.MenuBarItem6.Text = "&Window";
            // 
            // mnuWindowClose
            // 
            this.mnuWindowClose.Text = "&Close";
            // 
            // mnuWindowCloseAll
            // 
            this.mnuWindowCloseAll.Text = "Close A&ll";
            // 
            // MenuBarItem7
            // 
            this.MenuBarItem7.MenuItems.AddRange(new TD.SandBar.MenuButtonItem[] {
                                                                                                      this.mnuHelpAbout,
                                                                                                      this.mnuHelpWebsite});
            this.MenuBarItem7.Text = "&Help";
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Text = "&About...";
            this.mnuHelpAbout.Activate += new System.EventHandler(this.mnuHelpAbout_Activate);
            // 
            // mnuHelpWebsite
            // 
            this.mnuHelpWebsite.Text = "&Web Site...";
            // 
            // ComboBoxItem3
            // 
            this.ComboBoxItem3.ControlWidth = 140;
            this.ComboBoxItem3.DefaultText = "Type a question for help";
            this.ComboBoxItem3.Padding.Bottom = 0;
            this.ComboBoxItem3.Padding.Left = 1;
            this.ComboBoxItem3.Padding.Right = 1;
            this.ComboBoxItem3.Padding.Top = 0;
            // 
            // containerBar1
            // 
            this.containerBar1.Controls.Add(this.containerBarClientPanel1);
            this.containerBar1.DockLine = 2;
            this.containerBar1.Guid = new System.Guid("7eb55bc9-7369-435d-9e04-2755a70a8197");
            this.containerBar1.Location = new System.Drawing.Point(2, 52);
            this.containerBar1.Name = "containerBar1";
            this.containerBar1.Size = new System.Drawing.Size(542, 284);
            this.containerBar1.TabIndex = 31;
            this.containerBar1.Text = "containerBar1";
            // 
            // containerBarClientPanel1
            // 
            this.containerBarClientPanel1.Location = new System.Drawing.Point(0, 0);
            this.containerBarClientPanel1.Name = "containerBarClientPanel1";
            this.containerBarClientPanel1.Size = new System.Drawing.Size(0, 0);
            this.containerBarClientPanel1.TabIndex = 0;
            // 
            // containerBar2
            // 
            this.containerBar2.Controls.Add(this.containerBarClientPanel2);
            this.containerBar2.DockLine = 2;
            this.containerBar2.Guid = new System.Guid("4c709e63-7f5a-446f-8ea2-709d56a33e0a");
            this.containerBar2.Location = new System.Drawing.Point(2, 52);
            this.containerBar2.Name = "containerBar2";
            this.containerBar2.Size = new System.Drawing.Size(542, 284);
            this.containerBar2.TabIndex = 30;
            this.containerBar2.Text = "containerBar2";
            // 
            // containerBarClientPanel2
            // 
            this.containerBarClientPanel2.Location = new System.Drawing.Point(0, 0);
            this.containerBarClientPanel2.Name = "containerBarClientPanel2";
            this.containerBarClientPanel2.Size = new System.Drawing.Size(0, 0);
            this.containerBarClientPanel2.TabIndex = 0;
            // 
            // ctlTop
            // 
            this.Controls.Add(this.leftSandBarDock);
            this.Controls.Add(this.rightSandBarDock);
            this.Controls.Add(this.topSandBarDock);
            this.Controls.Add(this.bottomSandBarDock);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ctlTop";
            this.Size = new System.Drawing.Size(544, 416);
            this.ParentChanged += new System.EventHandler(this.ctlTop_ParentChanged);
            this.topSandBarDock.ResumeLayout(false);
            this.containerBar1.ResumeLayout(false);
            this.containerBar2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void ctlTop_ParentChanged(object sender, System.EventArgs e)
        {
            // Runs on every parent change, so OwnerForm follows the form the control currently
            // sits in, and it becomes null while the control is not on a form.
            this.SandBarManager.OwnerForm = (Form)this.ParentForm;
        }

        #region initialization
        /// <summary>
        /// Initialize the user control
        /// </summary>
        public void Initialize()
        {
            // The Standard toolbar is built and added before the collection handlers are
            // subscribed below, so those handlers only react to toolbars added afterwards and
            // create no second SandBar bar for Standard.
            BuildToolBarObjectModel();
            BuildMenuObjectModel();
            // From here on, toolbars and items added to the model appear as SandBar bars and
            // buttons in the top dock.
            EnableToolBarManipulation();
            EnableMenuManipulation();
        }
        #endregion

        #region tool bars
        /// <summary>
        /// Subscribes to the model's toolbar collection; item-level subscriptions are made per
        /// toolbar as each one is added.
        /// </summary>
        private void EnableToolBarManipulation()
        {
            // manipulate from the toolbar collection
            RenbeTra.Automation._Application.ToolBars.OnItemCollectionAdd += new RenbeTra.ObjectModel.Base.CollectionAddHandler(ToolBars_OnItemCollectionAdd);
            RenbeTra.Automation._Application.ToolBars.OnItemCollectionRemove += new RenbeTra.ObjectModel.Base.CollectionRemoveHandler(ToolBars_OnItemCollectionRemove);
		
        }
        private void ToolBars_OnItemCollectionAdd(RenbeTra.ObjectModel.Base.CollectionBase collection, RenbeTra.ObjectModel.Base.ItemBase item)
        {
            // The handler is shared with other collection types, so only additions to a
            // ToolBarCollection create a bar.
            if (collection is RenbeTra.Automation.ToolBarCollection)
            {
                RenbeTra.Automation.ToolBar toolBar = item as RenbeTra.Automation.ToolBar;

                // The new bar and the model toolbar point at each other through Tag.
                // Items_OnItemCollectionAdd finds the bar by searching for the model toolbar in
                // the dock's controls, and ToolBars_OnItemCollectionRemove finds the bar through
                // toolBar.Tag.
                TD.SandBar.ToolBar newBar = new TD.SandBar.ToolBar();
                newBar.Tag = toolBar;
                newBar.Name = toolBar.Name;
                this.PositionNewBar(newBar);
                topSandBarDock.Controls.Add(newBar);
                toolBar.Tag = newBar;
                newBar.ButtonClick +=new TD.SandBar.ToolBar.ButtonClickEventHandler(NewBar_OnButtonClick);


                // Buttons on this bar are created and removed only through these item collection
                // events; nothing here copies items the toolbar already held before it was added.
                toolBar.Items.OnItemCollectionAdd += new RenbeTra.ObjectModel.Base.CollectionAddHandler(Items_OnItemCollectionAdd);
                toolBar.Items.OnItemCollectionRemove += new RenbeTra.ObjectModel.Base.CollectionRemoveHandler(Items_OnItemCollectionRemove);
            }
        }
        private void Items_OnItemCollectionAdd(RenbeTra.ObjectModel.Base.CollectionBase collection, RenbeTra.ObjectModel.Base.ItemBase item)
        {	
            // Builds a button from the model item, using its name as both text and tooltip, and
            // tags the button with the item so clicks and removals can map back to it.
            if (collection is RenbeTra.Automation.ToolBarItemCollection)
            {
                RenbeTra.Automation.ToolBarItem toolBarItem = item as RenbeTra.Automation.ToolBarItem;
				
                TD.SandBar.ButtonItem button = new ButtonItem();
                button.Text = toolBarItem.Name;
                button.Image = (Image)RenbeTra.Automation.Helper.WinFormsUtility.GetImage(toolBarItem.IconName);
                button.ToolTipText = toolBarItem.Name;
                button.Tag = toolBarItem;
                RenbeTra.Automation.ToolBar toolBar = collection.Parent as RenbeTra.Automation.ToolBar;
                // The bar is found through the Tag set in ToolBars_OnItemCollectionAdd; the parent
                // of the item collection is the model toolbar.
                TD.SandBar.ToolBar newBar = FindByTag(topSandBarDock.Controls, toolBar) as TD.SandBar.ToolBar;
                newBar.Buttons.Add(button);
            }
        }
        private void Items_OnItemCollectionRemove(RenbeTra.ObjectModel.Base.CollectionBase collection, RenbeTra.ObjectModel.Base.ItemBase item)
        {	
            if (collection is RenbeTra.Automation.ToolBarItemCollection)
            {
                RenbeTra.Automation.ToolBar toolBar = collection.Parent as RenbeTra.Automation.ToolBar;
                TD.SandBar.ToolBar newBar = FindByTag(topSandBarDock.Controls, toolBar) as TD.SandBar.ToolBar;
                // A missing bar, such as one already removed from the dock, leaves nothing to do.
                if (newBar != null)
                {
                    ToolbarItemBase button = null;
                    // Tag is compared by reference; when several buttons carry the same item, the
                    // last match in the loop is the one removed.
                    foreach (ToolbarItemBase b in newBar.Buttons)
                    {
                        if (b.Tag == item)
                            button = b;
                    }
                    if (button != null)
                        newBar.Buttons.Remove(button);
                }
            }
        }
        /// <summary>
        /// Returns the first control in the collection whose Tag is the same object reference as
        /// tag, or null when none matches.
        /// </summary>
        private Control FindByTag(System.Windows.Forms.Control.ControlCollection controls, object tag)
        {
            foreach (Control c in controls)
            {
                if (c.Tag == tag)
                    return c;
            }
            return null;
        }
        private void PositionNewBar(TD.SandBar.ToolBar bar)
        {
            bar.DockLine = this.tbrStandard.DockLine;
            bar.DockOffset = tbrStandard.DockOffset + 1;
        }
        /// <summary>
        /// Clicks on bars made for model toolbars land here. The button's Tag gives its model item,
        /// and Click is raised with the SandBar bar as the source; buttons without a model item are
        /// ignored.
        /// </summary>
        private void NewBar_OnButtonClick(object sender, TD.SandBar.ToolBarItemEventArgs e)
        {
            if (sender is TD.SandBar.ToolBar)
            {
                RenbeTra.Automation.ToolBarItem toolBarItem = e.Item.Tag as RenbeTra.Automation.ToolBarItem;
                if (toolBarItem != null)
                    toolBarItem.Click(sender);
            }
        }
        /// <summary>
        /// Looks the bar up through the Tag set when the model toolbar was added and takes it out
        /// of the top dock.
        /// </summary>
        private void ToolBars_OnItemCollectionRemove(RenbeTra.ObjectModel.Base.CollectionBase collection, RenbeTra.ObjectModel.Base.ItemBase item)
        {
            if (collection is RenbeTra.Automation.ToolBarCollection)
            {
                RenbeTra.Automation.ToolBar toolBar = item as RenbeTra.Automation.ToolBar;
                TD.SandBar.ToolBar newBar = toolBar.Tag as TD.SandBar.ToolBar;
                topSandBarDock.Controls.Remove(newBar);
            }
        }
        #endregion		

        #region menus
        private void EnableMenuManipulation()
        {
        }
        #endregion

        private void BuildToolBarObjectModel()
        {
            // Each button is registered with itself as the third argument. ProcessButtonClick
            // passes the same button to Items.FindByTag, and toolbar_OnChange reads the item's Tag
            // as a ButtonItem, so both rely on this link.
            _StandardToolBar = RenbeTra.Automation._Application.ToolBars.New("Standard");
            RenbeTra.Automation._Application.ToolBars.Add(_StandardToolBar);
            RenbeTra.Automation.ToolBarItem toolbarItemNew = _StandardToolBar.Items.New("New", string.Empty, this.btnNew);
            _StandardToolBar.Items.Add(toolbarItemNew);
            // Only New, Open, Save and Print get OnClick handlers here; the other six items are
            // registered with no handler from this class.
            toolbarItemNew.OnClick+=new RenbeTra.Automation.ToolBarItemClickHandler(itemNew_OnClick);
            btnNew.Activate += new EventHandler(ToolbarButtonActivate);

            RenbeTra.Automation.ToolBarItem toolbarItemOpen = _StandardToolBar.Items.New("Open", string.Empty, this.btnOpen);
            _StandardToolBar.Items.Add(toolbarItemOpen);
            toolbarItemOpen.OnClick+=new RenbeTra.Automation.ToolBarItemClickHandler(itemOpen_OnClick);
            btnOpen.Activate += new EventHandler(ToolbarButtonActivate);

            RenbeTra.Automation.ToolBarItem toolbarItemSave = _StandardToolBar.Items.New("Save", string.Empty, this.btnSave);
            _StandardToolBar.Items.Add(toolbarItemSave);
            toolbarItemSave.OnClick+=new RenbeTra.Automation.ToolBarItemClickHandler(itemSave_OnClick);
            btnSave.Activate += new EventHandler(ToolbarButtonActivate);

            RenbeTra.Automation.ToolBarItem toolbarItemPrint = _StandardToolBar.Items.New("Print", string.Empty, this.btnPrint);
            _StandardToolBar.Items.Add(toolbarItemPrint);
            toolbarItemPrint.OnClick+=new RenbeTra.Automation.ToolBarItemClickHandler(itemPrint_OnClick);
            btnPrint.Activate += new EventHandler(ToolbarButtonActivate);

            RenbeTra.Automation.ToolBarItem toolbarItemCut = _StandardToolBar.Items.New("Cut", string.Empty, this.btnCut);
            _StandardToolBar.Items.Add(toolbarItemCut);
            btnCut.Activate += new EventHandler(ToolbarButtonActivate);

            RenbeTra.Automation.ToolBarItem toolbarItemCopy = _StandardToolBar.Items.New("Copy", string.Empty, this.btnCopy);
            _StandardToolBar.Items.Add(toolbarItemCopy);
            btnCopy.Activate += new EventHandler(ToolbarButtonActivate);

            RenbeTra.Automation.ToolBarItem toolbarItemPaste = _StandardToolBar.Items.New("Paste", string.Empty, this.btnPaste);
            _StandardToolBar.Items.Add(toolbarItemPaste);
            btnPaste.Activate += new EventHandler(ToolbarButtonActivate);

            RenbeTra.Automation.ToolBarItem toolbarItemUndo = _StandardToolBar.Items.New("Undo", string.Empty, this.btnUndoAction);
            _StandardToolBar.Items.Add(toolbarItemUndo);
            btnUndoAction.Activate += new EventHandler(ToolbarButtonActivate);

            RenbeTra.Automation.ToolBarItem toolbarItemRedo = _StandardToolBar.Items.New("Redo", string.Empty, this.btnRedoAction);
            _StandardToolBar.Items.Add(toolbarItemRedo);
            btnRedoAction.Activate += new EventHandler(ToolbarButtonActivate);

            RenbeTra.Automation.ToolBarItem toolbarItemDelete = _StandardToolBar.Items.New("Delete", string.Empty, this.btnDelete);
            _StandardToolBar.Items.Add(toolbarItemDelete);
            btnDelete.Activate += new EventHandler(ToolbarButtonActivate);


            // OnChange refreshes a button from its model item, and OnClick forwards model clicks
            // from sources other than the button itself.
            _StandardToolBar.OnChange+=new RenbeTra.ObjectModel.Base.ItemChangeHandler(toolbar_OnChange);
            _StandardToolBar.OnClick +=new RenbeTra.Automation.ToolBarItemClickHandler(toolbar_OnClick);

        }

        /// <summary>
        /// Keeps the control exactly as tall as the top dock. With the menu bar and the Standard
        /// toolbar the dock is 52 pixels high, so the control shrinks from its designer height of
        /// 416 to 52.
        /// </summary>
        private void topSandBarDock_Resize(object sender, System.EventArgs e)
        {
            this.Height = topSandBarDock.Height;
        }

        /// <summary>
        /// Copies the model item's state onto its button; Selected maps to the button's Checked
        /// state.
        /// </summary>
        void toolbar_OnChange (RenbeTra.ObjectModel.Base.ItemBase item, string changeType)
        {
            if (item is RenbeTra.Automation.ToolBarItem)
            {
                RenbeTra.Automation.ToolBarItem toolBarItem = item as  RenbeTra.Automation.ToolBarItem;
                // The button comes from the item's Tag, set when the item was created in
                // BuildToolBarObjectModel.
                ButtonItem buttonItem = toolBarItem.Tag as ButtonItem;
                buttonItem.Enabled = toolBarItem.Enabled;
                buttonItem.Visible = toolBarItem.Visible;
                buttonItem.Checked = toolBarItem.Selected;
            }
        }
        /// <summary>
        /// Maps a Standard button to its model item and raises that item's Click. Cut, Copy, Paste,
        /// Undo, Redo and Delete items get no OnClick handler in this class, so their clicks run
        /// only what other code attaches.
        /// </summary>
        private void ProcessButtonClick(ButtonItem button)
        {
            // The button itself is passed as the click source. toolbar_OnClick then sees source
            // equal to item.Tag and does not call back here.
            if (button == btnNew)
                _StandardToolBar.Items.FindByTag(btnNew).Click(this.btnNew);
            else if (button == btnOpen)
                _StandardToolBar.Items.FindByTag(btnOpen).Click(this.btnOpen);
            else if (button == btnSave)
                _StandardToolBar.Items.FindByTag(btnSave).Click(this.btnSave);
            else if (button == btnPrint)
                _StandardToolBar.Items.FindByTag(btnPrint).Click(this.btnPrint);
            else if (button == btnCut)
                _StandardToolBar.Items.FindByTag(btnCut).Click(this.btnCut);
            else if (button == btnCopy)
                _StandardToolBar.Items.FindByTag(btnCopy).Click(this.btnCopy);
            else if (button == btnPaste)
                _StandardToolBar.Items.FindByTag(btnPaste).Click(this.btnPaste);
            else if (button == btnUndoAction)
                _StandardToolBar.Items.FindByTag(btnUndoAction).Click(this.btnUndoAction);
            else if (button == btnRedoAction)
                _StandardToolBar.Items.FindByTag(btnRedoAction).Click(this.btnRedoAction);
            else if (button == btnDelete)
                _StandardToolBar.Items.FindByTag(btnDelete).Click(this.btnDelete);
        }

        /// <summary>
        /// Forwards model-level clicks to the matching button. For example, a Click on the New item
        /// with a source other than btnNew goes through ProcessButtonClick, which raises Click
        /// again with btnNew as the source, and that second call stops at the check below.
        /// </summary>
        void toolbar_OnClick (RenbeTra.Automation.ToolBarItem item, object source)
        {
            if (item.Tag != source)
            {
                ButtonItem button = item.Tag as ButtonItem;
                ProcessButtonClick(button);
            }
        }
		
        /// <summary>
        /// Shared Activate handler for all ten Standard buttons.
        /// </summary>
        private void ToolbarButtonActivate(object sender, EventArgs e)
        {
            this.ProcessButtonClick((ButtonItem)sender);
        }

        /// <summary>
        /// The toolbar New, Open, Save and Print handlers make the same _Application calls as the
        /// matching File menu handlers, so both paths end in the same action.
        /// </summary>
        void itemNew_OnClick(RenbeTra.Automation.ToolBarItem item, object source)
        {
            RenbeTra.Automation._Application.New();
        }
        void itemOpen_OnClick(RenbeTra.Automation.ToolBarItem item, object source)
        {
            RenbeTra.Automation._Application.Open();
        }
        void itemPrint_OnClick(RenbeTra.Automation.ToolBarItem item, object source)
        {
            RenbeTra.Automation._Application.Print();
        }
        void itemSave_OnClick(RenbeTra.Automation.ToolBarItem item, object source)
        {
            RenbeTra.Automation._Application.Save();
        }

        /// <summary>
        /// Shared Activate handler for the menu items wired in InitializeComponent; it turns the
        /// activation into a model click.
        /// </summary>
        private void MenuItemActivate(object sender, EventArgs e)
        {
            if (sender is MenuButtonItem)
                this.ProcessMenuItemClick ((MenuButtonItem)sender);
        }               

        /// <summary>
        /// Registers the File, Edit, Tools and Help menus with the model. The View and Window menus
        /// are not registered, and the Tools menu gets no items, so mnuToolsOptions has no model
        /// item.
        /// </summary>
        private void BuildMenuObjectModel()
        {
            Automation.Menu standardFile = RenbeTra.Automation._Application.Menu.New("File", string.Empty, this.mnuFile, null);
            RenbeTra.Automation._Application.Menu.Add(standardFile);
            this.AddMenuItem (standardFile, "New",          this.mnuFileNew,          new RenbeTra.Automation.MenuItemClickHandler(this.FileNewClickHandler));
            this.AddMenuItem (standardFile, "Open",         this.mnuFileOpen,         new RenbeTra.Automation.MenuItemClickHandler(this.FileOpenClickHandler));
            this.AddMenuItem (standardFile, "Close",        this.mnuFileClose,        new RenbeTra.Automation.MenuItemClickHandler(this.FileCloseClickHandler));
            this.AddMenuItem (standardFile, "Print",        this.mnuFilePrint,        new RenbeTra.Automation.MenuItemClickHandler(this.FilePrintClickHandler));
            this.AddMenuItem (standardFile, "PageSetup",    this.mnuFilePageSetup,    new RenbeTra.Automation.MenuItemClickHandler(this.FilePageSetupClickHandler));
            this.AddMenuItem (standardFile, "Save",         this.mnuFileSave,         new RenbeTra.Automation.MenuItemClickHandler(this.FileSaveClickHandler));
            this.AddMenuItem (standardFile, "SaveAs",       this.mnuFileSaveAs,       new RenbeTra.Automation.MenuItemClickHandler(this.FileSaveAsClickHandler));
            this.AddMenuItem (standardFile, "PrintPreview", this.mnuFilePrintPreview, new RenbeTra.Automation.MenuItemClickHandler(this.FilePrintPreviewClickHandler));
            this.AddMenuItem (standardFile, "Exit",         this.mnuFileExit,         new RenbeTra.Automation.MenuItemClickHandler(this.FileExitClickHandler));
            // NewDiagram is registered last, after Exit, although it sits second in the designed
            // File menu.
            AddMenuItem(standardFile, "NewDiagram", mnuFileNewDiagram, new RenbeTra.Automation.MenuItemClickHandler(this.FileNewDiagramClickHandler));
            

            Automation.Menu standardEdit = RenbeTra.Automation._Application.Menu.New("Edit", string.Empty, this.mnuEdit, null);
            RenbeTra.Automation._Application.Menu.Add(standardEdit);
            // Edit items have no click handler from this class, so activating them only raises the
            // model item's Click for other subscribers.
            this.AddMenuItem (standardEdit, "Copy", this.mnuEditCopy, null);
            this.AddMenuItem (standardEdit, "Paste", this.mnuEditPaste, null);
            this.AddMenuItem (standardEdit, "Cut", this.mnuEditCut, null);
            this.AddMenuItem (standardEdit, "Delete", this.mnuEditDelete, null);
            this.AddMenuItem (standardEdit, "Redo", this.mnuEditRedo, null);
            this.AddMenuItem (standardEdit, "Undo", this.mnuEditUndo, null);
            this.AddMenuItem (standardEdit, "SelectAll", this.mnuEditSelectAll, null);
            this.AddMenuItem (standardEdit, "SelectConnected", this.mnuEditSelectConnected, null);
            this.AddMenuItem (standardEdit, "SelectSimilar", this.mnuEditSelectSimilar, null);

            // add tools

            Automation.Menu standardTools = RenbeTra.Automation._Application.Menu.New("Tools", string.Empty, this.toolsMenu, null);
            RenbeTra.Automation._Application.Menu.Add(standardTools);

            // add help

            Automation.Menu standardHelp = RenbeTra.Automation._Application.Menu.New("Help", string.Empty, this.MenuBarItem7, null);
            RenbeTra.Automation._Application.Menu.Add(standardHelp);
            // Help items also get no model click handler; About shows its dialog through its own
            // Activate handler, mnuHelpAbout_Activate.
            this.AddMenuItem (standardHelp, "About", this.mnuHelpAbout, null);
            this.AddMenuItem (standardHelp, "Website", this.mnuHelpWebsite, null);

        }

        private void FileNewDiagramClickHandler(RenbeTra.Automation.MenuItem item, object source)
        {
            // Always asks for a class diagram; a null result means nothing is shown.
            RenbeTra.ObjectModel.Diagram diagram = Automation._Application.NewDiagram(ObjectModel.DiagramTypeEnum.Class);
            if (diagram != null)
                diagram.Show();
        }

        private void FileExitClickHandler(RenbeTra.Automation.MenuItem item, object source)
        {
            RenbeTra.Automation._Application.Quit();
        }
        private void FilePrintPreviewClickHandler(RenbeTra.Automation.MenuItem item, object source)
        {
            RenbeTra.Automation._Application.PrintPreview();
        }
        private void FileSaveAsClickHandler(RenbeTra.Automation.MenuItem item, object source)
        {
            RenbeTra.Automation._Application.SaveAs();
        }
        private void FileSaveClickHandler(RenbeTra.Automation.MenuItem item, object source)
        {
            RenbeTra.Automation._Application.Save();
        }
        private void FilePageSetupClickHandler(RenbeTra.Automation.MenuItem item, object source)
        {
            RenbeTra.Automation._Application.PageSetup();
        }
        private void FilePrintClickHandler(RenbeTra.Automation.MenuItem item, object source)
        {
            RenbeTra.Automation._Application.Print();
        }
        private void FileCloseClickHandler(RenbeTra.Automation.MenuItem item, object source)
        {
            RenbeTra.Automation._Application.Close();
        }
        private void FileOpenClickHandler (RenbeTra.Automation.MenuItem item, object source)
        {
            RenbeTra.Automation._Application.Open();
        }
        private void FileNewClickHandler(RenbeTra.Automation.MenuItem item, object source)
        {
            RenbeTra.Automation._Application.New();
        }

        /// <summary>
        /// Creates a model item titled with the button's current text, wires change and select
        /// events to refresh the button, and links button and item both ways through Tag. The
        /// returned item is not used by the callers here.
        /// </summary>
        private RenbeTra.Automation.MenuItem AddMenuItem(RenbeTra.Automation.Menu menu, string name, TD.SandBar.MenuButtonItem menuButton, RenbeTra.Automation.MenuItemClickHandler clickHandler)
        {
            Automation.MenuItem menuItem = menu.Items.New(name, menuButton.Text, string.Empty, menuButton, null);
            // A null handler is allowed; the item is still registered and its state still syncs
            // back to the button.
            if (clickHandler != null)
                menuItem.OnClick +=clickHandler;
            menuItem.OnChange += new RenbeTra.ObjectModel.Base.ItemChangeHandler(this.MenuItemChangeHandler);
            menuItem.OnSelect +=new RenbeTra.ObjectModel.Base.ItemSelectHandler(this.MenuItemSelectHandler);
            menu.Items.Add(menuItem);
            // UpdateMenuItem reads the button from menuItem.Tag, and ProcessMenuItemClick reads
            // the item from menuButton.Tag, so both links must be set.
            menuItem.Tag = menuButton;
            menuButton.Tag = menuItem;
            return menuItem;
        }
        private void MenuItemChangeHandler(RenbeTra.ObjectModel.Base.ItemBase item, string changeType)
        {
            if (item is RenbeTra.Automation.MenuItem)
            {
                RenbeTra.Automation.MenuItem menuItem = item as RenbeTra.Automation.MenuItem;
                this.UpdateMenuItem (menuItem);
            }		
        }
        /// <summary>
        /// Copies the model state onto the button: Title becomes Text, Selected becomes Checked,
        /// and Enabled and Visible are copied as they are.
        /// </summary>
        private void UpdateMenuItem(RenbeTra.Automation.MenuItem menuItem)
        {	
            MenuButtonItem menuButton = menuItem.Tag as MenuButtonItem;
            menuButton.Text = menuItem.Title;
            menuButton.Enabled = menuItem.Enabled;
            menuButton.Visible = menuItem.Visible;
            menuButton.Checked = menuItem.Selected;
        }
        /// <summary>
        /// A select event refreshes the button the same way a change event does.
        /// </summary>
        private void MenuItemSelectHandler(RenbeTra.ObjectModel.Base.ItemBase item)
        {
            if (item is RenbeTra.Automation.MenuItem)
                this.UpdateMenuItem((RenbeTra.Automation.MenuItem)item);
        }
        /// <summary>
        /// Buttons whose Tag is not a model item, such as those in the unregistered View and Window
        /// menus, are ignored.
        /// </summary>
        private void ProcessMenuItemClick (TD.SandBar.MenuButtonItem button)
        {
            if (button.Tag is RenbeTra.Automation.MenuItem)
            {
                RenbeTra.Automation.MenuItem menuItem = button.Tag as RenbeTra.Automation.MenuItem;
                // The button is passed as the source of the click.
                menuItem.Click (button);
            }
        }

        /// <summary>
        /// Only writes the clicked item's text to the debug output; the actual actions run through
        /// each menu item's Activate handler.
        /// </summary>
        private void mnubarStandard_ButtonClick(object sender, TD.SandBar.ToolBarItemEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine(e.Item.Text);
        }

        private void tbrStandard_ButtonClick(object sender, TD.SandBar.ToolBarItemEventArgs e)
        {
        }

        /// <summary>
        /// Shows the About dialog modally with this control as owner; the using block disposes the
        /// form once the dialog closes.
        /// </summary>
        private void mnuHelpAbout_Activate(object sender, EventArgs e)
        {
            using (RenbeTra.Automation.UI.AboutForm af = new RenbeTra.Automation.UI.AboutForm())
            {
                af.ShowDialog(this);
            }
        }
    }
}
