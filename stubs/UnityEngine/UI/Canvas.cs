// Stand-in for the engine's Canvas and CanvasGroup: the root of a UI tree and the group flags its elements obey.
using System;

namespace UnityEngine
{
    // Nothing is drawn; a canvas marks the root of a UI tree that the event system may hit.
    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
    }

    public sealed class CanvasGroup : Behaviour
    {
        float m_Alpha = 1f;
        bool m_Interactable = true;
        bool m_BlocksRaycasts = true;
        bool m_IgnoreParentGroups;

        public float alpha
        {
            get { return m_Alpha; }
            set { m_Alpha = Mathf.Clamp01(value); }
        }

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }

        public bool blocksRaycasts
        {
            get { return m_BlocksRaycasts; }
            set { m_BlocksRaycasts = value; }
        }

        public bool ignoreParentGroups
        {
            get { return m_IgnoreParentGroups; }
            set { m_IgnoreParentGroups = value; }
        }

        // Whether the enabled groups on this object and its ancestors (up to one that ignores its parents)
        // all allow interaction.
        internal static bool AllowsInteraction(GameObject go)
        {
            return Walk(go, g => g.m_Interactable);
        }

        internal static bool AllowsRaycasts(GameObject go)
        {
            return Walk(go, g => g.m_BlocksRaycasts);
        }

        static bool Walk(GameObject go, Func<CanvasGroup, bool> allows)
        {
            for (Transform t = go.transform; (object)t != null; t = t.parent)
            {
                bool stop = false;
                foreach (CanvasGroup g in t.gameObject.GetComponents<CanvasGroup>())
                {
                    if (!g.enabled)
                        continue;
                    if (!allows(g))
                        return false;
                    if (g.m_IgnoreParentGroups)
                        stop = true;
                }
                if (stop)
                    return true;
            }
            return true;
        }
    }
}
