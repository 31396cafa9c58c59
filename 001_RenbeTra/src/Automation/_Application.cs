using System;
using System.Collections;
using System.Windows.Forms;

using RenbeTra.Automation.Helper;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.ObjectModel;
using RenbeTra.XMLPersistanceModel;

namespace RenbeTra.Automation
{
	/// <summary>
	/// The application every window talks to: it holds the project, tabs, tool bars, tool boxes
	/// and menus, runs the commands and raises the events the windows answer.
	/// </summary>
	public static class _Application
	{
		#region Delegates
		public delegate void CloseHandler();
		public delegate void NewHandler();
		public delegate void OpenFileHandler(string fileName);
		public delegate void PageSetupHandler();
		public delegate void PrintHandler();
		public delegate void PrintPreviewHandler();
		public delegate void QuitHandler();
		public delegate void SaveHandler();
		public delegate void SaveFileAsHandler(string fileName);
		public delegate void SelectionModeHandler();
		public delegate void DrawingModeHandler();
		public delegate Diagram ShowDiagramSelectionHandler(DiagramTypeEnum defaultType);
		public delegate string ShowFileOpenDialogHandler();
		public delegate string ShowFileSaveDialogHandler();
		public delegate DialogResult ShowMessageBoxHandler(MessageBoxEventArgument e);
		public delegate void ShowStatusHandler(int panelNo, string text);
		public delegate void NotifyHandler(string message, string title);
		public delegate void ShowBalloonPopupHandler(string message, string title, int timeout, Control parent);
		public delegate void ShowPropertyHandler(ArrayList objects, bool forceShow);
		public delegate Control AddDockHandler(string dockName, string dockText, Control c);
		public delegate void RemoveDockHandler(string dockName);
		#endregion

		#region Events
		public static event CloseHandler OnClose;
		public static event NewHandler OnNew;
		public static event OpenFileHandler OnOpenFile;
		public static event PageSetupHandler OnPageSetup;
		public static event PrintHandler OnPrint;
		public static event PrintPreviewHandler OnPrintPreview;
		public static event QuitHandler OnQuit;
		public static event SaveHandler OnSave;
		public static event SaveFileAsHandler OnSaveFileAs;
		public static event ShowDiagramSelectionHandler OnShowDiagramSelection;
		public static event ShowFileOpenDialogHandler OnShowFileOpenDialog;
		public static event ShowFileSaveDialogHandler OnShowFileSaveDialog;
		public static event ShowMessageBoxHandler OnShowMessageBox;
		public static event ShowStatusHandler OnShowStatus;
		public static event NotifyHandler OnNotify;
		public static event ShowBalloonPopupHandler OnBalloonPopup;
		public static event ShowPropertyHandler OnShowProperty;
		public static event AddDockHandler OnAddDock;
		public static event RemoveDockHandler OnRemoveDock;
		/// <summary>
		/// The two mode events are typed crosswise because ctlDesigner subscribes to them that way;
		/// both are void().
		/// </summary>
		public static event SelectionModeHandler OnDrawingMode;
		public static event DrawingModeHandler OnSelectionMode;
		#endregion

		#region Data
		/// <summary>
		/// One project for the whole run: the windows subscribe to it and its diagrams once, so
		/// New, Open and Close refill it instead of replacing it.
		/// </summary>
		private static readonly Project _Project = new Project("Untitled Project");
		private static readonly TabCollection _Tabs = new TabCollection(null);
		private static readonly ToolBarCollection _ToolBars = new ToolBarCollection(null);
		private static readonly ToolBoxCollection _ToolBoxes = new ToolBoxCollection(null);
		private static readonly MenuCollection _Menu = new MenuCollection(null);
		private static readonly PluginManager _PluginManager = new PluginManager();
		/// <summary>
		/// Set while OnQuit runs: the window's closing, raised again by the exit, then goes on
		/// without asking twice.
		/// </summary>
		private static bool _Quitting = false;
		#endregion

		#region Properties
		public static Project Project
		{
			get { return _Project; }
		}
		public static TabCollection Tabs
		{
			get { return _Tabs; }
		}
		public static ToolBarCollection ToolBars
		{
			get { return _ToolBars; }
		}
		public static ToolBoxCollection ToolBoxes
		{
			get { return _ToolBoxes; }
		}
		public static MenuCollection Menu
		{
			get { return _Menu; }
		}
		/// <summary>
		/// The selected item of the selected tool box.
		/// </summary>
		public static ToolBoxItem CurrentToolItem
		{
			get { return _ToolBoxes.Selected.Items.Selected; }
		}
		#endregion

		#region File commands
		/// <summary>
		/// Starts a fresh, empty project, after asking to save unsaved changes.
		/// </summary>
		public static void New()
		{
			if (!SaveChanges())
				return;
			Reset();
			if (OnNew != null)
				OnNew();
		}

		/// <summary>
		/// Asks for a diagram of the given type and adds it to the project; the caller shows it.
		/// Null when nothing was chosen.
		/// </summary>
		public static Diagram NewDiagram(DiagramTypeEnum type)
		{
			Diagram diagram = null;
			if (OnShowDiagramSelection != null)
				diagram = OnShowDiagramSelection(type);
			if (diagram == null)
				return null;

			_Project.Diagrams.Add(diagram);
			return diagram;
		}

		/// <summary>
		/// Asks to save unsaved changes, then for a file, and opens it.
		/// </summary>
		public static void Open()
		{
			if (!SaveChanges())
				return;
			string fileName = null;
			if (OnShowFileOpenDialog != null)
				fileName = OnShowFileOpenDialog();
			if (fileName != null && fileName.Length > 0)
				Open(fileName);
		}

		/// <summary>
		/// Replaces the project with the one in the file; false, with an empty project, when the
		/// file could not be read.
		/// </summary>
		public static bool Open(string fileName)
		{
			Reset();
			try
			{
				new XmlPersist().Load(_Project, fileName);
			}
			catch (Exception e)
			{
				Reset();
				ShowMessage(e.Message, "Open");
				return false;
			}
			MarkSaved(fileName);
			if (OnOpenFile != null)
				OnOpenFile(fileName);
			// Loading marked the project changed; this tells the windows it is clean again.
			_Project.NotifyChange("Open");
			return true;
		}

		/// <summary>
		/// Closes the project, after asking to save unsaved changes, and leaves an empty one.
		/// </summary>
		public static void Close()
		{
			if (!SaveChanges())
				return;
			Reset();
			if (OnClose != null)
				OnClose();
		}

		/// <summary>
		/// Writes the project to its file; a project without one goes through SaveAs.
		/// </summary>
		public static void Save()
		{
			if (_Project.Path == null || _Project.Path.Length == 0)
			{
				SaveAs();
				return;
			}
			if (!WriteProject(_Project.Path))
				return;
			if (OnSave != null)
				OnSave();
		}

		/// <summary>
		/// Asks for a file and writes the project to it.
		/// </summary>
		public static void SaveAs()
		{
			string fileName = null;
			if (OnShowFileSaveDialog != null)
				fileName = OnShowFileSaveDialog();
			if (fileName == null || fileName.Length == 0)
				return;
			if (!WriteProject(fileName))
				return;
			if (OnSaveFileAs != null)
				OnSaveFileAs(fileName);
		}

		public static void Print()
		{
			if (OnPrint != null)
				OnPrint();
		}

		public static void PrintPreview()
		{
			if (OnPrintPreview != null)
				OnPrintPreview();
		}

		public static void PageSetup()
		{
			if (OnPageSetup != null)
				OnPageSetup();
		}

		/// <summary>
		/// Asks to save unsaved changes and then quits; false when the user cancelled.
		/// </summary>
		public static bool Quit()
		{
			if (_Quitting)
				return true;
			if (!SaveChanges())
				return false;
			_Quitting = true;
			try
			{
				_PluginManager.Unload();
				if (OnQuit != null)
					OnQuit();
			}
			finally
			{
				_Quitting = false;
			}
			return true;
		}

		public static void LoadPlugins()
		{
			_PluginManager.Init();
			_PluginManager.Load();
		}
		#endregion

		#region Designer modes
		public static void SelectionMode()
		{
			if (OnSelectionMode != null)
				OnSelectionMode();
		}

		public static void DrawingMode()
		{
			if (OnDrawingMode != null)
				OnDrawingMode();
		}
		#endregion

		#region Messages, status and properties
		public static void ShowMessage(string text, string caption)
		{
			ShowMessage(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// DialogResult.None when no window answers.
		/// </summary>
		public static DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			if (OnShowMessageBox == null)
				return DialogResult.None;
			return OnShowMessageBox(new MessageBoxEventArgument(text, caption, buttons, icon, defaultButton, 0));
		}

		public static void ShowStatus(int panelNo, string text)
		{
			if (OnShowStatus != null)
				OnShowStatus(panelNo, text);
		}

		public static void Notify(string message, string title)
		{
			if (OnNotify != null)
				OnNotify(message, title);
		}

		public static void ShowProperties(ArrayList objects, bool forceShow)
		{
			if (OnShowProperty != null)
				OnShowProperty(objects, forceShow);
		}

		public static void ShowProperties(PropertyBag propertyBag, bool forceShow)
		{
			ArrayList objects = new ArrayList();
			objects.Add(propertyBag);
			ShowProperties(objects, forceShow);
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Empties the project (the windows close its tabs as its diagrams go) and forgets its file.
		/// </summary>
		private static void Reset()
		{
			_Project.New();
			_Project.Path = null;
			_Tabs.Clear();
		}

		/// <summary>
		/// Writes the project to the file and marks it saved; false, after telling the user, when
		/// the file could not be written.
		/// </summary>
		private static bool WriteProject(string fileName)
		{
			try
			{
				new XmlPersist().Save(_Project, fileName);
			}
			catch (Exception e)
			{
				ShowMessage(e.Message, "Save");
				return false;
			}
			MarkSaved(fileName);
			return true;
		}

		/// <summary>
		/// The project is in the file: the path is kept and the project and its diagrams are clean.
		/// </summary>
		private static void MarkSaved(string fileName)
		{
			_Project.Path = fileName;
			_Project.IsDirty = false;
			foreach (Diagram diagram in _Project.Diagrams)
				diagram.IsDirty = false;
		}

		/// <summary>
		/// Asks whether to save a project with unsaved changes: Yes saves, No goes on, Cancel
		/// stops. False when the caller must stop, also when the save did not happen.
		/// </summary>
		private static bool SaveChanges()
		{
			if (!_Project.IsDirty)
				return true;
			DialogResult result = ShowMessage(String.Format(StringResources.SaveChangesQuestion, _Project.Name), "RenbeTra", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			if (result == DialogResult.Cancel)
				return false;
			if (result == DialogResult.Yes)
			{
				Save();
				return !_Project.IsDirty;
			}
			return true;
		}
		#endregion
	}
}
