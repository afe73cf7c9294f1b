/*
 * Tags whether a world state value holds int, float or object data.
 */
using UnityEngine;

public enum WorldStateDataType
{
    intData,
    floatData,
    objectData
}
