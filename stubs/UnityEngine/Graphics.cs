// Stand-in for the Unity engine: sprites, sounds and the UI's Image and Text, shown by the text
// renderer in Engine.
namespace UnityEngine
{
    /// <summary>
    /// Art is a blank placeholder that has only a name.
    /// </summary>
    public class Sprite : Object
    {
        public readonly string name;

        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool flipX;
    }

    /// <summary>
    /// Playing prints the sound, named by its object.
    /// </summary>
    public class AudioSource : Component
    {
        public void Play()
        {
            Engine.Print("sound " + gameObject.name);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
        public float fillAmount = 1;
    }

    /// <summary>
    /// Each new text it shows is printed.
    /// </summary>
    public class Text : Component
    {
        string shown;
        public Color color = new Color(1, 1, 1, 1);

        public string text
        {
            get { return shown; }
            set
            {
                if (shown != value)
                {
                    shown = value;
                    Engine.Print("text " + gameObject.name + ": " + value);
                }
            }
        }
    }
}
