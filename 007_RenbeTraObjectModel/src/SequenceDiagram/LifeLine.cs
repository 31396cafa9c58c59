/*
 * A rectangle shape for sequence diagrams whose Name always reports "Lifeline"; nothing else is
 * changed.
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.SequenceDiagram
{
	public class LifeLine : RectangleShape
	{
        public LifeLine(object parent) : base(parent)
        {
        }

		public override string Name
		{
			get
			{
                return "Lifeline";
			}
		}

	}
}
