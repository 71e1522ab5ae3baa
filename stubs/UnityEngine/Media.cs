// A plain stand-in for the Unity engine, written from this game's calls: renderers, camera,
// canvas, sound and video, each only holding its state. Sprites and clips are named blank
// placeholders.
namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 640;
    }

    /// <summary>The screen is 720x1280; world units are screen pixels.</summary>
    public class Canvas : Behaviour
    {
        public Rect pixelRect => new Rect(0, 0, 720, 1280);
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        /// <summary>One-off sounds over the clip; blank clips have no length, so each sounds until Stop.</summary>
        public readonly System.Collections.Generic.List<AudioClip> oneShots = new System.Collections.Generic.List<AudioClip>();
        public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);
        public void Stop()
        {
            isPlaying = false;
            oneShots.Clear();
        }
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object { }

    public class VideoPlayer : Behaviour
    {
        public VideoClip clip;
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly System.Collections.Generic.List<System.Action> listeners = new System.Collections.Generic.List<System.Action>();
        public void AddListener(System.Action call) => listeners.Add(call);
        public void Invoke()
        {
            foreach (var call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
        public float lineSpacing = 1;
    }

    public class Selectable : MonoBehaviour
    {
        public Image image => GetComponent<Image>();
    }

    public class Button : Selectable
    {
        /// <summary>Wired by the scene; Instantiate does not copy its listeners.</summary>
        [System.NonSerialized] public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace TMPro
{
    public class TextMeshPro : UnityEngine.UI.Graphic { }
    public class TextMeshProUGUI : UnityEngine.UI.Graphic { }
}

namespace UnityEngine.Rendering { static class Namespace { } }
namespace UnityEngine.PlayerLoop { static class Namespace { } }

namespace UnityEngine
{
    /// <summary>Imported by the scripts; none of its members is called.</summary>
    public static class Debug { }
}
