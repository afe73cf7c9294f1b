/*
 * Declares one event whose handlers each receive a Component argument.
 */
using UnityEngine;
using System;

public interface IUpdateEvent {

    event Action<Component> updateEvent;

}
