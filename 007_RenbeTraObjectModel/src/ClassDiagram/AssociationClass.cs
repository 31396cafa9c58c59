/*
 * Class symbol that differs from ClassSymbol only in reporting the display name "Association
 * Class".
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ClassDiagram
{
	/// <summary>
	/// Summary description for AssociationClass.
	/// </summary>
	public class AssociationClass : ClassSymbol
	{
		public override string Name
		{
			get { return "Association Class"; }
		}

		public AssociationClass(object parent) : base(parent)
		{
		}
	}
}
