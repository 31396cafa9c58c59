/*
 * Modifiers a class-diagram property can carry, with None as the zero default.
 */
namespace RenbeTra.ObjectModel.ClassDiagram
{
	public enum ClassPropertyModifierEnum
	{
		None,
		Abstract,
		Virtual,
		New,
		Override,
	}
}
