using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Every test starts from an empty engine: no objects, timers or preferences.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		EngineHost.Reset();
		Random.InitState(7);
		GameVars.gameOverCount = 0;
		Manager.isMute = false;
	}

	/// <summary>Builds the scene and runs its first frame, as a launch does.</summary>
	protected static GameScene Launch()
	{
		GameScene scene = new GameScene();
		EngineHost.Step();
		return scene;
	}

	/// <summary>Runs frames until the game clock (scaled time) reaches the given second.</summary>
	protected static void RunUntil(double gameTime)
	{
		while (EngineHost.GameTime < gameTime) EngineHost.Step();
	}

	protected static void RunFor(double gameSeconds)
	{
		RunUntil(EngineHost.GameTime + gameSeconds);
	}

	/// <summary>Whether an active object of that name (a pooled copy, say) is in play.</summary>
	protected static bool InPlay(string name)
	{
		return GameObject.Find(name) != null;
	}
}
