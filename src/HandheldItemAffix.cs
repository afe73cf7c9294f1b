/*
 * Abstract affix base that holds a model transform and lets subclasses copy themselves onto a
 * handheld model object.
 */
using UnityEngine;

public abstract class HandheldItemAffix : ItemAffix
{
    protected Transform _model;

    public abstract void AddCopyToHandheldModel(GameObject targetGO);
}
