/*
 * Bundles the three per-diagram helpers, all built from the same diagram. Building the
 * cut/copy/paste/delete helper and the undo/redo helper subscribes them to shared menu and toolbar
 * items and to diagram events. Dispose must be called to release them.
 */
using System;

namespace RenbeTra.Automation.Helper
{
	/// <summary>
	/// Summary description for DiagramActionHelper.
	/// </summary>
	public class DiagramActionHelper : IDisposable
	{
		private DiagramCutCopyPasteDeleteHelper _diagramCutCopyPasteDeleteHelper;
		private DiagramUndoRedoHelper _diagramUndoRedoHelper;
		private DiagramSerializationHelper _diagramSerializationHelper;

		public DiagramActionHelper(ObjectModel.Diagram diagram)
		{
			_diagramCutCopyPasteDeleteHelper = new DiagramCutCopyPasteDeleteHelper(diagram);
			_diagramUndoRedoHelper = new DiagramUndoRedoHelper(diagram);
			_diagramSerializationHelper = new DiagramSerializationHelper(diagram);
		}

        

        #region IDisposable Members

        /// <summary>
        /// Disposes the helpers in the same order they were created.
        /// </summary>
        public void Dispose()
        {
			_diagramCutCopyPasteDeleteHelper.Dispose();
			_diagramUndoRedoHelper.Dispose();
			_diagramSerializationHelper.Dispose();
        }

        #endregion
    }
}
