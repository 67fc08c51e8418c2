/*
 * Shows an info panel for two seconds. ScreenOpen sets a shared flag and a deadline, and Update
 * swings the panel to 0 degrees while shown or back to 90 otherwise. Update closes the panel once
 * Time.time reaches the deadline. The panel will not open over the complete or fail panels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScreenInfo : MonoBehaviour
{
    public static bool isShow = false;
    public bool isShow_;
    public static float timer;

    float angleZTarget = 0;
    float angleZOrigin = 90;
    float angleZVelocity = 0;

    // Use this for initialization
    void Start()
    {
        Vector3 angle = GetComponent<RectTransform>().eulerAngles;
        angle.z = angleZOrigin;
        GetComponent<RectTransform>().eulerAngles = angle;
    }

    void Update()
    {
        isShow_ = isShow;

        Vector3 angle = GetComponent<RectTransform>().eulerAngles;

        if (isShow_)
        {
            angle.z = Mathf.SmoothDampAngle(angle.z, angleZTarget, ref angleZVelocity, 0.1f);
        }
        else
        {
            angle.z = Mathf.SmoothDampAngle(angle.z, angleZOrigin, ref angleZVelocity, 0.1f);
        }

        GetComponent<RectTransform>().eulerAngles = angle;

        // After the deadline this runs every frame and keeps the flag false.
        if (Time.time >= timer)
        {
            ScreenClose();
        }
    }

    public void ScreenClose()
    {
        isShow = false;
    }

    public static void ScreenOpen()
    {
        if (!ScreenComplete.isShow && !ScreenFail.isShow)
        {
            timer = Time.time + 2f;
            isShow = true;

            Player.GetInstance().audioSource.Stop();
        }
    }
}
