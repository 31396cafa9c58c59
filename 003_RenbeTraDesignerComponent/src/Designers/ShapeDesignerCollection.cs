/*
 * Keeps the shape designers of a drawing surface, builds new ones through ShapeDesignerFactory
 * with the collection's host, and hit-tests them by position. Add and Remove redraw the designer
 * surface through the host, so Host must be set before New, Add or Remove is called. Replacing an
 * entry through the indexer does not redraw.
 */
using System;
using System.Collections;
using System.Drawing;

using RenbeTra.ObjectModel.Base;
using RenbeTra.Designer.Component.Interfaces;
using RenbeTra.Designer.Component.Factories;
using RenbeTra.Designer.Component.Trackers;
using RenbeTra.Designer.Component.Events;
using RenbeTra.Designer.Component.BaseDesigners;

namespace RenbeTra.Designer.Component.Designers {
  public class ShapeDesignerCollection : SelectableCollectionBase, IHostedComponent {
    private IDesignerHost _Host;

    public ShapeDesigner New(Shape shape) {
      ShapeDesigner d = ShapeDesignerFactory.Create(shape, _Host);
      return d;
    }

    public ShapeDesignerCollection(object parent) : base(true, parent) { }

    public int Add(ShapeDesigner shapeDesigner) {
      int i = base.Add(shapeDesigner);
      _Host.Invalidate(RenderingSurfaceEnum.DesignerSurface);
      return i;
    }

    public void Remove(ShapeDesigner item) {
      base.Remove(item);
      _Host.Invalidate(RenderingSurfaceEnum.DesignerSurface);
    }

    /// <summary>
    /// Linear scan in collection order: the first designer whose Shape equals the argument wins,
    /// and null means no designer is held for that shape.
    /// </summary>
    public ShapeDesigner GetDesignerForShape(Shape shape) {
      foreach(ShapeDesigner designer in this)
        if(designer.Shape == shape)
          return designer;
      return null;
    }

    public new ShapeDesigner this[int index] {
      get { return (ShapeDesigner) base[index]; }
      set { base[index] = value; }
    }

    #region IHostedComponent Members

    public IDesignerHost Host {
      get {
        return this._Host;
      }
      set {
        this._Host = value;
      }
    }

    #endregion

    #region Hit Testing
    
    public void SelectInArea(Rectangle area) {

    }

    /// <summary>
    /// Collects every designer that reports a hit, then reverses the list so later entries come
    /// first. With A, B and C held and A and C hit, the list is C, A and TopShape is C. IsOnSurface
    /// is true only when nothing was hit, and no trackers are filled in.
    /// </summary>
    public HitTestResult HitTest(Point position) {
      ArrayList list = new ArrayList();
      foreach(ShapeDesigner designer in this)
        if(designer.HitTest(position))
          list.Add(designer);

      // Return the list in the reverse order
      list.Reverse();

      // Create the result object 
      HitTestResult result = new HitTestResult(
        0 == list.Count,
        list.Count > 0 ? (ShapeDesigner)list[0] : null,
        list,
        null,
        null, 
        position
        );

      return result;
    }

    public HitTestResult AreaTest(Rectangle rect) {
      return null;
    }

    #endregion // Hit Testing
  }
}
