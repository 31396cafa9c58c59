using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Ink;
using RenbeTra.Designer.UMLSymbolDetection;
using RenbeTra.Detection;
using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.ActivityDiagram;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.ClassDiagram;
using RenbeTra.ObjectModel.UseCaseDiagram;
using Xunit;

namespace RenbeTra.Tests
{
    // Strokes in ink space (HIMETRIC) on an overlay of a shown form, each handed to the detector as it
    // is drawn, as DesignerHost does at the end of every stroke.
    [Collection("WinForms")]
    public class DetectionTests : IDisposable
    {
        private class Host : IDetectionHost
        {
            public Type CurrentShapeType { get; set; }
            public void ShowMessage(string message) { }
        }

        private readonly Form _form = new Form { ClientSize = new Size(800, 600) };
        private readonly Host _host = new Host();
        private readonly InkOverlay _ink;
        private Diagram _diagram;
        private readonly float _dpi;

        public DetectionTests()
        {
            _form.Show();
            Application.DoEvents();
            _ink = new InkOverlay(_form.Handle) { Enabled = true };
            using (Graphics g = _form.CreateGraphics())
                _dpi = g.DpiX;
        }

        public void Dispose()
        {
            _ink.Dispose();
            _form.Dispose();
        }

        private void Draw(DiagramTypeEnum type, params Point[][] strokes)
        {
            _diagram = new Project("p").Diagrams.New(type, "d");
            UMLShapeDetector detector = new UMLShapeDetector();
            detector.Initialize(_host, _diagram);
            foreach (Point[] stroke in strokes)
            {
                _ink.Ink.CreateStroke(stroke);
                detector.Process(_ink);
            }
        }

        private T[] Shapes<T>() => _diagram.Model.ShapeList.OfType<T>().ToArray();

        private int Px(int himetric) => (int)Math.Round(himetric * _dpi / 2540);

        private void AssertAt(SymbolShape symbol, int left, int top)
        {
            Assert.InRange(symbol.X, Px(left) - 2, Px(left) + 2);
            Assert.InRange(symbol.Y, Px(top) - 2, Px(top) + 2);
        }

        private static Point[] Circle(int cx, int cy, int r) => Enumerable.Range(0, 65)
            .Select(i => new Point(cx + (int)Math.Round(r * Math.Cos(2 * Math.PI * i / 64)),
                                   cy + (int)Math.Round(r * Math.Sin(2 * Math.PI * i / 64)))).ToArray();

        private static Point[] Poly(params Point[] corners)
        {
            var points = new List<Point>();
            for (int c = 0; c + 1 < corners.Length; c++)
            {
                Point a = corners[c], b = corners[c + 1];
                int steps = Math.Max(1, (int)(Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y)) / 250));
                for (int s = 0; s < steps; s++)
                    points.Add(new Point(a.X + (b.X - a.X) * s / steps, a.Y + (b.Y - a.Y) * s / steps));
            }
            points.Add(corners[corners.Length - 1]);
            return points.ToArray();
        }

        private static Point[] Line(int x1, int y1, int x2, int y2) => Poly(new Point(x1, y1), new Point(x2, y2));

        private static Point[] Rect(int l, int t, int r, int b) =>
            Poly(new Point(l, t), new Point(r, t), new Point(r, b), new Point(l, b), new Point(l, t));

        [Fact]
        public void UseCaseDiagramTurnsRoundStrokesIntoUseCasesAndALineBetweenThemIntoTheirConnector()
        {
            Draw(DiagramTypeEnum.UseCase, Circle(5000, 5000, 2000), Circle(12000, 5000, 2000), Line(5000, 5000, 12000, 5000));

            UseCaseSymbol[] useCases = Shapes<UseCaseSymbol>().OrderBy(u => u.X).ToArray();
            Assert.Equal(2, useCases.Length);
            AssertAt(useCases[0], 3000, 3000);
            AssertAt(useCases[1], 10000, 3000);
            Assert.InRange(useCases[0].Width, Px(4000) - 2, Px(4000) + 2);
            Assert.InRange(useCases[0].Height, Px(4000) - 2, Px(4000) + 2);
            IncludeConnector connector = Assert.Single(Shapes<IncludeConnector>());
            Assert.Same(useCases[0], connector.StartAnchor.Shape);
            Assert.Same(useCases[1], connector.EndAnchor.Shape);
            Assert.Equal(0, _ink.Ink.Strokes.Count);
        }

        [Fact]
        public void ClassDiagramTurnsADividedRectangleIntoAClassAndALineBetweenTwoIntoAnAssociation()
        {
            Draw(DiagramTypeEnum.Class,
                Rect(3000, 3000, 6000, 8000), Line(2800, 4500, 6200, 4500),
                Rect(14000, 3000, 17000, 8000), Line(13800, 4500, 17200, 4500),
                Line(5000, 6000, 15000, 6000));

            ClassSymbol[] classes = Shapes<ClassSymbol>().OrderBy(c => c.X).ToArray();
            Assert.Equal(2, classes.Length);
            AssertAt(classes[0], 3000, 3000);
            AssertAt(classes[1], 14000, 3000);
            AssociationConnector connector = Assert.Single(Shapes<AssociationConnector>());
            Assert.Same(classes[0], connector.StartAnchor.Shape);
            Assert.Same(classes[1], connector.EndAnchor.Shape);
        }

        [Fact]
        public void ActivityDiagramTurnsABigCircleIntoAnActivityASmallOneIntoTheStartAndALineIntoTheirConnector()
        {
            Draw(DiagramTypeEnum.Activity, Circle(10000, 5000, 2000), Circle(3000, 3000, 600), Line(3000, 3000, 10000, 5000));

            ActivitySymbol activity = Assert.Single(Shapes<ActivitySymbol>());
            AssertAt(activity, 8000, 3000);
            InitialStateSymbol start = Assert.Single(Shapes<InitialStateSymbol>());
            AssertAt(start, 2400, 2400);
            ActivityConnector connector = Assert.Single(Shapes<ActivityConnector>());
            Assert.Same(start, connector.StartAnchor.Shape);
            Assert.Same(activity, connector.EndAnchor.Shape);
        }

        [Fact]
        public void ActivityDiagramZigzagAcrossAVerticalConnectorRemovesIt()
        {
            Point[] zigzag = Poly(Enumerable.Range(0, 11).Select(i => new Point(7000 + i * 200, i % 2 == 0 ? 8500 : 9500)).ToArray());
            Draw(DiagramTypeEnum.Activity, Circle(8000, 4000, 1500), Circle(8000, 14000, 1500), Line(8000, 5500, 8000, 12500));
            ActivityConnector connector = Assert.Single(Shapes<ActivityConnector>());
            Assert.Equal(connector.StartAnchor.X, connector.EndAnchor.X);

            _ink.Ink.CreateStroke(zigzag);
            UMLShapeDetector detector = new UMLShapeDetector();
            detector.Initialize(_host, _diagram);
            detector.Process(_ink);

            Assert.Empty(Shapes<ActivityConnector>());
            Assert.Equal(2, Shapes<ActivitySymbol>().Length);
        }
    }
}
