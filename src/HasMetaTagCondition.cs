/*
 * Tests whether the MetaTag on the parameter GameObject, or on this object, contains metaTag; not
 * inverts.
 */
using System;
using System.Linq;
using UnityEngine;

public class HasMetaTagCondition : Condition
{
    public string metaTag;
    public bool not;

    MetaTag _metaTag;

    GameObject _lastGO;

    public override bool OnCheckCondition(object o)
    {
        GameObject go = o as GameObject;
        if (go == null)
        {
            go = gameObject;
        }
        // Caches the MetaTag per object, so repeated checks on the same object skip GetComponent.
        if (go != _lastGO)
        {
            _metaTag = go.GetComponent<MetaTag>();
            _lastGO = go;
        }
        if (_metaTag)
        {
            return _metaTag.Contains(metaTag) ^ not;
        }

        // An object without a MetaTag yields not.
        return not;
    }
}
