using System.Drawing;
using System.Collections;
using Microsoft.Ink;
using RenbeTra.ObjectModel.Builders;
using RenbeTra.ObjectModel.ActivityDiagram;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.ClassDiagram;
using RenbeTra.ObjectModel.UseCaseDiagram;
using RenbeTra.ObjectModel.Notes;
using RenbeTra.Detection;
using RenbeTra.ObjectModel;
using RenbeTra.ShapeDetection;
using ConvexHull = RenbeTra.ShapeDetection.ConvexHull;

namespace RenbeTra.Designer.UMLSymbolDetection
{
    /// <summary>
    /// This class is responsible for detecting class diagram symbols
    /// and establishing proper relations between them.
    /// </summary>
    public class ClassDiagramDetector: DiagramDetectorBase
    {
        /// <summary>
        /// Constructor that is used to instantiate the diagram
        /// for which recognition will take place, and the host
        /// through which the recognized diagram is returned to
        /// its parent. 
        /// </summary>
        /// <param name="_Diagram">
        /// Diagram for detection from Ink
        /// </param>
        /// <param name="host">
        /// host through which Detected Symbol will be drawn
        /// </param>
        public ClassDiagramDetector(Diagram _Diagram, IDetectionHost host)
            :base(_Diagram, host)
        {
        }

        /// <summary>
        /// This method is responsible for dection Symbols and
        /// Connectors from Ink.
        /// </summary>
        /// <param name="ink">
        /// Ink from which Symbol and Connector will be detected
        /// </param>
        public override void DetectShapes(InkOverlay ink)
        {			
            // The stroke collection is walked four times; each pass skips strokes an earlier pass
            // already deleted, so a stroke used by a symbol is never read again as a connector.
            Strokes strokes = ink.Ink.Strokes;
            // With more than two strokes, every remaining stroke is deleted before detection, so
            // the symbol and connector passes then find nothing to work on.
            if (strokes.Count > 2)
            {
                foreach (Stroke stroke in strokes)
                {
                    if (!stroke.Deleted) 
                        DeleteStroke(ink, stroke);	
                }
            }
            // Symbols are detected before connectors because a connector line only counts when
            // both of its ends land on an existing symbol.
            foreach (Stroke stroke in strokes)
            {
                if (!stroke.Deleted) 
                    DetectSymbol(stroke, ink);				
            }
            
            foreach (Stroke stroke in strokes)
            {
                if (!stroke.Deleted) 
                    DetectConnector(stroke, ink);				
            }
            // After detection, any stroke left over is cleared once at least two strokes were
            // drawn; a single stroke stays on the canvas for the next call.
            if (strokes.Count >= 2)
            {
                foreach (Stroke stroke in strokes)
                {
                    if (!stroke.Deleted) 
                        DeleteStroke(ink, stroke);	
                }
            }			   		
        }

        /// <summary>
        /// This method will detect shape from the Ink stroke.
        /// Ink may contain more than one stroke but each time only
        /// one stroke will be detected as symbol. The stroke must form a
        /// closed shape; a diagonal, vertical or horizontal line that
        /// intersects it decides which symbol is created.
        /// if two strokes vertically interesect each other this method will 
        /// decide that it is an Interface.If two strokes 
        /// horizontally interesect each other this method will decide that it is 
        /// a Class. if two strokes diagonally intersect each other this method
        /// will create a Note(Symbol).
        /// </summary>
        /// <param name="stroke">
        /// stroke from which Symbol will be detected
        /// </param>
        /// <param name="ink">
        /// Ink from is associated with Stroke
        /// </param>
        protected override void DetectSymbol(Stroke stroke, InkOverlay ink)
        {			
            //This will give a enclosing rectangle. 
            Rectangle r = GetEnclosingRectangle(stroke, ink); 
            // The shape is classified from the stroke's pixel points within its enclosing
            // rectangle, not from raw ink coordinates.
            ConvexHull.Point[] points = GetAllPixelPoints(stroke, ink);
            GeometricShape shape = GetGeometricShape(points, r);			                
            // Shapes no larger than 50 by 50 in both directions are ignored; a box 40 wide and 200
            // tall still passes because only one side needs to exceed 50.
            if (shape.Width <= 50 && shape.Height <= 50)return;
            // Only closed shapes can become symbols; open lines are left for the connector pass.
            if (shape.Shape == GeometricShapeEnum.Rectangle ||
                shape.Shape == GeometricShapeEnum.Polygon ||
                shape.Shape == GeometricShapeEnum.Ellipse ||
                shape.Shape == GeometricShapeEnum.RoundRectangle)
            {
                // All three crossing checks run before any branch is chosen, so when several
                // match, vertical wins over horizontal and horizontal wins over diagonal.
                Stroke lineStroke = GetVarticallyIntersectedLineWithStroke(stroke, ink);
                Stroke interSectedStroke = 
                    GetHorizontallyIntersectedStroke(stroke, ink);
                Stroke slopIntersectedStroke = 
                    GetDiagonallyIntersectedStroke(stroke, ink);
                if(lineStroke != null)
                {
                    Point shapePosition = GetShapePosition(stroke, ink);
                    // Each symbol is built inside a BeginUpdate and EndUpdate pair named after its
                    // kind, so the addition is grouped as one diagram update.
                    _Diagram.BeginUpdate("Interface");
                    InterfaceSymbol symbol = 
                        (InterfaceSymbol)SymbolBuilder.Build(_Diagram.Model, 
                                                    typeof(InterfaceSymbol),
                                                    shapePosition.X, 
                                                    shapePosition.Y);
                    // The height is taken from the drawn stroke, so the symbol keeps the height
                    // the user sketched rather than the builder's height.
                    symbol.Height = GetEnclosingRectangleHeight(stroke, ink);
                    symbol.NotifyChange("fromUMLSymbolDetector");
                    _Diagram.EndUpdate();

                    // Both the outline and its crossing stroke are consumed, so neither is seen
                    // again by the connector pass.
                    DeleteStroke(ink, stroke);
                    DeleteStroke(ink, lineStroke); 
                }
                else if(interSectedStroke != null)
                {
                    Point shapePosition = GetShapePosition(stroke, ink);
                    _Diagram.BeginUpdate("Class");
                    ClassSymbol symbol = 
                        (ClassSymbol)SymbolBuilder.Build(_Diagram.Model, 
                                                    typeof(ClassSymbol),
                                                    shapePosition.X, 
                                                    shapePosition.Y);
                    symbol.Height = 
                        GetEnclosingRectangleHeight(stroke, ink);
                    symbol.NotifyChange("fromUMLSymbolDetector");
                    _Diagram.EndUpdate();

                    DeleteStroke(ink, stroke);
                    DeleteStroke(ink, interSectedStroke);
                }
                else if(slopIntersectedStroke != null)
                {
                    Point shapePosition = GetShapePosition(stroke, ink);
                    _Diagram.BeginUpdate("Note");
                    NoteSymbol noteSymbol = 
                        (NoteSymbol)SymbolBuilder.Build(_Diagram.Model, 
                                                    typeof(NoteSymbol),
                                                    shapePosition.X, 
                                                    shapePosition.Y);
                    noteSymbol.Height = GetEnclosingRectangleHeight(stroke, ink);
                    noteSymbol.NotifyChange("fromUMLSymbolDetector");
                    _Diagram.EndUpdate();

                    DeleteStroke(ink, stroke);
                    DeleteStroke(ink, slopIntersectedStroke);
                }
            }
        }

        /// <summary>
        /// This method returns a Stroke that is intersected diagonally 
        /// with provided stroke.
        /// </summary>
        /// <param name="stroke">
        /// stroke on which Diagonally intersection is being checked with other Strokes.
        /// </param>
        /// <param name="ink">
        /// Ink is the defining factor for dirawing a Stroke. 
        /// </param>
        /// <returns>
        /// Stroke that intersects diagonally with the provided stoke
        /// </returns>
        private Stroke GetDiagonallyIntersectedStroke(Stroke stroke, 
                                                        InkOverlay ink)
        {
            // Strokes with a slope between 0.5 and 1.6 count as diagonal; the horizontal band is 0
            // to 0.2 and vertical is above 1.6, so slopes between 0.2 and 0.5 match none of the
            // three.
            ArrayList list = GetStrokesBySlopeRange(0.5f, 1.6f, ink);			
            foreach (Stroke selectStroke in list)
            {
                // Each stroke in the slope list is tested on its own, so the one returned is the
                // one that overlaps the outline.
                if (IsStrokesBoundingBoxIntersect(new ArrayList { selectStroke }, stroke))
                {
                    return selectStroke;
                }					
            }
            return null;
        }

        /// <summary>
        /// This method is used to determine the enclosing bounding box 
        /// used for checking strokes intersection.
        /// </summary>
        /// <param name="strokes">
        /// stroke on which intersection will be checked.
        /// </param>
        /// <param name="stroke">
        /// stroke on which intersection will be checked.
        /// </param>
        /// <returns>
        /// Strokes which will intersect with provided stroke
        /// </returns>
        private bool IsStrokesBoundingBoxIntersect(ArrayList strokes, Stroke stroke)
        {
            foreach (Stroke strokie in strokes)
            {
                // The outline is skipped so a closed shape that falls within the slope range does
                // not count as crossing itself.
                if (!IsStrokeEqual(strokie, stroke))
                {
                    Rectangle lineBox = strokie.GetBoundingBox();
                    Rectangle strokeBox = stroke.GetBoundingBox();
                    // Only bounding boxes are compared, so a line drawn near a shape without
                    // touching it still counts when the boxes overlap.
                    if (strokeBox.IntersectsWith(lineBox))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This method will check if Stroke is intersected with provided 
        /// stroke horizontally. If yes than Stroke will be returned.
        /// </summary>
        /// <param name="stroke">
        /// stroke on which horizontally intersected will be check
        /// </param>
        /// <param name="ink">
        /// Ink is the defining factor for creating Stroke.
        /// </param>
        /// <returns>
        /// Stroke which will horizontally intersect with provided
        /// stroke is returned.
        /// </returns>
        private Stroke GetHorizontallyIntersectedStroke(Stroke stroke, 
                                                        InkOverlay ink)
        {
            // A slope range from 0 to 0.2 treats nearly flat lines as horizontal dividers.
            ArrayList list = GetStrokesBySlopeRange(0, 0.2f, ink);		
            foreach (Stroke selectStroke in list)
            {
                if (IsStrokesBoundingBoxIntersect(new ArrayList { selectStroke }, stroke))
                {
                    return selectStroke;
                }					
            }
            return null;
        }

        /// <summary>
        /// This method will verify if a Stroke is intersected 
        /// with provided stroke vertically.
        /// </summary>
        /// <param name="stroke">
        /// stroke on which vertical intersection will be check.
        /// </param>
        /// <param name="ink">
        /// Ink is the defining factor for creating Stroke.
        /// </param>
        /// <returns>
        /// Stroke which will vertically intersect with provided
        /// stroke is returned.
        /// </returns>
        private Stroke GetVarticallyIntersectedLineWithStroke(Stroke stroke, 
                                                                InkOverlay ink)
        {
            // Any slope above 1.6 counts as vertical, with no upper bound.
            ArrayList list = GetStrokesByMinSlopeLimit(1.6f, ink);
            foreach (Stroke selectStroke in list)
            {
                if (IsStrokesBoundingBoxIntersect(new ArrayList { selectStroke }, stroke))
                {
                    return selectStroke;
                }					
            }
            return null;
        }
		
        /// <summary>
        /// This method is responsible for detection of Connector 
        /// between two symbols. It will while detection check
        /// the geometrice shape of stroke created between two
        /// Symbols. This method will be responsible for detecting
        /// all UMLConnectors.
        /// </summary>
        /// <param name="stroke">
        /// stroke on which geometric shape will be produces for 
        /// drawing connectors.
        /// </param>
        /// <param name="ink">
        /// Ink is the defining factor for creating Stroke.
        /// </param>
        protected override void DetectConnector(Stroke stroke, 
                                                            InkOverlay ink)
        {		
            // A stroke consumed by symbol detection earlier in the same pass is ignored.
            if (stroke.Deleted) return;
            //This will give a enclosing rectangle. 
            Rectangle r = GetEnclosingRectangle(stroke, ink); 
            ConvexHull.Point[] points = GetAllPixelPoints(stroke, ink);
            GeometricShape shape = GetGeometricShape(points, r);
            if (shape.Shape == GeometricShapeEnum.Line)
            {
                SymbolShape startShape = 
                    GetSymbolInPoint(stroke.GetPoint(0),ink);
                SymbolShape endShape = 
                    GetSymbolInPoint(stroke.GetPoint(stroke.GetPoints().Length - 1),ink);
                // A line needs a symbol under each endpoint; a line with a loose end creates
                // nothing and its stroke is kept.
                if(startShape == null || endShape == null) return;
                // A line that starts and ends on the same symbol is rejected, so self connections
                // are never drawn.
                if(startShape != null && endShape != null && 
                                            startShape == endShape)return;
                Point start = GetPixedPointFromStrokePoint(stroke.GetPoint(0),ink);
                Point end = GetPixedPointFromStrokePoint(
                                        stroke.GetPoint(stroke.GetPoints().Length - 1),ink);
                // Any line touching a note becomes a note connector, even when the other end is a
                // class.
                if(startShape is NoteSymbol || endShape is NoteSymbol)
                {
                    _Diagram.BeginUpdate("NoteConnector");
                    ConnectorBuilder.Build(_Diagram.Model, 
                        typeof(NoteConnector), startShape, 
                        endShape, start.X, start.Y, end.X, end.Y);
                    _Diagram.EndUpdate();
                }
                else
                {
                    _Diagram.BeginUpdate("Association");
                    ConnectorBuilder.Build(_Diagram.Model, 
                        typeof(AssociationConnector), startShape, 
                        endShape, start.X, start.Y, end.X, end.Y);
                    _Diagram.EndUpdate();
                }					
                DeleteStroke(ink, stroke);
            }
            else
            {
                // A non-line stroke is read as a decoration drawn over an end of an existing
                // connector; the anchor under the stroke's rectangle tells which end.
                AnchorShape anchorShape = 
                    GetAnchorUnderRectangle(GetEnclosingRectangle(stroke, ink),ink);
                if(anchorShape != null)
                {
                    ConnectorShape connector = anchorShape.Connector;
                    SymbolShape actualStart = null;
                    SymbolShape actualEnd = null;
                    // The decorated anchor becomes the start, so direction follows where the user
                    // drew the mark rather than how the connector was first drawn.
                    if(anchorShape == connector.StartAnchor)
                    {
                        actualStart = connector.StartAnchor.Shape;
                        actualEnd = connector.EndAnchor.Shape;
                    }
                    else
                    {
                        actualEnd = connector.StartAnchor.Shape;
                        actualStart = connector.EndAnchor.Shape;
                    }
                    if(shape.Shape == GeometricShapeEnum.LineArrow)
                    {
                        _Diagram.BeginUpdate("DirectedAssociation");
                        // Start and end are passed swapped here compared with the other builders,
                        // while the coordinates keep the old connector's order.
                        ConnectorBuilder.Build(_Diagram.Model, 
                            typeof(DirectedAssociationConnector), actualEnd, 
                            actualStart, connector.StartAnchor.X, 
                            connector.StartAnchor.Y, connector.EndAnchor.X, 
                            connector.EndAnchor.Y);
                        _Diagram.EndUpdate();

                        DeleteStroke(ink, stroke);
                        // The replaced connector is removed after the new one is built, so the
                        // diagram never holds both ends unconnected.
                        _Diagram.Model.ShapeList.Remove(connector);
                    }				
                    else
                    {
                        // A closed mark drawn again on an existing aggregation upgrades it to
                        // composition, as when a hollow diamond is filled in.
                        if (connector is AggregationConnector &&
                            (shape.Shape == GeometricShapeEnum.RoundRectangle ||
                            shape.Shape == GeometricShapeEnum.Ellipse ||
                            shape.Shape == GeometricShapeEnum.Rectangle ||
                            shape.Shape == GeometricShapeEnum.LineTriangle ||
                            shape.Shape == GeometricShapeEnum.LineOval))
                        {
                            _Diagram.BeginUpdate("CompositionConnector");
                            ConnectorBuilder.Build(_Diagram.Model, 
                                typeof(CompositionConnector), actualStart, 
                                actualEnd, connector.StartAnchor.X, 
                                connector.StartAnchor.Y, connector.EndAnchor.X, 
                                connector.EndAnchor.Y);

                            DeleteStroke(ink, stroke);
                            _Diagram.Model.ShapeList.Remove(connector);
                            _Diagram.EndUpdate();
                            // Returns early so the aggregation check below does not rebuild the
                            // composition as an aggregation.
                            return;
                        }
                        // A closed mark on a connector that is not an aggregation turns it into an
                        // aggregation.
                        if (shape.Shape == GeometricShapeEnum.RoundRectangle ||
                            shape.Shape == GeometricShapeEnum.Ellipse ||
                            shape.Shape == GeometricShapeEnum.Rectangle ||
                            shape.Shape == GeometricShapeEnum.LineOval)
                        {
                            _Diagram.BeginUpdate("Aggregation");
                            ConnectorBuilder.Build(_Diagram.Model, 
                                typeof(AggregationConnector), actualStart, 
                                actualEnd, connector.StartAnchor.X, 
                                connector.StartAnchor.Y, connector.EndAnchor.X, 
                                connector.EndAnchor.Y);
                            DeleteStroke(ink, stroke);
                            _Diagram.Model.ShapeList.Remove(connector);
                            _Diagram.EndUpdate();
                        }
                        else if (shape.Shape == GeometricShapeEnum.LineTriangle ||
                            shape.Shape == GeometricShapeEnum.LineOval)
                        {
                            // This path runs only for a line triangle on an aggregation and builds
                            // the composition without BeginUpdate or EndUpdate, unlike the other
                            // branches.
                            if (connector is AggregationConnector)
                            {
                                ConnectorBuilder.Build(_Diagram.Model, 
                                    typeof(CompositionConnector), 
                                    actualStart, actualEnd, 
                                    connector.StartAnchor.X, 
                                    connector.StartAnchor.Y, 
                                    connector.EndAnchor.X, 
                                    connector.EndAnchor.Y);
                                DeleteStroke(ink, stroke);
                                _Diagram.Model.ShapeList.Remove(connector);
                            }
                        }
                    }
                }
            }
        }
    }
}
