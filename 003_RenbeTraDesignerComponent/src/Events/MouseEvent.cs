using System;
using System.Drawing;
using System.Windows.Forms;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Trackers;
using RenbeTra.Designer.Component.Interfaces;

namespace RenbeTra.Designer.Component.Events {
  public class MouseEvent : MouseEventArgs {
    public bool IsLeftButtonPressed;
    public bool IsRightButtonPressed;
    public bool IsCtrlPressed;
    public bool IsAltPressed;
    public bool IsShiftPressed;

    public Cursor Cursor;
    public Type CurrentTool;

    public Point Position;

    /// <summary>
    /// True only when the active tool is exactly the pointer type, not a subclass of it.
    /// </summary>
    public bool IsPointer {
      get {
        return CurrentTool == typeof(Pointer);
      }
    }
  }
}
