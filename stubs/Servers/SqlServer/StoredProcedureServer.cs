// Stand-in for SQL Server as a stored procedure call reaches it: speaks the part of TDS that SqlClient needs for
// one (pre-login without encryption, a SQL login, an RPC request), keeps each call as received (the procedure's
// name and its parameters) and answers the return status that the caller's handler gives for it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs.Servers.SqlServer
{
	public class StoredProcedureServer : IDisposable
	{
		/// <summary>A stored procedure call: the name as sent and the parameters' values by name (null for NULL).</summary>
		public class Call
		{
			public string Procedure { get; set; }
			public Dictionary<string, object> Parameters { get; set; }
		}

		// Cyrillic_General_CI_AS: code page 1251.
		private static readonly byte[] Collation = { 0x19, 0x04, 0xD0, 0x00, 0x00 };
		private static readonly Encoding Text = Encoding.GetEncoding(1251);

		private readonly List<Call> calls = new List<Call>();
		private readonly Func<Call, int> execute;
		private readonly TcpListener listener;

		/// <summary>Listens on 127.0.0.1 at the port; execute gives a call's return status.</summary>
		public StoredProcedureServer(int port, Func<Call, int> execute)
		{
			this.execute = execute;
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public IList<Call> Calls
		{
			get { lock (calls) return calls.ToArray(); }
		}

		public void Dispose()
		{
			listener.Stop();
		}

		private void Serve()
		{
			try
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					new Thread(() => Session(client)) { IsBackground = true }.Start();
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
		}

		private void Session(TcpClient client)
		{
			using (client)
			using (NetworkStream stream = client.GetStream())
			{
				try
				{
					byte type;
					byte[] message;
					while ((message = Receive(stream, out type)) != null)
					{
						if (type == 0x12)
							Send(stream, PreLogin());
						else if (type == 0x10)
							Send(stream, Login());
						else if (type == 0x03)
						{
							Call call = ReadRpc(message);
							lock (calls)
								calls.Add(call);
							var answer = new MemoryStream();
							answer.WriteByte(0x79);
							Write(answer, BitConverter.GetBytes(execute(call)));
							Done(answer, 0xFE);
							Send(stream, answer.ToArray());
						}
						else
							throw new NotSupportedException("TDS message type " + type);
					}
				}
				catch (IOException) { }
				catch (NotSupportedException) { }
			}
		}

		/// <summary>A whole message (its packets up to the last one), or null when the client has closed.</summary>
		private static byte[] Receive(Stream stream, out byte type)
		{
			var message = new MemoryStream();
			type = 0;
			byte[] header = new byte[8];
			do
			{
				if (!Fill(stream, header))
					return null;
				type = header[0];
				byte[] payload = new byte[(header[2] << 8 | header[3]) - 8];
				if (!Fill(stream, payload))
					return null;
				Write(message, payload);
			}
			while ((header[1] & 1) == 0);
			return message.ToArray();
		}

		private static bool Fill(Stream stream, byte[] buffer)
		{
			for (int read = 0, n; read < buffer.Length; read += n)
				if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0)
					return false;
			return true;
		}

		/// <summary>Sends a tabular result in one packet.</summary>
		private static void Send(Stream stream, byte[] payload)
		{
			int length = payload.Length + 8;
			Write(stream, new byte[] { 0x04, 0x01, (byte)(length >> 8), (byte)length, 0, 0, 1, 0 });
			Write(stream, payload);
			stream.Flush();
		}

		/// <summary>Version 11.0, no encryption, no instance check, no MARS.</summary>
		private static byte[] PreLogin()
		{
			return new byte[]
			{
				0x00, 0, 21, 0, 6, 0x01, 0, 27, 0, 1, 0x02, 0, 28, 0, 1, 0x04, 0, 29, 0, 1, 0xFF,
				11, 0, 0x0C, 0x38, 0, 0, 0x02, 0x00, 0x00
			};
		}

		/// <summary>Any login is accepted: the database, language, collation and packet size, then TDS 7.4.</summary>
		private static byte[] Login()
		{
			var answer = new MemoryStream();
			EnvChange(answer, 1, Name("OrderDB"), Name("master"));
			EnvChange(answer, 2, Name("us_english"), Name(""));
			EnvChange(answer, 7, Bytes(Collation), Bytes(new byte[0]));
			var ack = new MemoryStream();
			Write(ack, new byte[] { 0x01, 0x74, 0x00, 0x00, 0x04 });
			Write(ack, Name("Microsoft SQL Server"));
			Write(ack, new byte[] { 11, 0, 0x0C, 0x38 });
			answer.WriteByte(0xAD);
			Write(answer, BitConverter.GetBytes((ushort)ack.Length));
			Write(answer, ack.ToArray());
			EnvChange(answer, 4, Name("8000"), Name("4096"));
			Done(answer, 0xFD);
			return answer.ToArray();
		}

		/// <summary>The procedure's name and parameters of an RPC request (after its headers).</summary>
		private static Call ReadRpc(byte[] message)
		{
			var reader = new BinaryReader(new MemoryStream(message), Encoding.Unicode);
			reader.BaseStream.Position = reader.ReadInt32();
			int nameLength = reader.ReadUInt16();
			if (nameLength == 0xFFFF)
				throw new NotSupportedException("RPC by procedure ID");
			var call = new Call { Procedure = new string(reader.ReadChars(nameLength)), Parameters = new Dictionary<string, object>() };
			reader.ReadUInt16();
			while (reader.BaseStream.Position < reader.BaseStream.Length)
			{
				string name = new string(reader.ReadChars(reader.ReadByte()));
				reader.ReadByte();
				byte type = reader.ReadByte();
				object value;
				switch (type)
				{
					case 0xA7: // varchar
					case 0xE7: // nvarchar
						reader.ReadUInt16();
						reader.ReadBytes(5);
						int length = reader.ReadUInt16();
						value = length == 0xFFFF ? null : (type == 0xA7 ? Text : Encoding.Unicode).GetString(reader.ReadBytes(length));
						break;
					case 0x26: // int
						reader.ReadByte();
						int size = reader.ReadByte();
						byte[] bytes = reader.ReadBytes(size);
						value = size == 0 ? null : size == 8 ? BitConverter.ToInt64(bytes, 0) : size == 4 ? BitConverter.ToInt32(bytes, 0) : size == 2 ? BitConverter.ToInt16(bytes, 0) : (object)bytes[0];
						break;
					default:
						throw new NotSupportedException("TDS parameter type " + type);
				}
				call.Parameters[name] = value;
			}
			return call;
		}

		private static void EnvChange(MemoryStream answer, byte kind, byte[] value, byte[] old)
		{
			answer.WriteByte(0xE3);
			Write(answer, BitConverter.GetBytes((ushort)(1 + value.Length + old.Length)));
			answer.WriteByte(kind);
			Write(answer, value);
			Write(answer, old);
		}

		private static void Done(MemoryStream answer, byte token)
		{
			answer.WriteByte(token);
			Write(answer, new byte[12]);
		}

		private static byte[] Name(string text)
		{
			var bytes = new List<byte> { (byte)text.Length };
			bytes.AddRange(Encoding.Unicode.GetBytes(text));
			return bytes.ToArray();
		}

		private static byte[] Bytes(byte[] value)
		{
			var bytes = new List<byte> { (byte)value.Length };
			bytes.AddRange(value);
			return bytes.ToArray();
		}

		private static void Write(Stream stream, byte[] bytes)
		{
			stream.Write(bytes, 0, bytes.Length);
		}
	}
}
