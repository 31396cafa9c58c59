/*
 * Pop-up shape editor contract; DesignerHost calls Initialize with the model, then SetShape, then
 * ShowEditor at a screen point, and Terminate before replacing it.
 */
using System.Windows.Forms;
using System.Drawing;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.Designer.Component.Editors
{
	/// <summary>
	/// Pop up editor interface 
	/// </summary>
	public interface IShapeEditor
	{
		void Initialize(Model model);
		void SetShape(Shape shape);

		Form ShowEditor(Control target, Point pt);
		void HideEditor();        
		void Terminate();
	}
}
