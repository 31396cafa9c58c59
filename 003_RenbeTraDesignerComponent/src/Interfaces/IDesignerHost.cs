/*
 * The services a design surface offers to its designers, trackers, listeners and renderers: the
 * collections it owns, the current model, hit testing, cursor, status text, property display and
 * shape editors. Because it extends IRenderer, any host can also render itself and request
 * repaints.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using RenbeTra.ObjectModel.Base;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Trackers;
using RenbeTra.Designer.Component.Renderer;
using RenbeTra.Designer.Component.Listeners;
using RenbeTra.Designer.Component.Events;

namespace RenbeTra.Designer.Component.Interfaces
{
	public interface IDesignerHost: IRenderer
	{
		ShapeDesignerCollection ShapeDesigners{ get; }

		TrackerCollection Trackers { get; }

		RendererCollection PostRenderers { get; }
		
		ListenerCollection Listeners { get; }

		Model CurrentModel { get; }

		/// <summary>
		/// In DesignerHost the getter returns the current tool, and the setter only raises
		/// OnChangeCurrentTool.
		/// </summary>
		Type CurrentShapeType { get;  set;}

		HitTestResult HitTest(System.Drawing.Point position);
		
		/// <summary>
		/// DesignerHost sets the component's Host to itself and returns the same object, so callers
		/// can cast the result back to the type they passed.
		/// </summary>
		IHostedComponent CreateHostedComponent(IHostedComponent comp);
		
		Cursor CurrentCursor { get; set; }

		void ShowStatus(int panelNo, string text);

		void ShowProperty(ArrayList items);

		/// <summary>
		/// Show editor for shape. This operation may be better placed within Editors
		/// </summary>
		/// <param name="shape"></param>
		void ShowEditor(Shape shape);
	}
}
