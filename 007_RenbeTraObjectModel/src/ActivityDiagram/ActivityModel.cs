/*
 * Diagram model for activity diagrams: the base Model constructor calls CreateController, which
 * installs an ActivityController that allows every shape and every connection.
 */
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.Helper;

namespace RenbeTra.ObjectModel.ActivityDiagram
{
	/// <summary>
	/// Summary description for ActivityModel.
	/// </summary>
	public class ActivityModel : Model
	{

		public ActivityModel(object parent):base(parent)
		{
		}


		#region overrides
		protected override void CreateController()
		{
			Controller = new ActivityController (this);
		}

		#endregion
	}
}
