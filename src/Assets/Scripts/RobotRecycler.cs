/*
 * Moves a recycler transform to the right along x and flags whether it is within 55 units of a
 * target. Its speed is a per-frame step. Three coroutines ramp that step up or down over time. A
 * check that repeats every 0.1 s also raises it, based on the player's distance compared with
 * thresholds from the enemies manager. The slowDown and speedUp flags block those distance raises
 * while a ramp runs. stopChase starts true, so nothing moves or is measured until other code
 * clears it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class RobotRecycler : MonoBehaviour {
    public ObscuredBool startFollow;
    /// <summary>
    /// Units moved per frame at 60 fps; Update scales it by unscaled delta time, so at 0.25 and 30
    /// fps the recycler moves 0.5 per frame.
    /// </summary>
    public ObscuredFloat recyclermovement = 0.1f;
    public Transform targetRecycler;
    public Transform trRecycler;
    ObscuredFloat distance;
    public Animation wheels;
    ObscuredBool slowDown;
    ObscuredBool speedUp;
    public ObscuredBool playerClose;
    public ObscuredBool stopChase = true;
    public ObscuredBool chaseMode;
    public GameManager gameManager;
    public EnemiesManager enemiesManager;
    public Player player;

    // Use this for initialization
    void Start() {
        InvokeRepeating("SpeedFix", 0.1f, 0.1f);
        stopChase = true;
    }

    /// <summary>
    /// When several conditions hold, the last one in order sets the value. None of them applies
    /// until learn_once_help is true.
    /// </summary>
    void SpeedFix() {
        if (playerClose && chaseMode && gameManager.learn_once_help == true)
            recyclermovement = 0.25f;
        if (player.pDist > enemiesManager.L2_cost && playerClose == false && slowDown == false && speedUp == false && gameManager.learn_once_help == true)
            recyclermovement = 0.3f;
        if (player.pDist > enemiesManager.L3_cost && playerClose == false && slowDown == false && speedUp == false && gameManager.learn_once_help == true)
            recyclermovement = 0.4f;
        if (player.pDist > enemiesManager.L4_cost && playerClose == false && slowDown == false && speedUp == false && gameManager.learn_once_help == true)
            recyclermovement = 0.5f;
    }

    public void startChase() {
        StartCoroutine("StartChase");
    }
    public void stopChaseCR() {
        // Stopping by name only affects coroutines started by that string, as startChase does; the
        // current speed is kept.
        StopCoroutine("StartChase");
    }

    /// <summary>
    /// Ramps speed over about 25 seconds; chaseMode turns on at 15 s, which lets SpeedFix set 0.25
    /// once the player is close.
    /// </summary>
    IEnumerator StartChase() {
        recyclermovement = 0.06f;
        wheels.Play("wheels_s1");
        yield return new WaitForSeconds(3);
        recyclermovement = 0.11f;
        wheels.Play("wheels_s2");
        yield return new WaitForSeconds(9);
        recyclermovement = 0.12f;
        yield return new WaitForSeconds(3);
        recyclermovement = 0.13f;
        chaseMode = true;
        yield return new WaitForSeconds(10);
        recyclermovement = 0.25f;
        yield break;
    }

    public void slowDownRecycler() {
        StartCoroutine("SlowDown");
    }

    /// <summary>
    /// Lasts 0.4 s and then stops following, leaving the speed at 0.11; meanwhile slowDown holds
    /// off SpeedFix's distance raises.
    /// </summary>
    IEnumerator SlowDown() {
        wheels.Stop();
        chaseMode = false;
        slowDown = true;
        yield return new WaitForSeconds(0.1f);
        recyclermovement = 0.13f;
        yield return new WaitForSeconds(0.1f);
        recyclermovement = 0.12f;
        yield return new WaitForSeconds(0.1f);
        recyclermovement = 0.11f;
        yield return new WaitForSeconds(0.1f);
        startFollow = false;
        slowDown = false;
        yield break;
    }

    public void speedUpRecycler() {
        // Started from an IEnumerator rather than by name, so StopCoroutine with a string cannot
        // stop it.
        StartCoroutine(SpeedUp());
    }

    /// <summary>
    /// Lasts 2 s; speedUp holds off distance raises until the end, when chaseMode turns on.
    /// </summary>
    IEnumerator SpeedUp() {
        speedUp = true;
        startFollow = true;
        wheels.Play("wheels_s1");
        yield return new WaitForSeconds(0.5f);
        recyclermovement = 0.11f;
        yield return new WaitForSeconds(0.5f);
        recyclermovement = 0.12f;
        wheels.Play("wheels_s2");
        yield return new WaitForSeconds(0.5f);
        recyclermovement = 0.13f;
        yield return new WaitForSeconds(0.5f);
        speedUp = false;
        chaseMode = true;
        yield break;
    }

    // Update is called once per frame
    void Update() {
        // Movement uses unscaled time, so only pauseOn halts it; Time.timeScale does not.
        if (gameManager.pauseOn == false && stopChase == false) {
            // Measured even when startFollow is off, so playerClose keeps updating while the
            // recycler stands still.
            distance = (targetRecycler.position - trRecycler.position).magnitude;
            if (startFollow)
                trRecycler.position = new Vector2(trRecycler.position.x + recyclermovement * Time.unscaledDeltaTime * 60, trRecycler.position.y); // recyclermovement is the distance of one frame at 60 fps
            if (distance < 55)
                playerClose = true;
            else
                playerClose = false;
        }



    }
}
