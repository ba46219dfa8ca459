/*
 * Tracks a three-part level goal (distance, coins and power-ups) whose thresholds grow with
 * cloudVariables.levelCo. After a run, TaskConditionCheck recomputes the thresholds, marks each
 * met task and hands over to EndLevelTaskCheck. That method either raises the level, runs the
 * timed LevelDone sequence and grants the matching GiftLevel reward, or just opens the result tab.
 * DispLevel writes the level number, icon background and next thresholds into the UI. Within this
 * class, task flags are cleared only by LevelDone.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    public NotificationsManager notificationsManager;
    public PowerManager powerManager;
    public StoreManager storeManager;
    public GameManager gameManager;
    public Player player;
    public CloudVariables cloudVariables;
    public MenuManager menuManager;
    public MainCamera mainCamera;

    /// <summary>
    /// Set once a level-up has been processed so TaskConditionCheck skips further checks. Only the
    /// failure branch of EndLevelTaskCheck sets it back to false.
    /// </summary>
    public bool wasChecked;
    /// <summary>
    /// TaskConditionCheck only ever sets these flags to true, and LevelDone clears them. A task met
    /// in an earlier run therefore stays met until the level rises.
    /// </summary>
    public ObscuredBool task_1_done;
    public ObscuredBool task_2_done;
    public ObscuredBool task_3_done;

    public GameObject changeLevelIcon;
    public GameObject congratulations;

    /// <summary>
    /// Each threshold is base + add × level. At level 4 that gives distance 1000 + 250×4 = 2000,
    /// coins 100 + 50×4 = 300, and power-ups 1 + (1×4)/6 = 1.
    /// </summary>
    public ObscuredInt base_task_1 = 1000;
    public ObscuredInt base_task_2 = 100;
    public ObscuredInt base_task_3 = 1;

    /// <summary>
    /// The power-up term is divided by 6 after multiplying, in integer arithmetic. With add_task_3
    /// at 1 the goal rises only every sixth level: 1 up to level 5, 2 at levels 6 to 11, and 3 at
    /// level 12.
    /// </summary>
    public ObscuredInt add_task_1 = 250;
    public ObscuredInt add_task_2 = 50;
    public ObscuredInt add_task_3 = 1;

    public Image LevelIcon;
    public Image LevelIconMenu;
    public Image LevelIcon_PR;
    public Image LevelIcon_FB;

    public Text LevelIcon_text;
    public Text LevelIconMenu_text;
    public Text LevelIcon_PR_text;
    public Text LevelIcon_FB_text;
    public List<Sprite> levelBackgrounds;

    public Text task_1_PR;
    public Text task_2_PR;
    public Text task_3_PR;

    public ObscuredInt dist_task;
    public ObscuredInt coins_task;
    public ObscuredInt pu_task;

    public GameObject new_reward_icon;
    public GameObject old_reward_icon;

    public GameObject level_up_dlg;

    /// <summary>
    /// Lets DispLevel change the icon background only once per level-up. EndLevelTaskCheck clears
    /// it before LevelDone reaches DispLevel.
    /// </summary>
    bool change_color_once;

    public void LevelTest()
    {
        // Jumps straight to level 12, where the thresholds become 4000, 700 and 3 and DispLevel
        // shows the new reward icon.
        cloudVariables.levelCo = 12;
    }

    public void CreateTask()
    {
        // Uses the same formula as TaskConditionCheck and DispLevel. Changing one without the
        // others makes the displayed goals differ from the checked ones.
        dist_task = (base_task_1 + add_task_1 * cloudVariables.levelCo);
        coins_task = (base_task_2 + add_task_2 * cloudVariables.levelCo);
        pu_task = (base_task_3 + add_task_3 * cloudVariables.levelCo / 6);
    }

    public void TaskConditionCheck()
    {
        // Thresholds are recomputed from the current level before comparing, so they match the
        // level as it is now.
        dist_task = (base_task_1 + add_task_1 * cloudVariables.levelCo);
        coins_task = (base_task_2 + add_task_2 * cloudVariables.levelCo);
        pu_task = (base_task_3 + add_task_3 * cloudVariables.levelCo / 6);

        if (!wasChecked)
        {
            // For whole-number values, exceeding the threshold minus one means reaching it: at
            // level 4 a distance of 2000 passes and 1999 does not.
            if (player.pDist > dist_task - 1)
                task_1_done = true;

            if (player.pCoins > coins_task - 1)
                task_2_done = true;

            if (player.powerUp_count > pu_task - 1)
                task_3_done = true;

            // Called even when no task was newly met, because EndLevelTaskCheck also decides
            // whether the result tab opens.
            EndLevelTaskCheck();
        }
    }

    public void EndLevelTaskCheck()
    {
         // levelCo rises before the gift checks, so finishing level 0's tasks gives GiftLevel1 and
         // each later level-up gives the gift numbered by the new level. Every level above 12 uses
         // GiftLevel13.
         if (task_1_done && task_2_done && task_3_done)
        {
            change_color_once = false;
            level_up_dlg.SetActive(true);
            cloudVariables.levelCo++;
            // StartCoroutine runs LevelDone up to its first wait at once, so the fireworks and
            // level icon appear before the gift code below runs.
            StartCoroutine(LevelDone());
            wasChecked = true;

            if (cloudVariables.levelCo == 1)
                GiftLevel1();
            if (cloudVariables.levelCo == 2)
                GiftLevel2();
            if (cloudVariables.levelCo == 3)
                GiftLevel3();
            if (cloudVariables.levelCo == 4)
                GiftLevel4();
            if (cloudVariables.levelCo == 5)
                GiftLevel5();
            if (cloudVariables.levelCo == 6)
                GiftLevel6();
            if (cloudVariables.levelCo == 7)
                GiftLevel7();
            if (cloudVariables.levelCo == 8)
                GiftLevel8();
            if (cloudVariables.levelCo == 9)
                GiftLevel9();
            if (cloudVariables.levelCo == 10)
                GiftLevel10();
            if (cloudVariables.levelCo == 11)
                GiftLevel11();
            if (cloudVariables.levelCo == 12)
                GiftLevel12();
            if (cloudVariables.levelCo > 12)
                GiftLevel13();
        }

        // After a level-up the flags are still true here, because LevelDone clears them only after
        // five real seconds. So this branch runs only when a task is unmet, and in that case the
        // result tab opens immediately instead of after the celebration.
        if (!task_1_done || !task_2_done || !task_3_done)
        {
            gameManager.ResultTab.SetActive(true);
            wasChecked = false;
            gameManager.ResultAnim();
        }
    }

    public GameObject fireworks_1;
    public GameObject fireworks_2;

    /// <summary>
    /// Runs the level-up sequence on unscaled time, so it proceeds even with timeScale at 0. It
    /// shows three seconds of fireworks and congratulations, then DispLevel updates the icon. One
    /// second later the icon is hidden, and after one more second the result tab opens and the
    /// end-level music fades back in.
    /// </summary>
    private IEnumerator LevelDone()
    {
        mainCamera.EndLevelOffPlay();
        fireworks_1.SetActive(true);
        fireworks_2.SetActive(true);
        changeLevelIcon.SetActive(true);
        congratulations.SetActive(true);
        yield return new WaitForSecondsRealtime(3f);
        DispLevel();
        yield return new WaitForSecondsRealtime(1f);
        changeLevelIcon.SetActive(false);
        yield return new WaitForSecondsRealtime(1f);

        gameManager.ResultTab.SetActive(true);
        level_up_dlg.SetActive(false);
        powerManager.updateTotal();
        gameManager.ResultAnim();
        congratulations.SetActive(false);
        fireworks_1.SetActive(false);
        fireworks_2.SetActive(false);
        mainCamera.EndLevelOnPlay();

        // Clearing the flags here starts the new level's tasks from nothing.
        task_1_done = false;
        task_2_done = false;
        task_3_done = false;
    }

    private IEnumerator DlgRestartClose()
    {
        // Waits half a real second for the closing animation before deactivating the dialog, so
        // the animation is not cut off.
        gameManager.restartDialogAnim.Play("game_over_off");
        yield return new WaitForSecondsRealtime(0.5f);
        gameManager.restartDialog.SetActive(false);
    }

    public void DispLevel()
    {
    
        // From level 12 on, the old reward icon is hidden and the new one shown.
        if (cloudVariables.levelCo > 11)
        {
            old_reward_icon.SetActive(false);
            new_reward_icon.SetActive(true);
        }

        LevelIcon_text.text = cloudVariables.levelCo.ToString();
        LevelIconMenu_text.text = cloudVariables.levelCo.ToString();
        LevelIcon_PR_text.text = cloudVariables.levelCo.ToString();
        LevelIcon_FB_text.text = cloudVariables.levelCo.ToString();

        // The background is kept until the next level-up, so repeated DispLevel calls do not
        // reshuffle it.
        if (!change_color_once)
        {

            // levelBackgrounds must not be empty, because the index drawn here is used directly
            // below.
            int r = Random.Range(0, levelBackgrounds.Count);
 
            // IndexOf returns -1 when the current sprite is not in the list, and then no redraw
            // happens. A match triggers a single redraw, which can still land on the same
            // background.
            int x = levelBackgrounds.IndexOf(LevelIcon.sprite);
            if (r == x)
                r = Random.Range(0, levelBackgrounds.Count);

            LevelIconMenu.sprite = levelBackgrounds[r];
            LevelIcon.sprite = levelBackgrounds[r];
            LevelIcon_PR.sprite = levelBackgrounds[r];
            LevelIcon_FB.sprite = levelBackgrounds[r];

            change_color_once = true;

        }

        
        // Runs after levelCo was raised, so the panel shows the new level's goals, for example
        // 2250, 350 and 1 after rising to level 5.
        dist_task = (base_task_1 + add_task_1 * cloudVariables.levelCo);
        coins_task = (base_task_2 + add_task_2 * cloudVariables.levelCo);
        pu_task = (base_task_3 + add_task_3 * cloudVariables.levelCo / 6);

        task_1_PR.text = dist_task.ToString();
        task_2_PR.text = coins_task.ToString();
        task_3_PR.text = pu_task.ToString();
    }

    // GIFT PART

    public void GiftLevel1()  
    {
        // Each numbered gift method sets one gift flag in cloudVariables and adds money through
        // menuManager. It then sends an analytics event named after the level, carrying the run's
        // distance, coins and power-up count.
        cloudVariables.head05CoGift = true;
        menuManager.AddMoney500_level();
        string levelName = "Level_1";
        var parameters = new Dictionary<string, object> {
            { "distance", player.pDist },
            { "coins", player.pCoins },
            { "power_up", player.powerUp_count },
        };
        Analytics.CustomEvent(levelName, parameters);
    }

    public void GiftLevel2()
    {
        cloudVariables.body05CoGift = true;
        menuManager.AddMoney500_level();
        string levelName = "Level_2";
        var parameters = new Dictionary<string, object> {
            { "distance", player.pDist },
            { "coins", player.pCoins },
            { "power_up", player.powerUp_count },
        };
        Analytics.CustomEvent(levelName, parameters);
    }

    public void GiftLevel3()
    {
        cloudVariables.wheel05CoGift = true;
        menuManager.AddMoney500_level();
        string levelName = "Level_3";
        var parameters = new Dictionary<string, object> {
            { "distance", player.pDist },
            { "coins", player.pCoins },
            { "power_up", player.powerUp_count },
        };
        Analytics.CustomEvent(levelName, parameters);
    }

    public void GiftLevel4()
    {
        cloudVariables.comp02CoGift = true;
        menuManager.AddMoney500_level();
        string levelName = "Level_4";
        var parameters = new Dictionary<string, object> {
            { "distance", player.pDist },
            { "coins", player.pCoins },
            { "power_up", player.powerUp_count },
        };
        Analytics.CustomEvent(levelName, parameters);
    }

    public void GiftLevel5()
    {
        cloudVariables.head12CoGift = true;
        menuManager.AddMoney500_level();
        string levelName = "Level_5";
        var parameters = new Dictionary<string, object> {
            { "distance", player.pDist },
            { "coins", player.pCoins },
            { "power_up", player.powerUp_count },
        };
        Analytics.CustomEvent(levelName, parameters);
    }

    public void GiftLevel6()
    {
        cloudVariables.body12CoGift = true;
        menuManager.AddMoney500_level();
        string levelName = "Level_6";
        var parameters = new Dictionary<string, object> {
            { "distance", player.pDist },
            { "coins", player.pCoins },
            { "power_up", player.powerUp_count },
        };
        Analytics.CustomEvent(levelName, parameters);
    }

    public void GiftLevel7()
    {
        cloudVariables.wheel12CoGift = true;
        menuManager.AddMoney500_level();
        string levelName = "Level_7";
        var parameters = new Dictionary<string, object> {
            { "distance", player.pDist },
            { "coins", player.pCoins },
            { "power_up", player.powerUp_count },
        };
        Analytics.CustomEvent(levelName, parameters);
    }

    public void GiftLevel8()
    {
        cloudVariables.comp05CoGift = true;
        menuManager.AddMoney500_level();
        string levelName = "Level_8";
        var parameters = new Dictionary<string, object> {
            { "distance", player.pDist },
            { "coins", player.pCoins },
            { "power_up", player.powerUp_count },
        };
        Analytics.CustomEvent(levelName, parameters);
    }

    public void GiftLevel9()
    {
        cloudVariables.head19CoGift = true;
        menuManager.AddMoney500_level();
        string levelName = "Level_9";
        var parameters = new Dictionary<string, object> {
            { "distance", player.pDist },
            { "coins", player.pCoins },
            { "power_up", player.powerUp_count },
        };
        Analytics.CustomEvent(levelName, parameters);
    }

    public void GiftLevel10()
    {
        cloudVariables.body19CoGift = true;
        menuManager.AddMoney500_level();
        string levelName = "Level_10";
        var parameters = new Dictionary<string, object> {
            { "distance", player.pDist },
            { "coins", player.pCoins },
            { "power_up", player.powerUp_count },
        };
        Analytics.CustomEvent(levelName, parameters);
    }

    public void GiftLevel11()
    {
        cloudVariables.wheel19CoGift = true;
        menuManager.AddMoney500_level();
        string levelName = "Level_11";
        var parameters = new Dictionary<string, object> {
            { "distance", player.pDist },
            { "coins", player.pCoins },
            { "power_up", player.powerUp_count },
        };
        Analytics.CustomEvent(levelName, parameters);
    }

    public void GiftLevel12()
    {
        cloudVariables.comp08CoGift = true;
        menuManager.AddMoney500_level();
        string levelName = "Level_12";
        var parameters = new Dictionary<string, object> {
            { "distance", player.pDist },
            { "coins", player.pCoins },
            { "power_up", player.powerUp_count },
        };
        Analytics.CustomEvent(levelName, parameters);
    }

    public void GiftLevel13()
    {
        // Every level above 12 shares this event name, and a larger money call takes the place of
        // a per-level gift flag.
        string levelName = "Level_after_12";
        var parameters = new Dictionary<string, object> {
            { "distance", player.pDist },
            { "coins", player.pCoins },
            { "power_up", player.powerUp_count },
        };
        Analytics.CustomEvent(levelName, parameters);
        menuManager.AddMoney1500();

        // The flag is written to ObscuredPrefs and saved immediately, so the reset is stored on
        // disk right away.
        notificationsManager.WL13_has_played = false;
        ObscuredPrefs.SetBool("WL13_has_played", notificationsManager.WL13_has_played);
        ObscuredPrefs.Save();
    }
}
