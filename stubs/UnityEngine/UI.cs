// Stand-in for the Unity engine's UI (UnityEngine.UI): only the members that the game's scripts
// call. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float value;
    }

    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Sprite overrideSprite;
        public Color color = Color.white;
    }

    public class Button : Component
    {
    }
}
