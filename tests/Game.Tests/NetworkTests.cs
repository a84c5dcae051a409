using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class NetworkTests
{
	// Ticks frames (the receive queue is pumped by Net.Update) until the server has logged the line, at most 3 s.
	static void TickUntil(GameServer server, string line)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (!server.Received().Contains(line) && watch.ElapsedMilliseconds < 3000) {
			Engine.Tick();
			Thread.Sleep(5);
		}
	}

	[Fact]
	public void ConnectLoginAndDisconnect()
	{
		using (GameServer server = GameServer.Start(8000)) {
			Device.Boot("NetTestMain");
			// The mark flag is static and nothing resets it, so it starts fresh here.
			Net.needWaitHeartPackage = false;
			long before = TimeUtil.getNowTicket(true);
			Engine.Tick();
			Engine.PressGuiButton("Connect");
			Engine.Tick();
			ClientControl client = ClientControl.getInstance();
			Assert.True(client.isConnect);
			// The heartbeat mark comes with the next 30 s round of Net.pingConnect.
			Engine.Tick(30);
			Assert.True(client.ping_time_marked >= before);

			Engine.PressGuiButton("Login");
			Engine.Tick();
			// The login reply (code 0) is dispatched by ProtoProcess, which answers with 10001.
			TickUntil(server, "10001 -> 10001");
			Assert.Equal(new[] { "10000 demo_user 100 -> 0", "10001 -> 10001" }, server.Received());

			Engine.PressGuiButton("Disconnect");
			Engine.Tick();
			Assert.False(client.isConnect);
		}
	}
}
