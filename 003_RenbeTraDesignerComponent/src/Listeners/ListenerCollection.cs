/*
 * Ordered list of input listeners that belong to one designer host. Add gives each hosted listener
 * that host before storing it, and duplicates are allowed. Remove ignores listeners that are not
 * present. Clone copies the same listener instances into a new collection with the same host.
 */
using System;
using System.Collections;

using RenbeTra.Designer.Component.Interfaces;

namespace RenbeTra.Designer.Component.Listeners {
  public class ListenerCollection : CollectionBase {
    private IDesignerHost _Parent;

    public IDesignerHost Parent {
      get {
        return _Parent;
      }
      set {
        _Parent = value;
      }
    }

    public ListenerCollection(IDesignerHost parent) {
      Parent = parent;
    }

    public void Add(IListener listener) {
      IHostedComponent component = listener as IHostedComponent;

      if(component != null)
        component.Host = Parent;

      List.Add(listener);
    }

    public void Remove(IListener listener) {
      if(List.Contains(listener))
        List.Remove(listener);
    }

    public IListener this[int index] {
      get {return (IListener) List[index];}
      set {List[index] = value;}
    }

    public ListenerCollection Clone() {
      ListenerCollection listeners = new ListenerCollection(_Parent);
      foreach(IListener listener in this) 
        listeners.Add(listener);

      return listeners;
    }
  }
}
