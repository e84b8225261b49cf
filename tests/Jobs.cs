using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of the game, played through the example's levels and the stand-in's frame call. The
/// game's statics outlive a level, so each test starts from a fresh duel with them set.
/// </summary>
public class Jobs {
	public Jobs() {
		Scenes.Register();
		Screen.width = 1000;
		Screen.height = 600;
		Time.timeScale = 1;
		Host.quitting = false;
		PlayerOneController.hpNow = move1.hpNow = 10;
		PlayerOneController.CurAmmoAut = PlayerOneController.CurAmmoDeag = move1.CurAmmoAut = move1.CurAmmoDeag = 0;
		PlayerOneController.auto = PlayerOneController.deag = move1.auto = move1.deag = false;
		die.win = die.P2Wins = 0;
		Host.Load("1x1");
	}

	[Fact]
	public void MenuPlayLoadsTheDuelAndQuitEndsTheGame() {
		Host.Load("menu");
		Assert.Contains("button \" \" (100, 133.33, 800, 320)", Program.Step(""));
		Program.Step("click:800,500");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.False(Host.quitting);
		Program.Step("click:500,293");
		Assert.Equal("1x1", Application.loadedLevelName);
		Host.Load("menu");
		Program.Step("click:400,500");
		Assert.True(Host.quitting);
	}
}
