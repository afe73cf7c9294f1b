using UnityEngine;

/// <summary>
/// Held fishing rod: holding Fire1 draws back and releasing casts its bobber (a FishCatcher) with
/// force scaled by hold time. While the bobber is out, Fire1 reels it in, with the fish that bites
/// put into the inventory; a fish that gets away leaves the bobber reeled in with nothing.
/// </summary>
public class HandheldFishingRod : HandheldModel
{
    public GameObject bobberPrefab;
    public float maxCastForce = 1000;
    public float minCastForce = 100;

    public float drawbackTime = 1;
    public Vector3 castPos;

    private float _startDrawbackTime;
    private bool _drawing;
    private FishCatcher _bobber;
    private GameObject _bite;

    public override void OnAction1Down()
    {
        if (_bobber)
        {
            ReelIn(_bite);
            return;
        }
        handGhettoAnimator.Move(castPos, drawbackTime);
        _startDrawbackTime = Time.time;
        _drawing = true;
    }

    public override void OnAction1Up()
    {
        // The press that reels in lets go without casting again.
        if (!_drawing)
            return;
        _drawing = false;

        float power = Mathf.Lerp(minCastForce, maxCastForce, (Time.time - _startDrawbackTime) / drawbackTime);
        var go = VirtualPosition.InstantiateGlobal(bobberPrefab, transform.position, Framework.mainCamera.transform.rotation);
        go.SetActive(true);
        go.GetComponent<Rigidbody>().AddForce(go.transform.forward * power);

        _bobber = go.GetComponent<FishCatcher>();
        _bobber.catchFishEvent += OnCatchFish;
        _bobber.fishGotAwayEvent += OnFishGotAway;
        handGhettoAnimator.Move(handheldItem.localHandPosition, drawbackTime);
    }

    public override void OnDeactivated()
    {
        base.OnDeactivated();
        _drawing = false;
        if (_bobber)
        {
            ReelIn(null);
        }
    }

    void OnCatchFish(GameObject fish)
    {
        _bite = fish;
    }

    void OnFishGotAway()
    {
        ReelIn(null);
    }

    /// <summary>
    /// Takes the bobber in, and the fish, if any, into the inventory.
    /// </summary>
    void ReelIn(GameObject fish)
    {
        if (fish)
        {
            Inventory.instance.AddItem(new ItemCount(fish, 1));
        }
        _bite = null;
        _bobber.StopFishing();
        Destroy(_bobber.gameObject);
        _bobber = null;
    }
}
