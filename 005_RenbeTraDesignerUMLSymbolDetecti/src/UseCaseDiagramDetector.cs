/*
 * Turns freehand ink on a use case diagram into model elements. Round strokes and some open
 * polylines become use cases or notes, and straight lines between symbols become connectors. A Z
 * drawn over a connector joining two use cases replaces it with an include or extend connector,
 * and crossing lines that touch no symbol become an actor. DetectShapes drives this in fixed
 * passes over the overlay's strokes: discard extra and tiny strokes, build symbols, build
 * connectors, then clear leftovers. Each model change sits inside a _Diagram BeginUpdate/EndUpdate
 * pair, and strokes that yield an element are deleted so later passes skip them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.Builders;
using RenbeTra.ObjectModel.ClassDiagram;
using RenbeTra.ObjectModel.Notes;
using RenbeTra.ObjectModel.UseCaseDiagram;
using RenbeTra.Detection;

using RenbeTra.ShapeDetection;

using Microsoft.Ink;

namespace RenbeTra.Designer.UMLSymbolDetection {
    /// <summary>
    /// Use case diagram detector that overrides the base DetectShapes, DetectSymbol and
    /// DetectConnector; _Diagram and _Host come from the base class.
    /// </summary>
    public class UseCaseDiagramDetector : DiagramDetectorBase {

        public UseCaseDiagramDetector(Diagram _Diagram, IDetectionHost host)
            : base(_Diagram, host) {
        }

        public override void DetectShapes(InkOverlay ink) {
            // Every pass below re-checks Deleted, because earlier passes delete strokes from this
            // same collection.
            Strokes _Strokes = ink.Ink.Strokes;

            // With three or more strokes on the overlay, every live stroke is discarded before any
            // detection, so recognition works on one or two strokes at a time; three quick
            // scribbles all vanish and nothing is built.
            if (_Strokes.Count > 2) {
                foreach (Stroke _Stroke in _Strokes) {
                    if (!_Stroke.Deleted) {
                        DeleteStroke(ink, _Stroke);
                    }
                }
            }

            // Strokes whose ink-space bounding box is under 100 on both sides are dropped as dots
            // before recognition.
            foreach (Stroke _Stroke in _Strokes) {
                if (!_Stroke.Deleted) {
                    ClearDot(_Stroke, ink);
                }
            }

            // symbols
            foreach (Stroke _Stroke in _Strokes) {
                // Symbols go first, so a stroke already turned into a use case or note is deleted
                // by the time the connector pass checks Deleted.
                if (!_Stroke.Deleted) {
                    DetectSymbol(_Stroke, ink);
                }
            }

            // connectors
            foreach (Stroke _Stroke in _Strokes) {
                if (!_Stroke.Deleted) {
                    DetectConnector(_Stroke, ink);
                }
            }

            // Two or more strokes that produced nothing are cleared here, but a lone stroke is
            // not, so a single line can wait for a second, crossing line that
            // TryToFindCrossForThisStroke may turn into an actor.
            if (_Strokes.Count >= 2) {
                foreach (Stroke _Stroke in _Strokes) {
                    if (!_Stroke.Deleted) {
                        DeleteStroke(ink, _Stroke);
                    }
                }
            }
        }

        /// <summary>
        /// The box is in ink-space units and both sides must be small: a 40 x 60 stroke is deleted,
        /// while a 40 x 150 stroke is kept.
        /// </summary>
        private void ClearDot(Stroke stroke, InkOverlay ink) {
            Rectangle r = stroke.GetBoundingBox();
            if (r.Height < 100 && r.Width < 100) {
                DeleteStroke(ink, stroke);
            }
        
        }

        #region Symbols

        /// <summary>
        /// Classifies the stroke from its pixel points and enclosing rectangle. A circle or ellipse
        /// always becomes a use case, and an open polyline becomes a use case or a note depending
        /// on its proportions; any other shape leaves the stroke for the connector pass.
        /// </summary>
        protected override void DetectSymbol(Stroke stroke, InkOverlay ink) {
            GeometricShape shape = GetGeometricShape(
                GetAllPixelPoints(stroke, ink),
                GetEnclosingRectangle(stroke, ink));

            if (shape.Shape == GeometricShapeEnum.Circle ||
                shape.Shape == GeometricShapeEnum.Ellipse) {
                // The symbol is placed at GetShapePosition and sized in pixels from the stroke's
                // bounding box, then the stroke is removed.
                _Diagram.BeginUpdate("UseCase");
                Point pos = GetShapePosition(stroke, ink);
                UseCaseSymbol useCase = (UseCaseSymbol)
                SymbolBuilder.Build(_Diagram.Model,
                                    typeof(UseCaseSymbol), pos.X, pos.Y);
                SetUseCaseProperties(useCase, stroke, ink);
                useCase.NotifyChange("Pen");
                DeleteStroke(ink, stroke);
                _Diagram.EndUpdate();
            }
            else if (shape.Shape == GeometricShapeEnum.UnclosedPolyline) { 
                float h;
                float w;
                // h takes the longer side and w the shorter, so w / h lies between 0 and 1
                // whatever the orientation.
                if (shape.Height > shape.Width) {
                    h = shape.Height;
                    w = shape.Width;

                }
                else
                {
                    w = shape.Height;
                    h = shape.Width;
                }

                // A slim outline becomes a use case and a squarer one a note: 30 by 100 gives 0.3
                // and a use case, while 80 by 100 gives 0.8 and a note. If both sides are 0, the
                // float division gives NaN, the comparison is false, and a note is built.
                if (w / h < 0.5f) {
                    _Diagram.BeginUpdate("UseCase");
                    Point pos = GetShapePosition(stroke, ink);
                    UseCaseSymbol useCase = (UseCaseSymbol)SymbolBuilder.Build(_Diagram.Model, typeof(UseCaseSymbol), pos.X, pos.Y);
                    SetUseCaseProperties(useCase, stroke, ink);
                    useCase.NotifyChange("Pen");
                    DeleteStroke(ink, stroke);
                    _Diagram.EndUpdate();
                }
                else {
                    _Diagram.BeginUpdate("Note");
                    Point pos = GetShapePosition(stroke, ink);
                    NoteSymbol note = (NoteSymbol)SymbolBuilder.Build(_Diagram.Model, typeof(NoteSymbol), pos.X, pos.Y);
                    SetNoteProperties(note, stroke, ink);
                    note.NotifyChange("Pen");
                    DeleteStroke(ink, stroke);
                    _Diagram.EndUpdate();
                }
             }
        }
        #endregion


        #region Connectors
        /// <summary>
        /// Handles strokes left after symbol detection. A straight line links the symbols found at
        /// its first and last points, and any other stroke is checked as a possible Z over an
        /// existing connector.
        /// </summary>
        protected override void DetectConnector(Stroke stroke, InkOverlay ink) {
            // The symbol pass may already have deleted this stroke.
            if (stroke.Deleted) return;

            GeometricShape shape = GetGeometricShape(
                GetAllPixelPoints(stroke, ink),
                GetEnclosingRectangle(stroke, ink));
            // for connector we expect Line
            if (shape.Shape == GeometricShapeEnum.Line) {
                // trying to find start shape + end shape
                SymbolShape Sshape = GetSymbolInPoint(stroke.GetPoint(0), ink);
                SymbolShape Eshape = GetSymbolInPoint(
                    stroke.GetPoint(stroke.GetPoints().Length - 1), ink);
                // if start is null end is null too -> cannot connect 
                if (Sshape == null && Eshape == null) {
                    // try to convert horizontal lines into actor if crossed by vertical line
                    TryToFindCrossForThisStroke(stroke, ink);
                    // cannot connect
                    return;
                }
                else {
                    // if start is not null and end is not null and the same shape object - return
                    if ((Sshape != null) && (Eshape != null) && ((Sshape == Eshape))) {
                        return;
                    }
                    // other combinations are valid to connect
                    // from start and end get pixel points - not stroke points
                    // line can be oriented differented, so lets get points accordingly
                    Point startP = GetPixedPointFromStrokePoint(stroke.GetPoint(0), ink);
                    Point endP = GetPixedPointFromStrokePoint(stroke.GetPoint(stroke.GetPoints().Length - 1), ink);

                    // The connector type follows the pair of symbol types at the two ends. A pair
                    // that matches no rule builds nothing and leaves the stroke in the ink; two
                    // notes are one example, and a line with only one end on a symbol is another,
                    // because null is never any symbol type.
                    if (Sshape is UseCaseSymbol && Eshape is UseCaseSymbol) {
                        if (!Sshape.Equals(Eshape)) {
                            _Diagram.BeginUpdate("Connector");
                            IncludeConnector connector = (IncludeConnector)ConnectorBuilder.Build(_Diagram.Model, typeof(IncludeConnector),
                                Sshape, Eshape, startP.X, startP.Y, endP.X, endP.Y);
                            DeleteStroke(ink, stroke);
                            _Diagram.EndUpdate();
                        }
                        return;
                    }
                    // Actor and use case may come in either order; && binds tighter than ||, so
                    // each side of the || is one ordered pair.
                    if (Sshape is ActorSymbol && Eshape is UseCaseSymbol ||
                        Sshape is UseCaseSymbol && Eshape is ActorSymbol) {
                        _Diagram.BeginUpdate("Association");
                        ActorUseCaseConnector connector = (ActorUseCaseConnector)ConnectorBuilder.Build(_Diagram.Model, typeof(ActorUseCaseConnector),
                            Sshape, Eshape, startP.X, startP.Y, endP.X, endP.Y);
                        DeleteStroke(ink, stroke);
                        _Diagram.EndUpdate();
                        return;
                    }
                    // Two actors make a generalization, with the actor under the first stroke
                    // point passed first.
                    if (Sshape is ActorSymbol && Eshape is ActorSymbol) {
                        _Diagram.BeginUpdate("Generalization");
                        GeneralizationConnector connector = (GeneralizationConnector)ConnectorBuilder.Build(_Diagram.Model, typeof(GeneralizationConnector),
                            Sshape, Eshape, startP.X, startP.Y, endP.X, endP.Y);
                        DeleteStroke(ink, stroke);
                        _Diagram.EndUpdate();
                        return;
                    }

                    // A note joins an actor or a use case, with the note at either end.
                    if (Sshape is NoteSymbol && (Eshape is ActorSymbol || Eshape is UseCaseSymbol) ||
                        Eshape is NoteSymbol && (Sshape is ActorSymbol || Sshape is UseCaseSymbol)) {

                        _Diagram.BeginUpdate("Note Connector");
                        NoteConnector connector = (NoteConnector)ConnectorBuilder.Build(_Diagram.Model, typeof(NoteConnector),
                            Sshape, Eshape, startP.X, startP.Y, endP.X, endP.Y);
                        DeleteStroke(ink, stroke);
                        _Diagram.EndUpdate();
                        return;
                    }

                }
            }
            else {
                // lets find if line is over existing connector
                AnchorShape anchor = GetAnchorUnderRectangle(
                    GetEnclosingRectangle(stroke, ink),
                    ink);
                // The anchor under the stroke sets direction: from is the symbol at that anchor's
                // end, to is the one at the other end, and the new connector is built with to
                // first.
                if (anchor != null) {
                    ConnectorShape cshape = anchor.Connector;
                    SymbolShape from, to;
                    if (anchor == cshape.StartAnchor) {
                        from = cshape.StartAnchor.Shape;
                        to = cshape.EndAnchor.Shape;
                    }
                    else {
                        to = cshape.StartAnchor.Shape;
                        from = cshape.EndAnchor.Shape;
                    }

                    // convert only between useCases
                    if ((from is UseCaseSymbol) && (to is UseCaseSymbol)) { 
                        // the host knows which connector type is currently selected in the context menu
                        if (shape.Shape == GeometricShapeEnum.Z) {
                            // The Z becomes an include when the host's current shape type is
                            // IncludeConnector; any other selection builds an extend.
                            if (_Host.CurrentShapeType == typeof(IncludeConnector)) {
                                _Diagram.BeginUpdate("Include");
                                // The new connector reuses the old connector's anchor coordinates,
                                // so it spans the same two points.
                                ConnectorBuilder.Build(_Diagram.Model, typeof(IncludeConnector), to, from,
                                                        cshape.StartAnchor.X,
                                                        cshape.StartAnchor.Y,
                                                        cshape.EndAnchor.X,
                                                        cshape.EndAnchor.Y);
                                _Diagram.EndUpdate();
                            }
                            else {
                                _Diagram.BeginUpdate("Extend");
                                ConnectorBuilder.Build(_Diagram.Model, typeof(ExtendConnector), to, from,
                                                        cshape.StartAnchor.X,
                                                        cshape.StartAnchor.Y,
                                                        cshape.EndAnchor.X,
                                                        cshape.EndAnchor.Y);
                                _Diagram.EndUpdate();
                            }
                            DeleteStroke(ink, stroke);

                            // The replaced connector is removed from the model only after its
                            // anchor positions have been read for the new one.
                            _Diagram.Model.ShapeList.Remove(cshape);
                        }
                    }
                }
            }
        }

        #endregion // connectors

        #region Special vhost methods

        /// <summary>
        /// Runs when a line ends on no symbol. It looks through the live strokes for another line
        /// that passes the checks below, and on the first match it builds an actor and clears the
        /// ink.
        /// </summary>
        private void TryToFindCrossForThisStroke(Stroke stroke, InkOverlay ink) {
            if (!IsStrokeRepresentsLine(stroke, ink))
                return;
            // add new stroke - it is being drawn, lets find if it crosses other horisontal stroke
            // it must be - vertical
            GeometricShape shape;
            // find stroke that we cross and remove it
            SymbolShape Sshape;
            SymbolShape Eshape;
            // actor - remove horisontal
            foreach (Stroke s in ink.Ink.Strokes) {
                if (!s.Deleted) {
                    shape = GetGeometricShape(
                                        GetAllPixelPoints(stroke, ink),
                                        GetEnclosingRectangle(stroke, ink));
                    if (shape.Shape == GeometricShapeEnum.Line) {
                        // IsStrokeEqual compares points rather than references, so the current
                        // stroke is skipped when the loop reaches it.
                        if (!IsStrokeEqual(s, stroke)) {
                            if (IsStrokeRepresentsLine(s, ink)) {
                                // indentify target point shape
                                Sshape = GetSymbolInPoint(stroke.GetPoint(0), ink);
                                Eshape = GetSymbolInPoint(stroke.GetPoint(
                                    stroke.GetPoints().Length - 1), ink);
                                // both points does not belong to symbol and vertical stroke is intersect with horisontal
                                if ((Sshape == null && Eshape == null) && IsStrokeIntersect(s, ink.Ink.Strokes)) {
                                    _Diagram.BeginUpdate("Actor");
                                    ReplaceWithActor(stroke, s, ink);
                                    _Diagram.EndUpdate();
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// FindIntersections returns one floating-point index per crossing with the given strokes,
        /// and any crossing at all counts.
        /// </summary>
        private bool IsStrokeIntersect(Stroke s, Strokes strokes) {
            float[] ints = s.FindIntersections(strokes);
            if (ints.Length > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Two strokes are equal when they have the same number of points and every pair matches on
        /// X and Y; two strokes with no points compare equal.
        /// </summary>
        private bool IsStrokeEqual(Stroke s1, Stroke s2) {
            System.Drawing.Point[] p1 = s1.GetPoints();
            System.Drawing.Point[] p2 = s2.GetPoints();
            if (p1.Length == p2.Length) {
                for (int i = 0; i < p2.Length; i++) {
                    if (p1[i].X != p2[i].X || p1[i].Y != p2[i].Y)
                        return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// The actor is placed at vStroke's position with a fixed height of 80. Every live stroke
        /// is then deleted, not only the two that were used, which leaves the overlay empty.
        /// </summary>
        private void ReplaceWithActor(Stroke vStroke, Stroke hStroke, InkOverlay ink) {
            Point pos = GetShapePosition(vStroke, ink);
            ActorSymbol actor = (ActorSymbol)SymbolBuilder.Build(_Diagram.Model, 
                typeof(ActorSymbol), pos.X, pos.Y);
            actor.Height = 80;
            DeleteAllStrokes(ink);
        }

        /// <summary>
        /// Deletes straight from the Ink object, skipping strokes already marked Deleted.
        /// </summary>
        private void DeleteAllStrokes(InkOverlay ink) {
            foreach (Stroke s in ink.Ink.Strokes) {
                if (!s.Deleted)
                    ink.Ink.DeleteStroke(s);
            }
        }

        #endregion // special


        /// <summary>
        /// The bounding box corners are in ink space and are converted to pixels with a Graphics
        /// for the overlay's window, which the using block disposes. The width and height are the
        /// differences between the converted corners.
        /// </summary>
        private void SetUseCaseProperties(UseCaseSymbol useCase, Stroke stroke, InkOverlay ink) {
            Rectangle r = stroke.GetBoundingBox();
            Point topLeft = r.Location;
            Point bottomRight = new Point(r.Right, r.Bottom);
            using (Graphics g = Graphics.FromHwnd(ink.Handle)) {
                ink.Renderer.InkSpaceToPixel(g, ref topLeft);
                ink.Renderer.InkSpaceToPixel(g, ref bottomRight);
            }

            useCase.Width = bottomRight.X - topLeft.X;
            useCase.Height = bottomRight.Y - topLeft.Y;
        }

        /// <summary>
        /// Uses the same ink-to-pixel sizing as SetUseCaseProperties, applied to a note.
        /// </summary>
        private void SetNoteProperties(NoteSymbol note, Stroke stroke, InkOverlay ink) {
            Rectangle r = stroke.GetBoundingBox();
            Point topLeft = r.Location;
            Point bottomRight = new Point(r.Right, r.Bottom);
            using (Graphics g = Graphics.FromHwnd(ink.Handle)) {
                ink.Renderer.InkSpaceToPixel(g, ref topLeft);
                ink.Renderer.InkSpaceToPixel(g, ref bottomRight);
            }

            note.Width = bottomRight.X - topLeft.X;
            note.Height = bottomRight.Y - topLeft.Y;
        }

        /// <summary>
        /// Only the height is taken from the stroke; the actor's width is left as built.
        /// </summary>
        private void SetActorProperties(ActorSymbol actor, Stroke stroke, InkOverlay ink) {
            Rectangle r = stroke.GetBoundingBox();
            Point topLeft = r.Location;
            Point bottomRight = new Point(r.Right, r.Bottom);
            using (Graphics g = Graphics.FromHwnd(ink.Handle)) {
                ink.Renderer.InkSpaceToPixel(g, ref topLeft);
                ink.Renderer.InkSpaceToPixel(g, ref bottomRight);
            }

            actor.Height = bottomRight.Y - topLeft.Y;
        }

    }
}
