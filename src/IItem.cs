/*
 * Exposes a read-only Item through the item property.
 */
using UnityEngine;

public interface IItem {

	Item item {get;}

}
