using UnityEngine;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// TCP client of the game server. Framing, the same both ways: every packet goes on the wire as
/// [length : int, big-endian][length bytes], and those bytes are what OutgoingBase.fill writes:
/// [proto : short][0 : byte][fields] (field encodings in MsgPacketUtil). A receive thread queues
/// (proto, fields); processReceiveQueue hands them to ProtoProcess on the main thread.
/// </summary>
public class ClientControl
{
	protected static ClientControl instance;

	public bool isConnect = false;
	public long ping_time_marked = 0;

	private TcpClient client;
	private NetworkStream stream;
	private Queue<KeyValuePair<short, List<byte>>> receiveQueue = new Queue<KeyValuePair<short, List<byte>>>();

	public static ClientControl getInstance()
	{
		if (instance == null) {
			instance = new ClientControl();
		}
		return instance;
	}

	public void initClient(string host, int port)
	{
		try {
			client = new TcpClient();
			client.Connect(host, port);
			stream = client.GetStream();
			isConnect = true;
			TcpClient owner = client;
			Thread thread = new Thread(() => receive(owner));
			thread.IsBackground = true;
			thread.Start();
		} catch (Exception e) {
			Debug.Log("connect " + host + ":" + port + " failed: " + e.Message);
			close();
		}
	}

	public void close()
	{
		isConnect = false;
		if (client != null) {
			client.Close();
			client = null;
			stream = null;
		}
	}

	/// <summary>
	/// Fills the message itself, so it goes out whole whether or not the caller filled it.
	/// </summary>
	public void sendMessage(OutgoingBase msg)
	{
		if (!isConnect) {
			return;
		}
		msg.fill();
		List<byte> packet = new List<byte>();
		MsgPacketUtil.write(packet, msg.buffer.Count);
		MsgPacketUtil.write(packet, msg.buffer);
		try {
			stream.Write(packet.ToArray(), 0, packet.Count);
		} catch (Exception e) {
			Debug.Log("send failed: " + e.Message);
			close();
		}
	}

	public void processReceiveQueue()
	{
		while (true) {
			KeyValuePair<short, List<byte>> packet;
			lock (receiveQueue) {
				if (receiveQueue.Count == 0) {
					return;
				}
				packet = receiveQueue.Dequeue();
			}
			ProtoProcess.getInstance().process(packet.Key, packet.Value);
		}
	}

	private void receive(TcpClient owner)
	{
		try {
			NetworkStream input = owner.GetStream();
			byte[] head = new byte[4];
			while (readFull(input, head)) {
				byte[] data = new byte[MsgPacketUtil.readInt(head)];
				if (!readFull(input, data)) {
					break;
				}
				short proto = MsgPacketUtil.readShort(new byte[] { data[0], data[1] });
				List<byte> body = new List<byte>(data);
				body.RemoveRange(0, 3);
				lock (receiveQueue) {
					receiveQueue.Enqueue(new KeyValuePair<short, List<byte>>(proto, body));
				}
			}
		} catch (Exception) {
		}
		// The server closed or the socket failed; a newer connection is left alone.
		if (client == owner) {
			close();
		}
	}

	private static bool readFull(NetworkStream input, byte[] buf)
	{
		int got = 0;
		while (got < buf.Length) {
			int n = input.Read(buf, got, buf.Length - got);
			if (n <= 0) {
				return false;
			}
			got += n;
		}
		return true;
	}
}
