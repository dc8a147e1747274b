using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;

[assembly: InternalsVisibleTo("GameServer")]

namespace GameControler.XmlRpcInterface
{
	/// <summary>
	/// Opens the gbx scheme for GameboxRemote: register it with
	/// WebRequest.RegisterPrefix("gbx", new GbxRequestCreator()).
	/// </summary>
	public class GbxRequestCreator : IWebRequestCreate
	{
		public WebRequest Create(Uri uri)
		{
			return new GbxWebRequest(uri);
		}
	}

	/// <summary>
	/// One methodCall written to the request stream, sent over the server's connection when the
	/// response is asked for.
	/// </summary>
	class GbxWebRequest : WebRequest
	{
		readonly Uri uri;
		readonly MemoryStream body = new MemoryStream();

		public GbxWebRequest(Uri uri)
		{
			this.uri = uri;
		}

		public override Uri RequestUri { get { return uri; } }
		public override string Method { get; set; }

		public override Stream GetRequestStream()
		{
			return body;
		}

		public override WebResponse GetResponse()
		{
			return new GbxWebResponse(GbxConnection.Call(uri, body.ToArray()));
		}
	}

	class GbxWebResponse : WebResponse
	{
		readonly byte[] answer;

		public GbxWebResponse(byte[] answer)
		{
			this.answer = answer;
		}

		public override long ContentLength { get { return answer.Length; } }

		public override Stream GetResponseStream()
		{
			return new MemoryStream(answer);
		}
	}

	/// <summary>
	/// The "GBXRemote 2" protocol: a greeting, then messages framed as a 4-byte little-endian
	/// length, a 4-byte little-endian handle and the XML. One connection per host and port is
	/// kept open, because Authenticate holds for the connection.
	/// </summary>
	class GbxConnection
	{
		internal const string Greeting = "GBXRemote 2";
		const uint FirstHandle = 0x80000000;

		static readonly Dictionary<string, GbxConnection> open = new Dictionary<string, GbxConnection>();

		readonly TcpClient client;
		readonly Stream stream;
		uint handle = FirstHandle;

		GbxConnection(string host, int port)
		{
			client = new TcpClient(host, port);
			stream = client.GetStream();
			byte[] greeting = ReadExactly(stream, BitConverter.ToInt32(ReadExactly(stream, 4), 0));
			string text = Encoding.UTF8.GetString(greeting);
			if (text != Greeting)
			{
				client.Close();
				throw new IOException("not a GBXRemote 2 server: " + text);
			}
		}

		public static byte[] Call(Uri uri, byte[] methodCall)
		{
			string key = uri.Host + ":" + uri.Port;
			GbxConnection connection;
			lock (open)
				if (!open.TryGetValue(key, out connection))
					open[key] = connection = new GbxConnection(uri.Host, uri.Port);
			lock (connection)
			{
				try
				{
					uint sent = connection.handle;
					connection.handle = sent == uint.MaxValue ? FirstHandle : sent + 1;
					Write(connection.stream, sent, methodCall);
					uint received;
					byte[] answer;
					do
						answer = Read(connection.stream, out received);
					while (received != sent);
					return answer;
				}
				catch
				{
					lock (open)
						open.Remove(key);
					connection.client.Close();
					throw;
				}
			}
		}

		/// <summary>Writes one message; the caller holds the stream.</summary>
		internal static void Write(Stream stream, uint handle, byte[] xml)
		{
			byte[] frame = new byte[8 + xml.Length];
			BitConverter.GetBytes(xml.Length).CopyTo(frame, 0);
			BitConverter.GetBytes(handle).CopyTo(frame, 4);
			xml.CopyTo(frame, 8);
			stream.Write(frame, 0, frame.Length);
		}

		/// <summary>Reads one message; a handle below 0x80000000 marks a callback.</summary>
		internal static byte[] Read(Stream stream, out uint handle)
		{
			byte[] header = ReadExactly(stream, 8);
			handle = BitConverter.ToUInt32(header, 4);
			return ReadExactly(stream, BitConverter.ToInt32(header, 0));
		}

		static byte[] ReadExactly(Stream stream, int count)
		{
			byte[] buffer = new byte[count];
			for (int done = 0, n; done < count; done += n)
				if ((n = stream.Read(buffer, done, count - done)) == 0)
					throw new EndOfStreamException("the server closed the connection");
			return buffer;
		}
	}
}
