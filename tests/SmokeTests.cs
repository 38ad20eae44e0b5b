using UnityEngine;
using Xunit;

public class SmokeTests
{
	[Fact]
	public void MenuLoads()
	{
		Game.Start();
		Game.Run("frames 1");
		Assert.Contains("Button INSTRUCTIONS", Game.Screen);
	}
}
