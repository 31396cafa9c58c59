/*
 * Contract for an interactive operation driven by points: Start, Update while moving, then Finish
 * or Cancel.
 */
using System.Drawing;
using RenbeTra.Designer.Component.Events;

namespace RenbeTra.Designer.Component.Interfaces
{
	public interface IDesignProvider
	{
		void Start(Point position);
		void Update(Point position);
		bool Finish(Point position);
		void Cancel();
	}
}
