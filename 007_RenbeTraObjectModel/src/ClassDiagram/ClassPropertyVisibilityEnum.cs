/*
 * Property visibility levels numbered from 1, so a zero default matches no member.
 */
namespace RenbeTra.ObjectModel.ClassDiagram
{
	public enum ClassPropertyVisibilityEnum
	{
		Public = 1,
		Protected,
		Private,
		Internal,
	}
}
