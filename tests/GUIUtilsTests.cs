using UnityEngine;
using Xunit;

// The scripts' static state is shared, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GUIUtilsTests {
	[Fact]
	public void FindAndFitScalesTheInsetToTheScreenWidth() {
		EngineHost.Clear();
		new GameObject("button").AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 200, 100);
		Rect inset = GUIUtils.FindAndFit("button").pixelInset;
		Assert.Equal(180, inset.width, 3);
		Assert.Equal(90, inset.height, 3);
	}
}
