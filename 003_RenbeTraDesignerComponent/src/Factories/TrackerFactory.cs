/*
 * Picks the tracker class that matches a shape designer's kind and registers it with the host.
 * Designers of any other kind get null, and the host is not called for them.
 */
using RenbeTra.ObjectModel.Base;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Interfaces;
using RenbeTra.Designer.Component.Trackers;
using RenbeTra.Designer.Component.Trackers.CustomTrackers;
using RenbeTra.Designer.Component.BaseDesigners;

namespace RenbeTra.Designer.Component.Factories {
  public class TrackerFactory {
    public static Tracker Create(ShapeDesigner shapeDesigner, IDesignerHost host) {
      Tracker tracker = CreateTracker(shapeDesigner);

      if(tracker != null)
        return (Tracker) host.CreateHostedComponent(tracker);
      else
        return null;
    }

    private static Tracker CreateTracker(ShapeDesigner shapeDesigner) {
      // Checks run in this order and the first match wins, so a designer that is more than one of
      // these kinds gets the earlier tracker.
      if(shapeDesigner is SymbolDesigner)
        return new SymbolTracker(shapeDesigner, null);
      else if(shapeDesigner is AnchorDesigner)
        return new AnchorTracker(shapeDesigner, null);
      else if(shapeDesigner is ConnectorDesigner)
        return new ConnectorTracker(shapeDesigner, null); 

      else
        return null;
    }

  }
}
