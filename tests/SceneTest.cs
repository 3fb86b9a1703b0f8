using System;
using System.IO;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene and reads what the game printed.
public abstract class SceneTest
{
	protected readonly StringWriter log = new StringWriter();

	protected SceneTest()
	{
		GameScene.Reset();
		Console.SetOut(log);
	}
}
