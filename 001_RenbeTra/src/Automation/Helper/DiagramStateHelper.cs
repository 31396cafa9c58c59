/*
 * Keeps undo snapshots as XML text inside the diagram's own State objects and redo snapshots on a
 * local stack. SaveState snapshots the current diagram and empties the redo stack. UndoState
 * pushes a snapshot of the current diagram onto the redo stack and then rebuilds the diagram from
 * the state the diagram returns; RedoState does the reverse. Each rebuild clears the shape list
 * and reloads it from the snapshot XML.
 */
using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.State;
using RenbeTra.XMLPersistanceModel;
using System;
using System.Collections;
using System.Xml;

namespace RenbeTra.Automation.Helper
{
	/// <summary>
	/// Summary description for DiagramStateHelper.
	/// </summary>
	public class DiagramStateHelper : IDisposable
	{
		Diagram _Diagram;

		private Stack _RedoStack = new Stack();

		public Stack RedoStack
		{
			get { return _RedoStack; }
		}
		public DiagramStateHelper(Diagram diagram)
		{
			_Diagram = diagram;
		}

		public void SaveState(string name)
		{
			Diagram diagram = _Diagram;
			StoreState(diagram, name);
			// A new change makes earlier redo steps invalid, so the redo stack is emptied.
			ClearRedoStack();
		}

		private void StoreState(Diagram diagram, string name)
		{
			State state = diagram.StoreState(name, diagram.States.Count);
			MakeState(state, diagram);

		}

		/// <summary>
		/// Serializes the whole diagram under a state root and keeps the XML string in the state
		/// under Diagram.STATE_KEY, which is where RestoreState reads it back from.
		/// </summary>
		private void MakeState(State state, Diagram diagram)
		{
			XmlDocument stateDoc = new XmlDocument();
			stateDoc.LoadXml("<state />");
			new XmlPersist().ConvertDiagramToXml(stateDoc, diagram, stateDoc.DocumentElement, false);
			state[Diagram.STATE_KEY] = stateDoc.InnerXml;
		}

		public void UndoState()
		{
			Diagram diagram = _Diagram;
			if (diagram.States.Count == 0)
				return;
			State state = diagram.RestoreState();

			if ((state != null))
			{
				// The redo state reuses the undone state's name and id but holds the diagram as it
				// is now, before the rebuild, so that redoing returns to this point.
				State stateForRedo = new State(state.Name, state.Id);
				MakeState(stateForRedo, diagram);
				StoreRedoStack(stateForRedo);
				RestoreState(diagram, state);
			}
		}

		private void RestoreState(Diagram diagram, State state)
		{
			// Clearing first means the rebuild replaces the shapes instead of adding to them.
			diagram.Model.ShapeList.Clear();
			string stateXml = (string)state[Diagram.STATE_KEY];
			XmlDocument stateDoc = new XmlDocument();
			stateDoc.LoadXml(stateXml);
			diagram.BuildDiagram(stateDoc.DocumentElement.InnerXml);
		}

		private void ClearRedoStack()
		{
			_RedoStack.Clear();
		}

		private void StoreRedoStack(State state)
		{
			_RedoStack.Push(state);
		}

		public void RedoState()
		{
			if (_RedoStack.Count == 0)
				return;

			// The current diagram is saved as an undo state under the same name before rebuilding,
			// so the step can be undone again. StoreState is used rather than SaveState so the
			// rest of the redo stack is kept.
			State state = (State)_RedoStack.Pop();
			StoreState(_Diagram, state.Name);
			RestoreState(_Diagram, state);
		}

        #region IDisposable Members

        public void Dispose()
        {
			_Diagram = null;
			_RedoStack.Clear();
			_RedoStack = null;
        }

        #endregion
    }
}
