/*
 * Modifiers a class-diagram method can carry, with None as the zero default.
 */
namespace RenbeTra.ObjectModel.ClassDiagram
{
	public enum ClassMethodModifierEnum
	{
		None,
		Abstract,
		Virtual,
		New,
		Override,
	}
}
