/*
 * Parameter passing modes, with In as the zero default.
 */
namespace RenbeTra.ObjectModel.ClassDiagram
{
	public enum ParameterModeEnum
	{
		In,
		Out,
		Ref,
	}
}
