using UnityEngine;

/// <summary>
/// The icon, title and text shown for the Effect on this object. While the effect is applied it is
/// registered with the EffectIconDetailsGroup of the unit it sits under.
/// </summary>
public class EffectIconDetails : MonoBehaviour, IIcon
{
    public string title;
    public string description;
    public Texture iconTexture;
    public Color color = Color.white;

    Effect _effect;
    EffectIconDetailsGroup _group;

    void Awake()
    {
        _effect = GetComponent<Effect>();
        if (_effect)
        {
            _effect.appliedStateChangedEvent += OnAppliedStateChanged;
        }
    }

    void OnAppliedStateChanged(bool applied)
    {
        if (applied)
        {
            _group = this.GetComponentInAncestors<EffectIconDetailsGroup>();
            if (_group)
            {
                _group.Register(this);
            }
        }
        else
        {
            Unregister();
        }
    }

    void OnDestroy()
    {
        Unregister();
    }

    void Unregister()
    {
        if (_group)
        {
            _group.Unregister(this);
            _group = null;
        }
    }

    string ITitle.title { get { return title; } }
    string IDescription.description { get { return description; } }
    Texture IIcon.icon { get { return iconTexture; } }
    Color IIcon.color { get { return color; } }
}
