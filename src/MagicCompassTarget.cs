/*
 * Marks an object as a compass destination; a needle tracks it when the targetTags match.
 */
using UnityEngine;

public class MagicCompassTarget : MonoBehaviour
{
    public string targetTag = string.Empty;
}
