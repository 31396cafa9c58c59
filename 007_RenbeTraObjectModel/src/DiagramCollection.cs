/*
 * Typed wrapper over a selectable collection holding Diagram items: typed selection, indexers, add
 * and remove, lookup by name, and generation of an unused default name.
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel
{
	public class DiagramCollection:SelectableCollectionBase
	{
		public new Diagram Selected
		{
			get
			{
				return (Diagram)base.Selected;
			}
			set
			{
				base.Selected = value;
			}
		}
		
		public DiagramCollection(object parent):base(false,parent)
		{
		}
		
		/// <summary>
		/// Creates the diagram with this collection as parent but does not add it; the caller must
		/// still call Add.
		/// </summary>
		public Diagram New(DiagramTypeEnum type,string name)
		{
			Diagram diagram = new Diagram(name,type,this);
			
			return diagram;
		}

		public int Add(Diagram Diagram)
		{
			return base.Add(Diagram);
		}
		
		public void Remove(Diagram Diagram)
		{
			base.Remove(Diagram);
		}
		
		public Diagram this[int index]
		{
			get
			{
				return (Diagram)base[index];
			}
		}
		
		/// <summary>
		/// Linear scan using case-sensitive string equality; returns the first match, or null when
		/// no diagram has that name.
		/// </summary>
		public Diagram this[string name]
		{
			get
			{ 
				foreach(Diagram diag in this)
				{
					if(diag.Name == name)
						return diag;
				}
				return null;
			}
		}

		/// <summary>
		/// Tries "New Diagram 1", "New Diagram 2", and so on, returning the first not in use; with
		/// 1 and 2 taken it returns "New Diagram 3".
		/// </summary>
		public string GetUniqueNameForNewDiagram()
		{
			string str = "New Diagram ";

			for(int i = 1; i < int.MaxValue; i++)
			{
				string newName = str + i.ToString();
				Diagram diag = this[newName];

				if(diag == null)
					return newName;
			}

			return string.Empty;
		}
	}
}
