/*
 * Pairs a save and a load method over the same string-keyed object dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public interface IDictionarySaveData {

    void SaveToDictionary(Dictionary<string, object> data);

    void LoadFromDictionary(Dictionary<string, object> data);
}
