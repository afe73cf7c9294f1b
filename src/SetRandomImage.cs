/*
 * Picks one sprite at random from possibilities in Start and assigns it to the Image. An empty
 * array sets the sprite to null.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class SetRandomImage : MonoBehaviour
{
    public Sprite[] possibilities;

    void Start()
    {
        GetComponent<Image>().sprite = GetRandom();
    }

    private Sprite GetRandom()
    {
        if (possibilities.Length > 0)
        {
            int val = UnityEngine.Random.Range(0, possibilities.Length);
            return possibilities[val];
        }
        return null;
    }
}
