using Example;
using UnityEngine;
using Xunit;

public class SkateMenuTests : EngineTest
{
	[Fact]
	public void Job01_Splash()
	{
		SkateScenes.Register();
		Host.LoadScene(0);
		Assert.NotNull(Object.FindObjectOfType<splash>());
		Host.Seconds(2.9f);
		Assert.Equal("Splash", Host.LoadedScene);
		Host.Seconds(0.2f);
		Assert.Equal("MainMenu", Host.LoadedScene);
		Assert.Empty(Host.Errors);
	}
}
