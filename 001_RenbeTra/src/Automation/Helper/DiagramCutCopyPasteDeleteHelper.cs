/*
 * Connects the Edit menu's and Standard toolbar's Cut, Copy, Paste and Delete items to one
 * diagram. The constructor looks up the eight items by name and subscribes to them, and Dispose
 * unsubscribes the same handlers. A click does something only when this diagram is selected. It
 * then wraps the diagram in a new DiagramCommandData and runs the matching command through
 * CommandFacade, which creates the command from its full type name.
 */
using RenbeTra.Automation.Command;
using RenbeTra.Automation.Command.ConcreteCommand.DiagramCommands;
using RenbeTra.ObjectModel;
using System;

namespace RenbeTra.Automation.Helper
{
	public class DiagramCutCopyPasteDeleteHelper : IDisposable
	{
		private Diagram _Diagram;

		/// <summary>
		/// The item references are kept so that ReleaseMenuAndToolbars can unsubscribe from the
		/// same items it hooked.
		/// </summary>
		private MenuItem _CutMenu;
		private MenuItem _CopyMenu;
		private MenuItem _PasteMenu;
		private MenuItem _DeleteMenu;

		private ToolBarItem _CutButton;
		private ToolBarItem _CopyButton;
		private ToolBarItem _PasteButton;
		private ToolBarItem _DeleteButton;

		public DiagramCutCopyPasteDeleteHelper(Diagram diagram)
		{
			_Diagram = diagram;
			HookMenuAndToolbars();
		}

		#region IDisposable Members

		public void Dispose()
		{
			ReleaseMenuAndToolbars();

		}

		#endregion


		/// <summary>
		/// Removing works because a new delegate to the same method on the same instance compares
		/// equal to the one added. Unless this runs, the shared items keep holding and calling this
		/// helper.
		/// </summary>
		private void ReleaseMenuAndToolbars()
		{
			_CutMenu.OnClick -= new MenuItemClickHandler(_CutMenu_OnClick);
			_CopyMenu.OnClick -= new MenuItemClickHandler(_CopyMenu_OnClick);
			_PasteMenu.OnClick -= new MenuItemClickHandler(_PasteMenu_OnClick);
			_DeleteMenu.OnClick -= new MenuItemClickHandler(_DeleteMenu_OnClick);

			_CutButton.OnClick -= new ToolBarItemClickHandler(_CutButton_OnClick);
			_CopyButton.OnClick -= new ToolBarItemClickHandler(_CopyButton_OnClick);
			_PasteButton.OnClick -= new ToolBarItemClickHandler(_PasteButton_OnClick);
			_DeleteButton.OnClick -= new ToolBarItemClickHandler(_DeleteButton_OnClick);

		}



		private void HookMenuAndToolbars()
		{
			// Items are looked up by string keys, so these names must match the keys under which
			// the application registers its menu and toolbar items.
			_CutMenu = _Application.Menu["Edit"].Items["Cut"];
			_CutMenu.OnClick += new MenuItemClickHandler(_CutMenu_OnClick);

			_CopyMenu = _Application.Menu["Edit"].Items["Copy"];
			_CopyMenu.OnClick += new MenuItemClickHandler(_CopyMenu_OnClick);

			_PasteMenu = _Application.Menu["Edit"].Items["Paste"];
			_PasteMenu.OnClick += new MenuItemClickHandler(_PasteMenu_OnClick);

			_DeleteMenu = _Application.Menu["Edit"].Items["Delete"];
			_DeleteMenu.OnClick += new MenuItemClickHandler(_DeleteMenu_OnClick);

			_CutButton = _Application.ToolBars["Standard"].Items["Cut"];
			_CutButton.OnClick += new ToolBarItemClickHandler(_CutButton_OnClick);

			_CopyButton = _Application.ToolBars["Standard"].Items["Copy"];
			_CopyButton.OnClick += new ToolBarItemClickHandler(_CopyButton_OnClick);

			_PasteButton = _Application.ToolBars["Standard"].Items["Paste"];
			_PasteButton.OnClick += new ToolBarItemClickHandler(_PasteButton_OnClick);

			_DeleteButton = _Application.ToolBars["Standard"].Items["Delete"];
			_DeleteButton.OnClick += new ToolBarItemClickHandler(_DeleteButton_OnClick);


		}


		/// <summary>
		/// Every helper instance subscribes to these shared items, so the Selected check makes only
		/// the selected diagram's helper act on a click.
		/// </summary>
		private void _CutMenu_OnClick(MenuItem item, object source) { if (_Diagram.Selected) Cut(); }
		private void _CopyMenu_OnClick(MenuItem item, object source) { if (_Diagram.Selected) Copy(); }
		private void _PasteMenu_OnClick(MenuItem item, object source) { if (_Diagram.Selected) Paste(); }
		private void _DeleteMenu_OnClick(MenuItem item, object source) { if (_Diagram.Selected) Delete(); }

		private void _CutButton_OnClick(ToolBarItem item, object source) { if (_Diagram.Selected) Cut(); }
		private void _CopyButton_OnClick(ToolBarItem item, object source) { if (_Diagram.Selected) Copy(); }
		private void _PasteButton_OnClick(ToolBarItem item, object source) { if (_Diagram.Selected) Paste(); }
		private void _DeleteButton_OnClick(ToolBarItem item, object source) { if (_Diagram.Selected) Delete(); }

		/// <summary>
		/// A new DiagramCommandData for each call gives the command a fresh ID and timestamp, with
		/// Level at 0, so Cut opens its own "Cut" update.
		/// </summary>
		private void Cut()
		{
			CommandFacade.Execute(typeof(CutCommand).FullName, new DiagramCommandData(_Diagram));
		}


		private void Copy()
		{
			CommandFacade.Execute(typeof(CopyCommand).FullName, new DiagramCommandData(_Diagram));
		}


		private void Paste()
		{
			CommandFacade.Execute(typeof(PasteCommand).FullName, new DiagramCommandData(_Diagram));
		}

		private void Delete()
		{
			// Delete runs with Level 0, so DeleteCommand opens its own "Delete" update, but only
			// when something is selected.
			CommandFacade.Execute(typeof(DeleteCommand).FullName, new DiagramCommandData(_Diagram));
		}
	}
}
