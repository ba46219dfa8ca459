/*
 * Moves the camera each frame toward its target plus an offset chosen for the current mode: menu,
 * game start, store, intro, play, boost, flight or pause. The offset comes from cameraFollow,
 * camera_store, camera_intro and game_begin. In follow mode it comes instead from the game
 * manager's boost and pause flags and the target's height. The three audio fades run on real time,
 * so they keep stepping while timeScale is 0.
 */
using System.Collections;
using UnityEngine;

public class MainCamera : MonoBehaviour
{
    public GameManager gameManager;
    public EnemiesManager enemiesManager;
    public Player player;
    public NotificationsManager notificationsManager;

    public AudioSource music;
    public AudioSource warning_music;
    public AudioSource end_level_music;

    public bool cameraFollow;
    public float interpVelocity;
    public float minDistance;
    public float followDistance;
    public Transform targetCamera;
    public Transform trCamera;
   
    public Vector3 offset;
    public float flyModeSwitch;

    public float Y_Game_fly;
    public float Z_Boost;
    public float Y_Boost;
    public float X_Boost;
    public float Z_Game;
    public float Y_Game;
    public float X_Game;
    public float X_Pause;

    public float Z_Menu;
    public float Y_Menu;
    public float X_Menu;

    public float Z_Intro;
    public float Y_Intro;
    public float X_Intro;

    public bool camera_store;
    public bool camera_intro;

    public float Z_Store;
    public float Y_Store;
    public float X_Store;

    private Vector3 targetPos;

    public bool engine_restart;
    public float wait_for_sound;

    public float camera_speed = 0.03f;

    public bool game_begin;

    public float X_begin;
    public float Z_begin;

    void Start()
    {
        // Fades the end-level source in at start. LevelManager's LevelDone fades it out when a
        // level-up begins and in again when the sequence ends.
        EndLevelOnPlay();
    }

    public void MusicOffPlay()
    {
        StartCoroutine(MusicOff());
    }

    private IEnumerator MusicOff()
    {
        // Volume drops by 0.2 every 0.2 real seconds and reaches 0 after 0.8 s. The source is
        // disabled only after the last step.
        music.volume = 0.8f;
        yield return new WaitForSecondsRealtime(0.2f);
        music.volume = 0.6f;
        yield return new WaitForSecondsRealtime(0.2f);
        music.volume = 0.4f;
        yield return new WaitForSecondsRealtime(0.2f);
        music.volume = 0.2f;
        yield return new WaitForSecondsRealtime(0.2f);
        music.volume = 0f;
        music.enabled = false;
    }

    public void MusicOnPlay()
    {
        StartCoroutine(MusicOn());
    }

    private IEnumerator MusicOn()
    {
        // The source is enabled before the first step so the ramp can be heard, and it reaches
        // full volume after 0.8 real seconds.
        music.enabled = true;
        music.volume = 0.2f;
        yield return new WaitForSecondsRealtime(0.2f);
        music.volume = 0.4f;
        yield return new WaitForSecondsRealtime(0.2f);
        music.volume = 0.6f;
        yield return new WaitForSecondsRealtime(0.2f);
        music.volume = 0.8f;
        yield return new WaitForSecondsRealtime(0.2f);
        music.volume = 1f;
    }

    // WARNING MUSIC OFF
    public void WarningOffPlay()
    {
        StartCoroutine(WarningOff());
    }

    private IEnumerator WarningOff()
    {
        warning_music.volume = 0.8f;
        yield return new WaitForSecondsRealtime(0.2f);
        warning_music.volume = 0.6f;
        yield return new WaitForSecondsRealtime(0.2f);
        warning_music.volume = 0.4f;
        yield return new WaitForSecondsRealtime(0.2f);
        warning_music.volume = 0.2f;
        yield return new WaitForSecondsRealtime(0.2f);
        warning_music.volume = 0f;
        warning_music.enabled = false;
    }

    public void WarningOnPlay()
    {
        StartCoroutine(WarningOn());
    }

    private IEnumerator WarningOn()
    {
        warning_music.enabled = true;
        warning_music.volume = 0.2f;
        yield return new WaitForSecondsRealtime(0.2f);
        warning_music.volume = 0.4f;
        yield return new WaitForSecondsRealtime(0.2f);
        warning_music.volume = 0.6f;
        yield return new WaitForSecondsRealtime(0.2f);
        warning_music.volume = 0.8f;
        yield return new WaitForSecondsRealtime(0.2f);
        warning_music.volume = 1f;
    }

    // END LEVEL MUSIC ON
    public void EndLevelOnPlay()
    {
        StartCoroutine(EndLevelOn());
    }

    private IEnumerator EndLevelOn()
    {
        // End-level fades use 0.4 s steps, so each takes 1.6 real seconds, twice as long as the
        // music and warning fades.
        end_level_music.enabled = true;
        end_level_music.volume = 0.2f;
        yield return new WaitForSecondsRealtime(0.4f);
        end_level_music.volume = 0.4f;
        yield return new WaitForSecondsRealtime(0.4f);
        end_level_music.volume = 0.6f;
        yield return new WaitForSecondsRealtime(0.4f);
        end_level_music.volume = 0.8f;
        yield return new WaitForSecondsRealtime(0.4f);
        end_level_music.volume = 1f;
    }

    public void EndLevelOffPlay()
    {
        StartCoroutine(EndLevelOff());
    }

    private IEnumerator EndLevelOff()
    {
        end_level_music.volume = 0.8f;
        yield return new WaitForSecondsRealtime(0.4f);
        end_level_music.volume = 0.6f;
        yield return new WaitForSecondsRealtime(0.4f);
        end_level_music.volume = 0.4f;
        yield return new WaitForSecondsRealtime(0.4f);
        end_level_music.volume = 0.2f;
        yield return new WaitForSecondsRealtime(0.4f);
        end_level_music.volume = 0f;
        end_level_music.enabled = false;
    }

    void Update()
    {
        if (!cameraFollow)
        {
            // Outside follow mode, the store flag picks the offset set. With it off, game_begin
            // swaps only x and z for the begin values, and y keeps the menu height. With it on,
            // camera_intro chooses the intro set over the store set.
            if (!camera_store)
            {
                if(game_begin)
                {
                    offset.x = X_begin;
                    offset.y = Y_Menu;
                    offset.z = Z_begin;
                }
                else
                {
                    offset.x = X_Menu;
                    offset.y = Y_Menu;
                    offset.z = Z_Menu;
                }
            }

            if (camera_store)
            {
                if (camera_intro)
                {
                    offset.x = X_Intro;
                    offset.y = Y_Intro;
                    offset.z = Z_Intro;
                }
                else
                {
                    offset.x = X_Store;
                    offset.y = Y_Store;
                    offset.z = Z_Store;
                }
            }
        }

        if (cameraFollow)
        {
            if (!gameManager.BoostOn)
            {
                // Above flyModeSwitch the height becomes Y_Game_fly in both normal and boost mode,
                // while x and z still follow the boost state.
                if (targetCamera.position.y > flyModeSwitch)
                {
                    offset.y = Y_Game_fly;
                    offset.z = Z_Game;
                    offset.x = X_Game;
                }

                else
                {
                    offset.z = Z_Game;
                    offset.y = Y_Game;
                    offset.x = X_Game;
                }
            }

            if (gameManager.BoostOn)
            {
                if (targetCamera.position.y > flyModeSwitch)
                {
                    offset.y = Y_Game_fly;
                    offset.z = Z_Boost;
                    offset.x = X_Boost;
                }

                else
                {
                    offset.z = Z_Boost;
                    offset.y = Y_Boost;
                    offset.x = X_Boost;
                }
            }

            // Pause and engine restart override only x, after the boost choice, so y and z keep
            // the values chosen above.
            if (gameManager.pauseOn)
                offset.x = X_Pause;

            if (engine_restart)
                offset.x = X_Pause;
        }

        // Each frame the lerp covers camera_speed of the remaining gap. With 0.03 and a 10-unit
        // gap the camera moves 0.3 units, leaving 9.7, so the easing speed depends on frame rate.
        trCamera.position = Vector3.Lerp(trCamera.position, targetCamera.position + offset , camera_speed);
    }
}
