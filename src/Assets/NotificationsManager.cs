/*
 * Runs the game's scripted UI sequences: an intro with a camera pan and a contract offer, a
 * stepped tutorial, and one-time level notifications delivered by a helper drone with a prize box.
 * Start loads the per-level "has played" flags from ObscuredPrefs and starts check_box_delivery.
 * That coroutine either plays the intro or shows the prize box for the current
 * cloudVariables.levelCo; CheckNotifications then opens that level's panel. Opening a panel sets
 * notification_is_active and calls the drone in; all_close or rage_close clears the flag, sends
 * the drone away and hides every panel. Most steps are coroutines timed with
 * WaitForSecondsRealtime, so their pacing ignores Time.timeScale.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class NotificationsManager : MonoBehaviour {
    public MenuManager menuManager;
    public GameManager gameManager;
    public PowerManager powerManager;
    public CloudVariables cloudVariables;
    public StoreManager storeManager;
    public MainCamera mainCamera;
    public LevelManager levelManager;
    public Player player;
    public GameObject first_run_obj;
    public GameObject LetsBegin;
    /// <summary>
    /// Per-level notification panels: WL1 through WL12 match levelCo 1 to 12 exactly, and WL13
    /// serves every level above 12. close_ie hides all of them, together with LetsBegin, whichever
    /// one was open.
    /// </summary>
    public GameObject WL1;
    public GameObject WL2;
    public GameObject WL3;
    public GameObject WL4;
    public GameObject WL5;
    public GameObject WL6;
    public GameObject WL7;
    public GameObject WL8;
    public GameObject WL9;
    public GameObject WL10;
    public GameObject WL11;
    public GameObject WL12;
    public GameObject WL13;

    /// <summary>
    /// Read from prefs in Start. When false, check_box_delivery plays the intro sequence. When
    /// true, Start restores the main menu, and drone arrival and departure also raise and lower the
    /// lock screen.
    /// </summary>
    public ObscuredBool first_run;
    /// <summary>
    /// Saved flags matching the panels above. Start reads them, and each is written with
    /// ObscuredPrefs.Save as its panel opens, so a level's prize box and notification appear only
    /// until that level's flag is saved.
    /// </summary>
    public ObscuredBool WL1_has_played;
    public ObscuredBool WL2_has_played;
    public ObscuredBool WL3_has_played;
    public ObscuredBool WL4_has_played;
    public ObscuredBool WL5_has_played;
    public ObscuredBool WL6_has_played;
    public ObscuredBool WL7_has_played;
    public ObscuredBool WL8_has_played;
    public ObscuredBool WL9_has_played;
    public ObscuredBool WL10_has_played;
    public ObscuredBool WL11_has_played;
    public ObscuredBool WL12_has_played;
    public ObscuredBool WL13_has_played;

    /// <summary>
    /// Set by whichever level block in check_notifications opens a panel, and cleared by all_close
    /// or rage_close. While it is set, no level block can open another panel.
    /// </summary>
    public bool notification_is_active;

    public GameObject tutor_s0;
    public GameObject tutor_s1;
    public GameObject tutor_s2;
    public GameObject tutor_s3;
    public GameObject tutor_s4;
    public GameObject tutor_s5;
    /// <summary>
    /// Shown only during tutorial step 0 and removed when step 1 starts.
    /// </summary>
    public GameObject tutor_lock;

    public GameObject help_drone;
    public Animator help_droneAnim;

    public Animation lock_screen_anim;
    public GameObject lock_screen_notification;

    /// <summary>
    /// Seconds that check_notifications waits between calling the drone in and showing the panel.
    /// </summary>
    public float notification_delay;

    public GameObject prize_box;
    public GameObject point_to_menu;
    public GameObject prize_btn;
    public Animation prize_box_anim;

    /// <summary>
    /// Set by BoxDelivery and cleared by BoxOff. While it is set, check_box_delivery holds back the
    /// daily-done and unspent-points indicators.
    /// </summary>
    public bool box_delivered;

    public GameObject Extra_menu_obj;
    public GameObject MainMenu_obj;

    public GameObject vendor_pad_alarm;
    public GameObject vendor_pad_music;

    public GameObject intro_message_obj;
    public Animation intro_message_anim;
    public Button intro_message_btn;
    public GameObject intro_message_open;
    public Button accept_contract_btn;

    public GameObject vendor_store;
    public GameObject vendor_recycler;
    public GameObject smoke_block;
    public GameObject smoke_recycler_1;
    public GameObject smoke_recycler_2;
    public GameObject smoke_recycler_3;
    public GameObject smoke_recycler_4;

    public GameObject rrm_logo_obj;
    public GameObject dozer_text;
    public GameObject bork_text;
    public GameObject rrm_text;

    public GameObject exit_pause_menu;

    /// <summary>
    /// Set by tutorial steps 0 to 4 as each one starts, and all cleared together in
    /// tutorial_done_close; step 5 sets no flag.
    /// </summary>
    public bool tutor_0_done;
    public bool tutor_1_done;
    public bool tutor_2_done;
    public bool tutor_3_done;
    public bool tutor_4_done;

    public GameObject amazing_done;
    public GameObject daily_done_obj;
    public GameObject unspent_points_obj;

    // start
    private void Start() {
        // The flags must be loaded before check_box runs. A coroutine executes synchronously up to
        // its first yield, so check_box_delivery reads first_run at once, and the WL flags too
        // when first_run is already true.
        first_run = ObscuredPrefs.GetBool("first_run");
        WL1_has_played = ObscuredPrefs.GetBool("WL1_has_played");
        WL2_has_played = ObscuredPrefs.GetBool("WL2_has_played");
        WL3_has_played = ObscuredPrefs.GetBool("WL3_has_played");
        WL4_has_played = ObscuredPrefs.GetBool("WL4_has_played");
        WL5_has_played = ObscuredPrefs.GetBool("WL5_has_played");
        WL6_has_played = ObscuredPrefs.GetBool("WL6_has_played");
        WL7_has_played = ObscuredPrefs.GetBool("WL7_has_played");
        WL8_has_played = ObscuredPrefs.GetBool("WL8_has_played");
        WL9_has_played = ObscuredPrefs.GetBool("WL9_has_played");
        WL10_has_played = ObscuredPrefs.GetBool("WL10_has_played");
        WL11_has_played = ObscuredPrefs.GetBool("WL11_has_played");
        WL12_has_played = ObscuredPrefs.GetBool("WL12_has_played");
        WL13_has_played = ObscuredPrefs.GetBool("WL13_has_played");

        check_box();

        // Restores the normal main menu for a player past the intro. The intro path in
        // check_box_delivery does the reverse: it hides the play button and disables
        // EndlessRunStart.
        if (first_run == true) {
            menuManager.playButton.SetBool("isHidden", false);
            menuManager.EndlessRunStart.interactable = true;
            rrm_logo_obj.SetActive(true);
            menuManager.main_menu_anim.Play("STOP GAME");
        }
    }
    // functions
    public void check_box() {
        // Starts the same coroutine as CheckBoxDelivery; Start uses this entry point.
        StartCoroutine(check_box_delivery());
    }

    public void OpenMessageIntro() {
        StartCoroutine(OpenMessageIntroCR());
    }
    /// <summary>
    /// Disables the intro button first so it takes no further clicks. It then waits 0.4 s for
    /// intro_btn_off to play before swapping the closed message for the open one. The message is
    /// shown through gameManager's restart dialog.
    /// </summary>
    private IEnumerator OpenMessageIntroCR() {
        exit_pause_menu.SetActive(false);
        vendor_pad_alarm.SetActive(false);
        intro_message_btn.interactable = false;
        intro_message_anim.Play("intro_btn_off");
        yield return new WaitForSecondsRealtime(0.4f);
        intro_message_obj.SetActive(false);
        intro_message_open.SetActive(true);
        gameManager.restartDialog.SetActive(true);
        gameManager.restartDialogAnim.Play("game_over_on");
    }
    public void AcceptContract() {
        bork_text.SetActive(false);
        StartCoroutine(AcceptContractCR());
    }
    /// <summary>
    /// Takes about 8.4 s of real time (0.4 + 1 + 1 + 1 + 1 + 2 + 1 + 1). It closes the dialog and
    /// swaps the vendor store for the recycler. It then lights the four smoke objects one second
    /// apart, starts the simulator behind them and clears the smoke.
    /// </summary>
    private IEnumerator AcceptContractCR() {
        rrm_text.SetActive(true);
        smoke_block.SetActive(true);
        // camera_intro stays true for the whole sequence and is cleared only at its last step.
        mainCamera.camera_intro = true;
        vendor_store.SetActive(false);
        vendor_recycler.SetActive(true);
        mainCamera.EndLevelOffPlay();
        accept_contract_btn.interactable = false;
        gameManager.restartDialogAnim.Play("game_over_off");
        yield return new WaitForSecondsRealtime(0.4f);
        gameManager.restartDialog.SetActive(false);
        intro_message_open.SetActive(false);
        yield return new WaitForSecondsRealtime(1f);
        smoke_recycler_1.SetActive(true);
        yield return new WaitForSecondsRealtime(1f);
        smoke_recycler_2.SetActive(true);
        yield return new WaitForSecondsRealtime(1f);
        smoke_recycler_3.SetActive(true);
        yield return new WaitForSecondsRealtime(1f);
        smoke_recycler_4.SetActive(true);
        yield return new WaitForSecondsRealtime(2f);
        // SimulatorStart runs while all four smokes are still showing, one second before they are
        // hidden.
        menuManager.SimulatorStart();
        yield return new WaitForSecondsRealtime(1f);
        smoke_recycler_1.SetActive(false);
        smoke_recycler_2.SetActive(false);
        smoke_recycler_3.SetActive(false);
        smoke_recycler_4.SetActive(false);
        // Replaces the slow store pan set in check_box_delivery (speed 0.01, camera_store true)
        // with a faster speed and turns the store view off.
        mainCamera.camera_speed = 0.03f;
        mainCamera.camera_store = false;
        yield return new WaitForSecondsRealtime(1f);
        smoke_block.SetActive(false);
        rrm_text.SetActive(false);
        mainCamera.camera_intro = false;
    }

    public void lock_screen_on() {
        lock_screen_notification.SetActive(true);
        lock_screen_anim.Play("lockscreen_on");
    }
    public void lock_screen_off() {
        StartCoroutine(lock_screen_cr());
    }
    /// <summary>
    /// The 0.4 s wait lets lockscreen_off play before the object is deactivated. lock_screen_on
    /// needs no wait because it activates the object first.
    /// </summary>
    private IEnumerator lock_screen_cr() {
        lock_screen_anim.Play("lockscreen_off");
        yield return new WaitForSecondsRealtime(0.4f);
        lock_screen_notification.SetActive(false);
    }

    /// <summary>
    /// Steps are meant to run in order 0 to 5. Each step hides only the previous step's object, so
    /// calling one out of order leaves an earlier panel visible. For example, calling step 3 while
    /// step 1 is shown leaves step 1 on screen.
    /// </summary>
    public void tutorial_start() {
        tutor_lock.SetActive(true);
        tutor_s0.SetActive(true);
        tutor_0_done = true;
    }
    public void tutorial_s1_start() {
        tutor_lock.SetActive(false);
        tutor_s0.SetActive(false);
        tutor_s1.SetActive(true);
        tutor_1_done = true;
    }
    public void tutorial_s2_start() {
        tutor_s1.SetActive(false);
        tutor_s2.SetActive(true);
        tutor_2_done = true;
    }
    public void tutorial_s3_start() {
        tutor_s2.SetActive(false);
        tutor_s3.SetActive(true);
        tutor_3_done = true;
    }
    public void tutorial_s4_start() {
        tutor_s3.SetActive(false);
        tutor_s4.SetActive(true);
        tutor_4_done = true;
    }
    public void tutorial_s5_start() {
        tutor_s4.SetActive(false);
        tutor_s5.SetActive(true);
    }
    /// <summary>
    /// Ends the tutorial: clears the step flags, lights both fireworks and hides the last panel.
    /// stop_tutorial_fireworks turns the fireworks off about 4.1 s later (0.1 + 0.5 + 0.5 + 3).
    /// </summary>
    public void tutorial_done_close() {
        tutor_0_done = false;
        tutor_1_done = false;
        tutor_2_done = false;
        tutor_3_done = false;
        tutor_4_done = false;

        levelManager.fireworks_1.SetActive(true);
        levelManager.fireworks_2.SetActive(true);

        tutor_s5.SetActive(false);
        StartCoroutine(stop_tutorial_fireworks());
    }
    private IEnumerator stop_tutorial_fireworks() {
        menuManager.CloseProfile();
        yield return new WaitForSecondsRealtime(0.1f);
        // The main menu goes off 0.1 s after the profile closes, before the amazing notice plays.
        menuManager.main_menu_OFF();
        yield return new WaitForSecondsRealtime(0.5f);
        player.amazing_nt_anim.Play();
        yield return new WaitForSecondsRealtime(0.5f);
        amazing_done.SetActive(true);
        yield return new WaitForSecondsRealtime(3f);
        amazing_done.SetActive(false);
        levelManager.fireworks_1.SetActive(false);
        levelManager.fireworks_2.SetActive(false);
    }

    // notifications block ==========
    public void droneDepart() {
        StartCoroutine(drone_depart());
    }
    /// <summary>
    /// Clears isOn to start the drone's exit and waits 1.5 s. When first_run is set, it then lifts
    /// the lock screen. The drone object is deactivated only after a further 0.5 s.
    /// </summary>
    private IEnumerator drone_depart() {
        // Paired with EndLevelOffPlay in drone_arrive.
        mainCamera.EndLevelOnPlay();
        help_droneAnim.SetBool("isOn", false);
        yield return new WaitForSecondsRealtime(1.5f);
        if (first_run == true) {
            lock_screen_off();
        }
        yield return new WaitForSecondsRealtime(0.5f);
        help_drone.SetActive(false);
    }
    public void droneArrive() {
        StartCoroutine(drone_arrive());
    }
    /// <summary>
    /// Mirrors drone_depart: when first_run is set, the lock screen goes up at once. The drone
    /// appears after 0.5 s and is activated before its isOn parameter is set.
    /// </summary>
    private IEnumerator drone_arrive() {
        mainCamera.EndLevelOffPlay();
        if (first_run == true) {
            lock_screen_on();
        }
        yield return new WaitForSecondsRealtime(0.5f);
        help_drone.SetActive(true);
        help_droneAnim.SetBool("isOn", true);

    }

    /// <summary>
    /// Closes a level notification and also removes the prize box. rage_close does the same without
    /// touching the box.
    /// </summary>
    public void all_close() {
        notification_is_active = false;
        menuManager.dlg_levels.Play("notification_off");
        StartCoroutine(close_ie());
        BoxOff();
        prize_box_anim.Play("prize_box_open");
    }
    public void rage_close() {
        notification_is_active = false;
        menuManager.dlg_levels.Play("notification_off");
        StartCoroutine(close_ie());
    }
    /// <summary>
    /// Both callers clear notification_is_active just before starting this, and the check runs
    /// before the first yield. So whenever either caller starts it, the drone departs.
    /// </summary>
    private IEnumerator close_ie() {
        if (notification_is_active == false) {
            droneDepart();
        }
        // Waits 0.5 s after the callers start notification_off, then hides the dialog and every
        // panel, whichever one was open.
        yield return new WaitForSecondsRealtime(0.5f);
        menuManager.DlgLevels.SetActive(false);

        LetsBegin.SetActive(false);
        WL1.SetActive(false);
        WL2.SetActive(false);
        WL3.SetActive(false);
        WL4.SetActive(false);
        WL5.SetActive(false);
        WL6.SetActive(false);
        WL7.SetActive(false);
        WL8.SetActive(false);
        WL9.SetActive(false);
        WL10.SetActive(false);
        WL11.SetActive(false);
        WL12.SetActive(false);
        WL13.SetActive(false);

        // The daily-done indicator appears only when the reward has not been taken and all three
        // daily tasks are done. Unlike check_box_delivery, this check does not consult
        // box_delivered.
        if (powerManager.get_daily_reward_once == false && 
            powerManager.daily_task_1_done == true && 
            powerManager.daily_task_2_done == true && 
            powerManager.daily_task_3_done == true) 
        {
            daily_done_obj.SetActive(true);

        }
        // Any non-zero power_points, negative included, shows the unspent-points indicator.
        if (powerManager.power_points != 0) {
            unspent_points_obj.SetActive(true);
        }

        // Brings back the extra menu that check_notifications hid when the panel opened.
        yield return new WaitForSecondsRealtime(0.3f);
        menuManager.extra_menu_anim.Play("extra_menu_on");
    }
    public void CheckNotifications() {
        StartCoroutine(check_notifications());
    }
    /// <summary>
    /// Blocks are checked in order, and each requires notification_is_active to be false. The
    /// matching block sets it before its first wait, so at most one panel opens per call. For
    /// example, levelCo 7 opens WL7, levelCo 15 falls to the WL13 block, and levelCo 0 or below
    /// opens nothing.
    /// </summary>
    private IEnumerator check_notifications() {
        if (notification_is_active == false && WL1_has_played == false && cloudVariables.levelCo == 1) {
            // Hides the extra menu while the notification is up; close_ie plays extra_menu_on to
            // restore it.
            menuManager.extra_menu_anim.Play("extra_menu_off");
            prize_box_anim.Stop("prize_box_idle");
            prize_box_anim.Play("prize_box_open");
            droneArrive();
            notification_is_active = true;
            // The drone's arrival, including its own 0.5 s wait, runs during this delay. The
            // level's flag is saved only after the delay, once the panel shows.
            yield return new WaitForSecondsRealtime(notification_delay);
            menuManager.DlgLevels.SetActive(true);
            WL1.SetActive(true);
            menuManager.dlg_levels.Play("notification_on");
            // Once saved, check_box_delivery no longer puts out this level's box and this block no
            // longer matches, even on a later run.
            WL1_has_played = true;
            ObscuredPrefs.SetBool("WL1_has_played", WL1_has_played);
            ObscuredPrefs.Save();
            // Only the level 1 panel starts the falling coins, 4 s after it opens. FirstMoneyCR
            // stops them before its own payout.
            yield return new WaitForSecondsRealtime(4f);
            powerManager.coins_fall.SetActive(true);
        }

        if (notification_is_active == false && WL2_has_played == false && cloudVariables.levelCo == 2) {
            menuManager.extra_menu_anim.Play("extra_menu_off");
            prize_box_anim.Stop("prize_box_idle");
            prize_box_anim.Play("prize_box_open");
            droneArrive();
            notification_is_active = true;
            yield return new WaitForSecondsRealtime(notification_delay);
            menuManager.DlgLevels.SetActive(true);
            WL2.SetActive(true);
            menuManager.dlg_levels.Play("notification_on");
            WL2_has_played = true;
            ObscuredPrefs.SetBool("WL2_has_played", WL2_has_played);
            ObscuredPrefs.Save();
        }

        if (notification_is_active == false && WL3_has_played == false && cloudVariables.levelCo == 3) {
            menuManager.extra_menu_anim.Play("extra_menu_off");
            prize_box_anim.Stop("prize_box_idle");
            prize_box_anim.Play("prize_box_open");
            droneArrive();
            notification_is_active = true;
            yield return new WaitForSecondsRealtime(notification_delay);
            menuManager.DlgLevels.SetActive(true);
            WL3.SetActive(true);
            menuManager.dlg_levels.Play("notification_on");
            WL3_has_played = true;
            ObscuredPrefs.SetBool("WL3_has_played", WL3_has_played);
            ObscuredPrefs.Save();
        }

        if (notification_is_active == false && WL4_has_played == false && cloudVariables.levelCo == 4) {
            menuManager.extra_menu_anim.Play("extra_menu_off");
            prize_box_anim.Stop("prize_box_idle");
            prize_box_anim.Play("prize_box_open");
            droneArrive();
            notification_is_active = true;
            yield return new WaitForSecondsRealtime(notification_delay);
            menuManager.DlgLevels.SetActive(true);
            WL4.SetActive(true);
            menuManager.dlg_levels.Play("notification_on");
            WL4_has_played = true;
            ObscuredPrefs.SetBool("WL4_has_played", WL4_has_played);
            ObscuredPrefs.Save();
        }

        if (notification_is_active == false && WL5_has_played == false && cloudVariables.levelCo == 5) {
            menuManager.extra_menu_anim.Play("extra_menu_off");
            prize_box_anim.Stop("prize_box_idle");
            prize_box_anim.Play("prize_box_open");
            droneArrive();
            notification_is_active = true;
            yield return new WaitForSecondsRealtime(notification_delay);
            menuManager.DlgLevels.SetActive(true);
            WL5.SetActive(true);
            menuManager.dlg_levels.Play("notification_on");
            WL5_has_played = true;
            ObscuredPrefs.SetBool("WL5_has_played", WL5_has_played);
            ObscuredPrefs.Save();
        }

        if (notification_is_active == false && WL6_has_played == false && cloudVariables.levelCo == 6) {
            menuManager.extra_menu_anim.Play("extra_menu_off");
            prize_box_anim.Stop("prize_box_idle");
            prize_box_anim.Play("prize_box_open");
            droneArrive();
            notification_is_active = true;
            yield return new WaitForSecondsRealtime(notification_delay);
            menuManager.DlgLevels.SetActive(true);
            WL6.SetActive(true);
            menuManager.dlg_levels.Play("notification_on");
            WL6_has_played = true;
            ObscuredPrefs.SetBool("WL6_has_played", WL6_has_played);
            ObscuredPrefs.Save();
        }

        if (notification_is_active == false && WL7_has_played == false && cloudVariables.levelCo == 7) {
            menuManager.extra_menu_anim.Play("extra_menu_off");
            prize_box_anim.Stop("prize_box_idle");
            prize_box_anim.Play("prize_box_open");
            droneArrive();
            notification_is_active = true;
            yield return new WaitForSecondsRealtime(notification_delay);
            menuManager.DlgLevels.SetActive(true);
            WL7.SetActive(true);
            menuManager.dlg_levels.Play("notification_on");
            WL7_has_played = true;
            ObscuredPrefs.SetBool("WL7_has_played", WL7_has_played);
            ObscuredPrefs.Save();
        }

        if (notification_is_active == false && WL8_has_played == false && cloudVariables.levelCo == 8) {
            menuManager.extra_menu_anim.Play("extra_menu_off");
            prize_box_anim.Stop("prize_box_idle");
            prize_box_anim.Play("prize_box_open");
            droneArrive();
            notification_is_active = true;
            yield return new WaitForSecondsRealtime(notification_delay);
            menuManager.DlgLevels.SetActive(true);
            WL8.SetActive(true);
            menuManager.dlg_levels.Play("notification_on");
            WL8_has_played = true;
            ObscuredPrefs.SetBool("WL8_has_played", WL8_has_played);
            ObscuredPrefs.Save();
        }

        if (notification_is_active == false && WL9_has_played == false && cloudVariables.levelCo == 9) {
            menuManager.extra_menu_anim.Play("extra_menu_off");
            prize_box_anim.Stop("prize_box_idle");
            prize_box_anim.Play("prize_box_open");
            droneArrive();
            notification_is_active = true;
            yield return new WaitForSecondsRealtime(notification_delay);
            menuManager.DlgLevels.SetActive(true);
            WL9.SetActive(true);
            menuManager.dlg_levels.Play("notification_on");
            WL9_has_played = true;
            ObscuredPrefs.SetBool("WL9_has_played", WL9_has_played);
            ObscuredPrefs.Save();
        }

        if (notification_is_active == false && WL10_has_played == false && cloudVariables.levelCo == 10) {
            menuManager.extra_menu_anim.Play("extra_menu_off");
            prize_box_anim.Stop("prize_box_idle");
            prize_box_anim.Play("prize_box_open");
            droneArrive();
            notification_is_active = true;
            yield return new WaitForSecondsRealtime(notification_delay);
            menuManager.DlgLevels.SetActive(true);
            WL10.SetActive(true);
            menuManager.dlg_levels.Play("notification_on");
            WL10_has_played = true;
            ObscuredPrefs.SetBool("WL10_has_played", WL10_has_played);
            ObscuredPrefs.Save();
        }

        if (notification_is_active == false && WL11_has_played == false && cloudVariables.levelCo == 11) {
            menuManager.extra_menu_anim.Play("extra_menu_off");
            prize_box_anim.Stop("prize_box_idle");
            prize_box_anim.Play("prize_box_open");
            droneArrive();
            notification_is_active = true;
            yield return new WaitForSecondsRealtime(notification_delay);
            menuManager.DlgLevels.SetActive(true);
            WL11.SetActive(true);
            menuManager.dlg_levels.Play("notification_on");
            WL11_has_played = true;
            ObscuredPrefs.SetBool("WL11_has_played", WL11_has_played);
            ObscuredPrefs.Save();
        }

        if (notification_is_active == false && WL12_has_played == false && cloudVariables.levelCo == 12) {
            menuManager.extra_menu_anim.Play("extra_menu_off");
            prize_box_anim.Stop("prize_box_idle");
            prize_box_anim.Play("prize_box_open");
            droneArrive();
            notification_is_active = true;
            yield return new WaitForSecondsRealtime(notification_delay);
            menuManager.DlgLevels.SetActive(true);
            WL12.SetActive(true);
            menuManager.dlg_levels.Play("notification_on");
            WL12_has_played = true;
            ObscuredPrefs.SetBool("WL12_has_played", WL12_has_played);
            ObscuredPrefs.Save();
        }

        // One shared panel and flag covers every levelCo above 12. Once WL13 has played, no level
        // above 12 gets another notification.
        if (notification_is_active == false && WL13_has_played == false && cloudVariables.levelCo > 12) {
            menuManager.extra_menu_anim.Play("extra_menu_off");
            prize_box_anim.Stop("prize_box_idle");
            prize_box_anim.Play("prize_box_open");
            droneArrive();
            notification_is_active = true;
            yield return new WaitForSecondsRealtime(notification_delay);
            menuManager.DlgLevels.SetActive(true);
            WL13.SetActive(true);
            menuManager.dlg_levels.Play("notification_on");
            WL13_has_played = true;
            ObscuredPrefs.SetBool("WL13_has_played", WL13_has_played);
            ObscuredPrefs.Save();
        }




        yield return new WaitForSecondsRealtime(0.5f);

    }


    // boxes ==========
    public void BoxDelivery() {
        // Shows the box with its idle loop and its button. check_notifications later stops
        // prize_box_idle and plays prize_box_open when the panel opens.
        prize_box.SetActive(true);
        prize_box_anim.Play("prize_box_idle");
        prize_btn.SetActive(true);
        box_delivered = true;
    }
    /// <summary>
    /// Hides the box and its button and clears box_delivered; all_close calls it when a
    /// notification closes.
    /// </summary>
    public void BoxOff() {
        prize_box.SetActive(false);
        prize_btn.SetActive(false);
        box_delivered = false;
    }
    /// <summary>
    /// Runs the whole check_box_delivery sequence again, including the intro when first_run is
    /// false.
    /// </summary>
    public void CheckBoxDelivery() {
        StartCoroutine(check_box_delivery());
    }
    public void FirstMoney() {
        StartCoroutine(FirstMoneyCR());
    }

    /// <summary>
    /// Switches the open WL1 panel to LetsBegin. It stops the coins, plays notification_off, swaps
    /// the panels after 0.5 s and plays notification_on. Then, 1.5 s later, it adds money through
    /// AddMoney5000 and shows falling coins for 3 s.
    /// </summary>
    private IEnumerator FirstMoneyCR() {
        powerManager.coins_fall.SetActive(false);
        menuManager.dlg_levels.Play("notification_off");
        yield return new WaitForSecondsRealtime(0.5f);
        WL1.SetActive(false);
        LetsBegin.SetActive(true);
        menuManager.dlg_levels.Play("notification_on");
        yield return new WaitForSecondsRealtime(1.5f);
        menuManager.AddMoney5000();
        powerManager.coins_fall.SetActive(true);
        yield return new WaitForSecondsRealtime(3f);
        powerManager.coins_fall.SetActive(false);

    }

    /// <summary>
    /// When first_run is false, it first plays a roughly 16 s intro (4 + 3 + 5 + 4): menus hidden,
    /// dozer_text, a slow store pan, bork_text, then the vendor alarm and the intro message that
    /// OpenMessageIntro later hides. Afterwards it puts out the prize box if the current level's
    /// panel has not played. The daily-done or unspent-points indicator shows only when no box was
    /// delivered.
    /// </summary>
    private IEnumerator check_box_delivery() {
        if (first_run == false) {
            menuManager.playButton.SetBool("isHidden", true);
            menuManager.EndlessRunStart.interactable = false;
            Extra_menu_obj.SetActive(false);
            MainMenu_obj.SetActive(false);
        
            yield return new WaitForSecondsRealtime(4f);
            dozer_text.SetActive(true);
            yield return new WaitForSecondsRealtime(3f);
            mainCamera.camera_speed = 0.01f;
            mainCamera.camera_store = true;
            yield return new WaitForSecondsRealtime(5f);
            dozer_text.SetActive(false);
            bork_text.SetActive(true);
            yield return new WaitForSecondsRealtime(4f);
            vendor_pad_alarm.SetActive(true);
            intro_message_obj.SetActive(true);
            intro_message_anim.Play("intro_btn_on");
        }

        // Same level gating as check_notifications, without notification_is_active. For example,
        // levelCo 3 with WL3_has_played false delivers the box, and levelCo 13 or more checks
        // WL13_has_played.
        if (WL1_has_played == false && cloudVariables.levelCo == 1) {
            BoxDelivery();
        }
        if (WL2_has_played == false && cloudVariables.levelCo == 2) {
            BoxDelivery();
        }
        if (WL3_has_played == false && cloudVariables.levelCo == 3) {
            BoxDelivery();
        }
        if (WL4_has_played == false && cloudVariables.levelCo == 4) {
            BoxDelivery();
        }
        if (WL5_has_played == false && cloudVariables.levelCo == 5) {
            BoxDelivery();
        }
        if (WL6_has_played == false && cloudVariables.levelCo == 6) {
            BoxDelivery();
        }
        if (WL7_has_played == false && cloudVariables.levelCo == 7) {
            BoxDelivery();
        }
        if (WL8_has_played == false && cloudVariables.levelCo == 8) {
            BoxDelivery();
        }
        if (WL9_has_played == false && cloudVariables.levelCo == 9) {
            BoxDelivery();
        }
        if (WL10_has_played == false && cloudVariables.levelCo == 10) {
            BoxDelivery();
        }
        if (WL11_has_played == false && cloudVariables.levelCo == 11) {
            BoxDelivery();
        }
        if (WL12_has_played == false && cloudVariables.levelCo == 12) {
            BoxDelivery();
        }
        if (WL13_has_played == false && cloudVariables.levelCo > 12) {
            BoxDelivery();
        }

        // box_delivered gives the prize box precedence. When a box was just delivered, neither
        // indicator appears here; close_ie may show them once the notification closes.
        if (powerManager.get_daily_reward_once == false &&
            powerManager.daily_task_1_done == true &&
            powerManager.daily_task_2_done == true &&
            powerManager.daily_task_3_done == true &&
            box_delivered == false) {
            daily_done_obj.SetActive(true);

        }
        if (powerManager.power_points != 0 && box_delivered == false) {
            unspent_points_obj.SetActive(true);
        }

        yield return new WaitForSecondsRealtime(0.5f);
        
        // On the intro path only, and 0.5 s after the checks, stores the current local time under
        // sysString as the text of DateTime.ToBinary.
        if (first_run == false) {
            ObscuredPrefs.SetString("sysString", System.DateTime.Now.ToBinary().ToString());
        }
    }
}
