using UnityEngine;
using Xunit;

public class ToolsTests
{
	[Fact]
	public void FpsDisplayCountsFramesOverRealTime()
	{
		Device.Empty();
		new GameObject("fps").AddComponent<XftFpsDisplay>();
		for (int i = 0; i < 8; i++) Engine.Tick(0.25f);
		// Six frames (the Start frame included) when the window first exceeds a second, 1.25 s later.
		Assert.Contains("208.3ms 4.80FPS", Engine.GuiLabels);
	}
}
