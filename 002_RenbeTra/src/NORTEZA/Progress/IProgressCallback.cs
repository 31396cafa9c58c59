/*
 * Progress-reporting contract: callers begin, optionally with a range, update text and position,
 * poll IsAborting, then end.
 */
using System;

namespace NORTEZA.Progress
{
	public interface IProgressCallback
	{
		void Begin (int minimum, int maximum);
		void Begin ();
		void SetRange (int minimum, int maximum);
		void SetText (string text);
		void StepTo (int val);
		void Increment (int val);
		bool IsAborting { get; }
		void End ();
	}
}
