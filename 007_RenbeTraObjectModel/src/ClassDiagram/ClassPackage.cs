/*
 * A rectangle shape for class diagrams whose Name always reports "Package"; it adds nothing else
 * to RectangleShape.
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ClassDiagram
{
    /// <summary>
    /// Summary description for ClassPackage.
    /// </summary>
    public class ClassPackage : RectangleShape
    {
        public override string Name
        {
            get { return "Package"; }
        }

        public ClassPackage(object parent) : base(parent)
        {
        }
    }
}
