using Xunit;

public class GridTests
{
	// CreateWorld's grid with row 12 freed: a corridor cell can't be blocked, a cell beside it can
	[Fact]
	public void PathMustStayOpen()
	{
		Grid.grid = new bool[25, 25];
		for (int x = 0; x < 25; x++)
			for (int z = 0; z < 25; z++)
				Grid.grid[x, z] = z != 12 && !((x == 0 || x == 24) && z >= 11 && z <= 13);
		Assert.True(Grid.isPathOpen(7, 12));
		Assert.False(Grid.grid[7, 12]);
		Assert.False(Grid.isPathOpen(0, 11));
		Assert.True(Grid.grid[0, 11]);
		Assert.False(Grid.isPathOpen(7, 13));
		Assert.True(Grid.grid[7, 13]);
	}
}
