// Stand-in for the Unity engine, not Unity: the bodies and boxes that Engine's plain physics moves and meets.
namespace UnityEngine
{
    /// <summary>Each step velocity.y falls by 9.81 × gravityScale × dt and the object moves by velocity × dt.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1;
    }

    public class Collider2D : Component
    {
        public bool isTrigger { get; set; }
    }

    /// <summary>A box of this size centred on its object; rotation is ignored.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D other) { collider = other; }
        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }
}
