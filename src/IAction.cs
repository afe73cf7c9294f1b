/*
 * Single-action contract whose DoAction takes an untyped object, so implementers must cast it
 * themselves.
 */
using UnityEngine;

public interface IAction {

	void DoAction(object o);

}
