/*
 * Pools instances of one prefab. Remove deactivates an object, parents it under a folder object
 * and queues it, and Add or AddToQueue reuse the oldest queued object before creating a new one.
 * Add instantiates at once under the folder, while AddToQueue hands creation to InstantiateQueue
 * and places reused objects in parent's local space.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

public class RecycleBin {
    public GameObject prefab;
    public Transform folder;

    Queue<GameObject> _safeToMove = new Queue<GameObject>(); //Removed objects waiting to be recycled


    public RecycleBin(GameObject prefab) {
        this.prefab = prefab;
        // The constructor creates a new scene object to hold every pooled instance.
        this.folder = new GameObject(prefab.name + " Recycling Folder").transform;
    }

    public GameObject Add(Vector3 position, Quaternion rotation) {
        return (Add(position, rotation, prefab.transform.localScale));
    }

    public GameObject Add(Vector3 position, Quaternion rotation, Vector3 scale) {
        if (_safeToMove.Count == 0) {
            // SetParent with false keeps the local values, so the world position matches only
            // while folder stays at the origin.
            GameObject go = GameObject.Instantiate(this.prefab, position, Quaternion.identity) as GameObject;
            go.transform.SetParent(folder, false);

            go.transform.rotation = rotation;
            go.transform.localScale = scale;

            return go;
        }
        else {
            GameObject go = _safeToMove.Dequeue();
            go.transform.position = position;
            go.transform.rotation = rotation;
            go.transform.localScale = scale;

            go.SetActive(true);

            return go;
        }
    }

    public GameObject Add() {
        return Add(Vector3.zero, Quaternion.identity);
    }

    public void AddToQueue(Vector3 position, Vector3 rotation, Transform parent) {
        AddToQueue(position, rotation, prefab.transform.localScale, parent);
    }

    public void AddToQueue(Vector3 position, Vector3 rotation, Vector3 scale, Transform parent) {
        if (_safeToMove.Count == 0) {
            InstantiateQueue.Enqueue(prefab, parent, position, rotation, scale, Space.Self);
        } else {
            GameObject go = _safeToMove.Dequeue();

            // A queued object destroyed elsewhere compares as null here; it is dropped with an
            // error, and no replacement is created.
            if (go) {
                go.transform.parent = parent;
                go.transform.localPosition = position;
                go.transform.localScale = scale;
                // Rotation is local, like position here.
                go.transform.localEulerAngles = rotation;


                go.SetActive(true);
            } else {
                Debug.LogError("There was supposed to be an object reference to move in recycle bin manager, but it was null.");
            }
        }
    }

    /// <summary>
    /// Nothing checks for duplicates, so removing the same object twice queues it twice.
    /// </summary>
    public void Remove(GameObject go) {
        go.SetActive(false);
        go.transform.SetParent(folder);

        _safeToMove.Enqueue(go);
    }
}
