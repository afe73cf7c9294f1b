/*
 * Calls Refresh on every IRefreshable of a target object, collected once in Start.
 */
using UnityEngine;

public class RefreshAction : MonoBehaviour, IAction {
    public GameObject refreshableGameObject;

    private IRefreshable[] _refreshable;

    public void Start () {
        if (refreshableGameObject == null) {
            refreshableGameObject = gameObject;
        }
        // The list is fixed here. DoAction relies on Start having run, and components added later
        // are not refreshed.
        _refreshable = refreshableGameObject.GetInterfaces<IRefreshable> ();
    }

    public void DoAction (object o) {
        foreach (var r in _refreshable) {
            r.Refresh ();
        }
    }
}
