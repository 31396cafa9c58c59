/*
 * Model for class diagrams whose only addition is supplying a ClassDiagramController, built with
 * this model, when the base asks for a controller.
 */
using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.Configuration;
using RenbeTra.ObjectModel.Builders;

namespace RenbeTra.ObjectModel.ClassDiagram
{
	/// <summary>
	/// Summary description for ClassDiagramModel.
	/// </summary>
	public class ClassDiagramModel : Model
	{
		public ClassDiagramModel(object parent) : base(parent)
		{
		}
		protected override void CreateController()
		{
			this.Controller = new ClassDiagramController(this);
		}

	}
}
