using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void SplashLoadsTheMenuAfterTwoSeconds()
	{
		Start("splash");
		Do("wait 1.9");
		Assert.Equal("splash", SceneManager.GetActiveScene().name);
		Do("wait 0.2");
		Assert.Equal("mainmenu", SceneManager.GetActiveScene().name);
	}
}
