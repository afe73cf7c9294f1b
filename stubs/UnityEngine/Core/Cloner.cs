// Stand-in for the engine's Instantiate: clones a GameObject tree and copies its components' serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        const int MaxDepth = 10;
        static readonly Assembly engine = typeof(Object).Assembly;
        static readonly Dictionary<Type, bool> plainStructs = new Dictionary<Type, bool>();
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        internal static Object Clone(Object original, bool setPose, Vector3 position, Quaternion rotation)
        {
            if ((object)original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject;
            if ((object)source == null && original is Component comp)
                source = comp.gameObject;
            if ((object)source == null)
                return original.ShallowCopy();

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<Component> sources = new List<Component>();
            GameObject clone = CloneTree(source, null, map, sources);
            clone.name = source.name + "(Clone)";
            foreach (Component c in sources)
                CopyFields(c, map[c], map);

            Transform t = clone.transform;
            Transform st = source.transform;
            if (setPose)
            {
                t.Reparent(null, false);
                t.position = position;
                t.rotation = rotation;
            }
            else
            {
                t.localPosition = st.position;
                t.localRotation = st.rotation;
                t.Reparent(null, true);
            }
            clone.UpdateActiveState();
            return original is Component ? map[original] : clone;
        }

        // New objects and component instances (constructors run), not yet active and not yet filled in.
        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> sources)
        {
            GameObject dst = new GameObject(src.name, src.transform.GetType(), true);
            dst.tag = src.tag;
            dst.layer = src.layer;
            dst.activeFlag = src.activeFlag;
            map[src] = dst;
            Transform st = src.transform;
            Transform dt = dst.transform;
            dt.localPosition = st.localPosition;
            dt.localRotation = st.localRotation;
            dt.localScale = st.localScale;
            if ((object)parent != null)
            {
                dt.parentTransform = parent;
                parent.children.Add(dt);
            }
            map[st] = dt;
            sources.Add(st);
            for (int i = 1; i < src.components.Count; i++)
            {
                Component c = src.components[i];
                map[c] = dst.CreateComponent(c.GetType());
                sources.Add(c);
            }
            foreach (Transform child in st.children)
                CloneTree(child.go, dt, map, sources);
            return dst;
        }

        static bool IsCoreBase(Type t)
        {
            return t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component)
                || t == typeof(Transform) || t == typeof(Object) || t == typeof(object);
        }

        // Script fields as the engine serializes them; the stand-in's own types copy all their fields but [NonSerialized] ones.
        static void CopyFields(Component src, Object dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour sb)
                ((Behaviour)dst).enabledFlag = sb.enabledFlag;
            for (Type t = src.GetType(); !IsCoreBase(t); t = t.BaseType)
                CopyDeclaredFields(t, src, dst, map, 0);
        }

        static void CopyDeclaredFields(Type t, object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in CopiedFields(t))
                f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
        }

        // Fields a type itself declares that a clone gets: never delegates or [NonSerialized] ones.
        static FieldInfo[] CopiedFields(Type t)
        {
            FieldInfo[] fields;
            if (fieldCache.TryGetValue(t, out fields))
                return fields;
            bool all = t.Assembly == engine;
            List<FieldInfo> list = new List<FieldInfo>();
            foreach (FieldInfo f in t.GetFields(Declared))
            {
                if (typeof(Delegate).IsAssignableFrom(f.FieldType) || f.IsDefined(typeof(NonSerializedAttribute), false))
                    continue;
                if (all || IsSerialized(f))
                    list.Add(f);
            }
            fields = list.ToArray();
            fieldCache[t] = fields;
            return fields;
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsInitOnly)
                return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
                return false;
            return IsSerializableType(f.FieldType);
        }

        static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
                return true;
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsPointer)
                return false;
            if (t.IsArray)
                return t.GetArrayRank() == 1 && IsElementType(t.GetElementType());
            if (IsList(t))
                return IsElementType(t.GetGenericArguments()[0]);
            return IsCustomSerializable(t);
        }

        static bool IsElementType(Type t)
        {
            return !t.IsArray && !IsList(t) && IsSerializableType(t);
        }

        static bool IsList(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        }

        static bool IsCustomSerializable(Type t)
        {
            if (t.Assembly == engine)
                return true;
            if (t.Namespace != null && t.Namespace.StartsWith("System"))
                return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        // References into the cloned tree go to the clones; collections and serializable plain data are new copies.
        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null)
                return null;
            if (v is Object o)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || IsPlainStruct(t))
                return v;
            if (v is Array a)
            {
                if (a.Rank != 1)
                    return v;
                Type e = t.GetElementType();
                if (e.IsPrimitive || e.IsEnum || e == typeof(string) || IsPlainStruct(e))
                    return a.Clone();
                Array copy = Array.CreateInstance(e, a.Length);
                for (int i = 0; i < a.Length; i++)
                    copy.SetValue(CopyValue(a.GetValue(i), map, depth), i);
                return copy;
            }
            if (IsList(t))
            {
                IList list = (IList)v;
                IList copy = (IList)Activator.CreateInstance(t, list.Count);
                foreach (object item in list)
                    copy.Add(CopyValue(item, map, depth));
                return copy;
            }
            // Past ten levels of nesting, the clone keeps a reference to the original's object
            // instead of a copy. Unity's serializer stops at its depth limit and does not share
            // that object.
            if (depth >= MaxDepth || !IsCustomSerializable(t) || t.IsAbstract)
                return v;
            object result = t.IsValueType || t.GetConstructor(Declared, null, Type.EmptyTypes, null) == null
                ? RuntimeHelpers.GetUninitializedObject(t)
                : Activator.CreateInstance(t, true);
            for (Type bt = t; bt != null && bt != typeof(object) && bt != typeof(ValueType); bt = bt.BaseType)
                CopyDeclaredFields(bt, v, result, map, depth + 1);
            return result;
        }

        // A struct holding only numbers and such structs: copying the value is already a deep copy.
        static bool IsPlainStruct(Type t)
        {
            if (!t.IsValueType)
                return false;
            if (t.IsPrimitive || t.IsEnum)
                return true;
            bool plain;
            if (plainStructs.TryGetValue(t, out plain))
                return plain;
            plainStructs[t] = false;
            plain = true;
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!IsPlainStruct(f.FieldType))
                {
                    plain = false;
                    break;
                }
            }
            plainStructs[t] = plain;
            return plain;
        }
    }
}
