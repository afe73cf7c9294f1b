using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hotbar: binds items to input commands, one item per command and one command per item.
/// Pressing a bound command activates the item if it is in the inventory, or puts it away if it
/// is active.
/// </summary>
public class HotkeyMaster : MonoBehaviour {
    public static HotkeyMaster instance;

    Dictionary<InputCommand, Item> _bindings = new Dictionary<InputCommand, Item>();

    void Awake() {
        instance = this;
    }

    /// <summary>
    /// Takes the command from any item that had it, and the item from any command it had.
    /// </summary>
    public static void AddBinding(Item item, InputCommand command) {
        RemoveBinding(item);
        Item previous;
        if (instance._bindings.TryGetValue(command, out previous)) {
            RemoveBinding(previous);
        }
        instance._bindings[command] = item;
        item.hotkeyInput = command;
        SaltInputManager.instance.defaultContext.Register(command, InputPressType.Pressed, instance.OnHotkeyPressed);
    }

    public static void RemoveBinding(Item item) {
        foreach (var pair in instance._bindings) {
            if (pair.Value == item) {
                instance._bindings.Remove(pair.Key);
                if (SaltInputManager.instance != null) {
                    SaltInputManager.instance.defaultContext.Unregister(pair.Key, instance.OnHotkeyPressed);
                }
                item.hotkeyInput = InputCommand.none;
                return;
            }
        }
    }

    void OnHotkeyPressed(InputData data) {
        Item item;
        if (_bindings.TryGetValue(data.command, out item) && Inventory.instance.ContainsItem(item)) {
            Inventory.instance.ToggleItemActivation(item);
        }
    }
}
