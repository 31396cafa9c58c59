using Microsoft.Ink;

using RenbeTra.Detection;
using RenbeTra.ObjectModel;

namespace RenbeTra.Designer.Component.Interfaces
{
	/// <summary>
	/// Turns the strokes drawn on the designer in drawing mode into shapes of the diagram.
	/// </summary>
	public interface IDetectionProvider
	{
		void Initialize(IDetectionHost host, Diagram diagram);

		void Process(InkOverlay ink);
	}
}
