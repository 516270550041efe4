using UnityEngine;
using Xunit;

public class BootTests : Play {
	[Fact]
	public void FirstRunSavesTheInitialDataOnceThenLoadsTheMenu() {
		PlayerPrefs.SetInt("prefs_data", 0);
		Load("title");
		Assert.Equal(1, PlayerPrefs.GetInt("device"));
		Assert.Equal("arrow jump", PlayerPrefs.GetString("gametitle"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelUp3"));
		Assert.Equal(10f, PlayerPrefs.GetFloat("ability3"));
		Run(0.1f);
		Assert.Equal("menu", Application.loadedLevelName);
		PlayerPrefs.SetString("gametitle", "played");
		PlayerPrefs.SetInt("TitlePrefs", 0);
		Load("title");
		Assert.Equal("played", PlayerPrefs.GetString("gametitle"));
		Assert.Equal(1, PlayerPrefs.GetInt("TitlePrefs"));
	}
}
