/*
 * Stops this object's audio each frame while the complete or fail panels show.
 */
using UnityEngine;

public class SoundPlayerStandBy : MonoBehaviour
{
    void Update()
    {
        if (ScreenComplete.isShow || ScreenFail.isShow)
        {
            GetComponent<AudioSource>().Stop();
        }
    }
}
