/*
 * Draws class-diagram association connectors, choosing the end decoration from the runtime type of
 * Connector. UpdateLine first lets ConnectorDesigner recompute the line, then calls a per-type
 * hook; DrawConnector then renders _Line with an open arrow, a diamond or a plain line. Both
 * methods test the types in the same order, so a new connector kind needs a branch in each.
 * Editing uses AssociationConnectorEditor.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.ClassDiagram;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.Designer.Component.BaseDesigners;
using RenbeTra.Designer.Component.Attributes;
using RenbeTra.Designer.Component.Editors;
using RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ClassDiagram.Editors;
namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ClassDiagram
{
    public class AssociationConnectorDesigner : ConnectorDesigner
    {
        public AssociationConnectorDesigner(Shape shape, object parent) :
            base(shape, parent)
        {
        }
        /// <summary>
        /// The base update runs first so the type-specific hook works on a freshly computed _Line.
        /// </summary>
        protected override void UpdateLine()
        {
            base.UpdateLine();
            // Type tests are tried in order and the first match wins; any connector that is none
            // of the three listed types is treated as a plain association.
            if (Connector is DirectedAssociationConnector)
                UpdateDirectedAssociationLine();
            else if (Connector is AggregationConnector)
                UpdateAggregationLine();
            else if (Connector is CompositionConnector)
                UpdateCompositionLine();
            else
                UpdateAssociationLine();
        }

        public void UpdateCompositionLine()
        {
            
        }
        public void UpdateAssociationLine()
        {
            
        }
        private void UpdateDirectedAssociationLine()
        {
        }
        private void UpdateAggregationLine()
        {
        }
        /// <summary>
        /// Pushes _Line's start point outward by width horizontally and height vertically, in the
        /// direction of the start shape's side on which the start anchor lies. For example
        /// BottomLeft with width 5 and height 10 moves the point 5 left and 10 down. A side value
        /// with no case leaves the point unchanged.
        /// </summary>
        private void AdjustLineStart(int width, int height)
        {
            switch (GetSideOfConnectorFromStartShape())
            {
                case CalculationUtility.SideEnum.Bottom:
                    _Line.StartPoint.Y += height;
                    break;
                case CalculationUtility.SideEnum.Left:
                    _Line.StartPoint.X -= width;
                    break;
                case CalculationUtility.SideEnum.BottomLeft:
                    _Line.StartPoint.Y += height;
                    _Line.StartPoint.X -= width;
                    break;
                case CalculationUtility.SideEnum.TopLeft:
                    _Line.StartPoint.Y -= height;
                    _Line.StartPoint.X -= width;
                    break;
                case CalculationUtility.SideEnum.Right:
                    _Line.StartPoint.X += width;
                    break;
                case CalculationUtility.SideEnum.BottomRight:
                    _Line.StartPoint.Y += height;
                    _Line.StartPoint.X += width;
                    break;
                case CalculationUtility.SideEnum.TopRight:
                    _Line.StartPoint.Y -= height;
                    _Line.StartPoint.X += width;
                    break;
                case CalculationUtility.SideEnum.Top:
                    _Line.StartPoint.Y -= height;
                    break;
            }
        }
        /// <summary>
        /// Builds the start shape's bounds as a Rectangle and asks CalculationUtility.PointOnSide
        /// which side the start anchor's point falls on.
        /// </summary>
        private CalculationUtility.SideEnum GetSideOfConnectorFromStartShape()
        {
            SymbolShape startShape = Connector.StartAnchor.Shape;
            Rectangle rect = new Rectangle(startShape.X, startShape.Y,
                                               startShape.Width, startShape.Height);
            AnchorShape anchor = Connector.StartAnchor;
            Point point = new Point(anchor.X, anchor.Y);
            return CalculationUtility.PointOnSide(rect, point);
        }
        protected override void DrawConnector(Graphics g)
        {
            // Same order of type tests as UpdateLine, so a connector gets the decoration matching
            // its update hook.
            if (Connector is DirectedAssociationConnector)
                DrawDirectedAssociation(g);
            else if (Connector is AggregationConnector)
                DrawAggregationConnector(g);
            else if (Connector is CompositionConnector)
                DrawCompositionConnector(g);
            else
                DrawAssociationConnector(g);
        }
        private void DrawDirectedAssociation(Graphics g)
        {
            _Line.RenderOpenArrow(g);
        }
        /// <summary>
        /// Aggregation and composition pass the same size arguments to RenderLineDiamond and differ
        /// only in the final flag.
        /// </summary>
        public void DrawAggregationConnector(Graphics g)
        {
            _Line.RenderLineDiamond(g, 5, 10, false);
        }
        public void DrawCompositionConnector (Graphics g)
        {
            _Line.RenderLineDiamond(g, 5, 10, true);
        }
        public void DrawAssociationConnector (Graphics g)
        {
            _Line.RenderLine(g);
        }
        public override IShapeEditor CreateEditor()
        {
            return new AssociationConnectorEditor();
        }
    }
}
