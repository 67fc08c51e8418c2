/*
 * Drives the level-complete panel. The static ScreenOpen sets a shared flag, and each frame Update
 * reads it to swing the panel between 90 degrees (hidden) and 0 (shown), playing its sound on the
 * first shown frame. ScreenClose clears the flag, calls ManagerScene.SceneLoad with 1 and refills
 * fuel. Start must run before ScreenOpen, because ScreenOpen uses the text transform that Start
 * publishes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScreenComplete : MonoBehaviour
{

    bool isSoundAlreadyPlay = false;

    public RectTransform rectTransformText_ = null;
    public static RectTransform rectTransformText = null;

    public static bool isShow = false;
    public bool isShow_;

    float angleZTarget = 0;
    float angleZOrigin = 90;
    float angleZVelocity = 0;


    // Use this for initialization
    void Start()
    {
        // The static copy lets the static ScreenOpen reach the text assigned to this instance.
        rectTransformText = rectTransformText_;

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

        ManagerScene.SceneLoad(1);

        Fuel.fuel = Fuel.maxFuel;
    }

    public static void ScreenOpen()
    {
        if (!ScreenFail.isShow)
        {
            Handheld.Vibrate();

            isShow = true;

            Vector3 angle = rectTransformText.eulerAngles;
            // Tilts the text around upright. A noise value of 0.5 gives 337.5 + 22.5 = 360, which
            // is level, and values of 0 or 1 give minus or plus 22.5 degrees.
            angle.z = (360f - 22.5f) + Mathf.PerlinNoise(Time.time * 100f, 0) * 45;
            rectTransformText.eulerAngles = angle;
        }
    }
}
