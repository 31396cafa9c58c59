/*
 * Builds the new-shape drawing helper named by a designer type's NewDrawingAttribute, inherited
 * attributes included. The first attribute found is used, and null is returned when the type
 * carries none. The provider type needs a public parameterless constructor for Activator.
 */
using System;
using System.Reflection;
using RenbeTra.Designer.Component.Attributes;
using RenbeTra.Designer.Component.Designers;


namespace RenbeTra.Designer.Component.Factories {
  public class NewShapeDrawingFactory {
    public static NewShapeDrawing Create(Type shapeDesignerType) {
      object[] attr = shapeDesignerType.GetCustomAttributes(typeof(NewDrawingAttribute), true);

      foreach(NewDrawingAttribute nvd in attr) {
        Type nvdType = nvd.NewDrawingProvider;
        return (NewShapeDrawing) Activator.CreateInstance(nvdType);
      }
  
      return null;
    }
  }
}
