/*
 * Handles pointer and key input aimed at shapes and their trackers. Moving the mouse asks the host
 * what lies under it, sets the cursor and keeps one highlighter renderer on the top shape,
 * removing it again over empty surface. A press selects shapes or starts a tracker resize, a right
 * click opens the shape's editor, and releasing Delete removes every selected shape from the
 * model. Host must be assigned before any event arrives, which ListenerCollection.Add does.
 */
using System.Windows.Forms;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Events;
using RenbeTra.Designer.Component.Interfaces;
using RenbeTra.Designer.Component.Trackers;
using RenbeTra.Designer.Component.BaseDesigners;


namespace RenbeTra.Designer.Component.Listeners {
  public class GlobalShapeListener : IListener, IHostedComponent {
    /// <summary>
    /// Created on the first move over a shape and registered as a post renderer; it is null while
    /// the mouse is over empty surface.
    /// </summary>
    private HighlighterRenderer _Highlighter;
    private IDesignerHost _Host;

    public void MouseMove(MouseEvent e) {
      ProcessMouseMove(e);
    }
   
    public void KeyUp(KeyEventArgs e) {
      // Acts when Delete is released, then resets the tool to the pointer.
      if(e.KeyCode == Keys.Delete) {        
        DeleteSelectedItems();
        ChangeToPointer();
      }
    }

    private void ChangeToPointer() {
      _Host.CurrentShapeType = typeof(Pointer);
      _Host.CurrentCursor = Cursors.Default;
    }

    public void MouseClick(MouseEvent e) {
      ProcessMouseClick(e);
    }

    private void ProcessMouseClick(MouseEvent e) {
      HitTestResult result = _Host.HitTest(e.Position);

      if(result.TopShape != null && e.IsRightButtonPressed) 
        _Host.ShowEditor(result.TopShape.Shape);
    
      if(result.TopTracker != null) {
      }
    
      // Any click made with a drawing tool drops back to the pointer, so each shape-drawing tool
      // is used once.
      if(!e.IsPointer)
        ChangeToPointer();
    }

    public void MouseDoubleClick(MouseEvent e) {

    }

    public void KeyPress(KeyPressEventArgs e) {

    }

    public void KeyDown(KeyEventArgs e) {

    }

    public void MouseDown(MouseEvent e) {
      ProcessMouseDown(e);
    }

    public void MouseUp(MouseEvent e) {

    }

    public void MouseHover(MouseEvent e) {

    }

    public void MouseDrag(MouseEvent e) {

    }

    public void MouseEnter(MouseEvent e) {

    }

    public void MouseLeave(MouseEvent e) {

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

    #region ProcessMouse{Move, Down, Click}

    private void ProcessMouseMove(MouseEvent e) {
      //
      // Hit test on the current surface
      //
      HitTestResult result = Host.HitTest(e.Position);

      // Empty surface: the highlighter is dropped so no shape stays highlighted.
      if(result.IsOnSurface) {
        if(_Highlighter != null)
          RemoveHighlighter();
      }
      else
        MouseMoveShape(e, result);
    }

    private void MouseMoveShape(MouseEvent e, HitTestResult result) {
      //
      // Adjust cursor
      //      
      if(!e.IsLeftButtonPressed && !e.IsRightButtonPressed) {
        if(e.IsPointer) {
          if(result.TopTracker != null) 
            _Host.CurrentCursor = result.TopTracker.CursorCheck(e.Position);
          else
            _Host.CurrentCursor = Cursors.Default;
        }
        else
          _Host.CurrentCursor = Cursors.Cross;
      }

      //
      // Processing
      //
      if(_Highlighter == null)
        CreateHighlighter();
      _Highlighter.SetShapeDesigner(result.TopShape);
    }

    private void ProcessMouseDown(MouseEvent e) {
      HitTestResult result = _Host.HitTest(e.Position);

      // A tracker takes precedence over the shape under it, except when the top shape is an
      // anchor, which is selected like a shape.
      if(result.TopTracker != null) {
        Tracker tracker = result.TopTracker;          

        if(result.TopShape is AnchorDesigner) 
          MouseDownOnShape(e, result.TopShape);       
        else
          MouseDownOnTracker(e, tracker);
      }
      else if(result.TopShape != null) {
        ShapeDesigner designer = result.TopShape;
        MouseDownOnShape(e, designer);
      }
    }

    private void MouseDownOnShape(MouseEvent e, ShapeDesigner topShapeDesigner) {
      if(e.IsPointer || e.IsRightButtonPressed) {
        // Ctrl or Shift adds the shape to the current selection. Without them, the trackers are
        // cleared first so the shape becomes the only one selected. Either way, the trackers then
        // receive the press.
        if(e.IsCtrlPressed || e.IsShiftPressed) {
          topShapeDesigner.Shape.Selected = true;
          _Host.Trackers.MouseDown(e);
        }
        else {
          _Host.Trackers.Clear();
          topShapeDesigner.Shape.Selected = true;
          _Host.Trackers.MouseDown(e);
        }
      }
    }

    private void MouseDownOnTracker(MouseEvent e, Tracker topTracker) {
      if(e.IsPointer || e.IsRightButtonPressed) {
        // Ctrl or Shift deselects the tracker's shape and ends the press. Otherwise the tracker
        // becomes the selected one. When StartResize reports a grab, the cursor shows the resize;
        // any other press goes to the trackers.
        if(e.IsCtrlPressed || e.IsShiftPressed) {
          topTracker.ShapeDesigner.Shape.Selected = false;
          return;
        }
        else {
          _Host.Trackers.Selected = topTracker;
          if(!topTracker.StartResize(e.Position))
            _Host.Trackers.MouseDown(e);
          else
            _Host.CurrentCursor = topTracker.CursorCheck(e.Position);
        }
      }
    }
    #endregion // ProcessMouse{Move, Down, Click}

    #region Helpers

    private void DeleteSelectedItems() {      
      Tracker result;
      // Delete the elements which are selected
      for(; _Host.Trackers.Count > 0; _Host.Trackers.Remove(result), _Host.CurrentModel.ShapeList.Remove(result.ShapeDesigner.Shape) )
        result = _Host.Trackers[0];
      RemoveHighlighter();
    }

    private void RemoveHighlighter() {
      _Host.PostRenderers.Remove(_Highlighter);
      _Highlighter = null;
      _Host.Invalidate(RenderingSurfaceEnum.PostRenderingSurface);
    }

    private void CreateHighlighter() {
      // Created through the host so it receives the host; the post-rendering surface is then
      // invalidated so the highlight appears.
      _Highlighter = (HighlighterRenderer) _Host.CreateHostedComponent(new HighlighterRenderer());
      _Host.PostRenderers.Add(_Highlighter);
      _Host.Invalidate(RenderingSurfaceEnum.PostRenderingSurface);
    }

    #endregion // Helpers
  }
}
