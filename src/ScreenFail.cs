/*
 * Drives the failure panel with the same swing-and-sound pattern. ScreenOpen sets the shared flag,
 * disables the player's collider and stops its audio. It refuses to open while the complete panel
 * or this panel is already shown, so the reason is appended once per opening. ScreenClose reloads
 * the active scene by its build index and refills fuel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScreenFail : MonoBehaviour
{
    bool isSoundAlreadyPlay = false;

    public static bool isShow = false;
    public bool isShow_;

    float angleZTarget = 0;
    float angleZOrigin = 90;
    float angleZVelocity = 0;

    public static Text text;

    // Use this for initialization
    void Start()
    {
        Vector3 angle = GetComponent<RectTransform>().eulerAngles;
        angle.z = angleZOrigin;
        GetComponent<RectTransform>().eulerAngles = angle;
        // ScreenOpen appends to this child Text, so Start must have run first.
        text = transform.GetChild(0).GetComponent<Text>();
    }

    void Update()
    {
        isShow_ = isShow;

        Vector3 angle = GetComponent<RectTransform>().eulerAngles;

        if (isShow_)
        {
            angle.z = Mathf.SmoothDampAngle(angle.z, angleZTarget, ref angleZVelocity, 0.1f);

            if (!isSoundAlreadyPlay)
            {
                isSoundAlreadyPlay = true;
                GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            angle.z = Mathf.SmoothDampAngle(angle.z, angleZOrigin, ref angleZVelocity, 0.1f);
        }

        GetComponent<RectTransform>().eulerAngles = angle;
    }

    public void ScreenClose()
    {
        isShow = false;

        ManagerScene.SceneLoad(SceneManager.GetActiveScene().buildIndex);

        Fuel.fuel = Fuel.maxFuel;
    }

    public static void ScreenOpen(string reason)
    {
        if (!ScreenComplete.isShow && !isShow)
        {
            isShow = true;

            Player.GetInstance().GetComponent<SphereCollider>().enabled = false;

            Handheld.Vibrate();

            Player.GetInstance().audioSource.Stop();

            // Each reason goes on its own new line below the existing text.
            text.text += "\n" + reason;
        }
    }
}
