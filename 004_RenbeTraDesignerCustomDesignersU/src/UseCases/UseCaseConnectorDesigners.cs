/*
 * Designers for extend and include connectors between use cases: each draws its line with an open
 * arrow, dark red for extend and dark blue for include, and writes the connector title and a
 * stereotype label at opposite vertical offsets.
 */
using System.Drawing;
using RenbeTra.Designer.Component.BaseDesigners;
using RenbeTra.Designer.Component.Editors;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.UseCases
{
	public class UseCaseExtendDesigner : ConnectorDesigner
	{
		public UseCaseExtendDesigner(Shape shape, object parent)
			:base(shape, parent)
		{
		}

		protected override void UpdateLine()
		{
			base.UpdateLine();

			// Applied after base.UpdateLine has run, on every line update.
			_Line.Color = Color.DarkRed;
		}

		public override void Render(Graphics g)
		{
			_Line.RenderOpenArrow(g);

			DrawTitle(g, Connector.Title, 2 * 10);
		}

		protected override void DrawTitle(Graphics g, string title, int yIndent)
		{
			base.DrawTitle (g, title, yIndent);

			base.DrawTitle(g, "<<extends>>", -yIndent);
		}
	}

	public class UseCaseIncludeDesigner : ConnectorDesigner
	{
		public UseCaseIncludeDesigner(Shape shape, object parent)
			:base(shape, parent)
		{
		}

		protected override void UpdateLine()
		{
			base.UpdateLine();

			_Line.Color = Color.DarkBlue;
		}

		public override void Render(Graphics g)
		{
			_Line.RenderOpenArrow(g);

			DrawTitle(g, Connector.Title, 2 * 10);
		}

		protected override void DrawTitle(Graphics g, string title, int yIndent)
		{
			base.DrawTitle (g, title, yIndent);

			base.DrawTitle(g, "<<includes>>", -yIndent);
		}
	}
}
