using UnityEngine;
using Xunit;

public class EngineComponentsTests
{
	[Fact]
	public void StartCreatesTheAudioSourcePool()
	{
		Boot.Game();
		Assert.NotNull(AudioSourcePool.instance);
	}
}
