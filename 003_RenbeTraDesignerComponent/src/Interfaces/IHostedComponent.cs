/*
 * Gives a component a reference to its IDesignerHost, which CreateHostedComponent assigns.
 */
namespace RenbeTra.Designer.Component.Interfaces
{
	public interface IHostedComponent
	{
		IDesignerHost Host { get; set; }		
	}
}
