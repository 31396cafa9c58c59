/*
 * Plain holder for the result of testing a rectangle: the topmost shape designer and tracker, all
 * designers and trackers found, and the tested area, each stored as passed.
 */
using System.Collections;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Trackers;
using System.Drawing;


namespace RenbeTra.Designer.Component.Events {
  public class AreaTestResult {
    public ShapeDesigner TopShape;
    public ArrayList ShapeDesigners;
    public Tracker TopTracker;
    public ArrayList Trackers;
    public Rectangle Area;

    public AreaTestResult(ShapeDesigner topShape, ArrayList shapeDesigners, Tracker topTracker, ArrayList trackers, Rectangle area) {
      TopShape = topShape;
      ShapeDesigners = shapeDesigners;
      TopTracker = topTracker;
      Trackers = trackers; 
      Area = area;
    }
  }
}
