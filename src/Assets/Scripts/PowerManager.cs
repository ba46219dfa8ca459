/*
 * Manages the player's battery stock, the coin and battery rewards around it, the daily tasks, and
 * the spending of power points on power-up durations. Start loads the saved state from
 * ObscuredPrefs, rebuilds power points and daily progress, and rechecks battery regeneration every
 * 300 seconds. SpendBattery and AddBattery stamp the current time under sysStringBattery.
 * UpdateBatteriesCount turns the minutes since that stamp into batteries, up to 5, and starts
 * RageRechargeTimer, which counts down to the next one and grants it through AddBattery. Coins,
 * owned items, daily totals and power-up timers live in CloudVariables and GameManager and are
 * read and written directly here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using Facebook.Unity;
using CodeStage.AntiCheat.ObscuredTypes;
using GS;
using UnityEngine.Advertisements;

/// <summary>
/// Scene component whose public fields are wired in the inspector; every method here reaches the
/// other managers only through these references.
/// </summary>
public class PowerManager : MonoBehaviour {

    public StoreManager storeManager;
    public GameManager gameManager;
    public NotificationsManager notificationsManager;
    public MenuManager menuManager;
    public CloudVariables cloudVariables;
    public FBManager fbManager;
    public FBMenu fbMenu;

    public Animation powerMenuAnim;
    
    ObscuredInt bt;
    public ObscuredBool rage_ready;

    public System.DateTime currentDate;
    public System.DateTime oldDate;
    /// <summary>
    /// sysString holds a DateTime.ToBinary value written as decimal text; Start parses it into temp
    /// and oldDate only when first_run is set, and ResetTime overwrites it with the current time.
    /// </summary>
    public ObscuredLong temp;
    public ObscuredString sysString;
    public TimeSpan difference;

    public ObscuredInt time_step;
    public ObscuredInt total_minutes;

    public Text daily_day_txt;
    public Text daily_month_txt;
    public Text daily_year_txt;
    /// <summary>
    /// Date of the last daily reset, saved as three separate ints; DailyUpdateShort and
    /// DailyUpdateIE compare them with today's date to decide whether the daily totals start over.
    /// </summary>
    public ObscuredInt daily_day;
    public ObscuredInt daily_month;
    public ObscuredInt daily_year;
    ObscuredInt daily_day_now;
    ObscuredInt daily_month_now;
    ObscuredInt daily_year_now;

    public Text daily_times_txt;
    public Text daily_meters_txt;
    public Text daily_coins_txt;
    /// <summary>
    /// Targets for the three daily tasks; a task counts as done when the matching gameManager total
    /// is greater than or equal to its target.
    /// </summary>
    public ObscuredInt daily_task_times;
    public ObscuredInt daily_task_meters;
    public ObscuredInt daily_task_coins;
    public Text daily_task_times_txt;
    public Text daily_task_meters_txt;
    public Text daily_task_coins_txt;
    public GameObject daily_star_1;
    public GameObject daily_star_2;
    public GameObject daily_star_3;

    public GameObject reward_3;
    public GameObject reward_btn;
    public GameObject tomorrow_info;
    /// <summary>
    /// Recomputed from the gameManager totals on every daily update; all three must be true before
    /// the reward button is offered.
    /// </summary>
    public ObscuredBool daily_task_1_done;
    public ObscuredBool daily_task_2_done;
    public ObscuredBool daily_task_3_done;
    /// <summary>
    /// Saved under get_daily_reward_once; set when the daily reward is claimed and cleared when a
    /// new day is detected.
    /// </summary>
    public ObscuredBool get_daily_reward_once;
    public ObscuredBool get_battery;

    public bool menu_opened;

    public ObscuredBool firstTimeStart;

    public Text rage_hours;
    public Text rage_minutes;
    public Text rage_seconds;
    public Text batteries_count;
    /// <summary>
    /// Current battery count, saved under "battery". Regeneration only fills it up to 5, but ads,
    /// invites and purchases can push it higher; once it is above 9 the battery menu disables all
    /// three ways of getting more.
    /// </summary>
    public ObscuredInt battery;
    /// <summary>
    /// Minutes until the next regenerated battery, set by UpdateBatteriesCount; RageRechargeTimer
    /// multiplies it by 60 and counts rage_seconds_count up to that total.
    /// </summary>
    public ObscuredInt rage_recharge_minutes;
    public ObscuredInt rage_seconds_count;
    public ObscuredInt rage_recharge_seconds_difference;
    /// <summary>
    /// Countdown parts derived each second from rage_recharge_seconds_difference; the old_ value
    /// keeps the minutes label from being rewritten when it has not changed.
    /// </summary>
    public int rage_back_count_seconds;
    public int rage_back_count_minutes;
    public int rage_back_count_hours;
    public int old_rage_back_count_minutes;
    public int old_rage_back_count_hours;

    /// <summary>
    /// Set by StopRageRechargeTimer so the countdown ends without granting a battery;
    /// StartRageRechargeTimer clears it again.
    /// </summary>
    private bool stopTimer;

    //New variables to get right battery count after quiting or minimizing
    public System.DateTime currentDateBattery;
    /// <summary>
    /// sysStringBattery is the point regeneration counts from; SpendBattery and AddBattery reset it
    /// to now, and UpdateBatteriesCount moves it forward by whole battery periods only.
    /// </summary>
    public System.DateTime oldDateBattery;
    public ObscuredLong tempBattery;
    public string sysStringBattery;
    public TimeSpan differenceBattery;
    public ObscuredInt total_minutes_battery;
    public ObscuredInt batteriesEarned;
    public ObscuredInt minutes_left_battery;
    /// <summary>
    /// Minutes needed for one regenerated battery; UpdateBatteriesCount divides the elapsed minutes
    /// by it.
    /// </summary>
    public ObscuredInt how_long_wait_battery;
    /// <summary>
    /// Room left below 5 batteries, the most that regeneration will fill.
    /// </summary>
    public ObscuredInt batteries_alowed;

    public Text power_points_text;
    /// <summary>
    /// Free points: earned from owned sets and companions, minus the points already assigned.
    /// updateTotal recomputes it from scratch each time.
    /// </summary>
    public ObscuredInt power_points;
    public Animator limit_sheeld_warn;
    public Animator limit_magnet_warn;
    public Animator limit_roket_warn;
    public Animator limit_super_rage_warn;
    /// <summary>
    /// Base duration of each power-up; the gameManager timers become default plus assigned points,
    /// for example shield 12 plus 3 assigned gives 15.
    /// </summary>
    public ObscuredInt def_sheeld = 12;
    public ObscuredInt def_magnet = 14;
    public ObscuredInt def_roket = 6;
    public ObscuredInt def_super_rage = 6;
    /// <summary>
    /// Caps on default plus assigned. With the initial values, shield 12 and limit 30 accept at
    /// most 18 assigned points, so the assign method rejects the 19th.
    /// </summary>
    public ObscuredInt limit_sheeld = 30;
    public ObscuredInt limit_magnet = 32;
    public ObscuredInt limit_roket = 14;
    public ObscuredInt limit_super_rage = 14;
    public ObscuredInt assigned_sheeld;
    public ObscuredInt assigned_magnet;
    public ObscuredInt assigned_roket;
    public ObscuredInt assigned_super_rage;
    public Text sheeld_data;
    public Text roket_data;
    public Text magnet_data;
    public Text super_rage_data;
    public Button assign_sheeld_btn;
    public Button assign_magnet_btn;
    public Button assign_roket_btn;
    public Button assign_super_rage_btn;
    public GameObject cancel_power;

    public Animator open_battery_anim;

    public AudioSource error_sound;
    public AudioSource battery_sound;
    public AudioSource money_sound;

    public GameObject insufficient_balance;
    public Animation insufficient_balance_anim;
    /// <summary>
    /// Once set, the matching ad or invite button stays disabled whenever the menus are reopened;
    /// none of the three is read from or written to prefs here.
    /// </summary>
    public ObscuredBool once_balance_ads;
    public ObscuredBool once_battery_ads;
    public ObscuredBool once_battery_invite;

    public Button balance_ads;
    public Button battery_ads;
    public Button battery_invite;
    public Button battery_buy;
    public GameObject battery_help;
    public Animation battery_help_anim;
    /// <summary>
    /// Set by NotEnoughtBattery so that CloseBatteryMenu also hides the battery help panel.
    /// </summary>
    public bool battery_empty;

    /// <summary>
    /// True while the battery menu is open. The insufficient-balance panel then leaves the lock
    /// screen alone, because the battery menu already turned it on and will turn it off.
    /// </summary>
    public bool from_extra_menu;

    public Animation got_battery;
    public Animation got_money;
    public Animation got_pu_points;

    public Text balance_money;
    public GameObject coins_fall;

    public bool from_battery_menu;

    /// <summary>
    /// Loading order matters. Daily totals and the daily date must be loaded before
    /// DailyUpdateShort, which may zero them, and the assigned_ values must be loaded before
    /// updateTotal subtracts them.
    /// </summary>
    void Start () {

        notificationsManager.first_run = ObscuredPrefs.GetBool("first_run");

        // The start time under sysString is only parsed once first_run says it has been written.
        if (notificationsManager.first_run){
        temp = Convert.ToInt64(ObscuredPrefs.GetString("sysString"));
        oldDate = DateTime.FromBinary(temp);
        }

        storeManager.headDefIndex = ObscuredPrefs.GetInt("headDefIndex");
        storeManager.bodyDefIndex = ObscuredPrefs.GetInt("bodyDefIndex");
        storeManager.wheelDefIndex = ObscuredPrefs.GetInt("wheelDefIndex");
        storeManager.companionDefIndex = ObscuredPrefs.GetInt("companionDefIndex");

        gameManager.totalTimes = ObscuredPrefs.GetInt("totalTimes");
        gameManager.totalMeters = ObscuredPrefs.GetInt("totalMeters");
        gameManager.totalCoins = ObscuredPrefs.GetInt("totalCoins");

        daily_day = ObscuredPrefs.GetInt("daily_day");
        daily_month = ObscuredPrefs.GetInt("daily_month");
        daily_year = ObscuredPrefs.GetInt("daily_year");

        firstTimeStart = ObscuredPrefs.GetBool("firstTimeStart");

        // A fresh install reads false here, so it is granted 5 batteries once. The value is saved
        // before the battery read below, so that read returns 5.
        if (!firstTimeStart){
            battery = 5;
            ObscuredPrefs.SetInt("battery", battery);
            firstTimeStart = true;
            ObscuredPrefs.SetBool("firstTimeStart", firstTimeStart);
            ObscuredPrefs.Save();
        }
        get_daily_reward_once = ObscuredPrefs.GetBool("get_daily_reward_once");
        get_battery = ObscuredPrefs.GetBool("get_battery");

        battery = ObscuredPrefs.GetInt("battery");

        assigned_sheeld = ObscuredPrefs.GetInt("assigned_sheeld");
        assigned_magnet = ObscuredPrefs.GetInt("assigned_magnet");
        assigned_roket = ObscuredPrefs.GetInt("assigned_roket");
        assigned_super_rage = ObscuredPrefs.GetInt("assigned_super_rage");

        updateTotal();
        DailyUpdateShort();

        // The repeat runs every 300 seconds; the immediate call also updates the label and starts
        // the countdown at launch, when the stock is below 5.
        InvokeRepeating("UpdateBatteriesCount", 300f, 300f);
        UpdateBatteriesCount();
    }

    /// <summary>
    /// Shows the current coin balance with an offer to watch an ad for 500 coins. The ad button is
    /// enabled only if an ad is ready and that reward has not yet been used.
    /// </summary>
    public void InsufficientBalanceOpen(){
        balance_money.text = cloudVariables.coinsCo.ToString();
        if (!from_extra_menu){
        notificationsManager.lock_screen_on();
        }
        // When an ad is ready but once_balance_ads is already set, the button keeps whatever state
        // it has; BalanceAds disabled it when the reward was taken.
        if (Advertisement.IsReady()){
            if (!once_balance_ads){
        balance_ads.interactable = true;
            }
        } else {
            balance_ads.interactable = false;
        }
        insufficient_balance.SetActive(true);
        insufficient_balance_anim.Play("notification_on");
    }

    public void InsufficientBalanceClose(){
        if (!from_extra_menu){
        notificationsManager.lock_screen_off();
        }
        StartCoroutine(InsufficientBalanceCloseCR());
    }

    /// <summary>
    /// Waits 0.35 seconds before deactivating, so the notification_off animation can play on an
    /// active object.
    /// </summary>
    IEnumerator InsufficientBalanceCloseCR(){
        insufficient_balance_anim.Play("notification_off");
        yield return new WaitForSeconds(0.35f);
        insufficient_balance.SetActive(false);
    }

    /// <summary>
    /// The ads and invite buttons are enabled by their own conditions, then all three acquisition
    /// buttons are forced off when the stock is above 9. UpdateBatteriesCount refreshes the label
    /// and may restart the countdown.
    /// </summary>
    public void OpenBatteryMenu(){
        from_extra_menu = true;

        if (Advertisement.IsReady()){
            if (!once_battery_ads){
        battery_ads.interactable = true;
            }
        } else {
            battery_ads.interactable = false;
        }

        if (FB.IsLoggedIn && !once_battery_invite){
        battery_invite.interactable = true;
        } else {
            battery_invite.interactable = false;
        }

        // For example, with 10 batteries, buying, inviting and ads are all disabled, even if an ad
        // is ready.
        if (this.battery > 9){
            battery_buy.interactable = false;
            battery_invite.interactable = false;
            battery_ads.interactable = false;
        }
        UpdateBatteriesCount();
        notificationsManager.lock_screen_on();
        open_battery_anim.SetBool("isOn", true);
    }
   
    /// <summary>
    /// The button is disabled and the once flag set before the ad ends, so a second tap cannot
    /// queue another reward.
    /// </summary>
    public void BatteryAds(){
        gameManager.lock_ads.SetActive(true);
        Advertisement.Show();
        battery_ads.interactable = false;
        once_battery_ads = true;
        StartCoroutine(BatteryAdsCR());
    }

    /// <summary>
    /// Freezes game time while the ad plays and restores the previous time scale afterwards. The
    /// first yield gives the ad a frame to report isShowing before the loop polls it.
    /// </summary>
    IEnumerator BatteryAdsCR(){
        float currentTimeScale = Time.timeScale;
        Time.timeScale = 0;
        yield return null;
        while (Advertisement.isShowing){
            yield return null;
        }
        Time.timeScale = currentTimeScale;

        // Real-time wait, so it still completes even if the time scale is zero.
        yield return new WaitForSecondsRealtime(2);
        gameManager.lock_ads.SetActive(false);
        Add1Battery();
    }

    public void BalanceAds(){
        gameManager.lock_ads.SetActive(true);
        Advertisement.Show();
        balance_ads.interactable = false;
        once_balance_ads = true;
        StartCoroutine(BalanceAdsCR());
    }

    /// <summary>
    /// Same pause-and-wait pattern as BatteryAdsCR, but the reward is 500 coins, which are saved
    /// through StorageSave; the falling-coins effect stays for two more seconds.
    /// </summary>
    IEnumerator BalanceAdsCR(){
        float currentTimeScale = Time.timeScale;
        Time.timeScale = 0;
        yield return null;
        while (Advertisement.isShowing){
            yield return null;
        }
        Time.timeScale = currentTimeScale;

        yield return new WaitForSeconds(2);
        coins_fall.SetActive(true);
        got_money.Play();
        money_sound.Play();
        cloudVariables.coinsCo += 500;
        balance_money.text = cloudVariables.coinsCo.ToString();
        gameManager.lock_ads.SetActive(false);
        cloudVariables.StorageSave();
        yield return new WaitForSeconds(2);
        coins_fall.SetActive(false);
    }

    /// <summary>
    /// Purchase-style grants. After one second each adds its fixed amount to coinsCo, updates both
    /// coin labels, saves through StorageSave and hides the coin effect 1.5 seconds later.
    /// </summary>
    public void BalanceAdd5000(){
        StartCoroutine(BalanceAdd5000CR());
    }

    IEnumerator BalanceAdd5000CR(){
        yield return new WaitForSeconds(1);
        coins_fall.SetActive(true);
        got_money.Play();
        money_sound.Play();
        cloudVariables.coinsCo += 5000;
        balance_money.text = cloudVariables.coinsCo.ToString();
        menuManager.coinsBankLabel.text = cloudVariables.coinsCo.ToString();
        cloudVariables.StorageSave();
        yield return new WaitForSeconds(1.5f);
        coins_fall.SetActive(false);
    }

    /// <summary>
    /// Same sequence as BalanceAdd5000CR, with 10000 coins.
    /// </summary>
    public void BalanceAdd10000(){
        StartCoroutine(BalanceAdd10000CR());
    }

    IEnumerator BalanceAdd10000CR(){
        yield return new WaitForSeconds(1);
        coins_fall.SetActive(true);
        got_money.Play();
        money_sound.Play();
        cloudVariables.coinsCo += 10000;
        balance_money.text = cloudVariables.coinsCo.ToString();
        menuManager.coinsBankLabel.text = cloudVariables.coinsCo.ToString();
        cloudVariables.StorageSave();
        yield return new WaitForSeconds(1.5f);
        coins_fall.SetActive(false);
    }

    /// <summary>
    /// Same sequence as BalanceAdd5000CR, with 25000 coins.
    /// </summary>
    public void BalanceAdd25000(){
        StartCoroutine(BalanceAdd25000CR());
    }

    IEnumerator BalanceAdd25000CR(){
        yield return new WaitForSeconds(1);
        coins_fall.SetActive(true);
        got_money.Play();
        money_sound.Play();
        cloudVariables.coinsCo += 25000;
        balance_money.text = cloudVariables.coinsCo.ToString();
        menuManager.coinsBankLabel.text = cloudVariables.coinsCo.ToString();
        cloudVariables.StorageSave();
        yield return new WaitForSeconds(1.5f);
        coins_fall.SetActive(false);
    }

    /// <summary>
    /// Same sequence as BalanceAdd5000CR, with 75000 coins.
    /// </summary>
    public void BalanceAdd75000(){
        StartCoroutine(BalanceAdd75000CR());
    }

    IEnumerator BalanceAdd75000CR(){
        yield return new WaitForSeconds(1);
        coins_fall.SetActive(true);
        got_money.Play();
        money_sound.Play();
        cloudVariables.coinsCo += 75000;
        balance_money.text = cloudVariables.coinsCo.ToString();
        menuManager.coinsBankLabel.text = cloudVariables.coinsCo.ToString();
        cloudVariables.StorageSave();
        yield return new WaitForSeconds(1.5f);
        coins_fall.SetActive(false);
    }

    public void BatteryInvite(){
        from_battery_menu = true;
        fbMenu.OpenFbInvite();
    }

    /// <summary>
    /// Called once an invite goes through. It disables the invite for the rest of this component's
    /// life, shows the lock overlay and grants 2 batteries after two seconds.
    /// </summary>
    public void BatteryInviteSuccess(){
        battery_invite.interactable = false;
        once_battery_invite = true;
        gameManager.lock_ads.SetActive(true);
        StartCoroutine(BatteryInviteSuccessCR());
    }

    IEnumerator BatteryInviteSuccessCR(){
        yield return new WaitForSeconds(2);
        gameManager.lock_ads.SetActive(false);
        Add2Battery();
        fbMenu.CloseFbInvite();
    }

    /// <summary>
    /// Five batteries cost 2500 coins; a balance of exactly 2500 is enough. The coins are not saved
    /// here; CloseBatteryMenu calls StorageSave.
    /// </summary>
    public void BatteryBuy(){
        if (2500 > cloudVariables.coinsCo){
            InsufficientBalanceOpen();
        } else {
            cloudVariables.coinsCo -= 2500;
            menuManager.coinsBankLabel.text = cloudVariables.coinsCo.ToString();
        Add5Battery();
        }
    }

    /// <summary>
    /// Clears both menu flags and saves cloud and local data, so purchases made while the menu was
    /// open are stored when it closes.
    /// </summary>
    public void CloseBatteryMenu(){
        from_battery_menu = false;
        from_extra_menu = false;
        if (battery_empty){
        BatteryHelpOff();
        }
        notificationsManager.lock_screen_off();
        open_battery_anim.SetBool("isOn", false);
        cloudVariables.StorageSave();
        ObscuredPrefs.Save();
        menuManager.loadingAnim();
    }

    public void BatteryHelpOn(){
        battery_help.SetActive(true);
        battery_help_anim.Play("battery_help_on");
    }

    /// <summary>
    /// Clears battery_empty first, so closing the menu again does not replay the off animation; the
    /// panel is deactivated after 0.35 seconds.
    /// </summary>
    public void BatteryHelpOff(){
        battery_empty = false;
        battery_help_anim.Play("battery_help_off");
        StartCoroutine (BatteryHelpOffCR());
    }

    IEnumerator BatteryHelpOffCR(){
        yield return new WaitForSeconds(0.35f);
        battery_help.SetActive(false);
    }

    /// <summary>
    /// Only cancels the 5-minute repeat; a countdown already running in RageRechargeTimer keeps
    /// going.
    /// </summary>
    public void StopBatteryCheck(){
        CancelInvoke("UpdateBatteriesCount");
    }

    /// <summary>
    /// Stores the current time in the same format Start later parses into oldDate.
    /// </summary>
    public void ResetTime(){
        ObscuredPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
        ObscuredPrefs.Save();
    }
    
    /// <summary>
    /// Reward grant. It leaves sysStringBattery alone, so partial regeneration progress is kept;
    /// UpdateBatteriesCount then recalculates and restarts the countdown while the stock is below
    /// 5.
    /// </summary>
    public void Add1Battery(){
        got_battery.Play();
        battery_sound.Play();
        battery += 1;
        ObscuredPrefs.SetInt("battery", battery);
        ObscuredPrefs.Save();
        UpdateBatteriesCount();
        if (battery > 9){
            battery_buy.interactable = false;
            battery_invite.interactable = false;
            battery_ads.interactable = false;
        }
    }

    /// <summary>
    /// Same as Add1Battery with 2 batteries; used by the invite reward.
    /// </summary>
    public void Add2Battery(){
        got_battery.Play();
        battery_sound.Play();
        battery += 2;
        ObscuredPrefs.SetInt("battery", battery);
        ObscuredPrefs.Save();
        UpdateBatteriesCount();
        if (battery > 9){
            battery_buy.interactable = false;
            battery_invite.interactable = false;
            battery_ads.interactable = false;
        }
    }

    /// <summary>
    /// Same as Add1Battery with 5 batteries; used by BatteryBuy.
    /// </summary>
    public void Add5Battery(){
        got_battery.Play();
        battery_sound.Play();
        battery += 5;
        ObscuredPrefs.SetInt("battery", battery);
        ObscuredPrefs.Save();
        UpdateBatteriesCount();
        if (battery > 9){
            battery_buy.interactable = false;
            battery_invite.interactable = false;
            battery_ads.interactable = false;
        }
    }

    /// <summary>
    /// Regeneration grant, called when the countdown finishes. Unlike the reward grants, it
    /// restamps sysStringBattery to now, so the next period starts fresh.
    /// </summary>
    public void AddBattery(){
        got_battery.Play();
        battery_sound.Play();
        battery ++;
        ObscuredPrefs.SetString("sysStringBattery", DateTime.Now.ToBinary().ToString());
        ObscuredPrefs.SetInt("battery", battery);
        ObscuredPrefs.Save();
        UpdateBatteriesCount();
        if (battery > 9){
            battery_buy.interactable = false;
            battery_invite.interactable = false;
            battery_ads.interactable = false;
        }
    }

    /// <summary>
    /// Adds 5 batteries with no effects, stamp change or button check.
    /// </summary>
    public void TestAddBattery(){
        battery += 5;
        ObscuredPrefs.SetInt("battery", battery);
        ObscuredPrefs.Save();
        UpdateBatteriesCount();
    }

    /// <summary>
    /// Restamps regeneration to now before decrementing, so each spend restarts the current period.
    /// The label and countdown are not refreshed here.
    /// </summary>
    public void SpendBattery(){
        ObscuredPrefs.SetString("sysStringBattery", DateTime.Now.ToBinary().ToString());
        battery --;
        ObscuredPrefs.SetInt("battery", battery);
        ObscuredPrefs.Save();
    }

    /// <summary>
    /// Below 5 batteries, converts minutes since the stamp into whole batteries. For example, with
    /// a 30-minute period, 2 batteries and a stamp 75 minutes old: 75/30 = 2 earned, 3 allowed.
    /// Battery goes to 4, the stamp moves forward 60 minutes and 15 minutes remain on the
    /// countdown. At 100 minutes, 3 earned meets the 3 allowed, so the stock fills to 5 and the
    /// timer stops.
    /// </summary>
    public void UpdateBatteriesCount(){
        if (battery < 5){
        tempBattery = Convert.ToInt64(ObscuredPrefs.GetString("sysStringBattery"));
        oldDateBattery = DateTime.FromBinary(tempBattery);
        currentDateBattery = DateTime.Now;
        differenceBattery = currentDateBattery - oldDateBattery;
        total_minutes_battery = (int)differenceBattery.TotalMinutes;
        batteriesEarned = total_minutes_battery/how_long_wait_battery;
        batteries_alowed = 5 - battery;
            // batteries_alowed is not recomputed after this branch, so the two branches below are
            // mutually exclusive. Only the partial branch writes the count and the stamp to prefs.
            if (batteriesEarned>batteries_alowed || batteriesEarned == batteries_alowed){
            battery += batteries_alowed;
            batteries_count.text = battery.ToString();
            StopRageRechargeTimer();
            }
            if (batteriesEarned<batteries_alowed){
                battery += batteriesEarned;
                // Advances the stamp by the whole periods used rather than setting it to now, so
                // leftover minutes carry into the next battery.
                ObscuredPrefs.SetString("sysStringBattery", oldDateBattery.AddMinutes(batteriesEarned*how_long_wait_battery).ToBinary().ToString());
                ObscuredPrefs.SetInt("battery", battery);
                minutes_left_battery = total_minutes_battery - (batteriesEarned*how_long_wait_battery);
                // Zero leftover minutes means a full period remains, not zero.
                if (minutes_left_battery == 0){
                    rage_recharge_minutes = how_long_wait_battery;
                } else {
                rage_recharge_minutes = how_long_wait_battery - minutes_left_battery;
                }
            batteries_count.text = battery.ToString();
            StartRageRechargeTimer();
            }
        } else {
        // At 5 or more the label is refreshed but a running countdown is not stopped here.
        batteries_count.text = battery.ToString();
        }
    }

    /// <summary>
    /// Uses the string overload of StopCoroutine, which matches the string-started coroutine, so
    /// any earlier countdown is replaced rather than run in parallel.
    /// </summary>
    public void StartRageRechargeTimer(){
    StopCoroutine("RageRechargeTimer");
    stopTimer = false;
    rage_seconds_count = 0;
    StartCoroutine("RageRechargeTimer");
    }

	public void StopRageRechargeTimer(){
    stopTimer = true;
    StopCoroutine("RageRechargeTimer");
	}

    /// <summary>
    /// Ticks once per second of scaled game time. For example, rage_recharge_minutes = 15 gives 900
    /// seconds; after one tick the difference is 899, split as 0 hours, 899/60 = 14 minutes and 899
    /// - 840 = 59 seconds, shown as 14 and 59.
    /// </summary>
    IEnumerator RageRechargeTimer(){
    while (rage_recharge_minutes*60 != rage_seconds_count && !stopTimer){
        yield return new WaitForSeconds(1);
        rage_seconds_count ++;
        rage_recharge_seconds_difference = rage_recharge_minutes*60 - rage_seconds_count;
        rage_back_count_hours = rage_recharge_seconds_difference/3600;
        rage_back_count_minutes = rage_recharge_seconds_difference/60 - rage_back_count_hours*60;
        if (rage_back_count_minutes <1){
            rage_back_count_minutes = 0;
        }

        // Values below 10 get a leading zero, so the label always shows two digits.
        if (old_rage_back_count_minutes != rage_back_count_minutes){
            if (rage_back_count_minutes > 9){
            rage_minutes.text = rage_back_count_minutes.ToString();
            } else {
            rage_minutes.text = "0" + rage_back_count_minutes.ToString();
            }
        }
        old_rage_back_count_minutes = rage_back_count_minutes;
            rage_back_count_seconds = rage_recharge_seconds_difference - (rage_back_count_minutes*60+rage_back_count_hours*3600);
            if (rage_back_count_seconds > 9){
            rage_seconds.text = rage_back_count_seconds.ToString();
            } else {
            rage_seconds.text = "0" + rage_back_count_seconds.ToString();
            }
    }
    // A natural finish grants the battery through AddBattery. That call restamps and rechecks the
    // count, which starts the next countdown while the stock is still below 5.
    if (!stopTimer){
        rage_seconds_count = 0;
        AddBattery();
    }
    }

    public void GetDailyReward(){
        StartCoroutine(GetDailyRewardIE());
    }

    public void OpenStats(){
        powerMenuAnim.Play("power_data_on");
    }
    public void CloseStats(){
        powerMenuAnim.Play("power_data_off");
    }
    /// <summary>
    /// Hides the button first so it cannot be claimed twice, then marks the reward as claimed and
    /// saves the flag. The coins come from menuManager.AddMoney1500.
    /// </summary>
    IEnumerator GetDailyRewardIE(){
        reward_btn.SetActive(false);
        updateTotal();
        storeManager.LoadPlayerData();
        menuManager.AddMoney1500();
        get_daily_reward_once = true;
        ObscuredPrefs.SetBool("get_daily_reward_once", get_daily_reward_once);
        ObscuredPrefs.Save();
        yield return null;
    }

    /// <summary>
    /// On a new calendar day, stores today's date, zeroes the three daily totals and clears the
    /// claimed flag, all saved. For example, stored 14/3 and today 15/3 triggers the reset; any
    /// change of day, month or year counts.
    /// </summary>
    public void DailyUpdateShort(){
        daily_day_now = DateTime.Now.Day;
        daily_month_now = DateTime.Now.Month;
        daily_year_now = DateTime.Now.Year;

        if (daily_day_now == daily_day && daily_month_now == daily_month && daily_year_now == daily_year){
        daily_day = DateTime.Now.Day;
        daily_month = DateTime.Now.Month;
        daily_year = DateTime.Now.Year;
        }

        if (daily_day_now != daily_day || daily_month_now != daily_month || daily_year_now != daily_year){
        daily_day = DateTime.Now.Day;
        daily_month = DateTime.Now.Month;
        daily_year = DateTime.Now.Year;
        ObscuredPrefs.SetInt("daily_day", daily_day);
        ObscuredPrefs.SetInt("daily_month", daily_month);
        ObscuredPrefs.SetInt("daily_year", daily_year);

        gameManager.totalTimes = 0;
        gameManager.totalMeters = 0;
        gameManager.totalCoins = 0;

        ObscuredPrefs.SetInt("totalTimes", gameManager.totalTimes);
        ObscuredPrefs.SetInt("totalMeters", gameManager.totalMeters);
        ObscuredPrefs.SetInt("totalCoins", gameManager.totalCoins);

        get_daily_reward_once = false;
        ObscuredPrefs.SetBool("get_daily_reward_once", get_daily_reward_once);
        ObscuredPrefs.Save();
        }

        // Done flags are always rebuilt from the current totals, so they cannot stay true from an
        // earlier day.
        daily_task_1_done = false;
        daily_task_2_done = false;
        daily_task_3_done = false;

        if (daily_task_times < gameManager.totalTimes || daily_task_times == gameManager.totalTimes){
        daily_task_1_done = true;
        }

        if (daily_task_meters < gameManager.totalMeters || daily_task_meters == gameManager.totalMeters){
        daily_task_2_done = true;
        }

        if (daily_task_coins < gameManager.totalCoins || daily_task_coins == gameManager.totalCoins){
        daily_task_3_done = true;
        }
    }

    /// <summary>
    /// Runs the same day check as DailyUpdateShort, then animates the daily panel in a coroutine.
    /// </summary>
    public void DailyUpdate(){
        StartCoroutine(DailyUpdateIE());
    }

    IEnumerator DailyUpdateIE(){
        daily_day_now = DateTime.Now.Day;
        daily_month_now = DateTime.Now.Month;
        daily_year_now = DateTime.Now.Year;

        if (daily_day_now == daily_day && daily_month_now == daily_month && daily_year_now == daily_year){
        daily_day = DateTime.Now.Day;
        daily_month = DateTime.Now.Month;
        daily_year = DateTime.Now.Year;
        }

        if (daily_day_now != daily_day || daily_month_now != daily_month || daily_year_now != daily_year){
        daily_day = DateTime.Now.Day;
        daily_month = DateTime.Now.Month;
        daily_year = DateTime.Now.Year;
        ObscuredPrefs.SetInt("daily_day", daily_day);
        ObscuredPrefs.SetInt("daily_month", daily_month);
        ObscuredPrefs.SetInt("daily_year", daily_year);

        gameManager.totalTimes = 0;
        gameManager.totalMeters = 0;
        gameManager.totalCoins = 0;

        ObscuredPrefs.SetInt("totalTimes", gameManager.totalTimes);
        ObscuredPrefs.SetInt("totalMeters", gameManager.totalMeters);
        ObscuredPrefs.SetInt("totalCoins", gameManager.totalCoins);

        get_daily_reward_once = false;
        ObscuredPrefs.SetBool("get_daily_reward_once", get_daily_reward_once);
        ObscuredPrefs.Save();
        }

        daily_task_1_done = false;
        daily_task_2_done = false;
        daily_task_3_done = false;

        if (daily_task_times < gameManager.totalTimes || daily_task_times == gameManager.totalTimes){
        daily_task_1_done = true;
        }

        if (daily_task_meters < gameManager.totalMeters || daily_task_meters == gameManager.totalMeters){
        daily_task_2_done = true;
        }

        if (daily_task_coins < gameManager.totalCoins || daily_task_coins == gameManager.totalCoins){
        daily_task_3_done = true;
        }


        tomorrow_info.SetActive(false);

        // The tomorrow notice appears only after today's reward has been claimed.
        if (get_daily_reward_once){
        tomorrow_info.SetActive(true);
        }

        // Labels are reset to placeholders before the reveal, so values from an earlier opening do
        // not flash.
        daily_day_txt.text = "00";
        daily_month_txt.text = "00";
        daily_year_txt.text = "0000";

        daily_times_txt.text = "0";
        daily_meters_txt.text = "0000";
        daily_coins_txt.text = "000";

        daily_star_1.SetActive(false);
        daily_star_2.SetActive(false);
        daily_star_3.SetActive(false);

        reward_3.SetActive(false);
        reward_btn.SetActive(false);

        //Task counters
        daily_task_times_txt.text = "RUN x5";
        // These labels are fixed text and are not derived from the daily_task_ target fields.
        daily_task_meters_txt.text = "RUN 4500 M";
        daily_task_coins_txt.text = "COLLECT 1000 COINS";

        // After 0.7 seconds the date labels cycle through placeholder digits at 0.06-second steps
        // before settling on the stored date.
        yield return new WaitForSeconds(0.7f);

        daily_day_txt.text = "01";
        daily_month_txt.text = "10";
        daily_year_txt.text = "1010";

        yield return new WaitForSeconds(0.06f);

        daily_day_txt.text = "10";
        daily_month_txt.text = "01";
        daily_year_txt.text = "0101";

        yield return new WaitForSeconds(0.06f);

        daily_day_txt.text = daily_day.ToString();
        daily_month_txt.text = daily_month.ToString();
        // The year is shown with 1000 added; for example, a stored 2024 displays as 3024.
        daily_year_txt.text = (daily_year + 1000).ToString();

        
        // Exactly one of each pair of branches runs, since one tests greater-than and the other
        // less-than-or-equal. An unfinished task shows the current total; a finished one shows the
        // target, ACCOMPLISHED and its star.
        if (daily_task_times > gameManager.totalTimes){
        yield return new WaitForSeconds(0.06f);
        daily_times_txt.text = "1";
        yield return new WaitForSeconds(0.06f);
        daily_times_txt.text = "0";
        yield return new WaitForSeconds(0.06f);
        daily_times_txt.text = gameManager.totalTimes.ToString();
        }
        if (daily_task_times < gameManager.totalTimes || daily_task_times == gameManager.totalTimes){
        daily_task_1_done = true;
        yield return new WaitForSeconds(0.06f);
        daily_times_txt.text = "1";
        yield return new WaitForSeconds(0.06f);
        daily_times_txt.text = "0";
        yield return new WaitForSeconds(0.06f);
        // Shows the target rather than the actual total, so a total above the target still
        // displays as the target.
        daily_times_txt.text = daily_task_times.ToString();
        daily_task_times_txt.text = "10100101001";
        yield return new WaitForSeconds(0.06f);
        daily_task_times_txt.text = "10100010100";
        yield return new WaitForSeconds(0.06f);
        daily_task_times_txt.text = "ACCOMPLISHED";
        yield return new WaitForSeconds(0.06f);
        daily_star_1.SetActive(true);
        }

        
        if (daily_task_meters > gameManager.totalMeters){
        yield return new WaitForSeconds(0.06f);
        daily_meters_txt.text = "0101";
        yield return new WaitForSeconds(0.06f);
        daily_meters_txt.text = "1010";
        yield return new WaitForSeconds(0.06f);
        daily_meters_txt.text = gameManager.totalMeters.ToString();
        }
        if (daily_task_meters < gameManager.totalMeters || daily_task_meters == gameManager.totalMeters){
        daily_task_2_done = true;
        yield return new WaitForSeconds(0.06f);
        daily_meters_txt.text = "0101";
        yield return new WaitForSeconds(0.06f);
        daily_meters_txt.text = "1010";
        yield return new WaitForSeconds(0.06f);
        daily_meters_txt.text = daily_task_meters.ToString();
        daily_task_meters_txt.text = "10100101001";
        yield return new WaitForSeconds(0.06f);
        daily_task_meters_txt.text = "10100010100";
        yield return new WaitForSeconds(0.06f);
        daily_task_meters_txt.text = "ACCOMPLISHED";
        yield return new WaitForSeconds(0.06f);
        daily_star_2.SetActive(true);
        }


        if (daily_task_coins > gameManager.totalCoins){
        yield return new WaitForSeconds(0.06f);
        daily_coins_txt.text = "010";
        yield return new WaitForSeconds(0.06f);
        daily_coins_txt.text = "101";
        yield return new WaitForSeconds(0.06f);
        daily_coins_txt.text = gameManager.totalCoins.ToString();
        }

        if (daily_task_coins < gameManager.totalCoins || daily_task_coins == gameManager.totalCoins){
        daily_task_3_done = true;
        yield return new WaitForSeconds(0.06f);
        daily_coins_txt.text = "010";
        yield return new WaitForSeconds(0.06f);
        daily_coins_txt.text = "101";
        yield return new WaitForSeconds(0.06f);
        daily_coins_txt.text = daily_task_coins.ToString();
        daily_task_coins_txt.text = "10100101001";
        yield return new WaitForSeconds(0.06f);
        daily_task_coins_txt.text = "10100010100";
        yield return new WaitForSeconds(0.06f);
        daily_task_coins_txt.text = "ACCOMPLISHED";
        yield return new WaitForSeconds(0.06f);
        daily_star_3.SetActive(true);
        }

        // The reward is offered only when all three tasks are done and it has not been claimed
        // today.
        if (!get_daily_reward_once){
            if (daily_task_1_done && daily_task_2_done && daily_task_3_done){
            yield return new WaitForSeconds(0.06f);
            reward_3.SetActive(true);
            yield return new WaitForSeconds(0.06f);
            reward_btn.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Rebuilds everything from scratch: buttons off, points zeroed and timers set to defaults,
    /// then points are earned back from owned items. Each full head, body and wheel set adds 2, 2,
    /// 3, 3, 3, 4 or 5 (22 per group of seven, 66 over three groups). Companions add 1, 2 or 3 each
    /// (18 in all), so owning everything gives 84.
    /// </summary>
    public void updateTotal(){
        assign_sheeld_btn.interactable = false;
        assign_magnet_btn.interactable = false;
        assign_roket_btn.interactable = false;
        assign_super_rage_btn.interactable = false;
        power_points = 0;
        gameManager.SheeldTimer = (int)def_sheeld;
        gameManager.MagnetTimer = (int)def_magnet;
        gameManager.RoketTimer = (int)def_roket;
        gameManager.SuperRageTimer = (int)def_super_rage;

        if (cloudVariables.head01Co && cloudVariables.body01Co && cloudVariables.wheel01Co){
            power_points += 2;
        }
        if (cloudVariables.head02Co && cloudVariables.body02Co && cloudVariables.wheel02Co){
            power_points += 2;
        }
        if (cloudVariables.head03Co && cloudVariables.body03Co && cloudVariables.wheel03Co){
            power_points += 3;
        }
        if (cloudVariables.head04Co && cloudVariables.body04Co && cloudVariables.wheel04Co){
            power_points += 3;
        }
        // Sets 05, 12 and 19, and companions 02, 05 and 08, are checked through the Gift-suffixed
        // flags instead.
        if (cloudVariables.head05CoGift && cloudVariables.body05CoGift && cloudVariables.wheel05CoGift){
            power_points += 3;
        }
        if (cloudVariables.head06Co && cloudVariables.body06Co && cloudVariables.wheel06Co){
            power_points += 4;
        }
        if (cloudVariables.head07Co && cloudVariables.body07Co && cloudVariables.wheel07Co){
            power_points += 5;
        }


        if (cloudVariables.head08Co && cloudVariables.body08Co && cloudVariables.wheel08Co){
            power_points += 2;
        }
        if (cloudVariables.head09Co && cloudVariables.body09Co && cloudVariables.wheel09Co){
            power_points += 2;
        }
        if (cloudVariables.head10Co && cloudVariables.body10Co && cloudVariables.wheel10Co){
            power_points += 3;
        }
        if (cloudVariables.head11Co && cloudVariables.body11Co && cloudVariables.wheel11Co){
            power_points += 3;
        }
        if (cloudVariables.head12CoGift && cloudVariables.body12CoGift && cloudVariables.wheel12CoGift){
            power_points += 3;
        }
        if (cloudVariables.head13Co && cloudVariables.body13Co && cloudVariables.wheel13Co){
            power_points += 4;
        }
        if (cloudVariables.head14Co && cloudVariables.body14Co && cloudVariables.wheel14Co){
            power_points += 5;
        }


        if (cloudVariables.head15Co && cloudVariables.body15Co && cloudVariables.wheel15Co){
            power_points += 2;
        }
        if (cloudVariables.head16Co && cloudVariables.body16Co && cloudVariables.wheel16Co){
            power_points += 2;
        }
        if (cloudVariables.head17Co && cloudVariables.body17Co && cloudVariables.wheel17Co){
            power_points += 3;
        }
        if (cloudVariables.head18Co && cloudVariables.body18Co && cloudVariables.wheel18Co){
            power_points += 3;
        }
        if (cloudVariables.head19CoGift && cloudVariables.body19CoGift && cloudVariables.wheel19CoGift){
            power_points += 3;
        }
        if (cloudVariables.head20Co && cloudVariables.body20Co && cloudVariables.wheel20Co){
            power_points += 4;
        }
        if (cloudVariables.head21Co && cloudVariables.body21Co && cloudVariables.wheel21Co){
            power_points += 5;
        }


        if (cloudVariables.comp01Co){
            power_points += 1;
        }
        if (cloudVariables.comp02CoGift){
            power_points += 2;
        }
        if (cloudVariables.comp03Co){
            power_points += 3;
        }
        if (cloudVariables.comp04Co){
            power_points += 1;
        }
        if (cloudVariables.comp05CoGift){
            power_points += 2;
        }
        if (cloudVariables.comp06Co){
            power_points += 3;
        }
        if (cloudVariables.comp07Co){
            power_points += 1;
        }
        if (cloudVariables.comp08CoGift){
            power_points += 2;
        }
        if (cloudVariables.comp09Co){
            power_points += 3;
        }

        // For example, owning sets 01 and 03 plus companion 03 earns 2 + 3 + 3 = 8; with 5
        // assigned, 3 remain. If assigned points exceed earned ones, the result is negative and
        // the buttons stay disabled.
        power_points -= (assigned_sheeld + assigned_magnet + assigned_roket + assigned_super_rage);

        if (power_points > 0){
            assign_sheeld_btn.interactable = true;
            assign_magnet_btn.interactable = true;
            assign_roket_btn.interactable = true;
            assign_super_rage_btn.interactable = true;
        }

        // The next tutorial step starts when no free points remain and step 4 has been completed.
        if (power_points == 0 && notificationsManager.tutor_4_done){
            notificationsManager.tutorial_s5_start();
        }

        // Final timers are default plus assigned; assigning points never lowers a timer below its
        // default.
        gameManager.SheeldTimer = def_sheeld + assigned_sheeld;
        gameManager.MagnetTimer = def_magnet + assigned_magnet;
        gameManager.RoketTimer = def_roket + assigned_roket;
        gameManager.SuperRageTimer = def_super_rage + assigned_super_rage;

        power_points_text.text = power_points.ToString();
        sheeld_data.text = gameManager.SheeldTimer.ToString();
        magnet_data.text = gameManager.MagnetTimer.ToString();
        roket_data.text = gameManager.RoketTimer.ToString();
        super_rage_data.text = gameManager.SuperRageTimer.ToString();
    }

    public void openResetPoints(){
        cancel_power.SetActive(true);
    }

    public void closeResetPoints(){
        cancel_power.SetActive(false);
    }
    /// <summary>
    /// Returns every assigned point to the pool; updateTotal then re-enables the assign buttons if
    /// any points exist.
    /// </summary>
    public void resetPowerPoints(){
        assigned_sheeld = 0;
        assigned_magnet = 0;
        assigned_roket = 0;
        assigned_super_rage = 0;

        ObscuredPrefs.SetInt("assigned_sheeld", assigned_sheeld);
        ObscuredPrefs.SetInt("assigned_magnet", assigned_magnet);
        ObscuredPrefs.SetInt("assigned_roket", assigned_roket);
        ObscuredPrefs.SetInt("assigned_super_rage", assigned_super_rage);
        ObscuredPrefs.Save();
        updateTotal();
        cancel_power.SetActive(false);
    }

    /// <summary>
    /// Takes one point optimistically and rolls it back with a warning if default plus assigned
    /// would exceed the limit. The local decrement only feeds the check below, because updateTotal
    /// then recomputes points from scratch. The assigned value is written to prefs without a Save
    /// call here, and nothing checks for points above 0 except the buttons' interactable state.
    /// </summary>
    public void assignSheeld(){
        power_points -= 1;
        assigned_sheeld += 1;
            if ((assigned_sheeld + def_sheeld)> limit_sheeld){
            power_points += 1;
            assigned_sheeld -= 1;
            limit_sheeld_warn.SetTrigger("isOn");
            }
        ObscuredPrefs.SetInt("assigned_sheeld", assigned_sheeld);

            if (power_points < 1){
            assign_sheeld_btn.interactable = false;
            assign_magnet_btn.interactable = false;
            assign_roket_btn.interactable = false;
            assign_super_rage_btn.interactable = false;
            got_pu_points.Play();
            }

        updateTotal();
    }

    /// <summary>
    /// Same flow as assignSheeld; with defaults 14 and limit 32, at most 18 points go into magnet.
    /// </summary>
    public void assignMagnet(){
        power_points -= 1;
        assigned_magnet += 1;
            if ((assigned_magnet + def_magnet)> limit_magnet){
            power_points += 1;
            assigned_magnet -= 1;
            limit_magnet_warn.SetTrigger("isOn");
            }
        ObscuredPrefs.SetInt("assigned_magnet", assigned_magnet);

            if (power_points < 1){
            assign_sheeld_btn.interactable = false;
            assign_magnet_btn.interactable = false;
            assign_roket_btn.interactable = false;
            assign_super_rage_btn.interactable = false;
            got_pu_points.Play();
            }

        updateTotal();
    }

    /// <summary>
    /// Same flow as assignSheeld; with defaults 6 and limit 14, at most 8 points go into rocket.
    /// </summary>
    public void assignRoket(){
        power_points -= 1;
        assigned_roket += 1;
            if ((assigned_roket + def_roket)> limit_roket){
            power_points += 1;
            assigned_roket -= 1;
            limit_roket_warn.SetTrigger("isOn");
            }
        ObscuredPrefs.SetInt("assigned_roket", assigned_roket);

            if (power_points < 1){
            assign_sheeld_btn.interactable = false;
            assign_magnet_btn.interactable = false;
            assign_roket_btn.interactable = false;
            assign_super_rage_btn.interactable = false;
            got_pu_points.Play();
            }

        updateTotal();
    }

    /// <summary>
    /// Same flow as assignSheeld; with defaults 6 and limit 14, at most 8 points go into super
    /// rage.
    /// </summary>
    public void assignSuperRage(){
        power_points -= 1;
        assigned_super_rage += 1;
            if ((assigned_super_rage + def_super_rage)> limit_super_rage){
            power_points += 1;
            assigned_super_rage -= 1;
            limit_super_rage_warn.SetTrigger("isOn");
            }
        ObscuredPrefs.SetInt("assigned_super_rage", assigned_super_rage);

            if (power_points < 1){
            assign_sheeld_btn.interactable = false;
            assign_magnet_btn.interactable = false;
            assign_roket_btn.interactable = false;
            assign_super_rage_btn.interactable = false;
            got_pu_points.Play();
            }

        updateTotal();
    }

	/// <summary>
	/// Shows the battery help panel with an error sound and sets battery_empty, so CloseBatteryMenu
	/// hides the panel again.
	/// </summary>
	public void NotEnoughtBattery()
	{
        BatteryHelpOn();
        battery_empty = true;
        error_sound.Play();
    }		
}
