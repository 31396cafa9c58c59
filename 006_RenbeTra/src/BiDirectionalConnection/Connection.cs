/*
 * Carries HTTP-style messages both ways over one socket. ThreadProc, run on a thread the caller
 * creates, reads messages in a loop: a response wakes the sender waiting under its Correlation-Id,
 * and a request is queued for a single worker thread that calls the request delegate and writes
 * the reply. A sender registers its wait handle in the shared table before writing, and
 * EndSendMessage later takes the response out of it. Any read failure other than a malformed
 * message ends the loop and goes to the closed delegate.
 */
using System;
using System.Collections;
using System.IO;
using System.Net.Sockets;
using System.Threading;

using System.Diagnostics;

namespace BiDirectionalConnection
{
	public class Connection : IDisposable
	{
		public ProcessRequestDelegate _DelegateRequest = null;

		private ConnectionClosedDelegate _connectionClosedDelegate;
		/// <summary>
		/// Holds two kinds of entries: a Correlation-Id string mapped to its pending
		/// HttpAsyncResult while a request is in flight, then that HttpAsyncResult object mapped to
		/// the response once it arrives.
		/// </summary>
		private Hashtable _table = Hashtable.Synchronized(new Hashtable());

		private Socket _socket = null;
		private NetworkStream _stream = null;
		private Thread _WorkerThread = null;

		private Queue _queue = Queue.Synchronized(new Queue());
		
		private bool Continue = true;

		public Connection(Socket socket, ProcessRequestDelegate delegateRequest, ConnectionClosedDelegate  connectionClosedDelegate)
		{
			this._socket = socket;
			this._stream = new NetworkStream(_socket, false);
			this._DelegateRequest = delegateRequest;
			this._connectionClosedDelegate = connectionClosedDelegate;
		}

		public void Dispose()
		{
			try
			{
				Continue = false;
				_socket.Close();
			}
			catch {}
		}
		
		public HttpMessage SendRequest(HttpMessage request)
		{
			return EndSendMessage(BeginSendMessage(request));
		}

		/// <summary>
		/// The entry is added before the write, so a reply that arrives at once still finds its
		/// waiter.
		/// </summary>
		public IAsyncResult BeginSendMessage(HttpMessage request)
		{
			request.CorrelationID = Guid.NewGuid().ToString();
			IAsyncResult async = new HttpAsyncResult();
			_table[request.CorrelationID] = async;
			request.Send(_stream);
			return async;
		}

		public HttpMessage EndSendMessage(IAsyncResult async)
		{
			// Waits at most 60 seconds; if no response came by then, the lookup finds nothing and
			// null is returned.
			if (! async.IsCompleted)
				async.AsyncWaitHandle.WaitOne(60 * 1000, false);
			HttpMessage msg = (HttpMessage) _table[async];		
			_table.Remove(async);
			return msg;
		}

		private void ProcessResponse(HttpMessage response)
		{
			HttpAsyncResult async = (HttpAsyncResult) _table[response.CorrelationID];
			_table.Remove(response.CorrelationID);
			_table[async] = response;
			async.Set();
		}

		private void ProcessRequest( HttpMessage request)
		{
			lock (_queue)
			{
				_queue.Enqueue(request);
				// Only one worker runs at a time, so requests are answered in arrival order.
				if (_WorkerThread == null)
				{
					_WorkerThread = new Thread( new ThreadStart( this.ProcessRequestThreadProc ) );
					_WorkerThread.Start();
				}
			}
		}

		private void ProcessRequestThreadProc()
		{
			try
			{
				while (_queue.Count > 0)
				{
					HttpMessage request = (HttpMessage)_queue.Dequeue();
					HttpMessage response = _DelegateRequest(request);

					response.CorrelationID = request.CorrelationID;
					response.Send(_stream);
				}
			}
			catch (Exception e)
			{
				Debug.WriteLine(e.Message);
			}
			// A request queued after the last look at the queue, or behind one that failed, gets a new worker.
			lock (_queue)
			{
				_WorkerThread = null;
				if (_queue.Count > 0)
				{
					_WorkerThread = new Thread( new ThreadStart( this.ProcessRequestThreadProc ) );
					_WorkerThread.Start();
				}
			}
		}

		public void ThreadProc()
		{
			while (Continue)
			{
				try
				{
					HttpMessage message = new HttpMessage();
					message.Receive(_stream);
					if (message.IsResponse)
						ProcessResponse(message);
					else
						ProcessRequest(message);
				}
				catch ( HttpMessageException httpEx )
				{
					Debug.WriteLine( httpEx.Message );
					// A malformed message is answered with the exception's ready-made error
					// response, and reading goes on.
					httpEx.Error.Send( _stream );
				}
				// Socket exception or IO occurres when the server closes
				catch (SocketException socketEx)
				{
					Continue = false;
					this._connectionClosedDelegate(socketEx);
				}
				catch (IOException ioEx)
				{
					Continue = false;
					this._connectionClosedDelegate(ioEx);
				}
				catch (Exception e)
				{
					Continue = false;
					this._connectionClosedDelegate(e);
				}
			}
		}
	}
}
