/*
 * On Start, records itself as the shared instance and caches its AudioSource.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    static Player instance;

    public AudioSource audioSource;

    void Start()
    {
        instance = this;
        audioSource = GetComponent<AudioSource>();
    }

    public static Player GetInstance()
    {
        return instance;
    }
}
