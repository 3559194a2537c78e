// Stand-in for the Assimp (AssimpNet) value types the model loader converts to engine types; the
// library is not served. Only the members the callers read.
namespace Assimp
{
    public struct Color4D
    {
        public float R, G, B, A;

        public Color4D(float r, float g, float b, float a)
        {
            R = r; G = g; B = b; A = a;
        }
    }

    public struct Vector3D
    {
        public float X, Y, Z;

        public Vector3D(float x, float y, float z)
        {
            X = x; Y = y; Z = z;
        }
    }
}
