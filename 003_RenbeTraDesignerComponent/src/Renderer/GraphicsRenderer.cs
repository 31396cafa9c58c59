/*
 * Double buffer: a bitmap the size of the bound, compatible with the on-screen Graphics and
 * cleared to the background colour. Callers draw through Graphics, and Render copies the bitmap
 * into the bound on screen. Dispose frees both the Graphics and the bitmap.
 */
using System;
using System.Drawing;
using RenbeTra.Designer.Component.Interfaces;

namespace RenbeTra.Designer.Component.Renderer {
  /// <summary>
  /// Encapsulates a GDI+ graphic surface
  /// </summary>
  public class GraphicsRenderer : IDisposable {
    private Graphics _OffScreen;
    private Bitmap _OffScreenBitmap;
    private Rectangle _Bound;
    private Color _BackColor;

    public GraphicsRenderer(Graphics onScreen, Rectangle bound, Color backColor) {
      _Bound = bound;
      _BackColor = backColor;
      CreateOffScreen(onScreen);
    }

    private void CreateOffScreen(Graphics onScreen) {
      // A bound with zero or negative width or height makes the Bitmap constructor throw.
      _OffScreenBitmap = new Bitmap(_Bound.Width, _Bound.Height, onScreen);
      _OffScreen = Graphics.FromImage(_OffScreenBitmap);
      Invalidate();
    }

    public void Render(Graphics onScreen) {
      onScreen.DrawImage(_OffScreenBitmap, _Bound);
    }

    public Graphics Graphics {
      get {
        return _OffScreen;
      }
    }

    /// <summary>
    /// Clears the buffer to the background colour passed to the constructor.
    /// </summary>
    public void Invalidate() {
      _OffScreen.Clear(_BackColor);  
    }

    public void Dispose() {
      _OffScreen.Dispose();
      _OffScreenBitmap.Dispose();
    }
  }
}
