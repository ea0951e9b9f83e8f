using System.IO;
using Xunit;

// Scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LoadingTests
{
	[Fact]
	public void LoadingScreenLoadsTheMenuAfterThreeAndAHalfSeconds()
	{
		var host = new Host(TextWriter.Null);
		host.Load(0);
		host.Run("200:");
		Assert.NotNull(host.Find("Loading"));
		host.Run("20:");
		Assert.Null(host.Find("Loading"));
		Assert.NotNull(host.Find("Menu"));
	}
}
