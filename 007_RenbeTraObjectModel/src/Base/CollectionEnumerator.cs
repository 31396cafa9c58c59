using System;
using System.Collections;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.Base
{
	/// <summary>
	/// Summary description for CollectionEnumerator.
	/// </summary>
	public class CollectionEnumerator : IEnumerator
	{
		/// <summary>
		/// _Index is one past the current position: 0 means before the first item, so Current reads
		/// item _Index-1.
		/// </summary>
		private CollectionBase _Collection;
		private int _Index=0;

		public CollectionEnumerator(CollectionBase collection) 
		{
			_Collection = collection;
			// A clear of the collection moves the enumerator back to the start instead of leaving
			// it past the end; a clear of a child's collection, passed on by this one, does not.
			_Collection.OnItemCollectionClear += new CollectionClearHandler(_Collection_OnClear);
			
			if (!collection.IsEnumerating)
				collection.IsEnumerating = true;
			
			_Index = 0;

		}

		
		public bool MoveNext()
		{
			if (_Index < _Collection.Count)
			{
				_Index++;
				return true;
			}
			else
				return false;
		}

		public void Reset() { _Index = 0; }
		public object Current
		{
			get
			{
				// Returns null rather than throwing before the first MoveNext or after the list
				// shrinks.
				if (_Index > 0 && _Index <= _Collection.Count)
					return _Collection.ItemAt(_Index - 1);
				else
					return null;
			}
		}

		private void _Collection_OnClear(CollectionBase collection)
		{
			if (collection == _Collection)
				Reset();
		}
	}
}
