/*
 * Completion token for one outgoing request: Connection sets its manual-reset event when the
 * matching response arrives, and IsCompleted checks that event without blocking.
 */
using System;
using System.Threading;

namespace BiDirectionalConnection
{
	internal class HttpAsyncResult : IAsyncResult
	{
		public HttpAsyncResult() : this(false) {}

		private ManualResetEvent _event = new ManualResetEvent(false);

		private bool _completedSynchronously = false;

		public HttpAsyncResult(bool completed)
		{
		}

		public object AsyncState
		{
			get
			{
				return null;
			}
		}

		public void Set()
		{
			this._event.Set();
		}

		public WaitHandle AsyncWaitHandle
		{
			get
			{
				return _event;
			}
		}

		public bool CompletedSynchronously
		{
			get
			{
				return _completedSynchronously;
			}
		}

		public bool IsCompleted
		{
			get
			{
				// A zero timeout tests the event state without waiting.
				return _event.WaitOne(0, false);
			}
		}
	}
}
