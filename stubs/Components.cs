// Stand-in for the Unity engine's built-in components the scripts use: renderers (nothing is
// drawn), Rigidbody (velocity only, no physics), Collider, Material, Texture2D and NavMeshAgent.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        readonly Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public Vector3 GetPosition(int index) { return positions[index]; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component { }

    public class Material : Object { }

    public class Texture2D : Object { }

    // The stand-in for path following on a navigation mesh: each frame it moves its object straight
    // toward the destination at speed × deltaTime.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? destination;

        public bool SetDestination(Vector3 target) { destination = target; return true; }

        public float remainingDistance
        {
            get { return destination == null ? 0 : (destination.Value - transform.position).magnitude; }
        }

        void Update()
        {
            if (destination == null) return;
            Vector3 way = destination.Value - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = way.magnitude <= step ? destination.Value : transform.position + way.normalized * step;
        }
    }
}
