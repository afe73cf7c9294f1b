using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out one RecycleBin per prefab, so everything spawning a prefab shares its pool. A bin
/// whose folder went with its scene is replaced by a new one.
/// </summary>
public static class RecycleBinManager {
    static Dictionary<GameObject, RecycleBin> _bins = new Dictionary<GameObject, RecycleBin>();

    public static RecycleBin GetRecycleBin(GameObject prefab) {
        RecycleBin bin;
        if (!_bins.TryGetValue(prefab, out bin) || !bin.folder) {
            bin = new RecycleBin(prefab);
            _bins[prefab] = bin;
        }
        return bin;
    }
}
