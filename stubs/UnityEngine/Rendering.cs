// Stand-in for the Unity engine: what the scripts set on animators, sprites, the camera and UI texts.
using System.Linq;

namespace UnityEngine
{
    public class Animator : Component
    {
        /// <summary>Animations are only drawn, and nothing is drawn here.</summary>
        public void SetBool(string name, bool value) { }
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Camera : Component
    {
        public int pixelWidth, pixelHeight;
        public static Camera main => Scene.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
