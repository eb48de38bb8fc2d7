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
	}
}
