// Stand-in for the engine's Shader: a named handle, and stable ids for material property names.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> propertyIDs = new Dictionary<string, int>();

        Shader()
        {
        }

        // Every name finds a shader; the same name always gives the same one.
        public static Shader Find(string name)
        {
            Shader shader;
            if (!shaders.TryGetValue(name, out shader))
            {
                shader = new Shader();
                shader.name = name;
                shaders[name] = shader;
            }
            return shader;
        }

        // One id per name for the whole run, the same however often it is asked for.
        public static int PropertyToID(string name)
        {
            int id;
            if (!propertyIDs.TryGetValue(name, out id))
            {
                id = propertyIDs.Count + 1;
                propertyIDs[name] = id;
            }
            return id;
        }
    }
}
