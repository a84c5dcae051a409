// Plain stand-in for the game's login server: TCP on loopback, answering the login exchange ProtoProcess expects.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

// Packets both ways are [length : int][length bytes], those bytes [proto : short][0 : byte][fields]; numbers
// big-endian, strings [byte length : short][UTF-8 bytes] (ClientControl's framing, MsgPacketUtil's encodings).
// 10000 [account : string][versions : int] is answered by 10000 [code : int]: 0 accepted, 1 no account,
// 2 a version older than the server's. 10001 after an accepted login is answered by 10001 (no fields).
public class GameServer : IDisposable
{
	public const int Version = 100;

	TcpListener listener;
	List<TcpClient> clients = new List<TcpClient>();
	List<string> received = new List<string>();

	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8000;
		Start(port);
		Console.WriteLine("game server on 127.0.0.1:" + port);
		Thread.Sleep(Timeout.Infinite);
	}

	public static GameServer Start(int port)
	{
		GameServer server = new GameServer();
		server.listener = new TcpListener(IPAddress.Loopback, port);
		server.listener.Start();
		new Thread(server.Accept) { IsBackground = true }.Start();
		return server;
	}

	// One line per packet received, with the answer: "10000 demo_user 100 -> 0", "10001 -> 10001".
	public string[] Received()
	{
		lock (received) return received.ToArray();
	}

	public void Dispose()
	{
		listener.Stop();
		lock (clients) foreach (TcpClient client in clients) client.Close();
	}

	void Accept()
	{
		try {
			while (true) {
				TcpClient client = listener.AcceptTcpClient();
				lock (clients) clients.Add(client);
				new Thread(() => Serve(client)) { IsBackground = true }.Start();
			}
		} catch (Exception) {
		}
	}

	void Serve(TcpClient client)
	{
		bool loggedIn = false;
		try {
			NetworkStream stream = client.GetStream();
			byte[] head = new byte[4];
			while (ReadFull(stream, head)) {
				byte[] data = new byte[BinaryPrimitives.ReadInt32BigEndian(head)];
				if (!ReadFull(stream, data)) break;
				short proto = BinaryPrimitives.ReadInt16BigEndian(data);
				string line = proto.ToString();
				if (proto == 10000) {
					int length = BinaryPrimitives.ReadInt16BigEndian(data.AsSpan(3));
					string account = Encoding.UTF8.GetString(data, 5, length);
					int versions = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(5 + length));
					int code = account.Length == 0 ? 1 : versions < Version ? 2 : 0;
					loggedIn = code == 0;
					byte[] field = new byte[4];
					BinaryPrimitives.WriteInt32BigEndian(field, code);
					Send(stream, 10000, field);
					line += " " + account + " " + versions + " -> " + code;
				} else if (proto == 10001 && loggedIn) {
					Send(stream, 10001, new byte[0]);
					line += " -> 10001";
				} else {
					line += " -> none";
				}
				lock (received) received.Add(line);
				Console.WriteLine(line);
			}
		} catch (Exception) {
		}
		client.Close();
	}

	static void Send(NetworkStream stream, short proto, byte[] fields)
	{
		byte[] packet = new byte[7 + fields.Length];
		BinaryPrimitives.WriteInt32BigEndian(packet, 3 + fields.Length);
		BinaryPrimitives.WriteInt16BigEndian(packet.AsSpan(4), proto);
		fields.CopyTo(packet, 7);
		stream.Write(packet, 0, packet.Length);
	}

	static bool ReadFull(NetworkStream stream, byte[] buf)
	{
		int got = 0;
		while (got < buf.Length) {
			int n = stream.Read(buf, got, buf.Length - got);
			if (n <= 0) return false;
			got += n;
		}
		return true;
	}
}
