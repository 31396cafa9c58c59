/*
 * An actor rectangle that keeps a 1:2 width-to-height ratio: setting Width to 30 makes Height 60,
 * and setting Height to 61 makes Width 30 through integer division. NextProbableShape suggests
 * UseCaseSymbol.
 */
using System;

namespace RenbeTra.ObjectModel.UseCaseDiagram
{
    public class ActorSymbol : Base.RectangleShape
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
            return typeof (UseCaseSymbol);
        }

        public ActorSymbol(object parent) : base(parent)
        {
        }
    }
}
