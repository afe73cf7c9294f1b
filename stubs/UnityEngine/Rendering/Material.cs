// Stand-in for the engine's Material: a shader and the property values set on it, kept so they read back.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        Dictionary<int, float> floats = new Dictionary<int, float>();
        Dictionary<int, Color> colors = new Dictionary<int, Color>();
        Dictionary<int, Vector4> vectors = new Dictionary<int, Vector4>();
        Dictionary<int, Texture> textures = new Dictionary<int, Texture>();
        Dictionary<int, Vector2> textureOffsets = new Dictionary<int, Vector2>();
        int queue = -1;

        // A new material's main color is white, as the common shaders declare it.
        public Material(Shader shader)
        {
            this.shader = shader;
            name = (object)shader != null ? shader.name : "";
            colors[Shader.PropertyToID("_Color")] = Color.white;
        }

        // A copy of every value set on the source.
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            floats = new Dictionary<int, float>(source.floats);
            colors = new Dictionary<int, Color>(source.colors);
            vectors = new Dictionary<int, Vector4>(source.vectors);
            textures = new Dictionary<int, Texture>(source.textures);
            textureOffsets = new Dictionary<int, Vector2>(source.textureOffsets);
            queue = source.queue;
        }

        public Shader shader { get; set; }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture
        {
            get
            {
                Texture t;
                // This always reads the "_MainTex" slot. Unity instead reads whichever property
                // the shader marks as its main texture, which is "_MainTex" only for shaders that
                // declare it so.
                textures.TryGetValue(Shader.PropertyToID("_MainTex"), out t);
                return t;
            }
            set { SetTexture("_MainTex", value); }
        }

        public Vector2 mainTextureOffset
        {
            get
            {
                Vector2 v;
                textureOffsets.TryGetValue(Shader.PropertyToID("_MainTex"), out v);
                return v;
            }
            set { SetTextureOffset("_MainTex", value); }
        }

        // -1 means the shader's own queue, which is taken to be the geometry queue (2000).
        public int renderQueue
        {
            get { return queue >= 0 ? queue : 2000; }
            set { queue = value; }
        }

        public void SetFloat(string name, float value) { SetFloat(Shader.PropertyToID(name), value); }
        public void SetFloat(int nameID, float value) { floats[nameID] = value; }
        public float GetFloat(string name) { return GetFloat(Shader.PropertyToID(name)); }

        public float GetFloat(int nameID)
        {
            float v;
            floats.TryGetValue(nameID, out v);
            return v;
        }

        public void SetColor(string name, Color value) { SetColor(Shader.PropertyToID(name), value); }
        public void SetColor(int nameID, Color value) { colors[nameID] = value; }
        public Color GetColor(string name) { return GetColor(Shader.PropertyToID(name)); }

        // An unset color reads as (0, 0, 0, 0).
        public Color GetColor(int nameID)
        {
            Color c;
            colors.TryGetValue(nameID, out c);
            return c;
        }

        public void SetVector(string name, Vector4 value) { SetVector(Shader.PropertyToID(name), value); }
        public void SetVector(int nameID, Vector4 value) { vectors[nameID] = value; }

        public void SetTexture(string name, Texture value) { textures[Shader.PropertyToID(name)] = value; }

        public void SetTextureOffset(string name, Vector2 value) { textureOffsets[Shader.PropertyToID(name)] = value; }
    }
}
