/*
 * Use-case model whose controller is a UseCaseController bound to it.
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.UseCaseDiagram
{
	public class UseCaseModel:Model
	{
		public UseCaseModel(object parent):base(parent)
		{
		}

		protected override void CreateController()
		{
			Controller = new UseCaseController(this);		
		}
	}
}
