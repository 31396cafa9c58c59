/*
 * A class with only an empty parameterless constructor and no state or behavior.
 */
namespace RenbeTra.Designer.Component
{
	public class Pointer
	{
		public Pointer()
		{
		}
	}
}
