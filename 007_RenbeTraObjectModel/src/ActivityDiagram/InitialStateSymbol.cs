using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ActivityDiagram
{
	/// <summary>
	/// Summary description for InitialStateSymbol.
	/// </summary>
	public class InitialStateSymbol : EllipseShape
	{
		/// <summary>
		/// Overrides the base default so the initial state is small, but the setters clamp it up to
		/// the minimum of 30.
		/// </summary>
		public const int DEFAULT_HEIGHT = 10;		// Default height of initial state symbol

		public InitialStateSymbol(object parent) : base(parent)
		{
			Width = DEFAULT_HEIGHT;
			Height = DEFAULT_HEIGHT;
		}

		public override string Name
		{
			get{return "InitialState";}
		}
	}
}
