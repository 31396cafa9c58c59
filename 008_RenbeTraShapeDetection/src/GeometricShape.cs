/*
 * Holds one recognition result: a shape kind with a height and width, fixed by the constructor,
 * which takes height before width, and exposed only through getters.
 */
namespace RenbeTra.ShapeDetection
{
    public class GeometricShape
    {
        private GeometricShapeEnum _Shape;
        private int _Height;
        private int _Width;

        public GeometricShapeEnum Shape { get { return _Shape; } }
        public int Height { get { return _Height; } }
        public int Width { get { return _Width; } }

        public GeometricShape(int hight, int width, GeometricShapeEnum shape)
        {
            _Shape = shape;
            _Height = hight;
            _Width = width;
        }
    }
}
