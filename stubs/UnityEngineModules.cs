// Stand-in for Unity's UI, event system, scene manager and timeline modules (UnityEngine.UI,
// UnityEngine.EventSystems, UnityEngine.SceneManagement, UnityEngine.Playables), which can't be had
// here: only the members that src/ calls, and Button's handler, which the scenes wire.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(0.196f, 0.196f, 0.196f, 1f);
    }

    public class Image : Behaviour
    {
        public Sprite overrideSprite;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Button : Behaviour
    {
        /// <summary>The handler that the scene wires to the button.</summary>
        public Action onClick;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Asks for the scene, which replaces the current one before the next frame.</summary>
        public static void LoadScene(string sceneName)
        {
            if (!Scenes.Has(sceneName))
            {
                throw new ArgumentException("no scene named " + sceneName);
            }
            Engine.pending = sceneName;
        }
    }
}

namespace UnityEngine.Playables
{
    public enum PlayState
    {
        Paused,
        Playing
    }

    public class PlayableDirector : Behaviour
    {
        public PlayState state { get; private set; }

        public void Play()
        {
            state = PlayState.Playing;
        }
    }
}
