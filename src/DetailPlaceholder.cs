using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows a pooled instance of prefab at this placeholder's position and rotation while the player
/// is within spawnDistance. A RangeChecker added in Start calls Close when the player comes near
/// and Far when the player moves away. The recycle bin for prefab hands out the instance, and takes
/// it back on Far or on destroy.
/// </summary>
public class DetailPlaceholder : MonoBehaviour
{
    public GameObject prefab;
    public float spawnDistance = 100;
    private GameObject _detail;
    private RangeChecker _rangeChecker;
    private RecycleBin _recycleBin;
    private GameObject _currentObject;

    public GameObject detail
    {
        get { return _detail; }
        set { _detail = value; }
    }

    private void Start()
    {
        System.Action close = new System.Action(Close);
        System.Action far = new System.Action(Far);
        _rangeChecker = gameObject.AddComponent(typeof(RangeChecker)) as RangeChecker;
        _rangeChecker.Initialize(Framework.playerTransform, transform, spawnDistance, 6, close, far);
        _recycleBin = RecycleBinManager.GetRecycleBin(prefab);
    }

    private void Update()
    {
    }

    private void OnDestroy()
    {
        if(_currentObject)
            _recycleBin.Remove(_currentObject);
    }

    public void Close()
    {
        _currentObject = _recycleBin.Add(transform.position, transform.rotation);
    }

    public void Far()
    {
        if (_currentObject)
            _recycleBin.Remove(_currentObject);
        // Cleared so a later OnDestroy does not hand the same instance back again.
        _currentObject = null;
    }
}
