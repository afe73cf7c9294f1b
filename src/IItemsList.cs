/*
 * Exposes a read-only array of ItemCount entries as itemList.
 */
using UnityEngine;

public interface IItemsList {

    ItemCount[] itemList { get; }

}
