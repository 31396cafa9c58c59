/*
 * Maps a shape's runtime type to its designer type through DesignerConfig and constructs the
 * designer with the shape and a null second argument. The designer is then handed to the host, and
 * the object the host returns is the designer used. Each designer type therefore needs a public
 * two-argument constructor that accepts those values.
 */
using System;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.Configuration;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Interfaces;

namespace RenbeTra.Designer.Component.Factories {
  public class ShapeDesignerFactory {
    public static ShapeDesigner Create(Shape shape, IDesignerHost host) {
      return (ShapeDesigner) host.CreateHostedComponent(CreateShapeDesigner(shape));
    }

    public static Type GetDesignerType(Type shapeType) {
      return DesignerConfig.GetDesignerType(shapeType);
    }

    private static ShapeDesigner CreateShapeDesigner(Shape shape) {
      Type designerType = GetDesignerType(shape.GetType());
      return (ShapeDesigner) Activator.CreateInstance(designerType, new object[] { shape, null });
    }
  }
}
