/*
 * A typed wrapper over CollectionBase for ClassMethodParameter items; New makes an In parameter
 * with an empty name and type, parented to this collection but not added to it.
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ClassDiagram
{
    public class ParameterCollection : CollectionBase
    {
        public ClassMethodParameter New()
        {
            return new ClassMethodParameter(string.Empty,string.Empty,ParameterModeEnum.In,this);
        }
        public int Add(ClassMethodParameter item)
        {
            return base.Add(item);
        }
        public void Remove(ClassMethodParameter item)
        {
            base.Remove(item);
        }
        public ClassMethodParameter this[int index]
        {
            get { return (ClassMethodParameter)base[index]; }
            set { base[index] = value; }
        }

        public ParameterCollection(object parent) : base(parent)
        {
        }
    }
}
