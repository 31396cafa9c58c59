namespace RenbeTra.Automation.Helper
{
	/// <summary>
	/// Summary description for PersistenceHelper.
	/// </summary>
	public class PersistenceHelper
	{
		public static void SaveFile(string fileName, object model)
		{
		}

		public static object LoadFile(string fileName)
		{
			return null;
		}
	}
}
