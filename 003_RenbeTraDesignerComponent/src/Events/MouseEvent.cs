/*
 * Mouse arguments extended with the active tool, the cursor at that moment and decoded button and
 * modifier flags, so listeners read one object instead of querying input state themselves.
 */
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
    /// Copies the mouse arguments and records the tool and the modifier keys held at the time.
    /// </summary>
    public MouseEvent(Type currentTool, MouseEventArgs e, bool ctrl, bool alt, bool shift) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) {
      CurrentTool = currentTool;
      // Each flag tests its own bit, so with both buttons held both flags are true.
      IsLeftButtonPressed = (e.Button & MouseButtons.Left) != 0;
      IsRightButtonPressed = (e.Button & MouseButtons.Right) != 0;
      IsCtrlPressed = ctrl;
      IsAltPressed = alt;
      IsShiftPressed = shift;
      Cursor = Cursor.Current;
      Position = new Point(e.X, e.Y);
    }

    public bool IsPointer {
      get {
        // Exact type comparison: only the Pointer tool itself counts, not a subclass of it.
        return CurrentTool == typeof(Pointer);
      }
    }
  }
}
