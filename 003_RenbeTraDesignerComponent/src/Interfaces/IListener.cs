using System.Windows.Forms;
using RenbeTra.Designer.Component.Events;

namespace RenbeTra.Designer.Component.Interfaces
{
	/// <summary>
	/// Each event is delivered to every registered listener in registration order, and a listener
	/// cannot stop delivery to the rest.
	/// </summary>
	public interface IListener
	{
        /// <summary>
        /// occurs when keyboard is pressed
        /// </summary>
        /// <param name="e"></param>
		void KeyPress(KeyPressEventArgs e);
        /// <summary>
        ///  occurs when keyboard is released
        /// </summary>
        /// <param name="e"></param>
		void KeyUp(KeyEventArgs e);
        /// <summary>
        /// occurs when keyboard is being pressed
        /// </summary>
        /// <param name="e"></param>
		void KeyDown(KeyEventArgs e);
        /// <summary>
        /// occurs when mouse button is pressed
        /// </summary>
        /// <param name="e"></param>
		void MouseDown(MouseEvent e);
        /// <summary>
        /// occurs when mouse button is released
        /// </summary>
        /// <param name="e"></param>
		void MouseUp(MouseEvent e);
        /// <summary>
        /// occurs when mouse is moved
        /// </summary>
        /// <param name="e"></param>
		void MouseMove(MouseEvent e);
        /// <summary>
        /// occurs when mouse is double-clicked
        /// </summary>
        /// <param name="e"></param>
		void MouseDoubleClick(MouseEvent e);
        /// <summary>
        /// occurs when mouse is clicked
        /// </summary>
        /// <param name="e"></param>
		void MouseClick(MouseEvent e);        
        /// <summary>
        /// The host never raises these three events.
        /// </summary>
        void MouseDrag(MouseEvent e);
        void MouseEnter(MouseEvent e);
        void MouseLeave(MouseEvent e);
	}
}
