/*
 * Contract for switching a model's activation on or off with one boolean.
 */
using UnityEngine;

public interface IActivatableModel {

	void SetModelActivationState(bool newState);

}
