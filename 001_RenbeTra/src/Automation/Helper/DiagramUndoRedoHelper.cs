/*
 * Drives undo and redo for one diagram and also handles the Edit menu's selection items. Each
 * BeginUpdate on the diagram makes the state helper save a snapshot under the update's name, and
 * the diagram's undo and redo events make it restore snapshots. After each of these, the Undo and
 * Redo menu items and buttons are enabled or disabled and retitled from the diagram's state list
 * and the redo stack. Menu and button clicks only call Diagram.Undo or Diagram.Redo, and only
 * while this diagram is selected.
 */
using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.State;
using System;

namespace RenbeTra.Automation.Helper
{
	/// <summary>
	/// Summary description for DiagramUndoRedoHelper.
	/// </summary>
	public class DiagramUndoRedoHelper : IDisposable
	{
		private Diagram _Diagram;
		/// <summary>
		/// Owns the redo stack that UpdateUndoRedoStatus reads; it is disposed first in Dispose.
		/// </summary>
		private DiagramStateHelper _StateHelper;

		private MenuItem _UndoMenu;
		private MenuItem _RedoMenu;
		private MenuItem _SelectAllMenu;
		private MenuItem _SelectConnectedMenu;
		private MenuItem _SelectSimilarMenu;

		private ToolBarItem _UndoButton;
		private ToolBarItem _RedoButton;


		public DiagramUndoRedoHelper(Diagram diagram)
		{
			_Diagram = diagram;
			ListenToDiagram();
			HookMenuAndToolbars();
			// This must exist before UpdateUndoRedoStatus runs, because that method reads its redo
			// stack.
			_StateHelper = new DiagramStateHelper(diagram);
			UpdateUndoRedoStatus();
		}

		#region IDisposable Members

		/// <summary>
		/// Disposes the state helper first, then unhooks the menu and toolbar items, then unhooks
		/// the diagram events.
		/// </summary>
		public void Dispose()
		{
			_StateHelper.Dispose();
			ReleaseMenuAndToolbars();
			ReleaseDiagram();
		}

		#endregion

		/// <summary>
		/// Example: after a Paste, the undo item reads "Undo " plus the last stored state's name
		/// and redo is disabled. After undoing that paste, the redo stack's top state carries the
		/// same name, so the redo item reads "Redo Paste".
		/// </summary>
		private void UpdateUndoRedoStatus()
		{
			if (_Diagram.States.Count > 0)
			{
				_UndoButton.Enabled = _UndoMenu.Enabled = true;
				_UndoMenu.Title = "Undo " + _Diagram.LastState().Name;
			}
			else
				_UndoButton.Enabled = _UndoMenu.Enabled = false;

			if (_StateHelper.RedoStack.Count > 0)
			{
				_RedoButton.Enabled = _RedoMenu.Enabled = true;
				State state = (State)_StateHelper.RedoStack.Peek();
				_RedoMenu.Title = "Redo " + state.Name;
			}
			else
				_RedoButton.Enabled = _RedoMenu.Enabled = false;

			// All four items are notified only after both the enabled flags and the titles are
			// set, so any refresh sees the final values.
			_UndoMenu.NotifyChange("Refresh");
			_RedoMenu.NotifyChange("Refresh");
			_UndoButton.NotifyChange("Refresh");
			_RedoButton.NotifyChange("Refresh");

		}


		/// <summary>
		/// OnBeginUpdate is routed to the recorder, so each update name such as "Cut", "Delete" or
		/// "Paste" becomes an undo step. Since the commands call BeginUpdate before changing
		/// shapes, each step is saved before the change.
		/// </summary>
		private void ListenToDiagram()
		{
			_Diagram.OnUndoState += new ItemUndoStateHandler(Diagram_OnUndoState);
			_Diagram.OnRedoState += new ItemRedoStateHandler(Diagram_OnRedoState);
			_Diagram.OnBeginUpdate += new ItemBeginUpdateHandler(Diagram_OnRecordState);
			_Diagram.OnShow += new ItemShowHandler(Diagram_OnShow);


		}

		/// <summary>
		/// This must remove exactly the handlers ListenToDiagram added; otherwise the diagram keeps
		/// calling this helper after its state helper has been disposed.
		/// </summary>
		private void ReleaseDiagram()
		{
			_Diagram.OnUndoState -= new ItemUndoStateHandler(Diagram_OnUndoState);
			_Diagram.OnRedoState -= new ItemRedoStateHandler(Diagram_OnRedoState);
			_Diagram.OnBeginUpdate -= new ItemBeginUpdateHandler(Diagram_OnRecordState);
			_Diagram.OnShow -= new ItemShowHandler(Diagram_OnShow);
		}

		private void HookMenuAndToolbars()
		{
			_UndoMenu = _Application.Menu["Edit"].Items["Undo"];
			_UndoMenu.OnClick += new MenuItemClickHandler(UndoHandler);

			_RedoMenu = _Application.Menu["Edit"].Items["Redo"];
			_RedoMenu.OnClick += new MenuItemClickHandler(RedoHandler);

			_UndoButton = _Application.ToolBars["Standard"].Items["Undo"];
			_UndoButton.OnClick += new ToolBarItemClickHandler(UndoButtonHandler);

			_RedoButton = _Application.ToolBars["Standard"].Items["Redo"];
			_RedoButton.OnClick += new ToolBarItemClickHandler(RedoButtonHandler);

			// The selection items are hooked here as well, so they are subscribed and unsubscribed
			// together with undo and redo.
			_SelectAllMenu = _Application.Menu["Edit"].Items["SelectAll"];
			_SelectAllMenu.OnClick += new MenuItemClickHandler(_SelectAllMenu_OnClick);

			_SelectConnectedMenu = _Application.Menu["Edit"].Items["SelectConnected"];
			_SelectConnectedMenu.OnClick += new MenuItemClickHandler(_SelectConnectedMenu_OnClick);

			_SelectSimilarMenu = _Application.Menu["Edit"].Items["SelectSimilar"];
			_SelectSimilarMenu.OnClick += new MenuItemClickHandler(_SelectSimilarMenu_OnClick);

		}

		private void ReleaseMenuAndToolbars()
		{
			_UndoMenu.OnClick -= new MenuItemClickHandler(UndoHandler);
			_RedoMenu.OnClick -= new MenuItemClickHandler(RedoHandler);
			_UndoButton.OnClick -= new ToolBarItemClickHandler(UndoButtonHandler);
			_RedoButton.OnClick -= new ToolBarItemClickHandler(RedoButtonHandler);
			_SelectAllMenu.OnClick -= new MenuItemClickHandler(_SelectAllMenu_OnClick);
			_SelectConnectedMenu.OnClick -= new MenuItemClickHandler(_SelectConnectedMenu_OnClick);
			_SelectSimilarMenu.OnClick -= new MenuItemClickHandler(_SelectSimilarMenu_OnClick);
		}

		private void _SelectAllMenu_OnClick(MenuItem item, object source) { if (_Diagram.Selected) SelectAll(); }
		private void _SelectConnectedMenu_OnClick(MenuItem item, object source) { if (_Diagram.Selected) SelectConnected(); }
		private void _SelectSimilarMenu_OnClick(MenuItem item, object source) { if (_Diagram.Selected) SelectSimilar(); }

		/// <summary>
		/// Only SymbolShape instances are selected, so connectors stay as they were, and no shape
		/// is deselected.
		/// </summary>
		private void SelectAll()
		{
			foreach (Shape shape in _Diagram.Model.ShapeList)
			{
				if (shape is SymbolShape)
					shape.Selected = true;
			}
		}

		/// <summary>
		/// Shapes must match the exact runtime type, so subclasses of the selected shape's type are
		/// not included. With no selected shape, nothing changes.
		/// </summary>
		private void SelectSimilar()
		{
			Shape actionShape = _Diagram.Model.ShapeList.Selected as Shape;
			if (actionShape != null)
			{
				Type selectedShapeType = actionShape.GetType();
				foreach (Shape shape in _Diagram.Model.ShapeList)
				{
					if (shape.GetType() == selectedShapeType)
						shape.Selected = true;
				}
			}
		}

		/// <summary>
		/// For each connector with one end on the selected symbol, the shape at the other end is
		/// selected; the connectors themselves are not. A connector whose both ends are on the
		/// symbol just reselects the symbol.
		/// </summary>
		private void SelectConnected()
		{
			SymbolShape actionShape = _Diagram.Model.ShapeList.Selected as SymbolShape;
			if (actionShape != null)
			{
				ConnectorShape connectorShape;
				foreach (Shape shape in _Diagram.Model.ShapeList)
				{
					if (shape is ConnectorShape)
					{
						connectorShape = shape as ConnectorShape;
						if (connectorShape.StartAnchor.Shape == actionShape)
							connectorShape.EndAnchor.Shape.Selected = true;
						if (connectorShape.EndAnchor.Shape == actionShape)
							connectorShape.StartAnchor.Shape.Selected = true;
					}
				}
			}
		}

		/// <summary>
		/// These only ask the diagram to undo or redo; the snapshot work happens in the OnUndoState
		/// and OnRedoState handlers below.
		/// </summary>
		private void UndoHandler(MenuItem item, object source) { if (_Diagram.Selected) _Diagram.Undo(); }
		private void RedoHandler(MenuItem item, object source) { if (_Diagram.Selected) _Diagram.Redo(); }

		private void UndoButtonHandler(ToolBarItem item, object source) { if (_Diagram.Selected) _Diagram.Undo(); }
		private void RedoButtonHandler(ToolBarItem item, object source) { if (_Diagram.Selected) _Diagram.Redo(); }

		/// <summary>
		/// Each state change is followed by a status refresh, so the titles and enabled flags
		/// follow the state list and the redo stack.
		/// </summary>
		private void Diagram_OnUndoState(ObjectModel.Base.ItemBase item) { _StateHelper.UndoState(); UpdateUndoRedoStatus(); }
		private void Diagram_OnRedoState(ObjectModel.Base.ItemBase item) { _StateHelper.RedoState(); UpdateUndoRedoStatus(); }
		private void Diagram_OnRecordState(ObjectModel.Base.ItemBase item, string name) { _StateHelper.SaveState(name); UpdateUndoRedoStatus(); }
		/// <summary>
		/// Showing this diagram resets the shared Undo and Redo items from this diagram's own
		/// history.
		/// </summary>
		private void Diagram_OnShow(ObjectModel.Base.ItemBase item) { UpdateUndoRedoStatus(); }



	}
}
