// Stand-in for the Unity engine: 2D bodies and box colliders; Scene.Step moves and touches them.
namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        internal Vector2 force;

        /// <summary>An impulse changes the velocity at once; a force acts over the next physics step
        /// (mass 1).</summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (mode == ForceMode2D.Impulse) velocity += force;
            else this.force += force;
        }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
        /// <summary>Host side: the box's width and height, centred on the object.</summary>
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Collision2D(GameObject other) { gameObject = other; }
    }
}
