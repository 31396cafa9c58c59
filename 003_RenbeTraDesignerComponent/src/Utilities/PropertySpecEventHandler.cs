/*
 * Delegate type for handlers that take a sender and PropertySpecEventArgs.
 */
namespace RenbeTra.Designer.Component.Utilities
{
	public delegate void PropertySpecEventHandler(object sender, PropertySpecEventArgs e);
}
