using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests
{
	static GameObject Lay(string level)
	{
		PlayerPrefs.DeleteAll();
		Engine.Levels = Program.Levels;
		Engine.LevelLoaded = Program.Lay;
		Engine.Load(level);
		return GameObject.Find("Player");
	}

	[Fact]
	public void SlidingMovesThePlayerByItsSpeed()
	{
		GameObject player = Lay("Level1");
		Engine.Frame(0.1f, "right");
		Engine.Frame(0.1f, "right");
		Assert.Equal(2, player.GetComponent<sliding>().Speed, 3);
		Assert.Equal(0.3f, player.transform.position.x, 3);
	}
}
