/*
 * Exposes a readable and writable Vector3 through the v3 property.
 */
using UnityEngine;

public interface IVector3 {

	Vector3 v3 {get; set;}

}
