/*
 * A collaboration actor that keeps the same 1:2 width-to-height ratio as ActorSymbol, so setting
 * Width to 25 makes Height 50. It also reports "Actor" as its Name, so Name alone cannot tell the
 * two apart; its next probable shape is CollaborationObjectSymbol.
 */
using System;

namespace RenbeTra.ObjectModel.UseCaseDiagram
{
    public class CollaborationActorSymbol : Base.RectangleShape
    {
        public override string Name 
        { 
            get { return "Actor"; } 
        }
        
        public override int Width 
        { 
            get { return base.Width; } 
            set 
            { 
                base.Height = value * 2; 
                base.Width = value;                
            } 
        }
        
        public override int Height 
        { 
            get { return base.Height; } 
            set 
            { 
                base.Width = value / 2; 
                base.Height = value;                
            } 
        }
    
        public override Type NextProbableShape()
        {
            return typeof (ActivityDiagram.CollaborationObjectSymbol);
        }

        public CollaborationActorSymbol(object parent) : base(parent)
        {
        }
    }
}
