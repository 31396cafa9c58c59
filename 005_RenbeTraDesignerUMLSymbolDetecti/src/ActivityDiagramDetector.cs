/*
 * Turns newly drawn ink strokes into activity-diagram elements in the diagram model, then clears
 * the ink. DetectShapes makes two passes over the strokes. DetectSymbol runs first and builds
 * state, activity and decision symbols from closed shapes. DetectConnector runs second: it looks
 * up those symbols under the ends of line strokes to join them, builds synchronization bars from
 * free flat lines, and erases connectors marked with a zigzag. A stroke is deleted as soon as its
 * element is built, and later steps skip deleted strokes.
 */
using System.Drawing;
using Microsoft.Ink;
using RenbeTra.ObjectModel;
using RenbeTra.Detection;
using RenbeTra.Detection.Drawing;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.ActivityDiagram;
using RenbeTra.ObjectModel.Builders;
using RenbeTra.ShapeDetection;

namespace RenbeTra.Designer.UMLSymbolDetection
{
	public partial class ActivityDiagramDetector:DiagramDetectorBase
	{
		/// <summary>
		/// Hands the target diagram and host to the base class, which keeps them for every
		/// detection step.
		/// </summary>
		public ActivityDiagramDetector(Diagram _Diagram, IDetectionHost host)
			: base(_Diagram,host)
		{
		}
		//used
		public override void DetectShapes(InkOverlay ink)
		{
			Strokes strokes = ink.Ink.Strokes;
			// With more than two strokes on the overlay, every stroke still present is deleted
			// here, and the Deleted checks in the passes below then skip it.
			if(strokes.Count>2)
			{
				foreach (Stroke stroke in strokes)
				{
					if(!stroke.Deleted)
						DeleteStroke(ink,stroke);
				}
			}
			//Detect all symbols first
			foreach (Stroke stroke in strokes)
			{
				if(!stroke.Deleted)
					DetectSymbol(stroke,ink);
			}
			//Then detect all connectors
			foreach (Stroke stroke in strokes)
			{
				// This runs only after all symbols exist, so a line drawn in the same batch as its
				// two shapes can attach to both; DetectConnector itself skips deleted strokes.
				DetectConnector(stroke,ink);
			}
			//At the end delete all remaining strokes in the drawing
			foreach (Stroke stroke in strokes)
			{
					// Strokes that no pass turned into an element are deleted here as well.
					DeleteStroke(ink,stroke);
			}
		}
		//used
		protected override void DetectSymbol(Stroke stroke, InkOverlay ink)
		{
			// rec is the smallest of twelve rotated pixel boxes of the stroke, so a tilted shape
			// is measured by its tight extent; it feeds both the classifier and the size test
			// below.
			Rectangle rec = GetEnclosingRectangle(stroke,ink);
			GeometricShape shape = GetGeometricShape(GetAllPixelPoints(stroke,ink),rec);
			// Both sides under 70 pixels, e.g. a 40x30 circle, mark a small shape that creates or
			// toggles a state symbol; anything else, e.g. 120x60, may become an activity or a
			// decision.
			if(rec.Height < 70 && rec.Width<70)
			{
				if(shape.Shape == GeometricShapeEnum.Dot
					|| shape.Shape == GeometricShapeEnum.Circle || 
					shape.Shape ==GeometricShapeEnum.Ellipse || shape.Shape == GeometricShapeEnum.Rectangle)
				{
					// The first symbol whose box overlaps rec decides the action: none creates an
					// initial state, an initial state turns into a final state, and a final state
					// turns back into an initial state.
					SymbolShape symbol = GetSymbolUnderRectangle(rec,ink);
					if(symbol==null)
					{
						Point position = GetShapePosition(stroke,ink);
						InitialStateSymbol initialState = (InitialStateSymbol)SymbolBuilder.Build(_Diagram.Model,typeof(InitialStateSymbol),position.X,position.Y);
						// State symbols get a fixed width of 10 instead of the stroke's measured
						// size.
						SetInitialStateSize(initialState);
						initialState.NotifyChange("fromUMLSymbolDetector");
						DeleteStroke(ink,stroke);
					}
					else if(symbol is InitialStateSymbol)
					{
						// Drawing again over an initial state replaces it with a final state
						// placed at the new stroke's position.
						if(shape.Shape == GeometricShapeEnum.Dot || shape.Shape == GeometricShapeEnum.Circle ||
							shape.Shape ==GeometricShapeEnum.ZigZag)
						{
							Point position = GetShapePosition(stroke,ink);
							FinalStateSymbol state = (FinalStateSymbol)SymbolBuilder.Build(_Diagram.Model,typeof(FinalStateSymbol),position.X,position.Y);
							SetFinalStateSize(state);
							// Every anchor is moved to the new state before the old symbol is
							// removed, so existing connectors stay attached to the replacement.
							AnchorList anchors = symbol.Anchors;
							foreach (AnchorShape anchor in anchors)
							{
								anchor.Shape = state;
							}
							state.NotifyChange("fromUMLSymbolDetector");
							_Diagram.Model.ShapeList.Remove(symbol);
							DeleteStroke(ink,stroke);
						}
					}
					else if(symbol is FinalStateSymbol)
					{
						// The same swap in reverse, so repeated small marks toggle between the two
						// state kinds.
						if(shape.Shape == GeometricShapeEnum.Dot || shape.Shape == GeometricShapeEnum.Circle ||
							shape.Shape == GeometricShapeEnum.ZigZag)
						{
							Point position = GetShapePosition(stroke,ink);
							InitialStateSymbol state = (InitialStateSymbol)SymbolBuilder.Build(_Diagram.Model,typeof(InitialStateSymbol),position.X,position.Y);
							SetInitialStateSize(state);
							AnchorList anchors = symbol.Anchors;
							foreach (AnchorShape anchor in anchors)
							{
								anchor.Shape = state;
							}
							state.NotifyChange("fromUMLSymbolDetector");
							_Diagram.Model.ShapeList.Remove(symbol);
							DeleteStroke(ink,stroke);
						}
					}
				}
			}
			else
			{
				// Large ellipses and circles become activities, sized from the stroke's
				// axis-aligned pixel width and height rather than from rec.
				if(shape.Shape == GeometricShapeEnum.Ellipse || shape.Shape == GeometricShapeEnum.Circle)
				{
					Point position = GetShapePosition(stroke,ink);
					ActivitySymbol activity = (ActivitySymbol)SymbolBuilder.Build(_Diagram.Model,typeof(ActivitySymbol),position.X,position.Y);
					SetActivitySize(stroke,ink,activity);
					activity.NotifyChange("fromUMLSymbolDetector");
					DeleteStroke(ink,stroke);
				}
				else if(shape.Shape == GeometricShapeEnum.Diamond)
				{
					// A large diamond becomes a decision symbol sized the same way; other large
					// shapes are left for DetectConnector.
					Point position = GetShapePosition(stroke,ink);
					DiamondSymbol diamond = (DiamondSymbol)SymbolBuilder.Build(_Diagram.Model,typeof(DiamondSymbol),position.X,position.Y);
					SetDiamondSize(stroke,ink,diamond);
					diamond.NotifyChange("fromUMLSymbolDetector");
					DeleteStroke(ink,stroke);
				}
			}
		}
		//used
		private void SetDiamondSize(Stroke stroke, InkOverlay ink, DiamondSymbol diamond)
		{
			// Both values are pixel distances between corners of the stroke's unrotated bounding
			// box.
			diamond.Width = GetEnclosingRectangleWidth(stroke,ink);
			diamond.Height = GetEnclosingRectangleHeight(stroke,ink);
		}
		//used
		private void SetActivitySize(Stroke stroke, InkOverlay ink, ActivitySymbol activity)
		{
			activity.Width = GetEnclosingRectangleWidth(stroke,ink);
			activity.Height = GetEnclosingRectangleHeight(stroke,ink);
		}
		//used
		private void SetFinalStateSize(FinalStateSymbol state)
		{
			// Only the width is set here; the height is not touched.
			state.Width = 10;
			state.NotifyChange("Pen");
		}
		//used
		private void SetInitialStateSize(InitialStateSymbol state)
		{
			state.Width = 10;
			state.NotifyChange("Pen");
		}
		//used
		protected override void DetectConnector(Stroke stroke, InkOverlay ink)
		{
			if(stroke.Deleted)
				return;
			// The stroke is classified again because DetectSymbol keeps no result per stroke.
			GeometricShape shape = GetGeometricShape(GetAllPixelPoints(stroke,ink),GetEnclosingRectangle(stroke,ink));
			if(shape.Shape == GeometricShapeEnum.Line)
			{
				//Detect symbols connected
				SymbolShape beginConnectorSymbol = GetSymbolInPoint(stroke.GetPoint(0),ink);
				SymbolShape endConnectorSymbol = GetSymbolInPoint(stroke.GetPoint(stroke.GetPoints().Length - 1),ink);
				// A line with exactly one end on a symbol creates nothing, and its stroke stays
				// until DetectShapes deletes it.
				if((beginConnectorSymbol==null && endConnectorSymbol!=null)||(beginConnectorSymbol!=null && endConnectorSymbol==null))
					return;
				// A line with neither end on a symbol is kept only if it is a synchronization bar,
				// with an absolute slope from 0 to 0.2, e.g. rising 10 pixels over 100; the bar
				// gets the stroke's pixel width and a fixed height of 10.
				if(beginConnectorSymbol==null && endConnectorSymbol==null)
				{
					if(IsSynchronizationBarSymbol(stroke,ink))
					{
						Point position = GetShapePosition(stroke,ink);
						SynchronizationBarSymbol synSymbol = (SynchronizationBarSymbol)SymbolBuilder.Build(_Diagram.Model,typeof(SynchronizationBarSymbol),position.X,position.Y);
						synSymbol.Width = GetEnclosingRectangleWidth(stroke,ink);
						synSymbol.Height = 10;
						synSymbol.NotifyChange("fromUMLSymbolDetector");
						DeleteStroke(ink,stroke);
					}
					return;
				}
				// The connector's ends are the stroke's own first and last points, converted to
				// pixels.
				Point beginPoint = GetPixedPointFromStrokePoint(stroke.GetPoint(0),ink);
				Point endPoint = GetPixedPointFromStrokePoint(stroke.GetPoint(stroke.GetPoints().Length - 1),ink);
				
				ConnectorBuilder.Build(_Diagram.Model,typeof(ActivityConnector),beginConnectorSymbol,endConnectorSymbol,beginPoint.X,beginPoint.Y,endPoint.X,endPoint.Y);
				DeleteStroke(ink,stroke);
				
			}
			// A zigzag erases the first connector whose sampled line enters the stroke's
			// rectangle, but GetConnectorUnderRectangle finds none when any anchor lies under that
			// rectangle.
			if(shape.Shape == GeometricShapeEnum.ZigZag)
			{
				ConnectorShape connector = GetConnectorUnderRectangle(GetEnclosingRectangle(stroke,ink),ink);
				_Diagram.Model.ShapeList.Remove(connector);
				DeleteStroke(ink,stroke);
			}

		}	
		//used
		private bool IsSynchronizationBarSymbol(Stroke stroke, InkOverlay ink)
		{
			// The bar is drawn flat, so only a line in the horizontal slope band becomes one.
			return GetStrokesBySlopeRange(0, 0.2f, ink).Contains(stroke);
		}
	}
}
