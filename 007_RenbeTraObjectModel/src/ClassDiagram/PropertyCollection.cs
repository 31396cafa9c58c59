/*
 * A typed wrapper over CollectionBase for ClassProperty items: Add, Remove and the indexer pass
 * straight through, and New makes a property parented to this collection without adding it.
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ClassDiagram
{
    public class PropertyCollection : CollectionBase
    {
        public ClassProperty New()
        {
            return new ClassProperty(this);
        }
        public int Add(ClassProperty item)
        {
            return base.Add(item);
        }
        public void Remove(ClassProperty item)
        {
            base.Remove(item);
        }
        public ClassProperty this[int index]
        {
            get { return (ClassProperty)base[index]; }
            set { base[index] = value; }
        }

        public PropertyCollection(object parent) : base(parent)
        {
        }
    }
}
