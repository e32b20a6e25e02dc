// Stand-in for the Unity engine: what is drawn and heard. There is no renderer and no sound device:
// these components only keep the state that the scripts set.
namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
	}

	public class TrailRenderer : Renderer { }

	public class Canvas : Behaviour { }

	public class Texture : Object { }

	public class RectTransform : Component {
		public Vector2 sizeDelta;
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
		public Rect rect { get { return new Rect { width = sizeDelta.x, height = sizeDelta.y }; } }
	}

	public class Animator : Behaviour {
		public void Play(int stateNameHash) { }
	}

	public class Animation : Behaviour { }

	// Plays until stopped: a clip's length is the sound device's part.
	public class AudioSource : Behaviour {
		public float pitch = 1, volume = 1, minDistance = 1, dopplerLevel = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}

namespace UnityEngine.UI {
	public class RawImage : Behaviour {
		public Texture texture;
		public RectTransform rectTransform { get { return GetComponent<RectTransform>() ?? gameObject.AddComponent<RectTransform>(); } }
	}

	public class Text : Behaviour {
		public string text = "";
	}
}

namespace UnityEngine.EventSystems {
	public class EventSystem {
		public static EventSystem current { get; } = new EventSystem();
		public GameObject currentSelectedGameObject { get; internal set; }
	}
}
