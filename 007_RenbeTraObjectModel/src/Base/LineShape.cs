/*
 * Abstract shape with a second end point X2/Y2. Setting either one marks the shape dirty, and
 * every line reports the fixed display name "Line".
 */
namespace RenbeTra.ObjectModel.Base
{
	/// <summary>
	/// Summary description for LineShape.
	/// </summary>
	public abstract class LineShape : Shape
	{
		private float _X2;
		private float _Y2;

		#region Properties

		public float X2
		{
			get { return _X2; }
			// The dirty flag is raised even when the new value equals the old one.
			set 
			{ 
				_X2 = value;
				IsDirty = true;
			}
		}
		public float Y2
		{
			get { return _Y2; }
			set 
			{ 
				_Y2 = value;
				IsDirty = true;
			}
		}
		#endregion 

		public override string Name
		{
			get { return "Line"; }
		}

		
		public LineShape(object parent) : base(parent) {}
	}
}
