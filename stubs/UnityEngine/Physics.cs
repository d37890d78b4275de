// Stand-in for the Unity engine: plain physics with axis-aligned boxes, no rotation and no gravity.
// The engine loop moves rigidbodies and sends OnTriggerEnter (see Engine.Frame).
using System;

namespace UnityEngine
{
    /// <summary>Occupies the box centred on its transform's world position, as large as its transform's localScale.</summary>
    public class Collider : Component
    {
        public bool isTrigger;

        /// <summary>The Rigidbody on its own object or a parent.</summary>
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                {
                    var body = t.GetComponent<Rigidbody>();
                    if (body != null)
                        return body;
                }
                return null;
            }
        }

        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            Vector3 sa = transform.localScale, sb = other.transform.localScale;
            return Math.Abs(a.x - b.x) * 2 < Math.Abs(sa.x) + Math.Abs(sb.x)
                && Math.Abs(a.y - b.y) * 2 < Math.Abs(sa.y) + Math.Abs(sb.y)
                && Math.Abs(a.z - b.z) * 2 < Math.Abs(sa.z) + Math.Abs(sb.z);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public Quaternion rotation
        {
            get { return transform.rotation; }
            set { transform.rotation = value; }
        }
    }
}
