/*
 * A symbol shape in the activity-diagram namespace whose Name always reports "Object"; otherwise
 * it is a plain SymbolShape.
 */
using System;

namespace RenbeTra.ObjectModel.ActivityDiagram
{
    public class CollaborationObjectSymbol : Base.SymbolShape
    {
        public CollaborationObjectSymbol(object parent) : base(parent)
        {
        }

        public override string Name
        {
            get { return "Object"; }
        }
    }
}
