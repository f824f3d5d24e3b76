/*
 * Plays rain audio and shows a raining indicator while the MultipleRemaining on this GameObject is
 * above zero. rainVolume creeps by 0.001 per frame toward a target picked from the remaining
 * count. Once the count reaches zero the volume fades below 0.05, then the clip stops and the
 * indicator hides.
 */
using UnityEngine;
using UnityEngine.UI;

public class RainAudioPlayer : MonoBehaviour {

    AudioSource audiosource;
    MultipleRemaining rem;
    public GameObject itIsRainingGO;
    public float rainVolume;
    public float targetRainVolume;

    // Use this for initialization
    void Start () {
        audiosource = this.gameObject.GetComponent<AudioSource>();
        rem = this.gameObject.GetComponent<MultipleRemaining>();
    }
	
	// Update is called once per frame
	void Update () {

        int remVal = rem.GetRemainingCount();
        if(remVal > 0)
        {
            if(audiosource.isPlaying == false)
            {
                audiosource.Play();

                itIsRainingGO.SetActive(true);
            }

            // Target volumes: a count under 10 gives 0.1, 10 to 29 gives 0.2, and 30 or more gives
            // 0.65.
            if (remVal < 10)
            {
                targetRainVolume = 0.1f;
            }
            else if (remVal < 30)
            {
                targetRainVolume = 0.2f;
            }
            else
            {
                targetRainVolume = 0.65f;
            }

            audiosource.volume = rainVolume;

            // A 0.05 band around the target stops the volume from jittering; rising from 0 stops
            // near 0.6, which takes about 600 frames at 0.001 per frame.
            if (rainVolume > targetRainVolume+0.05f)
            {
                rainVolume -= 0.001f;
            }
            else if (rainVolume < targetRainVolume-0.05f)
            {
                rainVolume += 0.001f;
            }
        }
        else
        {
            if(audiosource.isPlaying)
            {
                // The fade-out runs only while the clip is still playing; starting from 0.65 it
                // takes about 600 frames before Stop is called.
                if(rainVolume > 0.05f)
                {
                    rainVolume -= 0.001f;
                    targetRainVolume = 0;
                    audiosource.volume = rainVolume;
                }
                else
                {
                    audiosource.Stop();
                    itIsRainingGO.SetActive(false);
                    rainVolume = 0;
                    targetRainVolume = 0;
                }
            }
        }
	}
}
