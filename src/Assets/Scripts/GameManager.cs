/*
 * Runs the game loop around a single run: starting it, the first-run tutorial, random power-ups,
 * the time-stop pause with its on-screen counter, level-task checks, the win and lose endings, the
 * second-life offer, and the return to the menu. GameMode starts the world and the chase, then
 * schedules polling methods with InvokeRepeating (UpdateLevelCheck, SpeedUpCheck and, in the
 * tutorial, UpdateLearn) that read the player's distance, coin and power-up counters. Power-up
 * coroutines change flags on the player and companion and set player.forwardMovementSpeed
 * directly. They share Time.timeScale, active_pause, RoketOn, BoostOn and randomPUindex with the
 * pause and reset code. A run ends along a fixed path: EndLevelWin or EndLevelLose, then
 * ResetPlayer, then a frozen-time pause, then either results or a second life, and finally
 * EndCalculation and Reloadworld. Lifetime totals and flags persist through ObscuredPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Scene collaborators assigned in the Inspector; nearly every method here reaches into their
    /// public fields, so each must be set before a run starts.
    /// </summary>
    public NotificationsManager notificationsManager;
    public PowerManager powerManager;
    public Player player;
    public MenuManager menuManager;
    public EnemiesManager enemiesManager;
    public MainCamera mainCamera;
    public RobotRecycler robotRecycler;
    public Companion companion;
    public LevelManager levelManager;
    public StoreManager storeManager;
    public WorldManager worldManager;
    public CloudVariables cloudVariables;
    public Magnet magnet;


    /// <summary>
    /// Becomes true 3 seconds into gameStartCr, or right away when newLife revives the player; it
    /// is cleared near the end of EndLevelWinCR and EndLevelLoseCR.
    /// </summary>
    public bool GameStart;
    public Animator fade;
    public Animation Game_UI_Panel;
    public GameObject Menu_UI;
    public GameObject Game_UI;
    public GameObject ResultTab;


    public GameObject pauseDialog;
    public GameObject fadeObj;
    public GameObject restartDialog;
    public Animation restartDialogAnim;

    public GameObject chase_dange_anim;

    public GameObject speed_up;
    ////PowerUp Animation

    public GameObject Companion_anim;
    public GameObject Comp_sheeld_anim;
    public GameObject Comp_roket_anim;
    public GameObject Comp_magnet_anim;
    public GameObject Comp_rage_anim;
    public GameObject got_sheeld_anim;
    public GameObject got_roket_anim;
    public GameObject got_magnet_anim;
    public GameObject got_rage_anim;

    ////Results

    public Text distLabel;
    public Text distAchieved;
    public Text coinsLabel;
    public Text coinsaAchieved;
    public Text puLabel;

    /// <summary>
    /// True from the start of a time-stop until its resume countdown finishes, in both the tutorial
    /// and the player pause.
    /// </summary>
    public bool pauseOn;
    public GameObject MagnetPhis;

    /// <summary>
    /// True while a rocket phase (Roket or SuperRage) is driving forwardMovementSpeed; AccBoost
    /// checks it before every step so the two never write the speed at the same time.
    /// </summary>
    public bool RoketOn;
    /// <summary>
    /// True during any speed boost, whether AccBoost or a rocket phase; SpeedUpCheck hides speed_up
    /// while it is set.
    /// </summary>
    public bool BoostOn;

    public Button pauseBTN;

    public ObscuredBool SuperRageOn;
    /// <summary>
    /// Seconds each power-up stays at full strength; the ramp-up, ramp-down and blinking phases
    /// come on top of these values.
    /// </summary>
    public ObscuredFloat SheeldTimer = 15f;
    public ObscuredFloat RoketTimer = 15f;
    public ObscuredFloat MagnetTimer = 15f;
    public ObscuredFloat SuperRageTimer = 15f;
    /// <summary>
    /// Lifetime counters loaded in Start and increased once per finished run in CalculationEnd.
    /// </summary>
    public ObscuredInt totalTimes;
    public ObscuredInt totalMeters;
    public ObscuredInt totalCoins;
    /// <summary>
    /// True while a magnet phase runs; cleared together with magnet.coins.
    /// </summary>
    public bool magnet_on;

    public Animator dist_bar;
    public Animator coins_bar;
    ///Game information

    public Text InfoGame_counter;
    public GameObject learn_0_obj;
    public GameObject learn_1_obj;
    public GameObject learn_2_obj;
    public GameObject learn_3_obj;
    public GameObject learn_4_obj;

    public Button learn_0_btn;
    public Button learn_1_btn;
    public Button learn_2_btn;
    public Button learn_3_btn;
    public Button learn_4_btn;

    /// <summary>
    /// Persisted flag meaning the tutorial has been completed; GameMode uses it to pick between
    /// level-task polling and the tutorial.
    /// </summary>
    public ObscuredBool learn_once_help;
    public bool learn_2;
    public bool learn_3;
    public bool learn_4;
    public bool learn_5;
    /// <summary>
    /// Blocks EndLevelWin from starting a second time once all three tasks are met; GameMode clears
    /// it for each run.
    /// </summary>
    public bool level_is_done;
    /// <summary>
    /// Power-up count recorded when the tutorial asks for a pick-up, so UpdateLearn can notice the
    /// count going up.
    /// </summary>
    public int old_pu_count;

    public GameObject task_text_object;
    public Text task_text;
    /// <summary>
    /// The previous and current power-up picks, each from 1 to 4. randomPUindex is kept after the
    /// pick so ResetPlayer knows which animation to switch off.
    /// </summary>
    private int lastrandomPUindex;
    private int randomPUindex;
    public Animation time_couner;
    public GameObject timepause_lock;
    public Animation timepause_lock_anim;


    /// <summary>
    /// One flag per level task, so each task's win announcement plays only once per run; GameMode
    /// clears them.
    /// </summary>
    private bool dist_task_ready;
    private bool coins_task_ready;
    private bool pu_task_ready;

    public GameObject win_dist_anim;
    public GameObject win_dist_fireworks;
    public GameObject win_coins_anim;
    public GameObject win_coins_fireworks;
    public GameObject win_pu_anim;
    public GameObject win_pu_fireworks;


    /// <summary>
    /// Set while a task announcement or an end-of-level sequence is in progress.
    /// </summary>
    public bool announcement_in_action;
    /// <summary>
    /// True during the tutorial count-up in startInfoPauseCr; while it is set, task completions
    /// skip the player's "amazing" animation.
    /// </summary>
    public bool help_in_action;


    /// <summary>
    /// Realtime seconds between counter digits (time_step_pause) and before time freezes
    /// (time_step_learn). Realtime waits are used because scaled time is nearly stopped during
    /// these phases.
    /// </summary>
    public float time_step_pause;
    public float time_step_learn;


    public bool stop_run_result;


    public GameObject second_life;
    public Text second_life_timer;
    /// <summary>
    /// Starting number of seconds for the second-life countdown; SecondLifeTimer counts down a copy
    /// held in second_life_count_temp.
    /// </summary>
    public int second_life_count;
    public int second_life_count_temp;
    /// <summary>
    /// Limits the second-life offer to one per run; ExitToMenuCR sets it so a quit goes straight to
    /// results, and Reloadworld clears it.
    /// </summary>
    public ObscuredBool second_life_once;
    public Button continue_ads;
    public Button continue_pay;
    public Button close_second_life;
    public GameObject lock_ads;

    /// <summary>
    /// Set while a player pause, or the pause that follows a run's end, is in effect. UpdateLearn
    /// and every tutorial coroutine wait until it is false.
    /// </summary>
    public bool active_pause;
    public GameObject total_destroyer;





    /// <summary>
    /// Fades the screen in, hides the in-run UI, loads store data and reads the lifetime counters
    /// and the tutorial flag from ObscuredPrefs.
    /// </summary>
    void Start() 
	{
        FadeOff();
        Game_UI.SetActive(false);
        storeManager.LoadPlayerData();
        totalTimes = ObscuredPrefs.GetInt("totalTimes");
        totalMeters = ObscuredPrefs.GetInt("totalMeters");
        totalCoins = ObscuredPrefs.GetInt("totalCoins");
        learn_once_help = ObscuredPrefs.GetBool("learn_once_help");

    }

	//Level Up events
	public void UpdateLevelCheck()
	{
        // Polled every 0.2 s once the tutorial is done. Comparing against "task - 1" means a
        // whole-number counter passes when it reaches the task, e.g. dist_task 500 passes at pDist
        // 500. The all-tasks check runs first, so the tick that completes the last task both
        // starts EndLevelWin and still plays that task's own announcement below.
        if (player.pDist > levelManager.dist_task-1 && player.pCoins > levelManager.coins_task-1 && player.powerUp_count > levelManager.pu_task-1 && !level_is_done)
        {
            announcement_in_action = true;
            level_is_done = true;
            EndLevelWin();
        }
        // Each task block shows its win animation once per run, guarded by its ready flag. The
        // matching Stop coroutine hides it again after 1.5 scaled seconds; when announcements
        // overlap, whichever finishes first clears announcement_in_action.
        if (player.pDist > levelManager.dist_task - 1 && !dist_task_ready)
        {
            announcement_in_action = true;
            if (!help_in_action)
            {
                player.amazing_nt_anim.Play();
            }
            dist_task_ready = true;
            win_dist_anim.SetActive(true);
            win_dist_fireworks.SetActive(true);
            StartCoroutine(StopDistWin());
        }
        if (player.pCoins > levelManager.coins_task - 1 && !coins_task_ready)
        {
            announcement_in_action = true;
            if (!help_in_action)
            {
                player.amazing_nt_anim.Play();
            }
            coins_task_ready = true;
            win_coins_anim.SetActive(true);
            win_coins_fireworks.SetActive(true);
            StartCoroutine(StopCoinsWin());
        }
        if (player.powerUp_count > levelManager.pu_task - 1 && !pu_task_ready)
        {
            announcement_in_action = true;
            if (!help_in_action)
            {
                player.amazing_nt_anim.Play();
            }
            pu_task_ready = true;
            win_pu_anim.SetActive(true);
            win_pu_fireworks.SetActive(true);
            StartCoroutine(StopPuWin());
        }
       
   }
    ////PU events
    IEnumerator StopDistWin()
    {
        // Scaled wait, so a time-stop that starts during the announcement also holds the animation
        // on screen.
        yield return new WaitForSeconds(1.5f);
        win_dist_anim.SetActive(false);
        win_dist_fireworks.SetActive(false);
        announcement_in_action = false;
    }
    IEnumerator StopCoinsWin()
    {
        yield return new WaitForSeconds(1.5f);
        win_coins_anim.SetActive(false);
        win_coins_fireworks.SetActive(false);
        announcement_in_action = false;

    }
    IEnumerator StopPuWin()
    {
        yield return new WaitForSeconds(1.5f);
        win_pu_anim.SetActive(false);
        win_pu_fireworks.SetActive(false);
        announcement_in_action = false;
    }

    //Learn Game Mode events
    public void UpdateLearn()
	{
        // Polled every 0.2 s from Learn1Cr (and again after ContinueGame). Because InvokeRepeating
        // runs on scaled time, polling also nearly stops while time is frozen.
        if (active_pause)
            return;
        // Tutorial chain: collecting 70 coins (pCoins > 69) starts Learn2, a rise in the power-up
        // count after that starts Learn3, the power-up ending starts Learn4, and Learn4 leads
        // straight on to Learn5.
        if (player.pCoins > 69 && !learn_2)
        {
            Learn2();
        }
        if (old_pu_count < player.powerUp_count && !learn_3 && learn_2)
        {
            Learn3();
        }
        if (!player.powerInAction && learn_3 && !learn_4)
        {
            Learn4();
        }
        if(learn_4 && !learn_5)
        {
            Learn5();
        }
    }

    /// <summary>
    /// Each LearnN method starts its coroutine and locks the pause button; resumeInfoPauseCr
    /// unlocks it when the player dismisses the step.
    /// </summary>
    public void Learn0()
    {
        StartCoroutine(Learn0Cr());
        pauseBTN.interactable = false;
    }
    IEnumerator Learn0Cr()
    {
        // Tutorial steps never begin during a player pause; they start on the first frame after
        // active_pause clears.
        while (active_pause)
        {
            yield return null;
        }
        learn_0_obj.SetActive(true);
        task_text.text = "TRY TO FLY";
        // The step's panel stays visible for time_step_learn real seconds, and then startInfoPause
        // freezes time for the explanation.
        yield return new WaitForSecondsRealtime(time_step_learn);

        startInfoPause();
        // This is a scaled wait started while time is about to be frozen at 0.000001, so in
        // practice it runs out only in the 5 seconds after resumeInfoPause brings time back;
        // Learn1 then follows.
        yield return new WaitForSeconds(5f);
        Learn1();
    }
    public void Learn1()
    {
        StartCoroutine(Learn1Cr());
        pauseBTN.interactable = false;
    }
    IEnumerator Learn1Cr()
    {
        while (active_pause)
        {
            yield return null;
        }
        // Starts the polling that moves the tutorial on from coin and power-up progress.
        InvokeRepeating("UpdateLearn", 0.2f, 0.2f);
        task_text.text = "PICK UP 70 COINS";
        learn_1_obj.SetActive(true);
        yield return new WaitForSecondsRealtime(time_step_learn);
        startInfoPause();

    }
    public void Learn2()
    {
        StartCoroutine(Learn2Cr());
        pauseBTN.interactable = false;
    }
    IEnumerator Learn2Cr()
    {
        while (active_pause)
        {
            yield return null;
        }
        learn_2 = true;
        task_text.text = "PICK UP POWER UP";
        learn_2_obj.SetActive(true);
        old_pu_count = player.powerUp_count;
        // Swaps the spawn pool for the LPU list so that the spawner draws from that set for this
        // step.
        enemiesManager.availableObjects.Clear();
        enemiesManager.availableObjects.AddRange(enemiesManager.LPU);
        yield return new WaitForSecondsRealtime(time_step_learn);
        startInfoPause();

    }
    public void Learn3()
    {
        StartCoroutine(Learn3Cr());
        pauseBTN.interactable = false;
    }
    IEnumerator Learn3Cr()
    {
        while (active_pause)
        {
            yield return null;
        }
        learn_3 = true;
        task_text.text = "RUN USING POWER UP";
        learn_3_obj.SetActive(true);
        // Adds LPU2 to the pool that Learn2Cr set up instead of replacing it.
        enemiesManager.availableObjects.AddRange(enemiesManager.LPU2);
        yield return new WaitForSecondsRealtime(time_step_learn);
        startInfoPause();

    }
    public void Learn4()
    {
        StartCoroutine(Learn4Cr());
        pauseBTN.interactable = false;
    }
    IEnumerator Learn4Cr()
    {
        while (active_pause)
        {
            yield return null;
        }
        learn_4 = true;
        task_text.text = "COMPLETE LEVEL TASK";
        learn_4_obj.SetActive(true);
        yield return new WaitForSecondsRealtime(time_step_learn);
        startInfoPause();

    }
    /// <summary>
    /// Unlike the other steps, this sets learn_5 right away, so the next UpdateLearn tick cannot
    /// call Learn5 a second time; the first_run flag is stored and saved at once.
    /// </summary>
    public void Learn5()
    {
        notificationsManager.first_run = true;
        ObscuredPrefs.SetBool("first_run", notificationsManager.first_run);
        ObscuredPrefs.Save();

        learn_5 = true;
        task_text.text = "ENJOY RUN";
        StartCoroutine(Learn5Cr());
    }
    IEnumerator Learn5Cr()
    {
        while (active_pause)
        {
            yield return null;
        }
        // After 4 scaled seconds the normal run takes over: level-task polling starts, and the
        // tutorial is marked complete so later runs skip it.
        yield return new WaitForSeconds(4f);
        InvokeRepeating("UpdateLevelCheck", 0.2f, 0.2f);
        learn_once_help = true;
        ObscuredPrefs.SetBool("learn_once_help", learn_once_help);
        task_text_object.SetActive(false);
        notificationsManager.exit_pause_menu.SetActive(true);

    }
    /// <summary>
    /// Random.Range with int arguments leaves out the upper bound, so picks are 1 to 4. A repeat of
    /// the last pick is rerolled once, so a repeat can still happen (last 3, roll 3, reroll 3).
    /// Coroutines are started by string name so that ResetPlayer can stop them with StopCoroutine
    /// by the same name.
    /// </summary>
    public void PowerUp()
    {
        lastrandomPUindex = randomPUindex;
        randomPUindex = Random.Range(1, 5);
        if (randomPUindex == lastrandomPUindex)
        {
            randomPUindex = Random.Range(1, 5);
        }
        if (randomPUindex == 1)
        {
            StartCoroutine("Sheeld");
        }
        if (randomPUindex == 2)
        {
            StartCoroutine("Roket");
        }
        if (randomPUindex == 3)
        {
            StartCoroutine("Magnet");
        }
        if (randomPUindex == 4)
        {
            StartCoroutine("SuperRage");
        }
    }

    /// <summary>
    /// Combines shield, magnet and rocket. With the field defaults it lasts about 21.4 scaled
    /// seconds: 2.1 s to build up to top speed, 15 s hold, 1.2 s ramp-down, 2.1 s of blinking, then
    /// 1 s before teardown.
    /// </summary>
    IEnumerator SuperRage()
    {
        magnet_on = true;
        player.xradius = 3;
        player.yradius = 3;

        player.SheeldGen();
        player.sheeldAnimOn = true;
        player.shield.Play();
        player.sheeldOn = true;
        player.sheeld.enabled = true;
        player.SheeldAnim();
        player.sheeld_pic.enabled = true;
        player.sheeld_collider.enabled = true;
        player.power_up.enabled = true;
        player.power_up_on.Play();
        // Setting RoketOn makes any running AccBoost skip its remaining steps, so only this
        // coroutine writes forwardMovementSpeed.
        BoostOn = true;
        RoketOn = true;
        player.gotHit = true;
        player.powerInAction = true;
        player.animator.SetTrigger("rage");
        player.turbine_anim.Play("turbine_on");

        // The magnet starts 0.2 s in and the rocket 0.6 s in. After that the speed climbs 9.1,
        // 11.8, 15.4, 20.0, 26.0 at 0.3 s steps.
        yield return new WaitForSeconds(0.2f);
        player.magnet_anim.Play("magnet_on");
        MagnetPhis.SetActive(true);
        got_rage_anim.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        player.roketOn = true;
        player.roket.enabled = true;
        player.RoketAnim();
        companion.laser.enabled = true;
        companion.laserOn = true;
        companion.LaserAnim();
        yield return new WaitForSeconds(0.3f);
        player.forwardMovementSpeed = 9.1f;
        yield return new WaitForSeconds(0.3f);
        player.forwardMovementSpeed = 11.8f;
        yield return new WaitForSeconds(0.3f);
        player.forwardMovementSpeed = 15.4f;
        yield return new WaitForSeconds(0.3f);
        player.forwardMovementSpeed = 20.0f;
        yield return new WaitForSeconds(0.3f);
        player.forwardMovementSpeed = 26.0f;
        Comp_rage_anim.SetActive(true);
        yield return new WaitForSeconds(SuperRageTimer);
        Comp_rage_anim.SetActive(false);
        MagnetPhis.SetActive(false);
        player.magnet_anim.Play("magnet_off");
        // Ramps back down in the same steps. RoketOn is cleared only after the speed is back at
        // 9.1, while BoostOn stays on until the final teardown.
        player.forwardMovementSpeed = 20.0f;
        yield return new WaitForSeconds(0.3f);
        player.forwardMovementSpeed = 15.4f;
        yield return new WaitForSeconds(0.3f);
        player.forwardMovementSpeed = 11.8f;
        yield return new WaitForSeconds(0.3f);
        player.forwardMovementSpeed = 9.1f;
        yield return new WaitForSeconds(0.3f);
        player.forwardMovementSpeed = 9.1f;
        player.power_up.enabled = false;
        player.turbine_anim.Play("turbine_off");
        player.animator.SetTrigger("rage");
        player.roket.enabled = false;
        player.roketOn = false;
        RoketOn = false;
        // Blinks the shield sprite and companion laser at 0.3 s intervals to signal that the
        // effect is ending.
        player.sheeld_pic.enabled = false;
        player.sheeld.enabled = false;
        companion.laser.enabled = false;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = true;
        player.sheeld.enabled = true;
        companion.laser.enabled = true;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = false;
        player.sheeld.enabled = false;
        companion.laser.enabled = false;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = true;
        player.sheeld.enabled = true;
        companion.laser.enabled = true;
        yield return new WaitForSeconds(0.3f);
        player.sheeld.enabled = false;
        companion.laser.enabled = false;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = true;
        player.sheeld.enabled = true;
        companion.laser.enabled = true;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = false;
        player.sheeld.enabled = false;
        companion.laser.enabled = false;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = true;
        player.sheeld.enabled = true;
        companion.laser.enabled = true;
        yield return new WaitForSeconds(1.0f);
        got_rage_anim.SetActive(false);
        player.sheeld_pic.enabled = false;
        player.sheeld_collider.enabled = false;
        player.sheeld.enabled = false;
        player.sheeldOn = false;
        player.shield.Stop();
        companion.laser.enabled = false;
        companion.laserOn = false;
        player.powerInAction = false;
        player.gotHit = false;
        BoostOn = false;
        player.SheeldAnimStop();
        player.RoketAnimStop();
        // Clears the magnet's collected coin list so that the next magnet phase starts empty.
        magnet.coins.Clear();
        magnet_on = false;
    }

    /// <summary>
    /// Shield only: speed and RoketOn are untouched. With the default timer it lasts about 19.1
    /// scaled seconds (1 s intro, 15 s hold, 2.1 s blinking, 1 s end).
    /// </summary>
    IEnumerator Sheeld()
    {
        player.xradius = 3;
        player.yradius = 3;

        player.SheeldGen();
        player.sheeldAnimOn = true;
        player.shield.Play();
        player.sheeldOn = true;
        player.sheeld.enabled = true;
        player.SheeldAnim();
        player.sheeld_pic.enabled = true;
        player.sheeld_collider.enabled = true;
        player.power_up_on.Play();
        // gotHit and powerInAction stay true for the whole effect. Only the final teardown here or
        // ResetPlayer clears them.
        player.gotHit = true;
        player.powerInAction = true;
        got_sheeld_anim.SetActive(true);
        yield return new WaitForSeconds(1f);
        player.sheeld.enabled = true;
        companion.laser.enabled = true;
        companion.laserOn = true;
        companion.LaserAnim();
        Comp_sheeld_anim.SetActive(true);
        yield return new WaitForSeconds(SheeldTimer);
        Comp_sheeld_anim.SetActive(false);
        player.sheeld_pic.enabled = false;
        player.sheeld.enabled = false;
        companion.laser.enabled = false;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = true;
        player.sheeld.enabled = true;
        companion.laser.enabled = true;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = false;
        player.sheeld.enabled = false;
        companion.laser.enabled = false;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = true;
        player.sheeld.enabled = true;
        companion.laser.enabled = true;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = false;
        player.sheeld.enabled = false;
        companion.laser.enabled = false;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = true;
        player.sheeld.enabled = true;
        companion.laser.enabled = true;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = false;
        player.sheeld.enabled = false;
        companion.laser.enabled = false;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = true;
        player.sheeld.enabled = true;
        companion.laser.enabled = true;
        yield return new WaitForSeconds(1.0f);
        got_sheeld_anim.SetActive(false);
        companion.laser.enabled = false;
        companion.laserOn = false;
        player.sheeld_pic.enabled = false;
        player.sheeld_collider.enabled = false;
        player.sheeld.enabled = false;
        player.sheeldOn = false;
        player.shield.Stop();
        player.SheeldAnimStop();
        player.powerInAction = false;
        player.gotHit = false;
    }

    /// <summary>
    /// Rocket: about 22.3 scaled seconds with the default timer (1.5 s intro, 1.5 s ramp to 26.0,
    /// 15 s hold, 1.2 s ramp-down, 2.1 s blinking, 1 s end). newLife also starts it by name on a
    /// revive.
    /// </summary>
    IEnumerator Roket()
    {
        player.xradius = 3;
        player.yradius = 3;

        player.SheeldGen();
        player.sheeldAnimOn = true;
        player.shield.Play();
        player.sheeldOn = true;
        player.sheeld.enabled = true;
        player.SheeldAnim();
        player.sheeld_pic.enabled = true;
        player.sheeld_collider.enabled = true;
        player.power_up.enabled = true;
        player.power_up_on.Play();
        // RoketOn is set before the first wait so that an AccBoost already in progress stops
        // changing the speed at once.
        BoostOn = true;
        RoketOn = true;
        player.gotHit = true;
        player.powerInAction = true;
        player.animator.SetTrigger("rage");
        player.turbine_anim.Play("turbine_on");
        got_roket_anim.SetActive(true);

        yield return new WaitForSeconds(1.5f);
        player.roketOn = true;
        player.roket.enabled = true;
        player.RoketAnim();
        companion.laser.enabled = true;
        companion.laserOn = true;
        companion.LaserAnim();
        yield return new WaitForSeconds(0.3f);
        player.forwardMovementSpeed = 9.1f;
        yield return new WaitForSeconds(0.3f);
        player.forwardMovementSpeed = 11.8f;
        yield return new WaitForSeconds(0.3f);
        player.forwardMovementSpeed = 15.4f;
        yield return new WaitForSeconds(0.3f);
        player.forwardMovementSpeed = 20.0f;
        yield return new WaitForSeconds(0.3f);
        player.forwardMovementSpeed = 26.0f;
        Comp_roket_anim.SetActive(true);

        yield return new WaitForSeconds(RoketTimer);
        Comp_roket_anim.SetActive(false);
        player.forwardMovementSpeed = 20.0f;
        yield return new WaitForSeconds(0.3f);
        player.forwardMovementSpeed = 15.4f;
        yield return new WaitForSeconds(0.3f);
        player.forwardMovementSpeed = 11.8f;
        yield return new WaitForSeconds(0.3f);
        player.forwardMovementSpeed = 9.1f;
        yield return new WaitForSeconds(0.3f);
        player.forwardMovementSpeed = 9.1f;
        player.power_up.enabled = false;
        player.turbine_anim.Play("turbine_off");
        player.animator.SetTrigger("rage");
        player.roket.enabled = false;
        player.roketOn = false;
        RoketOn = false;
        player.sheeld_pic.enabled = false;
        player.sheeld.enabled = false;
        companion.laser.enabled = false;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = true;
        player.sheeld.enabled = true;
        companion.laser.enabled = true;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = false;
        player.sheeld.enabled = false;
        companion.laser.enabled = false;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = true;
        player.sheeld.enabled = true;
        companion.laser.enabled = true;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = false;
        player.sheeld.enabled = false;
        companion.laser.enabled = false;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = true;
        player.sheeld.enabled = true;
        companion.laser.enabled = true;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = false;
        player.sheeld.enabled = false;
        companion.laser.enabled = false;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = true;
        player.sheeld.enabled = true;
        companion.laser.enabled = true;
        yield return new WaitForSeconds(1.0f);
        got_roket_anim.SetActive(false);
        player.sheeld_pic.enabled = false;
        player.sheeld_collider.enabled = false;
        player.sheeld.enabled = false;
        player.sheeldOn = false;
        player.RoketAnimStop();
        player.shield.Stop();
        player.SheeldAnimStop();
        companion.laser.enabled = false;
        companion.laserOn = false;
        player.powerInAction = false;
        player.gotHit = false;
        BoostOn = false;

    }

    /// <summary>
    /// Magnet with shield and laser: about 21.1 scaled seconds with the default timer, counting the
    /// 2 s wait after teardown.
    /// </summary>
    IEnumerator Magnet()
    {
        magnet_on = true;
        player.xradius = 3;
        player.yradius = 3;

        player.SheeldGen();
        player.sheeldAnimOn = true;
        player.shield.Play();
        player.sheeldOn = true;
        player.sheeld.enabled = true;
        player.SheeldAnim();
        player.sheeld_pic.enabled = true;
        player.sheeld_collider.enabled = true;
        player.power_up_on.Play();
        player.gotHit = true;
        player.powerInAction = true;
        player.animator.SetTrigger("rage");
        player.magnet_anim.Play("magnet_on");
        // MagnetPhis is active only for the 1 s intro plus MagnetTimer, not during the blinking.
        MagnetPhis.SetActive(true);
        got_magnet_anim.SetActive(true);
        yield return new WaitForSeconds(1f);
        companion.laser.enabled = true;
        companion.laserOn = true;
        companion.LaserAnim();
        Comp_magnet_anim.SetActive(true);
        yield return new WaitForSeconds(MagnetTimer);
        Comp_magnet_anim.SetActive(false);
        MagnetPhis.SetActive(false);
        player.magnet_anim.Play("magnet_off");
        player.animator.SetTrigger("rage");
        player.sheeld_pic.enabled = false;
        player.sheeld.enabled = false;
        companion.laser.enabled = false;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = true;
        player.sheeld.enabled = true;
        companion.laser.enabled = true;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = false;
        player.sheeld.enabled = false;
        companion.laser.enabled = false;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = true;
        player.sheeld.enabled = true;
        companion.laser.enabled = true;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = false;
        player.sheeld.enabled = false;
        companion.laser.enabled = false;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = true;
        player.sheeld.enabled = true;
        companion.laser.enabled = true;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = false;
        player.sheeld.enabled = false;
        companion.laser.enabled = false;
        yield return new WaitForSeconds(0.3f);
        player.sheeld_pic.enabled = true;
        player.sheeld.enabled = true;
        companion.laser.enabled = true;
        yield return new WaitForSeconds(1.0f);
        got_magnet_anim.SetActive(false);
        player.sheeld_pic.enabled = false;
        player.sheeld_collider.enabled = false;
        player.sheeld.enabled = false;
        player.sheeldOn = false;
        player.shield.Stop();
        player.SheeldAnimStop();
        companion.laser.enabled = false;
        companion.laserOn = false;
        player.powerInAction = false;
        player.gotHit = false;
        magnet_on = false;
        magnet.coins.Clear();
        yield return new WaitForSeconds(2f);
    }

    public void companionOn()
    {
        StartCoroutine(CompanionOn());
    }
    /// <summary>
    /// Plays the power-up sound and shows the companion animation. newLife also starts this
    /// directly when the player is revived.
    /// </summary>
    IEnumerator CompanionOn()
    {
        player.power_up_on.Play();
        Companion_anim.SetActive(true);
        yield return new WaitForSeconds(0.5f);
    }


    public void CompanionOff()
    {
        Companion_anim.SetActive(false);
    }

    /// <summary>
    /// Sets up a new run. It clears the per-run flags, creates the level tasks, starts polling,
    /// starts the world and the chaser, and then hands off to WaitForStart and gameStartCr. The
    /// pause button stays locked until WaitForStart unlocks it about 4 s later.
    /// </summary>
    public void GameMode()
    {
        player.StartUpdateDistanc();
        notificationsManager.daily_done_obj.SetActive(false);
        notificationsManager.unspent_points_obj.SetActive(false);
        mainCamera.engine_restart = false;
        level_is_done = false;
        player.overcheck_fix = false;
        dist_task_ready = false;
        coins_task_ready = false;
        pu_task_ready = false;
        levelManager.CreateTask();
        pauseBTN.interactable = false;
        // Level-task polling starts here only if the tutorial is already done; otherwise Learn5Cr
        // starts it at the end of the tutorial.
        if (learn_once_help)
        {
            InvokeRepeating("UpdateLevelCheck", 0.2f, 0.2f);
        }
        InvokeRepeating("SpeedUpCheck", 1f, 1f);
        powerManager.StopBatteryCheck();
        mainCamera.EndLevelOffPlay();
        worldManager.startWorld();
        // The battery flag is cleared and saved at the start of the run.
        powerManager.get_battery = false;
        ObscuredPrefs.SetBool("get_battery", powerManager.get_battery);
        ObscuredPrefs.Save();
        robotRecycler.startFollow = true;
        robotRecycler.startChase();
        StartCoroutine(WaitForStart());
        mainCamera.MusicOnPlay();
        robotRecycler.stopChase = false;
        StartCoroutine(gameStartCr());
    }

    /// <summary>
    /// GameStart turns true 3 scaled seconds after GameMode. One second later the tutorial begins
    /// on first play.
    /// </summary>
    IEnumerator gameStartCr()
    {
        yield return new WaitForSeconds(3f);
        stop_run_result = false;
        GameStart = true;
        yield return new WaitForSeconds(1f);
        if (!learn_once_help)
        {
            Learn0();
        }
    }

    ////Pause events
    public void ExitToMenu()
    {
        StartCoroutine(ExitToMenuCR());
    }

    /// <summary>
    /// Quitting from the pause menu closes the dialog and starts the resume countdown. The scaled
    /// 0.5 s wait can finish only once that countdown has restored Time.timeScale, and only then is
    /// the death staged. Setting second_life_once first sends EndLevelLoseCR straight to the
    /// results.
    /// </summary>
    IEnumerator ExitToMenuCR()
    {
        pauseDialog.SetActive(false);
        resumeTimePause();
        yield return new WaitForSeconds(0.5f);
        second_life_once = true;
        player.explosion.SetActive(true);
        player.smoke.SetActive(true);
        player.animator.SetBool("dead", true);
        player.animator.SetBool("recycled", true);
        player.being_catched.Play();
        player.dead = true;
        EndLevelLose();
        player.rigibody2D.drag = 0f;
        player.recycled_nt_anim.Play();
    }

    /// <summary>
    /// Audio is switched off right away, although startTimePauseCr only stops all audio after its
    /// count-up.
    /// </summary>
    public void PauseGame()
    {
        startTimePause();
        pauseDialog.SetActive(true);
        player.footstepsAudio.enabled = false;
        player.jetpackAudio.enabled = false;
    }

    public void ResumeGame()
    {
        pauseDialog.SetActive(false);
        resumeTimePause();
    }

    public void startInfoPause()
    {
        StartCoroutine(startInfoPauseCr());
    }
    /// <summary>
    /// Tutorial time-stop. The step buttons stay locked until the count-up ends so the player can't
    /// dismiss it early. After time_step_learn real seconds the scale drops to 0.000001, then the
    /// counter goes 1 to 5 with time_step_pause between digits; at 0.2 s that is 0.8 s from "1" to
    /// "5". It does not set active_pause.
    /// </summary>
    IEnumerator startInfoPauseCr()
    {
        learn_0_btn.interactable = false;
        learn_1_btn.interactable = false;
        learn_2_btn.interactable = false;
        learn_3_btn.interactable = false;
        learn_4_btn.interactable = false;
        help_in_action = true;
        timepause_lock.SetActive(true);
        timepause_lock_anim.Play("lockscreen_on");
        time_couner.Play("time_stop_on");
        task_text_object.SetActive(false);
        InfoGame_counter.text = " ";
        pauseOn = true;
        yield return new WaitForSecondsRealtime(time_step_learn);
        Time.timeScale = 0.000001f;
        InfoGame_counter.text = "1";
        yield return new WaitForSecondsRealtime(time_step_pause);
        InfoGame_counter.text = "2";
        yield return new WaitForSecondsRealtime(time_step_pause);
        InfoGame_counter.text = "3";
        yield return new WaitForSecondsRealtime(time_step_pause);
        InfoGame_counter.text = "4";
        yield return new WaitForSecondsRealtime(time_step_pause);
        InfoGame_counter.text = "5";
        help_in_action = false;
        player.StopAllAudio(); 
        learn_0_btn.interactable = true;
        learn_1_btn.interactable = true;
        learn_2_btn.interactable = true;
        learn_3_btn.interactable = true;
        learn_4_btn.interactable = true;
    }

    public void resumeInfoPause()
    {
        StartCoroutine(resumeInfoPauseCr());
    }
    /// <summary>
    /// Dismisses the tutorial step. The counter goes 5 to 1 in real time, and then the time scale
    /// is restored to match the distance reached.
    /// </summary>
    IEnumerator resumeInfoPauseCr()
    {
        learn_0_obj.SetActive(false);
        learn_1_obj.SetActive(false);
        learn_2_obj.SetActive(false);
        learn_3_obj.SetActive(false);
        learn_4_obj.SetActive(false);
        InfoGame_counter.text = "5";
        yield return new WaitForSecondsRealtime(time_step_pause);
        InfoGame_counter.text = "4";
        yield return new WaitForSecondsRealtime(time_step_pause);
        InfoGame_counter.text = "3";
        yield return new WaitForSecondsRealtime(time_step_pause);
        InfoGame_counter.text = "2";
        yield return new WaitForSecondsRealtime(time_step_pause);
        InfoGame_counter.text = "1";
        yield return new WaitForSecondsRealtime(time_step_pause);
        // Each threshold that pDist passes overwrites the scale, so the last one passed wins. With
        // rising costs, a distance past L3_cost but not L4_cost gives 1.3; below L1_cost it stays
        // 1.
        Time.timeScale = 1f;
        if (player.pDist > enemiesManager.L1_cost)
            Time.timeScale = 1.1f;
        if (player.pDist > enemiesManager.L2_cost)
            Time.timeScale = 1.2f;
        if (player.pDist > enemiesManager.L3_cost)
            Time.timeScale = 1.3f;
        if (player.pDist > enemiesManager.L4_cost)
            Time.timeScale = 1.4f;
        if (player.pDist > enemiesManager.L5_cost)
            Time.timeScale = 1.5f;
        if (player.pDist > enemiesManager.L6_cost)
            Time.timeScale = 1.6f;
        if (player.pDist > enemiesManager.L7_cost)
            Time.timeScale = 1.7f;
        pauseOn = false;
        timepause_lock_anim.Play("lockscreen_off");
        timepause_lock.SetActive(false);
        task_text_object.SetActive(true);
        time_couner.Play("time_stop_off");
        player.StartAllAudio();
        pauseBTN.interactable = true;
    }

    public void startTimePause()
    {
        StartCoroutine(startTimePauseCr());
    }
    /// <summary>
    /// Player pause, also used after a run ends. active_pause is set first so that tutorial
    /// coroutines and UpdateLearn hold off. Then the run UI hides, and after time_step_learn real
    /// seconds time freezes and the counter goes 1 to 5.
    /// </summary>
    IEnumerator startTimePauseCr()
    {
        active_pause = true;
        Game_UI_Panel.Play("run_ui_off");
        timepause_lock.SetActive(true);
        timepause_lock_anim.Play("lockscreen_on");
        time_couner.Play("time_stop_on");
        pauseOn = true;
        yield return new WaitForSecondsRealtime(time_step_learn);
        
        Time.timeScale = 0.000001f;
        InfoGame_counter.text = "1";
        yield return new WaitForSecondsRealtime(time_step_pause);
        InfoGame_counter.text = "2";
        yield return new WaitForSecondsRealtime(time_step_pause);
        InfoGame_counter.text = "3";
        yield return new WaitForSecondsRealtime(time_step_pause);
        InfoGame_counter.text = "4";
        yield return new WaitForSecondsRealtime(time_step_pause);
        InfoGame_counter.text = "5";
        player.StopAllAudio();
    }

    public void resumeTimePause()
    {
        StartCoroutine(resumeTimePauseCr());
    }
    /// <summary>
    /// Counts 5 to 1 in real time and then applies the same distance-based time scale as
    /// resumeInfoPauseCr. active_pause is cleared last, so waiting tutorial steps start only after
    /// the countdown.
    /// </summary>
    IEnumerator resumeTimePauseCr()
    {
        Game_UI_Panel.Play("run_ui_on");
        InfoGame_counter.text = "5";
        yield return new WaitForSecondsRealtime(time_step_pause);
        InfoGame_counter.text = "4";
        yield return new WaitForSecondsRealtime(time_step_pause);
        InfoGame_counter.text = "3";
        yield return new WaitForSecondsRealtime(time_step_pause);
        InfoGame_counter.text = "2";
        yield return new WaitForSecondsRealtime(time_step_pause);
        InfoGame_counter.text = "1";
        yield return new WaitForSecondsRealtime(time_step_pause);
        Time.timeScale = 1f;
        if (player.pDist > enemiesManager.L1_cost)
            Time.timeScale = 1.1f;
        if (player.pDist > enemiesManager.L2_cost)
            Time.timeScale = 1.2f;
        if (player.pDist > enemiesManager.L3_cost)
            Time.timeScale = 1.3f;
        if (player.pDist > enemiesManager.L4_cost)
            Time.timeScale = 1.4f;
        if (player.pDist > enemiesManager.L5_cost)
            Time.timeScale = 1.5f;
        if (player.pDist > enemiesManager.L6_cost)
            Time.timeScale = 1.6f;
        if (player.pDist > enemiesManager.L7_cost)
            Time.timeScale = 1.7f;
        pauseOn = false;
        timepause_lock_anim.Play("lockscreen_off");
        time_couner.Play("time_stop_off");
        player.StartAllAudio();
        timepause_lock.SetActive(false);
        pauseBTN.interactable = true;
        active_pause = false;
    }

    /// <summary>
    /// Immediate resume for going back to the menu. It skips the countdown and sets the scale to 1
    /// whatever the distance.
    /// </summary>
    public void resumeTimeForMenu()
    {
        Time.timeScale = 1f;
        pauseOn = false;
        timepause_lock_anim.Play("lockscreen_off");
        time_couner.Play("time_stop_off");
        player.StartAllAudio();
        timepause_lock.SetActive(false);
        active_pause = false;
    }


    ////Restart run again
    IEnumerator newLife()
    {
        player.powerInAction = true;
        player.animator.SetBool("game_start", true);
        player.wake_up.Play();

        mainCamera.cameraFollow = true;
        GameStart = true;
        player.animator.SetBool("wake_up", true);
        player.animator.SetBool("dead", false);
        StartCoroutine(CompanionOn());
        player.animator.SetTrigger("rage");
        player.rage = true;
        player.CompanionAnim.Play();
        StartCoroutine("Roket");
        player.kill_once = false;
        yield return new WaitForSeconds(5);
        robotRecycler.speedUpRecycler();
    }

    ////FadeOn and OffUI
    public void FadeOn()
    {
        StartCoroutine(FadeOnCR());
    }
    /// <summary>
    /// Leaves fadeObj active; a later FadeOff call hides it.
    /// </summary>
    IEnumerator FadeOnCR()
    {
        fadeObj.SetActive(true);
        fade.Play("fade_on");
        yield return new WaitForSecondsRealtime(1f);
    }

    public void FadeOff()
    {
        StartCoroutine(FadeOffCR());
    }
    /// <summary>
    /// The overlay is hidden after 1 real second so that it no longer covers the UI once the
    /// fade-out has played.
    /// </summary>
    IEnumerator FadeOffCR()
    {
        fadeObj.SetActive(true);
        fade.Play("fade_off");
        yield return new WaitForSecondsRealtime(1f);
        fadeObj.SetActive(false);
    }

    /// <summary>
    /// Staged start: after 2 s enemies and the run UI appear, 1 s later the camera follows and the
    /// speed boost begins, and 1 s after that the menu hides and pausing is allowed.
    /// </summary>
    IEnumerator WaitForStart()
    {
        mainCamera.game_begin = true;
        yield return new WaitForSeconds(2f);
        enemiesManager.startEnemies();
        Game_UI.SetActive(true);
        Game_UI_Panel.Play("run_ui_on");
        player.get_ready_nt_anim.Play();
        player.animator.SetBool("game_start", true);
        player.wake_up.Play();
        yield return new WaitForSeconds(1f);
        mainCamera.cameraFollow = true;
        Acc();
        yield return new WaitForSeconds(1f);
        Menu_UI.SetActive(false);
        pauseBTN.interactable = true;
    }

    ////second life run
    public void ShowAdsRun()
    {
        Advertisement.Show();
        lock_ads.SetActive(true);
        StartCoroutine(WaitAdsRun());
    }

    /// <summary>
    /// Time is set to 0 while the ad shows and put back afterwards. The yield before the loop gives
    /// the ad one frame to begin showing. ContinueGame then runs its own resume countdown.
    /// </summary>
    IEnumerator WaitAdsRun()
    {
        float currentTimeScale = Time.timeScale;
        Time.timeScale = 0;
        yield return null;
        while (Advertisement.isShowing)
            yield return null;
        Time.timeScale = currentTimeScale;
        yield return new WaitForSecondsRealtime(2f);
        lock_ads.SetActive(false);
        ContinueGame();
        close_second_life.interactable = true;
    }

    /// <summary>
    /// Starts the second life. randomPUindex is set to 2 so that, if the run ends during the revive
    /// rocket, ResetPlayer turns the turbine off. Tutorial polling that EndLevelLose cancelled is
    /// started again; level-task polling was never cancelled.
    /// </summary>
    public void ContinueGame()
    {
        mainCamera.engine_restart = false;
        randomPUindex = 2;
        player.animator.SetBool("recycled", false);
        second_life_once = true;
        second_life.SetActive(false);
        StopCoroutine("SecondLifeTimer");
        resumeTimePause();
        if (!learn_once_help)
            InvokeRepeating("UpdateLearn", 0.2f, 0.2f);
        stop_run_result = false;
        mainCamera.EndLevelOffPlay();
        mainCamera.MusicOnPlay();

        player.dead = false;
        StartCoroutine("newLife");
        restartDialog.SetActive(false);
        pauseDialog.SetActive(false);
        dist_bar.enabled = false;
        coins_bar.enabled = false;

    }
    /// <summary>
    /// Puts every power-up and effect back to its idle state. The StopCoroutine calls with string
    /// names work only because those coroutines were started by the same names. stop_run_result is
    /// set to true here, and ContinueGame or Reloadworld set it back to false.
    /// </summary>
    public void ResetPlayer()
    {
        player.SheeldAnimStop();
        player.RoketAnimStop();
        levelManager.wasChecked = false;
        player.kill_once = true;

        // Only the animation for the last pick is switched off: 2 turbine, 3 magnet, 4 both.
        if (player.powerInAction)
        {
            if (randomPUindex == 2)
            {
                player.turbine_anim.Play("turbine_off");
            }
            if (randomPUindex == 3)
            {
                player.magnet_anim.Play("magnet_off");
            }
            if (randomPUindex == 4)
            {
                player.turbine_anim.Play("turbine_off");
                player.magnet_anim.Play("magnet_off");
            }
        }
        stop_run_result = true;
        player.StopPlayerCR();
        StopCoroutine("newLife");
        StopCoroutine("AccBoost");
        StopCoroutine("Sheeld");
        StopCoroutine("Roket");
        StopCoroutine("Magnet");
        StopCoroutine("SuperRage");
        player.footstepsAudio.enabled = false;
        player.jetpackAudio.enabled = false;
        player.jetpack.emissionRate = 0f;
        Comp_rage_anim.SetActive(false);
        MagnetPhis.SetActive(false);
        player.power_up.enabled = false;
        player.roket.enabled = false;
        player.roketOn = false;
        RoketOn = false;
        got_rage_anim.SetActive(false);
        got_roket_anim.SetActive(false);
        got_magnet_anim.SetActive(false);
        got_sheeld_anim.SetActive(false);
        Comp_sheeld_anim.SetActive(false);
        Comp_roket_anim.SetActive(false);
        Comp_magnet_anim.SetActive(false);
        Comp_rage_anim.SetActive(false);
        player.sheeld_pic.enabled = false;
        player.sheeld_collider.enabled = false;
        player.sheeld.enabled = false;
        player.sheeldOn = false;
        player.shield.Stop();
        companion.laser.enabled = false;
        companion.laserOn = false;
        player.powerInAction = false;
        player.gotHit = false;
        player.hitOnce = false;
        BoostOn = false;
        magnet.coins.Clear();
        magnet_on = false;
        player.explosion.SetActive(false);
        player.rage = false;
        Companion_anim.SetActive(false);
        player.CompanionAnim.Stop();

    }
    ////Level Events when player win
    public void EndLevelWinTest()
    {
        CancelInvoke("UpdateLevelCheck");
        player.pDist = levelManager.base_task_1 + levelManager.add_task_1 * cloudVariables.levelCo;
        player.pCoins = levelManager.base_task_2 + levelManager.add_task_2 * cloudVariables.levelCo;
        player.powerUp_count = levelManager.base_task_3 + levelManager.add_task_3 * cloudVariables.levelCo/6;
        StartCoroutine(EndLevelWinCR());
    }

    public void EndLevelWin()
    {
         StartCoroutine(EndLevelWinCR());
    }

    /// <summary>
    /// Win ending: reset, then store the best distance, then slow the chaser down and play the end
    /// cue at 0.5 s real-time steps, then freeze time and show the result dialog. UpdateLevelCheck
    /// keeps running, but level_is_done stops it from winning again.
    /// </summary>
    IEnumerator EndLevelWinCR()
    {
        ResetPlayer();
        player.WinLightRun();
        levelManager.level_up_dlg.SetActive(false);
        mainCamera.WarningOffPlay();
        mainCamera.MusicOffPlay();
        if (cloudVariables.distCo < player.pDist)
        {
            cloudVariables.distCo = player.pDist;
        }
        cloudVariables.StorageSave();
        yield return new WaitForSecondsRealtime(0.5f);
        robotRecycler.slowDownRecycler();
        yield return new WaitForSecondsRealtime(0.5f);
        mainCamera.EndLevelOnPlay();
        yield return new WaitForSecondsRealtime(0.5f);
        GameStart = false;
        player.footstepsAudio.enabled = false;
        player.jetpackAudio.enabled = false;
        startTimePause();
        StartCoroutine(levelResult());
        restartDialog.SetActive(true);
        restartDialogAnim.Play("game_over_on");
        ObscuredPrefs.Save();
        announcement_in_action = false;
    }
    /// <summary>
    /// The 0.1 s realtime gap lets DispLevel finish its update before the task conditions are
    /// checked.
    /// </summary>
    IEnumerator levelResult()
    {
        levelManager.DispLevel();
        yield return new WaitForSecondsRealtime(0.1f);
        levelManager.TaskConditionCheck();
    }

    public void EndLevelResultTab()
    {
        ResultTab.SetActive(true);
        ResultAnim();
    }
    ////Level events when player lose
    public void EndLevelLose()
    {
        CancelInvoke("UpdateLearn");
        StartCoroutine(EndLevelLoseCR());
    }

    IEnumerator EndLevelLoseCR()
    {
        ResetPlayer();
        levelManager.level_up_dlg.SetActive(false);
        mainCamera.WarningOffPlay();
        mainCamera.MusicOffPlay();
        if (cloudVariables.distCo < player.pDist)
        {
            cloudVariables.distCo = player.pDist;
        }
        cloudVariables.StorageSave();
        yield return new WaitForSecondsRealtime(0.5f);
        robotRecycler.slowDownRecycler();
        yield return new WaitForSecondsRealtime(0.5f);       
        mainCamera.EndLevelOnPlay();
        yield return new WaitForSecondsRealtime(1f);
        GameStart = false;
        player.footstepsAudio.enabled = false;
        player.jetpackAudio.enabled = false;
        startTimePause();     
        // The second life is offered once per run. The ad button is enabled only if an ad is
        // ready, and the pay button only if the balance is at least 500, which PayToRunCR takes
        // off. With neither available (e.g. 499 coins and no ad), the results show at once.
        if (!second_life_once)
        {
            continue_pay.interactable = false;
            continue_ads.interactable = false;
            if (Advertisement.IsReady())
            {
                continue_ads.interactable = true;
            }
            else
            {
                continue_ads.interactable = false;
            }
            if (cloudVariables.coinsCo < 500)
            {
                continue_pay.interactable = false;
            }
            else
            {
                continue_pay.interactable = true;
            }
            if (!continue_pay.interactable && !continue_ads.interactable)
            {
                ResultTab.SetActive(true);
                ResultAnim();
            }
            else
            {
                second_life.SetActive(true);
                StartCoroutine("SecondLifeTimer");
            }
        }
        else
        {
            ResultTab.SetActive(true);
            ResultAnim();
        }
        restartDialog.SetActive(true);
        restartDialogAnim.Play("game_over_on");
        ObscuredPrefs.Save();

        announcement_in_action = false;
    }

    /// <summary>
    /// Called by the close button and when the countdown ends. It stops the timer and shows the
    /// results.
    /// </summary>
    public void SecondLifeClose()
    {
        StopCoroutine("SecondLifeTimer");
        second_life.SetActive(false);
        ResultTab.SetActive(true);
        ResultAnim();
    }

    /// <summary>
    /// Counts down once per real second and pads single digits, so 10 shows "10", "09" … "00" and
    /// then closes. The first value shown is not padded, and a count of 0 or less closes at once.
    /// </summary>
    IEnumerator SecondLifeTimer()
    {
        second_life_count_temp = second_life_count;
        second_life_timer.text = second_life_count_temp.ToString();
        while(second_life_count_temp > 0)
        {
            yield return new WaitForSecondsRealtime(1f);
            second_life_count_temp--;
            if (second_life_count_temp > 9)
            {
                second_life_timer.text = second_life_count_temp.ToString();
            }
            else
            {
                second_life_timer.text = "0"+ second_life_count_temp.ToString();
            }
        }
        SecondLifeClose();

    }

    /// <summary>
    /// Locks all three buttons so a second tap cannot pay twice or also pick the ad, and stops the
    /// timer so it cannot close the offer in the middle of payment.
    /// </summary>
    public void PayToRun()
    {
        StopCoroutine("SecondLifeTimer");
        close_second_life.interactable = false;
        continue_pay.interactable = false;
        continue_ads.interactable = false;
        StartCoroutine(PayToRunCR());
    }
    /// <summary>
    /// Takes 500 coins and saves, then resumes after 1 real second; the close button is unlocked
    /// again 1 s after the run continues.
    /// </summary>
    IEnumerator PayToRunCR()
    {
        powerManager.money_sound.Play();
        cloudVariables.coinsCo -= 500;
        cloudVariables.StorageSave();
        yield return new WaitForSecondsRealtime(1f);
        ContinueGame();
        yield return new WaitForSecondsRealtime(1f);
        close_second_life.interactable = true;
    }

    /// <summary>
    /// Same lock as PayToRun; WaitAdsRun unlocks the close button after the ad.
    /// </summary>
    public void AdsToRun()
    {
        StopCoroutine("SecondLifeTimer");
        close_second_life.interactable = false;
        continue_pay.interactable = false;
        continue_ads.interactable = false;
        ShowAdsRun();
    }

    public void EndCalculation()
    {
        StartCoroutine(CalculationEnd());
    }

    /// <summary>
    /// Ends the run for good. It fades out, returns time to 1, adds the run's coins to the balance,
    /// keeps the best distance, adds to the lifetime totals, saves everything and then rebuilds the
    /// menu scene.
    /// </summary>
    IEnumerator CalculationEnd()
    {
        FadeOn();
        yield return new WaitForSecondsRealtime(1f);
        resumeTimeForMenu();
        cloudVariables.coinsCo += player.pCoins;
        if (cloudVariables.distCo < player.pDist)
        {
            cloudVariables.distCo = player.pDist;
        }
        cloudVariables.StorageSave();
        totalTimes += 1;
        totalMeters += player.pDist;
        totalCoins += player.pCoins;
        ObscuredPrefs.SetInt("totalTimes", totalTimes);
        ObscuredPrefs.SetInt("totalMeters", totalMeters);
        ObscuredPrefs.SetInt("totalCoins", totalCoins);       
        ObscuredPrefs.Save();
        yield return new WaitForSecondsRealtime(1f);

        StartCoroutine(Reloadworld());
    }

    /// <summary>
    /// Takes the run apart and sets up the menu again. It clears counters and per-run flags, stops
    /// world, enemies, chaser and polling, and freezes the player. Then it enables total_destroyer
    /// at the player's position for 1 real second and resets the camera, animator and menu. The
    /// fade-in comes only after all of this is in place.
    /// </summary>
    IEnumerator Reloadworld()
    {
        
        player.StopUpdateDistanc();
        player.kill_once = false;
        StopCoroutine("newLife");
        mainCamera.engine_restart = false;
        notificationsManager.daily_done_obj.SetActive(false);
        powerManager.DailyUpdateShort();
        notificationsManager.rrm_logo_obj.SetActive(true);
        powerManager.updateTotal();
        notificationsManager.unspent_points_obj.SetActive(false);
        player.pDist = 0;
        player.pCoins = 0;
        player.powerUp_count = 0;
        second_life_once = false;
        levelManager.wasChecked = false;
        powerManager.once_balance_ads = false;
        powerManager.once_battery_ads = false;
        powerManager.once_battery_invite = false;
        player.UpdateUI();
        robotRecycler.chaseMode = false;
        robotRecycler.stopChaseCR();
        CancelInvoke("UpdateLevelCheck");
        CancelInvoke("SpeedUpCheck");
        enemiesManager.stopEnemies();
        worldManager.stopWorld();
        player.rigibody2D.constraints = RigidbodyConstraints2D.FreezeAll;
        total_destroyer.transform.position = player.trPlayer.position;
        total_destroyer.SetActive(true);
        yield return new WaitForSecondsRealtime(1f);
        total_destroyer.SetActive(false);
        ResultTab.SetActive(false);
        restartDialog.SetActive(false);
        stop_run_result = false;
        worldManager.RandomWorld();
        notificationsManager.vendor_store.SetActive(true);
        notificationsManager.vendor_recycler.SetActive(false);
        // The chaser and camera go back to fixed menu positions.
        robotRecycler.trRecycler.position = new Vector2(-31.826f, 1.02f);
        player.animator.SetBool("dead", true);
        player.animator.SetBool("recycled", false);
        player.animator.SetBool("game_start", false);
        player.animator.SetBool("restart", true);
        menuManager.ZZZ_sleep.SetActive(true);
        mainCamera.game_begin = false;
        mainCamera.cameraFollow = false;
        mainCamera.trCamera.position = new Vector3(38.18f, 30f, -90f);
        powerManager.UpdateBatteriesCount();
        menuManager.extra_menu.SetActive(true);
        menuManager.extra_menu_anim.Play("extra_menu_on");
        Game_UI.SetActive(false);
        Menu_UI.SetActive(true);
        menuManager.main_logo.SetBool("isStarted", false);
        menuManager.playButton.SetBool("isHidden", false);
        menuManager.EndlessRunStart.interactable = true;
        notificationsManager.check_box();
        yield return new WaitForSecondsRealtime(1f);
        FadeOff();
        player.dead = false;
        // The destroyer is moved to the player again after the reset, while it is inactive.
        total_destroyer.transform.position = player.trPlayer.position;
        yield return new WaitForSecondsRealtime(1f);
        menuManager.main_menu_anim.Play("STOP GAME");
    }

    /// <summary>
    /// Started by string name so that ResetPlayer can stop it with StopCoroutine("AccBoost").
    /// </summary>
    public void Acc()
    {
        StartCoroutine("AccBoost");
    }

    public void ResultAnim()
    {
        StartCoroutine(ResultAnimShow());
    }

    /// <summary>
    /// Each label flickers through fixed digit strings at 0.1 s real-time steps (0.8 s in total)
    /// before showing the real value. Realtime waits are needed because time is frozen while the
    /// results show.
    /// </summary>
    IEnumerator ResultAnimShow()
    {
        dist_bar.enabled = true;
        distAchieved.text = "1010";
        yield return new WaitForSecondsRealtime(0.1f);

        distAchieved.text = "0101";
        yield return new WaitForSecondsRealtime(0.1f);
        distAchieved.text = "0101";
        yield return new WaitForSecondsRealtime(0.1f);
        distAchieved.text = "0111";
        yield return new WaitForSecondsRealtime(0.1f);
        distAchieved.text = "1010";
        yield return new WaitForSecondsRealtime(0.1f);
        distAchieved.text = "0101";
        yield return new WaitForSecondsRealtime(0.1f);
        distAchieved.text = "0101";
        yield return new WaitForSecondsRealtime(0.1f);
        distAchieved.text = "0111";
        yield return new WaitForSecondsRealtime(0.1f);
        distAchieved.text = player.pDist.ToString();
        coins_bar.enabled = true;
        coinsaAchieved.text = "1010";
        yield return new WaitForSecondsRealtime(0.1f);

        coinsaAchieved.text = "0101";
        yield return new WaitForSecondsRealtime(0.1f);
        coinsaAchieved.text = "0101";
        yield return new WaitForSecondsRealtime(0.1f);
        coinsaAchieved.text = "0111";
        yield return new WaitForSecondsRealtime(0.1f);
        coinsaAchieved.text = "1010";
        yield return new WaitForSecondsRealtime(0.1f);
        coinsaAchieved.text = "0101";
        yield return new WaitForSecondsRealtime(0.1f);
        coinsaAchieved.text = "0101";
        yield return new WaitForSecondsRealtime(0.1f);
        coinsaAchieved.text = "0111";
        yield return new WaitForSecondsRealtime(0.1f);
        coinsaAchieved.text = player.pCoins.ToString();
        yield return new WaitForSecondsRealtime(0.2f);
    }

    /// <summary>
    /// Polled every second from GameMode. It shows speed_up only while no boost runs, and the
    /// danger animation while the chaser is close.
    /// </summary>
    public void SpeedUpCheck()
    {
        if (BoostOn)
        {
            speed_up.SetActive(false);
        }
        if (!BoostOn)
        {
            speed_up.SetActive(true);
        }
        if (robotRecycler.playerClose)
        { 
            chase_dange_anim.SetActive(true);
        }
        if (!robotRecycler.playerClose)
        {
            chase_dange_anim.SetActive(false);
        }
    }

    /// <summary>
    /// Start-of-run boost. Speed goes 9.1, 10.1, 12.1, 14.5, 17.4 at 0.2 s steps, holds 4 s, then
    /// comes back down to 9.1, about 6 s in all. Each step checks RoketOn, so a rocket that starts
    /// partway skips every remaining wait and speed write; BoostOn then stays set until the rocket
    /// clears it.
    /// </summary>
    IEnumerator AccBoost()
    {
        BoostOn = true;
        if (!RoketOn)
        {
            yield return new WaitForSeconds(0.2f);
        }
        if (!RoketOn)
        {
            player.forwardMovementSpeed = 9.1f;
        }
        if (!RoketOn)
        {
            yield return new WaitForSeconds(0.2f);
        }
        if (!RoketOn)
        {
            player.forwardMovementSpeed = 10.1f;
        }
        if (!RoketOn)
        {
            yield return new WaitForSeconds(0.2f);
        }
        if (!RoketOn)
        {
            player.forwardMovementSpeed = 12.1f;
        }
        if (!RoketOn)
        {
            yield return new WaitForSeconds(0.2f);
        }
        if (!RoketOn)
        {
            player.forwardMovementSpeed = 14.5f;
        }
        if (!RoketOn)
        {
            yield return new WaitForSeconds(0.2f);
        }
        if (!RoketOn)
        {
            player.forwardMovementSpeed = 17.4f;
        }
        if (!RoketOn)
        {
            yield return new WaitForSeconds(4f);
        }
        if (!RoketOn)
        {
            player.forwardMovementSpeed = 14.5f;
        }
        if (!RoketOn)
        {
            yield return new WaitForSeconds(0.2f);
        }
        if (!RoketOn)
        {
            player.forwardMovementSpeed = 12.1f;
        }
        if (!RoketOn)
        {
            yield return new WaitForSeconds(0.2f);
        }
        if (!RoketOn)
        {
            player.forwardMovementSpeed = 10.1f;
        }
        if (!RoketOn)
        {
            yield return new WaitForSeconds(0.2f);
        }
        if (!RoketOn)
        {
            player.forwardMovementSpeed = 9.1f;
        }
        if (!RoketOn)
        {
            yield return new WaitForSeconds(0.2f);
        }
        if (!RoketOn)
        {
            player.forwardMovementSpeed = 9.1f;
        }
        if (!RoketOn)
        {
            yield return new WaitForSeconds(0.2f);
        }
        if (!RoketOn)
        {
            BoostOn = false;
        }
    }
}
