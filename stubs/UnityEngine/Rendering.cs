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
        /// <summary>Half the height of the view, in world units.</summary>
        public float orthographicSize = 5;
        public static Camera main => Scene.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>Pixels from the screen's bottom left; the camera looks straight down at its position.</summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            float scale = pixelHeight / (2 * orthographicSize);
            return new Vector3(pixelWidth / 2f + (p.x - transform.position.x) * scale, pixelHeight / 2f + (p.y - transform.position.y) * scale, 0);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
