namespace RenbeTra.Automation.Helper
{
	/// <summary>
	/// Summary description for PrintHelper.
	/// </summary>
	public class PrintHelper
	{
		public PrintHelper()
		{
		}


		public void Print()
		{
		}
	}
}
