/*
 * Renderers of one designer host. Add gives each hosted renderer the host, even one already
 * present, but stores each renderer only once. Remove ignores renderers that are not present.
 */
using System;
using System.Collections;
using RenbeTra.Designer.Component.Interfaces;

namespace RenbeTra.Designer.Component.Renderer {
  public class RendererCollection : CollectionBase {
    private IDesignerHost _Parent;

    public IDesignerHost Parent {
      get {
        return _Parent;
      }
      set {
        _Parent = value;
      }
    }

    public RendererCollection(IDesignerHost parent) {
      Parent = parent;
    }

    public void Add(IRenderer renderer) {
      IHostedComponent component = renderer as IHostedComponent;

      if(component != null)
        component.Host = Parent;

      if(!List.Contains(renderer))
        List.Add(renderer);
    }

    public void Remove(IRenderer renderer) {
      if(List.Contains(renderer))
        List.Remove(renderer);
    }

    public IRenderer this[int index] {
      get {return (IRenderer) List[index];}
      set {List[index] = value;}
    }
  }
}
