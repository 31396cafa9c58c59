using System;

namespace RenbeTra.Detection
{
	/// <summary>
	/// The window that hosts the detection: the shape type chosen in its toolbox and a way to tell
	/// the user about strokes that match nothing.
	/// </summary>
	public interface IDetectionHost
	{
		Type CurrentShapeType
		{
			get;
			set;
		}

		void ShowMessage(string message);
	}
}
