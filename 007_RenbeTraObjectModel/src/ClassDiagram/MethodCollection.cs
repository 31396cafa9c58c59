/*
 * A typed wrapper over CollectionBase for ClassMethod items: Add, Remove and the indexer pass
 * straight through with casts, and New makes a method parented to this collection without adding
 * it.
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ClassDiagram
{
    public class MethodCollection : CollectionBase
    {
        public ClassMethod New()
        {
            return new ClassMethod(this);
        }
        public int Add(ClassMethod item)
        {
            return base.Add(item);
        }
        
        public void Remove(ClassMethod item)
        {
            base.Remove(item);
        }
        
        public ClassMethod this[int index]
        {
            get { return (ClassMethod)base[index]; }
            set { base[index] = value; }
        }

        public MethodCollection(object parent) : base(parent)
        {
        }
    }
}
