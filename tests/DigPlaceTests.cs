using System.Linq;
using UnityEngine;
using Xunit;

public class DigPlaceTests
{
	static string P(float x, float y, float z)
	{
		return Game.At(new Vector3(x, y, z));
	}

	static GameObject Find(string name, float x, float y, float z)
	{
		return Host.Objects.FirstOrDefault(o => o.name == name && (o.transform.position - new Vector3(x, y, z)).magnitude < 0.1f);
	}

	static int Blocks()
	{
		return Host.Objects.Count(o => o.name == "Dirt(Clone)" || o.name == "Dirt2(Clone)");
	}

	static string Row(int r, int n)
	{
		return "click 200 " + (255 + 210 / n * r + 105 / n);
	}

	static void Place(float x, float z)
	{
		Game.Run("mouse " + P(x, -1, z), "click " + P(x, -1, z));
	}

	static void DugClient()
	{
		Game.Client();
		Game.Run("wheel -3", "frames 1");
		Game.Run("drag " + P(22.5f, 1, 24.5f) + " " + P(26.5f, 1, 24.5f));
	}

	// Held, the drag turns its rectangle blue; the release digs it and frees Dig's columns.
	[Theory]
	[InlineData(false, 22.5f, 13, -1)]
	[InlineData(true, -44.16f, 21, 1)]
	public void DragDigsRectangle(bool server, float x, int column, int step)
	{
		if (server)
			Game.Server();
		else
			Game.Client();
		Game.Run("wheel -3", "frames 1");
		int count = Blocks();
		Game.Run("mouse " + P(x, 1, 24.5f), "frames 1");
		Assert.Equal(count, Blocks());
		Host.MouseButtons.Add(0);
		Host.MouseButtonsDown.Add(0);
		Game.Run("mouse " + P(x, 1, 24.5f), "mouse " + P(x + 4, 1, 24.5f));
		GameObject[] dug = { Find("Dirt(Clone)", x, 0, 24.5f), Find("Dirt2(Clone)", x + 2, 0, 24.5f), Find("Dirt(Clone)", x + 4, 0, 24.5f) };
		Assert.All(dug, b => Assert.Equal(Color.blue, b.renderer.material.color));
		Assert.Equal(Color.white, Find("Dirt2(Clone)", x - 2, 0, 24.5f).renderer.material.color);
		Host.MouseButtons.Remove(0);
		Game.Run("frames 1");
		Assert.All(dug, b => Assert.True(b == null));
		Assert.Equal(count - 3, Blocks());
		Assert.True(GameObject.Find("Dig").audio.isPlaying);
		for (int i = 0; i < 3; i++)
			Assert.False(Grid.grid[column + step * i, 12]);
		Assert.True(Grid.grid[column - step, 12]);
	}

	// The hover follows the snapped cell; a click on a dug cell places the row's object and pays.
	[Fact]
	public void ClickPlacesOnDugCell()
	{
		DugClient();
		Game.Run(Game.Click("enemiesFront"), Row(0, 5), "mouse " + P(23.2f, -1, 25.1f));
		Transform hover = GameObject.Find("AttackingSkeleton Hover(Clone)").transform;
		Assert.True((hover.position - new Vector3(22.5f, -1, 24.5f)).magnitude < 0.01f);
		Game.Run("mouse " + P(25.3f, -1, 24.2f));
		Assert.True((hover.position - new Vector3(24.5f, -1, 24.5f)).magnitude < 0.01f);
		Game.Run("click " + P(25.3f, -1, 24.2f));
		Assert.NotNull(Find("AttackingSkeleton(Clone)", 24.5f, -1, 24.5f));
		Assert.Equal(850, MainCharacter.getPlayerMoney());
	}

	// Over a block the hover is red and a click places nothing; nor does one with too little money.
	[Fact]
	public void NothingPlacedOnBlockOrWithoutMoney()
	{
		DugClient();
		Game.Run(Game.Click("powerupsFront"), Row(0, 3), "mouse " + P(22.5f, -1, 22.5f), "frames 1");
		Renderer hover = GameObject.Find("Chest Hover(Clone)").renderer;
		Assert.Equal(Color.red, hover.material.color);
		Game.Run("click " + P(22.5f, -1, 22.5f));
		MainCharacter.UpdateMoney(-960);
		Place(24.5f, 24.5f);
		Assert.Equal(Color.white, hover.material.color);
		Assert.DoesNotContain(Host.Objects, o => o.name == "Chest(Clone)");
		Assert.Equal(40, MainCharacter.getPlayerMoney());
	}

	// Q turns the hover -90°, E +90° (E also toggles the enemy category: twice reopens it).
	[Fact]
	public void QAndETurnTheHover()
	{
		DugClient();
		Game.Run(Game.Click("enemiesFront"), Row(1, 5), "mouse " + P(24.5f, -1, 24.5f), "key Q");
		Transform hover = GameObject.Find("DemonPrefab Hover(Clone)").transform;
		Assert.Equal(270, hover.eulerAngles.y, 1);
		Game.Run("key E", "key E");
		Assert.Equal(90, hover.eulerAngles.y, 1);
		Game.Run("click " + P(24.5f, -1, 24.5f));
		Assert.Equal(90, Find("DemonPrefab(Clone)", 24.5f, -1, 24.5f).transform.eulerAngles.y, 1);
	}

	// A chest adds 10 to bonusKillGold, a barrel 5.
	[Fact]
	public void ChestAndBarrelRaiseBonusKillGold()
	{
		DugClient();
		Game.Run(Game.Click("powerupsFront"), Row(0, 3));
		Place(22.5f, 24.5f);
		Assert.Equal(10, MainCharacter.bonusKillGold);
		Game.Run(Row(1, 3));
		Place(24.5f, 24.5f);
		Assert.Equal(15, MainCharacter.bonusKillGold);
		Assert.Equal(900, MainCharacter.getPlayerMoney());
	}

	// The client's Dirt wall uses Dig's column: beside a bent corridor the pocket refills, a corridor cell is refused.
	[Fact]
	public void ClientDirtWallKeepsPathOpen()
	{
		Game.Client();
		// The corridor: row 14 from column 13 to the edge (with the camera panned to it), row 12
		// from column 1 to 12, and column 12 up to row 14; then the pocket.
		Game.Run("wheel -3", "frames 1", "hold A 80", "hold S 80");
		Game.Run("drag " + P(22.5f, 1, 28.5f) + " " + P(0.5f, 1, 28.5f), "hold D 80", "hold W 80");
		foreach (var (x1, z1, x2, z2) in new[] { (46.5f, 24.5f, 24.5f, 24.5f), (24.5f, 26.5f, 24.5f, 28.5f), (34.5f, 26.5f, 34.5f, 26.5f) })
			Game.Run("drag " + P(x1, 1, z1) + " " + P(x2, 1, z2));
		Game.Run(Game.Click("powerupsFront"), Row(2, 3));
		Place(34.5f, 26.5f);
		Assert.NotNull(Find("Dirt(Clone)", 34.5f, -1, 26.5f));
		Assert.True(Grid.grid[7, 13]);
		Place(34.5f, 24.5f);
		Assert.Null(Find("Dirt(Clone)", 34.5f, -1, 24.5f));
		Assert.False(Grid.grid[7, 12]);
	}

	// The torch under a block stays dark and lights once it is dug, its flicker ended when it went dark; the open torch's flame flickers about it.
	[Fact]
	public void TorchLightsOnceItsBlockIsDug()
	{
		Game.Client();
		Game.Run("wheel -3", "frames 2");
		LightSwitch[] torches = Host.Objects.Where(o => o.name == "Torch").Select(o => o.GetComponent<LightSwitch>()).ToArray();
		LightSwitch covered = torches.Single(t => t.transform.position.x > 0), open = torches.Single(t => t != covered);
		Assert.False(covered.light.activeSelf || covered.flame.activeSelf);
		Assert.True(open.light.activeSelf && open.flame.activeSelf);
		Game.Run("click " + P(42.5f, 1, 24.5f), "frames 2");
		Assert.True(covered.light.activeSelf && covered.flame.activeSelf);
		float intensity = open.flame.light.intensity, dug = covered.flame.light.intensity;
		Vector3 spot = open.flame.transform.position;
		Game.Run("frames 12");
		Assert.InRange(open.flame.light.intensity, 0.7f, 0.8f);
		Assert.True(open.flame.light.intensity != intensity && open.flame.transform.position != spot && covered.flame.light.intensity == dug);
		Assert.True((open.flame.transform.position - open.transform.position).magnitude < 0.05f);
	}
}
