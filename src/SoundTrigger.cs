/*
 * A one-shot sound. The first Player-tagged collider plays the AudioSource and disables this
 * collider, and the object destroys itself once the clip has run.
 */
using UnityEngine;

public class SoundTrigger : MonoBehaviour
{
	void OnTriggerEnter (Collider other)
	{
        if (other.tag == "Player")
        {
            GetComponent<AudioSource>().Play();
            GetComponent<Collider>().enabled = false;

            // Waiting the clip's full length keeps the sound from being cut off by the destroy.
            Invoke("DestroyMe", GetComponent<AudioSource>().clip.length);
        }
	}

    void DestroyMe ()
    {
        Destroy(gameObject);
    }
}
