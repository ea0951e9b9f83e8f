using UnityEngine;
using Xunit;

// Scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LoadingTests
{
	[Fact]
	public void LoadingScreenLoadsTheMenuAfterThreeAndAHalfSeconds()
	{
		PlayerLoop.Clear();
		Application.levelToLoad = -1;
		var loading = new GameObject("Loading");
		loading.AddComponent<Chargement>();
		PlayerLoop.Add(loading);
		for (int frame = 0; frame < 200; frame++)
		{
			PlayerLoop.Frame();
		}
		Assert.Equal(-1, Application.levelToLoad);
		for (int frame = 0; frame < 20; frame++)
		{
			PlayerLoop.Frame();
		}
		Assert.Equal(1, Application.levelToLoad);
	}
}
