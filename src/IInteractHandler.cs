/*
 * Contract for handling interactions, each passed in as an InteractEventData.
 */
using UnityEngine;

public interface IInteractHandler {

    void OnInteract(InteractEventData data);
}
