/*
 * Reads and writes HTTP-style messages on a NetworkStream: a start line, headers, then a body of
 * Content-Length bytes. One class holds both requests and responses, told apart by whether Verb is
 * set; Correlation-Id and Content-Length are kept in Headers so they are sent with the rest. A
 * malformed start line raises HttpMessageException carrying a ready 400 reply.
 */
using System;
using System.Net.Sockets;
using System.Collections;
using System.IO;
using System.Text;

namespace BiDirectionalConnection
{
	public delegate HttpMessage ProcessRequestDelegate( HttpMessage request );
	public delegate void ConnectionClosedDelegate(Exception x);

	public class HttpMessageException : Exception
	{
		public HttpMessage Error;
		public HttpMessageException(string status, string reason)
		{
			Error = new HttpMessage();
			Error.Status = status;
			Error.Reason = reason;
			Error.Version = "HTTP/1.1";
		}
	}

	public class HttpMessage
	{
		public Hashtable Headers = new Hashtable();

		public string Verb;
		public string RequestUri;
		public string Version;

		public string Status;
		public string Reason;

		private byte[] body = new byte[0];

		public HttpMessage()
		{
			this.CorrelationID = string.Empty;
		}

		public void Send(NetworkStream stream)
		{
			StringBuilder messageBuilder = new StringBuilder();
			if (this.IsResponse)
			{
				messageBuilder.Append(Version);
				messageBuilder.Append(' ');
				messageBuilder.Append(Status);
				messageBuilder.Append(' ');
				messageBuilder.Append(Reason);
			}
			else
			{
				messageBuilder.Append(Verb);
				messageBuilder.Append(' ');
				messageBuilder.Append(RequestUri);
				messageBuilder.Append(' ');
				messageBuilder.Append(Version);
				// A request always leaves with a Correlation-Id, so the peer can match its reply.
				if (CorrelationID == string.Empty)
					CorrelationID = Guid.NewGuid().ToString();
			}
			messageBuilder.Append("\r\n");

			if (body.Length > 0)
				ContentLength = body.Length;

			IDictionaryEnumerator e = Headers.GetEnumerator();
			while (e.MoveNext())
			{
				messageBuilder.Append(e.Key as string);
				messageBuilder.Append(": ");
				messageBuilder.Append(e.Value as string);
				messageBuilder.Append("\r\n");
			}
			messageBuilder.Append("\r\n");

			byte[] buffer = Encoding.UTF8.GetBytes(messageBuilder.ToString());
			// Locking the shared stream keeps each message's headers and body together when
			// several threads write at once.
			lock (stream)
			{
				stream.Write(buffer, 0, buffer.Length);
				stream.Write(body, 0, body.Length);
				stream.Flush();
			}
		}

		private void ThrowBadRequest()
		{
			throw new HttpMessageException("400", "Bad request");
		}

		public void Receive(NetworkStream stream)
		{
			MemoryStream headerBytes = new MemoryStream();
			
			// first headers are loaded in a stream
			bool HaveLastCRLF = false;
			
			int nextByte = 0;
			// Each pass stores one header line through its CR and the byte after it; a line
			// starting with CR is the blank line that ends the headers. For A: b, CR, LF, CR, LF,
			// the first pass stores the header and the second stops.
			do
			{
				nextByte = 0;
				nextByte = stream.ReadByte();
				if (nextByte == 13) // CR
				{
					headerBytes.WriteByte((byte)nextByte);
					nextByte = stream.ReadByte();
					headerBytes.WriteByte((byte)nextByte);
					HaveLastCRLF = true;
					break;
				}
				while (nextByte != 13) // CR
				{
					// End of stream raises IOException, which Connection treats as a closed link.
					if (nextByte == -1)
						throw new IOException("The connection was closed.");
					headerBytes.WriteByte((byte)nextByte);
					nextByte = stream.ReadByte();
				}
				headerBytes.WriteByte((byte)nextByte);

				nextByte = stream.ReadByte();
				headerBytes.WriteByte((byte)nextByte);
			}
			while (!HaveLastCRLF);
			if (!HaveLastCRLF)
				ThrowBadRequest();


			headerBytes.Position = 0;

			StreamReader readerHeader = new StreamReader(headerBytes, Encoding.UTF8);
			string startLine = readerHeader.ReadLine();
			int end = startLine.IndexOf(' ');
			if (end == -1)
				ThrowBadRequest();

			string start = startLine.Substring(0, end);

			// A first token starting with HTTP, in any case, marks a response; the reason is the
			// rest of the line and may contain spaces.
			if (start.ToUpper().StartsWith("HTTP"))
			{
				Version = start;
				startLine = startLine.Substring(end + 1);
				end = startLine.IndexOf(' ');
				if (end == -1)
					ThrowBadRequest();
				Status = startLine.Substring(0, end);
				Reason = startLine.Substring(end + 1);
			}
			else
			{
				Verb = start;
				startLine = startLine.Substring(end + 1);
				end = startLine.IndexOf(' ');
				if (end == -1)
					ThrowBadRequest();
				RequestUri = startLine.Substring(0, end);
				Version = startLine.Substring(end + 1);
			}

			string line = readerHeader.ReadLine();
			while (line != null && line != string.Empty)
			{
				string header = line;
				// Splitting at the first colon only keeps values such as a 12:30:00 timestamp
				// whole; a repeated key keeps its last value.
				string[] splitHeader = header.Split(new char[] { ':' }, 2);
				string key = splitHeader[0].Trim();
				Headers[key] = splitHeader[1].Trim();
				line = readerHeader.ReadLine();
			}

			// check read MessageBoday
			int length = ContentLength;
			if (length == 0)
				return;

			int readBytes = 0;
			MemoryStream bodyStream = new MemoryStream(ContentLength);
			byte[] buffer = new byte[length];
			// Read may return fewer bytes than asked: for Content-Length 10, a first read of 4
			// leads to a request for the remaining 6.
			while (readBytes < ContentLength)
			{
				int nRead = stream.Read(buffer, 0, length - readBytes);
				if (nRead == 0)
					throw new IOException("The connection was closed.");
				bodyStream.Write(buffer, 0, nRead);
				readBytes += nRead;
			}
			// The stream's capacity was exactly ContentLength and it received that many bytes, so
			// its buffer is the body without padding.
			body = bodyStream.GetBuffer();
		}

		public bool IsResponse
		{
			get
			{
				return this.Verb == null || this.Verb == string.Empty;
			}
		}

		public string CorrelationID
		{
			get
			{
				return Headers["Correlation-Id"] as string;
			}
			set
			{
				Headers["Correlation-Id"] = value;
			}
		}

		public int ContentLength
		{
			get
			{
				string length = Headers["Content-Length"] as string;
				// No header means no body; a non-numeric value makes int.Parse throw.
				return length!=null ? int.Parse(length) : 0;
			}
			set
			{
				Headers["Content-Length"] = value.ToString();
			}
		}

		public byte[] Body
		{
			get
			{
				return this.body;
			}
			set
			{
				this.body = value;
				if (body.Length > 0)
					ContentLength = body.Length;
			}
		} 
	}
}
