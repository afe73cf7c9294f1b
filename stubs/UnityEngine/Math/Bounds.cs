// Stand-in for the engine's Bounds: an axis-aligned box given by center and size.
namespace UnityEngine
{
    public struct Bounds
    {
        private Vector3 m_Center;
        private Vector3 m_Size;

        public Bounds(Vector3 center, Vector3 size)
        {
            m_Center = center;
            m_Size = size;
        }

        public Vector3 center { get { return m_Center; } }
        public Vector3 size { get { return m_Size; } }
    }
}
