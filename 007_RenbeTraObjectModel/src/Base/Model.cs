using RenbeTra.ObjectModel.Helper;
using RenbeTra.ObjectModel.State;
namespace RenbeTra.ObjectModel.Base
{
	/// <summary>
	/// Summary description for Diagram.
	/// </summary>
	public abstract class Model : ItemBase
	{
		#region Internal data
		/// <summary>
		/// List of shapes on the diagram.
		/// </summary>
		protected readonly ShapeList _ShapeList;
		#endregion

		#region Properties

		#region Controller
		private ControllerBase _Controller;
		/// <summary>
		/// back reference of controller used to create controller instance
		/// with same manner used in _Controller member
		/// </summary>
		public ControllerBase Controller
		{
			get { return _Controller; }
			set { _Controller = value; }
		}
		protected abstract void CreateController();
		#endregion

		protected Model(object parent) : base(parent)
		{
			// The list must exist before CreateController runs, because a controller may use it.
			_ShapeList = new ShapeList(this);		// Create the list of shapes.
			// A virtual call from the constructor: the override runs before the derived
			// constructor body.
			CreateController();

			// Listen to these collections.
			ListenCollection(_ShapeList);

			// Cleared last so that setup does not leave a new model marked as changed.
			IsDirty = false;
		}

		/// <summary>
		/// Get the list of shapes on this diagram.
		/// </summary>
		public ShapeList ShapeList
		{
			get {return _ShapeList;}
		}
		#endregion

	}
}
