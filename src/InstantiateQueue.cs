using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spreads instantiation over frames: queued prefabs are made in order, as many each frame as
/// PerformanceMaster allows. One whose parent was destroyed meanwhile is dropped. The first
/// Enqueue creates the object that runs the queue when the scene has none.
/// </summary>
public class InstantiateQueue : MonoBehaviour {
    public static InstantiateQueue instance;

    class Request {
        public GameObject prefab;
        public Transform parent;
        public bool hasParent;
        public Vector3 position;
        public Vector3 rotation;
        public Vector3 scale;
        public Space space;
    }

    Queue<Request> _requests = new Queue<Request>();

    void Awake() {
        instance = this;
    }

    /// <summary>
    /// Keeps the prefab's own scale; position and rotation are local to the parent.
    /// </summary>
    public static void Enqueue(GameObject prefab, Transform parent, Vector3 position, Vector3 rotation) {
        Enqueue(prefab, parent, position, rotation, prefab.transform.localScale, Space.Self);
    }

    /// <summary>
    /// Rotation is in Euler angles. With Space.Self position and rotation are local to the parent,
    /// with Space.World they are world values. Scale is always local.
    /// </summary>
    public static void Enqueue(GameObject prefab, Transform parent, Vector3 position, Vector3 rotation, Vector3 scale, Space space) {
        if (instance == null) {
            new GameObject("InstantiateQueue").AddComponent<InstantiateQueue>();
        }
        instance._requests.Enqueue(new Request {
            prefab = prefab, parent = parent, hasParent = parent != null, position = position, rotation = rotation, scale = scale, space = space
        });
    }

    void Update() {
        while (_requests.Count > 0) {
            if (!PerformanceMaster.PermissionForOperation(PerformanceMaster.OperationsType.GameObjectCreationDeletion)) {
                return;
            }
            Request request = _requests.Dequeue();
            if (request.hasParent && request.parent == null) {
                continue;
            }
            GameObject go = Instantiate(request.prefab) as GameObject;
            Transform t = go.transform;
            if (request.space == Space.Self) {
                t.SetParent(request.parent, false);
                t.localPosition = request.position;
                t.localEulerAngles = request.rotation;
            } else {
                t.SetParent(request.parent, true);
                t.position = request.position;
                t.eulerAngles = request.rotation;
            }
            t.localScale = request.scale;
        }
    }
}
