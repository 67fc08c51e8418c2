using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The engine's part: lays out the level as its scene would and runs its frames.
public class Level
{
    public Player player;
    public AudioSource music;
    public ScreenComplete complete;
    public ScreenFail fail;
    public ScreenInfo info;

    public Level()
    {
        // The engine has loaded this level's scene.
        SceneManager.LoadScene(2);

        // Placed with its sound already playing and a sphere collider; Player.Start picks up this
        // sound on the first frame.
        player = Place<Player>(null, true);
        player.gameObject.AddComponent<SphereCollider>();
        music = Place<SoundPlayerStandBy>(null, true).GetComponent<AudioSource>();

        GameObject canvas = new GameObject();
        // The panels share one canvas object and start with silent sounds; the win panel's label
        // is a child transform of its own, and the fail panel's child holds the base text.
        complete = Place<ScreenComplete>(canvas, false);
        complete.rectTransformText_ = new GameObject(complete.gameObject).transform;
        fail = Place<ScreenFail>(canvas, false);
        new GameObject(fail.gameObject).AddComponent<Text>().text = "Level failed";
        info = Place<ScreenInfo>(canvas, false);
    }

    // An object under the parent with its own sound and the script.
    static T Place<T>(GameObject parent, bool playing) where T : MonoBehaviour, new()
    {
        GameObject placed = new GameObject(parent);
        AudioSource sound = placed.AddComponent<AudioSource>();
        if (playing)
        {
            sound.Play();
        }
        return placed.AddComponent<T>();
    }

    public void Run(float seconds)
    {
        // A fixed 1/60 s step for about seconds × 60 frames, so Run(1) steps sixty frames.
        for (int frame = 0; frame < seconds * 60; frame++)
        {
            MonoBehaviour.Frame(1 / 60f);
        }
    }
}

public class Program
{
    static void Main(string[] args)
    {
        Level level = new Level();
        level.Run(1 / 60f);

        for (int i = 0; i < args.Length; i++)
        {
            string name = args[i];
            if (name == "win")
            {
                ScreenComplete.ScreenOpen();
            }
            else if (name == "fail")
            {
                ScreenFail.ScreenOpen(args[++i]);
            }
            else if (name == "info")
            {
                ScreenInfo.ScreenOpen();
            }
            else if (name == "close" && ScreenComplete.isShow)
            {
                level.complete.ScreenClose();
            }
            else if (name == "close" && ScreenFail.isShow)
            {
                level.fail.ScreenClose();
            }

            level.Run(1);
            // Angles print as whole degrees padded to width two in the invariant culture, and
            // newlines in the fail text print as slashes.
            Console.WriteLine(FormattableString.Invariant($"{name,-5} win {level.complete.transform.eulerAngles.z,2:0} fail {level.fail.transform.eulerAngles.z,2:0} info {level.info.transform.eulerAngles.z,2:0} | scene {SceneManager.GetActiveScene().buildIndex} fuel {Fuel.fuel} | player sound {level.player.audioSource.isPlaying} music {level.music.isPlaying} | label {level.complete.rectTransformText_.eulerAngles.z:0.0} | text {ScreenFail.text.text.Replace("\n", " / ")}"));
        }
    }
}
