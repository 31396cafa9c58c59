/*
 * Plain holder for the result of testing one point, filled by the constructor exactly as passed.
 */
using System.Collections;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Trackers;
using System.Drawing;


namespace RenbeTra.Designer.Component.Events {
  public class HitTestResult {
    /// <summary>
    /// As filled by ShapeDesignerCollection.HitTest, this is true when no shape designer lies under
    /// the point, so listeners read it as a press or move on empty surface.
    /// </summary>
    public bool IsOnSurface;
    public ShapeDesigner TopShape;
    public ArrayList ShapeDesigners;
    public Tracker TopTracker;
    public ArrayList Trackers;
    public Point Position;

    public HitTestResult(
      bool isOnSurface,
      ShapeDesigner topShape, 
      ArrayList shapeDesigners,
      Tracker topTracker,
      ArrayList trackers,
      Point position
      ) 
    {
      IsOnSurface = isOnSurface;
      TopShape = topShape;
      ShapeDesigners = shapeDesigners;
      TopTracker = topTracker;
      Trackers = trackers;
      Position = position;
    }
  }
}
