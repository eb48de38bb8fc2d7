// Stand-ins for the engine namespaces that the game's scripts name in `using` but whose types they
// do not call: one empty type each, so that the namespaces exist. UnityEvent and UnityAction, at
// the bottom, are called: the in-app buttons hold their answers in them.
namespace UnityEngine.SceneManagement { public static class SceneManager { } }
namespace UnityEngine.EventSystems { public class EventSystem { } }
namespace UnityEngine.SocialPlatforms { public class Social { } }
namespace UnityEngine.Purchasing.Security { public class CrossPlatformValidator { } }
namespace GAF.Assets { public class GAFAnimationAsset { } }
namespace GAF.Events { public class GAFEvent { } }
namespace GAF.Movieclips { public class GAFMovieClipBase { } }

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    /// <summary>A list of listeners called in order.</summary>
    [System.Serializable]
    public class UnityEvent
    {
        readonly System.Collections.Generic.List<UnityAction> listeners = new System.Collections.Generic.List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}
