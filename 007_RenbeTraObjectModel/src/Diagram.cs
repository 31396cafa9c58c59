/*
 * A diagram is a named, typed item owning a Model that ModelFactory creates for its type. Its
 * dirty state combines its own flag, the model's shape list flag and each shape's flag, and
 * clearing it clears all of them. XML writing stores the name attribute and then defers to the
 * base class; reading restores it the same way. BuildDiagram passes a full XML string on to
 * whatever subscribed to OnBuildDiagram.
 */
using System;
using System.Xml;
using System.Runtime.CompilerServices;

using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.Factory;

namespace RenbeTra.ObjectModel
{
	public delegate void BuildDiagramHandler(string fullXml);

	public enum DiagramTypeEnum
	{
		None,
		UseCase,
		Activity,
		Class,
		Component,
		Deployment,
		StateChart,
		Collaboration,
	}

	public class Diagram:ItemBase
	{
		public static readonly string STATE_KEY = typeof(Diagram).FullName;
		
		private BuildDiagramHandler _BuildDiagramHandler;

		public event BuildDiagramHandler OnBuildDiagram
		{
			// Add and remove are synchronized so concurrent subscriptions do not lose a handler
			// during the delegate combine.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_BuildDiagramHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				_BuildDiagramHandler -= value;
			}
		}
		
		private Model _Model;

		private string _Name;
		private DiagramTypeEnum _Type;

		public DiagramTypeEnum Type
		{
			get
			{
				return _Type;
			}
			set
			{
				_Type = value;
			}
		}

		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}

		public Model Model
		{
			get
			{
				return _Model;
			}
		}

		/// <summary>
		/// Changed when the diagram itself, its shape list (shapes added or removed) or one of its
		/// shapes (moved, resized, retitled) is; clearing it clears the list's and the shapes' flags.
		/// </summary>
		public override bool IsDirty
		{
			get
			{
				// Checks the cheap flags first and returns on the first dirty shape found.
				if (base.IsDirty || _Model.ShapeList.IsDirty)
					return true;
				foreach (ItemBase shape in _Model.ShapeList)
					if (shape.IsDirty)
						return true;
				return false;
			}
			set
			{
				base.IsDirty = _Model.ShapeList.IsDirty = value;
				if (!value)
					foreach (ItemBase shape in _Model.ShapeList)
						shape.IsDirty = false;
			}
		}

		public Diagram(string name,DiagramTypeEnum type,object parent):base(parent)
		{
			_Name  = name;
			_Type  = type;
			
			// The model must exist before IsDirty is assigned below, because the IsDirty setter
			// reaches into _Model.ShapeList.
			_Model = ModelFactory.CreateModel(this,type);
			ListenChildItem(_Model);

			// Clears any flags raised while the model and its shapes were being set up, so a new
			// diagram starts clean.
			IsDirty = false;
		}
		
		public override bool ToXml(XmlElement element)
		{
			element.SetAttribute("name",_Name);
			
			return base.ToXml (element);
		}
		
		public override bool FromXml(XmlElement element)
		{	
			// GetAttribute returns an empty string when "name" is absent, so the name becomes
			// empty rather than null.
			_Name = element.GetAttribute("name");
			return base.FromXml (element);
		}

		public void BuildDiagram(string fullXml)
		{
			_BuildDiagramHandler(fullXml);
		}
	}
}
