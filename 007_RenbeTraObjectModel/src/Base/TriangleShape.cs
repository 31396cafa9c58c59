/*
 * Abstract shape that adds an integer line length. Setting it marks the shape dirty, even when the
 * value is unchanged.
 */
namespace RenbeTra.ObjectModel.Base
{
	/// <summary>
	/// Summary description for TriangleShape.
	/// </summary>
	public abstract class TriangleShape : Shape
	{
		#region Properties
		private int _LineLength;
		public int LineLength
		{
			get { return _LineLength; }
			set 
			{ 
				_LineLength = value;
				IsDirty = true;
			}
		}
		#endregion

		protected TriangleShape(object parent) : base(parent) {}
	}
}
