// Stand-in for the engine's Mesh and MeshFilter: vertex data arrays, handed out and taken in as copies.
using System;

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        Vector3[] vertexArray = new Vector3[0];
        int[] triangleArray = new int[0];
        Vector2[] uvArray = new Vector2[0];
        Vector3[] normalArray = new Vector3[0];
        Vector4[] tangentArray = new Vector4[0];

        public Mesh()
        {
        }

        public Vector3[] vertices
        {
            get { return (Vector3[])vertexArray.Clone(); }
            set { vertexArray = value != null ? (Vector3[])value.Clone() : new Vector3[0]; }
        }

        public int[] triangles
        {
            get { return (int[])triangleArray.Clone(); }
            set { triangleArray = value != null ? (int[])value.Clone() : new int[0]; }
        }

        public Vector2[] uv
        {
            get { return (Vector2[])uvArray.Clone(); }
            set { uvArray = value != null ? (Vector2[])value.Clone() : new Vector2[0]; }
        }

        public Vector3[] normals
        {
            get { return (Vector3[])normalArray.Clone(); }
            set { normalArray = value != null ? (Vector3[])value.Clone() : new Vector3[0]; }
        }

        public Vector4[] tangents
        {
            get { return (Vector4[])tangentArray.Clone(); }
            set { tangentArray = value != null ? (Vector4[])value.Clone() : new Vector4[0]; }
        }

        // The vertex positions without a copy, for the stand-in's own bounds.
        internal Vector3[] vertexData
        {
            get { return vertexArray; }
        }

        internal Mesh Copy()
        {
            Mesh m = new Mesh();
            m.name = name + " Instance";
            m.vertexArray = (Vector3[])vertexArray.Clone();
            m.triangleArray = (int[])triangleArray.Clone();
            m.uvArray = (Vector2[])uvArray.Clone();
            m.normalArray = (Vector3[])normalArray.Clone();
            m.tangentArray = (Vector4[])tangentArray.Clone();
            return m;
        }
    }

    public sealed class MeshFilter : Component
    {
        internal Mesh sharedMeshRef;
        [NonSerialized] Mesh ownMesh;

        // This object's own copy of the mesh, made on first use (an empty mesh if there was none),
        // so changes to it touch no other object.
        public Mesh mesh
        {
            get
            {
                if ((object)ownMesh != null && (object)ownMesh == (object)sharedMeshRef)
                    return ownMesh;
                ownMesh = (object)sharedMeshRef != null ? sharedMeshRef.Copy() : new Mesh();
                sharedMeshRef = ownMesh;
                return ownMesh;
            }
            set
            {
                sharedMeshRef = value;
            }
        }
    }
}
