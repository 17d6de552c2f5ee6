// Stand-in for Unity's UI and scene manager (UnityEngine.UI: Text, Image, Button, SpriteState,
// InputField; UnityEngine.SceneManagement.SceneManager): plain holders of what the screen shows.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(0f, 0f, 0f);
        public bool supportRichText = true;
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f);
        public Sprite sprite;
    }

    public struct SpriteState
    {
        public Sprite pressedSprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public SpriteState spriteState;

        public Image image => GetComponent<Image>();
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is swapped at the end of the current frame.</summary>
        public static void LoadScene(string sceneName) => Engine.SceneToLoad = sceneName;
    }
}
