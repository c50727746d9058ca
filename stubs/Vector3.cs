// Stand-in for the Unity engine API (UnityEngine.Vector3): Unity cannot run here.
namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 back => new(0, 0, -1);

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            // Adding 0 turns -0, as in back times a speed of 0, into 0.
            return "(" + (x + 0f) + ", " + (y + 0f) + ", " + (z + 0f) + ")";
        }
    }
}
