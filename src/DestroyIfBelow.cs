/*
 * Destroys the object once its height falls below underworldYMark, checked every three seconds.
 */
using UnityEngine;
using System.Collections;

public class DestroyIfBelow : MonoBehaviour
{
    public float underworldYMark;

    void Start()
    {
        StartCoroutine(CheckPos());
    }

    IEnumerator CheckPos()
    {
        // Being exactly at the mark counts as above it.
        while (transform.position.y >= underworldYMark)
        {
            yield return new WaitForSeconds(3);
        }

        Destroy(gameObject);
    }
}
