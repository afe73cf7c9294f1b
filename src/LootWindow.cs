/*
 * Item container window that exposes its instance through a static field.
 */
using UnityEngine;

public class LootWindow : SingletonItemContainerGUIController
{
    public static LootWindow instance;

    protected override void OnAwake()
    {
        instance = this;
    }
}
