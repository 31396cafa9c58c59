/*
 * Handles input that lands on empty surface, where the host's hit test finds no shape. Hovering
 * sets a default or cross cursor depending on the tool, and clicking with the pointer clears the
 * selection. A press starts a selection band, or a new-shape controller for a left press with a
 * drawing tool. The band and the controller are created through the host and receive the press
 * themselves.
 */
using System.Windows.Forms;
using RenbeTra.Designer.Component.Interfaces;
using RenbeTra.Designer.Component.Events;
using RenbeTra.Designer.Component.Trackers;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Controllers;


namespace RenbeTra.Designer.Component.Listeners {
  public class SurfaceListener : IListener, IHostedComponent {
    private IDesignerHost _Host;

    public void MouseMove(MouseEvent e) {
      // Runs only when no button is held, so a cursor set during a drag is kept.
      if(!e.IsLeftButtonPressed && !e.IsRightButtonPressed) {
        MouseMoveOversurface(e);
      }
    }

    /// <summary>
    /// MouseMoveOversurface
    /// </summary>
    private void MouseMoveOversurface(MouseEvent e) {
      // Class HitTest
      HitTestResult result = _Host.HitTest(e.Position);

      // If no symbol and no tracker, set the host cursor
      if(result.IsOnSurface) {
        if(e.IsPointer)
          _Host.CurrentCursor = Cursors.Default;
        else
          _Host.CurrentCursor = Cursors.Cross;
      }
    }

    public void MouseDown(MouseEvent e) {
      // Class HitTest
      HitTestResult result = _Host.HitTest(e.Position);

      // The pointer always starts a band. With another tool, a left press draws a new shape, and
      // any other press, the right button included, starts a band.
      if(e.IsPointer)
        DrawSelectionBand(e);

      else if(e.IsLeftButtonPressed)
        StartNewShapeDrawing(e);

      else // Right button
        DrawSelectionBand(e);
    }

    #region Private Helpers

    private void StartNewShapeDrawing(MouseEvent e) {
      // A new controller is created for each press through the host, so it is wired to the host
      // before the press is passed on.
      NewShapeDesignerController manager = (NewShapeDesignerController) _Host.CreateHostedComponent(new NewShapeDesignerController());
      manager.MouseDown(e);
    }

    /// <summary>
    /// DrawSelectionBand
    /// </summary>
    private void DrawSelectionBand(MouseEvent e) {
      HitTestResult result = _Host.HitTest(e.Position);

      if(result.IsOnSurface) {
        // Without Ctrl or Shift, the current selection is dropped first; with either key, the band
        // adds to it. Nothing happens when the press lands on a shape.
        if((!e.IsCtrlPressed) && (!e.IsShiftPressed))
          _Host.Trackers.Clear();

        SelectionBandDesigner designer = (SelectionBandDesigner) _Host.CreateHostedComponent(new SelectionBandDesigner());
        designer.MouseDown(e);
      }         
    }
    #endregion // Private Helpers

    public void MouseClick(MouseEvent e) {
      if(e.IsPointer) {
        // Class HitTest
        HitTestResult result = _Host.HitTest(e.Position);

        // If no symbol and no tracker, empty the trackers collection
        if(result.IsOnSurface)
          _Host.Trackers.Clear();  
      }
    }

    public void MouseUp(MouseEvent e) {
      
    }

    public void MouseHover(MouseEvent e) {

    }

    public void MouseDoubleClick(MouseEvent e) {

    }

    public void KeyPress(KeyPressEventArgs e) {

    }

    public void KeyUp(KeyEventArgs e) {

    }

    public void KeyDown(KeyEventArgs e) {

    }

    #region IHostedComponent Members

    public IDesignerHost Host {
      get {
        return _Host;
      }
      set {
        _Host = value;
      }
    }

    #endregion

    #region MouseMove IListener Members

    public void MouseDrag(MouseEvent e) {
      
    }

    public void MouseEnter(MouseEvent e) {

    }

    public void MouseLeave(MouseEvent e) {

    }

    #endregion


  }
}
