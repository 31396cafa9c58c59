/*
 * Removes every selected shape from the diagram. When run on its own it wraps the removal in a
 * "Delete" update; when Level is above 1, it relies on the caller's update.
 */
using RenbeTra.ObjectModel.Base;
using System.Collections;

namespace RenbeTra.Automation.Command.ConcreteCommand.DiagramCommands
{
	/// <summary>
	/// Summary description for DeleteCommand.
	/// </summary>
	public class DeleteCommand : ICommand
	{
		#region ICommand Members
		public void Execute(ICommandData data)
		{
			DiagramCommandData dcd = data as DiagramCommandData;
			// Selected shapes are gathered first so the shape list isn't changed while it is being
			// enumerated.
			ArrayList list = new ArrayList();

			foreach (Shape shape in dcd.Diagram.Model.ShapeList)
			{
				if (shape.Selected)
					list.Add(shape);
			}
			// With nothing selected, no update is opened and so no undo step is recorded.
			if (list.Count > 0)
			{

				bool makeBeginUpdate = false;
				if (data.Level <= 1)
				{
					data.Name = typeof(DeleteCommand).FullName;
					dcd.Diagram.BeginUpdate("Delete");
					makeBeginUpdate = true;
				}

				foreach (Shape shape in list)
					dcd.Diagram.Model.ShapeList.Remove(shape);

				if (makeBeginUpdate)
					dcd.Diagram.EndUpdate();
			}
			list.Clear();

		}

		#endregion
	}
}
