/*
 * A deployment-diagram symbol shape whose Name always reports "Component"; otherwise it is a plain
 * SymbolShape.
 */
namespace RenbeTra.ObjectModel.DeploymentDiagram
{
	/// <summary>
	/// Summary description for ComponentSymbol.
	/// </summary>
	public class ComponentSymbol : Base.SymbolShape
	{
        public ComponentSymbol(object parent) : base(parent)
        {
        }


        public override string Name
        {
            get { return "Component"; }
        }
	}
}
