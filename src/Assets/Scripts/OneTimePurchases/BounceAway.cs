using UnityEngine;

public class BounceAway : MonoBehaviour {

    public AudioClip DieSound;

    //Set on each roll, so that the die sounds once when it lands however often it bounces
    public bool PlaySoundTrigger = false;

    void OnCollisionEnter()
    {
        if (PlaySoundTrigger)
        {
            GetComponent<AudioSource>().PlayOneShot(DieSound);
            PlaySoundTrigger = false;
        }
    }
}
