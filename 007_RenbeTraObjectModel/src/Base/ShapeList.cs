/*
 * Multi-select list of diagram shapes. It removes linked shapes together, creates shapes by type
 * with this list as parent, and searches backwards by kind or forwards by ID.
 */
using System;

namespace RenbeTra.ObjectModel.Base
{
	/// <summary>
	/// Summary description for ShapeList.
	/// </summary>
	public class ShapeList : SelectableCollectionBase
	{
		public ShapeList(object parent) : base(true, parent) {}
		public int Add(Shape shape) 
		{ return base.Add(shape); }
		public void Remove(Shape shape) 
		{
			// A connector takes both anchors with it, an anchor takes its partner and its
			// connector, and a symbol removes each of its anchors that way. Items not in the list
			// are ignored by the base.
			if (shape is ConnectorShape)
			{
				ConnectorShape connector = shape as ConnectorShape;
				base.Remove(connector.StartAnchor);
				base.Remove(connector.EndAnchor);
			}
			else if (shape is AnchorShape)
			{
				AnchorShape anchor = shape as AnchorShape;
				base.Remove(anchor.Other);
				base.Remove(anchor.Connector);
			}
			else if (shape is SymbolShape)
			{
				SymbolShape symbol = shape as SymbolShape;
				foreach (AnchorShape anchor in symbol.Anchors)
					this.Remove(anchor);				
			}
			base.Remove(shape);
		}
		public Shape this[int index] 
		{ get{ return (Shape) base[index]; } }

		public Shape New(Type shapeType)
		{
			try
			{
				// The type needs a constructor taking one parent object. Any failure is written to
				// debug output and gives null.
				return ((Shape) Activator.CreateInstance(shapeType,new object[]{this}));
			}
			catch (Exception ex )
			{
				System.Diagnostics.Debug.WriteLine(ex.ToString());
				return null;
			}
		}
		public SymbolShape LastSymbol(int skip)
		{
			if (this.Count == 0)
				return null;
			// Skip passes over items at the end: with 5 items and skip 1, the search starts at
			// index 3 and walks back to 0.
			int i=this.Count - skip;
			while(--i >= 0)
			{
				if (ItemAt(i) is SymbolShape)
					return (SymbolShape) ItemAt(i);
			}
			return null;
		}
		public Shape FindByID(string id)
		{
			foreach (Shape shape in this)
			{
				if (shape.ID == id)
					return shape;
			}
			return null;
		}
	}
}
