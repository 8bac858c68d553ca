using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class NointernetTest
{
	[Fact]
	public void OkClosesTheNotice()
	{
		Engine.AddScene("Notice", () => new GameObject("NoInternet").AddComponent<Nointernet>());
		Engine.LoadScene("Notice");
		Engine.Find("NoInternet").GetComponent<Nointernet>().OK();
		Assert.False(Engine.Find("NoInternet").activeSelf);
	}
}
