/*
 * Connector end styles for class diagrams, with None as the zero default.
 */
namespace RenbeTra.ObjectModel.ClassDiagram
{
	public enum ClassDiagramAnchorTypeEnum
	{
		None,
		Directed,
		Aggregation,
		Composition,
	}
}
