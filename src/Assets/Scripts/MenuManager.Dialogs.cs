/*
 * Runs the main menu's dialogs (store, profile, level, daily, settings, read-me), coin rewards and
 * the start of a run. Each Open method sets "isHidden" true on the same group of main-menu button
 * animators, activates its dialog and plays "dlg_fade_in". The matching Close method sets those
 * flags back to false, plays "dlg_fade_out" and starts a coroutine that deactivates the dialog 0.5
 * s later, so the fade can finish first. Coin grants add to cloudVariables.coinsCo, show a
 * "+amount" popup through MoneyAnim, refresh coinsBankLabel and persist with StorageSave. Store
 * packs are granted in two steps: a Buy method marks which pack is pending, then onMarketPurchase
 * pays it out.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.Advertisements;
using System.Collections;

public partial class MenuManager : MonoBehaviour
{

    // click get 5000

    IEnumerator AddMoney5000CR()
    {
        // The grant is held back 0.5 s; if the coroutine is stopped or the object is disabled
        // before then, no coins are added and nothing is saved.
        yield return new WaitForSeconds(0.5f);

        cloudVariables.coinsCo += 5000; // cloudvar

        moneySound.Play();
        moneyString.text = "+" + (5000).ToString();
        StartCoroutine(MoneyAnim());

        // The label is refreshed after the add so it shows the new total, e.g. 1200 becomes 6200.
        coinsBankLabel.text = cloudVariables.coinsCo.ToString();

        StartCoroutine(loading_anim());

        // The save comes last so the stored value already includes the 5000.
        cloudVariables.StorageSave();
    }

    /// <summary>
    /// UI events can call this void method; it only starts the coroutine, so the grant arrives 0.5
    /// s after the call.
    /// </summary>
    public void AddMoney1500()
    {
        StartCoroutine(AddMoney1500CR());
    }

    IEnumerator AddMoney1500CR()
    {
        yield return new WaitForSeconds(0.5f);

        cloudVariables.coinsCo += 1500;

        moneySound.Play();
        moneyString.text = "+" + (1500).ToString();
        StartCoroutine(MoneyAnim());

        coinsBankLabel.text = cloudVariables.coinsCo.ToString();

        StartCoroutine(loading_anim());

        cloudVariables.StorageSave();
    }

    /// <summary>
    /// Starts the 500-coin reward coroutine, which has the same delay, popup and save as the other
    /// timed grants.
    /// </summary>
    public void AddMoney500_level()
    {
        StartCoroutine(AddMoney500CR());
    }

    IEnumerator AddMoney500CR()
    {
        yield return new WaitForSeconds(0.5f);

        cloudVariables.coinsCo += 500;

        moneySound.Play();
        moneyString.text = "+" + (500).ToString();
        StartCoroutine(MoneyAnim());

        coinsBankLabel.text = cloudVariables.coinsCo.ToString();

        StartCoroutine(loading_anim());

        cloudVariables.StorageSave();
    }

    /// <summary>
    /// All three flags are cleared before one is set, so at most one pack is pending. A later Buy
    /// call replaces the earlier choice, e.g. Buy10K then Buy75K leaves only the 75K flag set.
    /// </summary>
    public void Buy10K()
    {
        inProcess10K = false;
        inProcess25K = false;
        inProcess75K = false;

        inProcess10K = true;
    }

    public void Buy25K()
    {

        inProcess10K = false;
        inProcess25K = false;
        inProcess75K = false;

        inProcess25K = true;

    }

    public void Buy75K()
    {

        inProcess10K = false;
        inProcess25K = false;
        inProcess75K = false;

        inProcess75K = true;

    }

    /// <summary>
    /// Grants whichever pack is pending and clears its flag. A second call with no new Buy grants
    /// nothing. Because the Buy methods leave at most one flag set, each call grants at most one
    /// pack.
    /// </summary>
    public void onMarketPurchase()
    {
        if (inProcess10K)
        {
            AddMoney10000();
            inProcess10K = false;
        }

        if (inProcess25K)
        {
            AddMoney25000();
            inProcess25K = false;
        }

        if (inProcess75K)
        {
            AddMoney75000();
            inProcess75K = false;
        }
    }

    public void CheckAch()
    {

        if (cloudVariables.levelCo > 1)
        {

        }

        if (cloudVariables.levelCo > 2)
        {
            
        }

        if (cloudVariables.levelCo > 3)
        {
            
        }

        if (cloudVariables.levelCo > 4)
        {
            
        }

        if (cloudVariables.levelCo > 5)
        {
           
        }

        if (cloudVariables.levelCo > 6)
        {
            
        }

        if (cloudVariables.levelCo > 7)
        {
           
        }

        if (cloudVariables.levelCo > 8)
        {
            
        }

        if (cloudVariables.levelCo > 9)
        {
            
        }

        if (cloudVariables.levelCo > 10)
        {
            
        }

        if (cloudVariables.levelCo > 11)
        {
           
        }
    }

    /// <summary>
    /// Unlike the coroutine rewards, this grant is applied at once, with no 0.5 s wait.
    /// </summary>
    public void AddMoney10000()
    {
        cloudVariables.coinsCo += 10000;

        moneySound.Play();
        moneyString.text = "+" + (10000).ToString();
        StartCoroutine(MoneyAnim());

        coinsBankLabel.text = cloudVariables.coinsCo.ToString();

        StartCoroutine(loading_anim());

        cloudVariables.StorageSave();
    }

    public void AddMoney25000()
    {
        cloudVariables.coinsCo += 25000;

        moneySound.Play();
        moneyString.text = "+" + (25000).ToString();
        StartCoroutine(MoneyAnim());

        coinsBankLabel.text = cloudVariables.coinsCo.ToString();

        StartCoroutine(loading_anim());

        cloudVariables.StorageSave();
    }

    public void AddMoney75000()
    {
        cloudVariables.coinsCo += 75000;

        moneySound.Play();
        moneyString.text = "+" + (75000).ToString();
        StartCoroutine(MoneyAnim());

        coinsBankLabel.text = cloudVariables.coinsCo.ToString();

        StartCoroutine(loading_anim());

        cloudVariables.StorageSave();
    }

    /// <summary>
    /// Grants the same 75000 coins, with the same popup and save, as AddMoney75000.
    /// </summary>
    public void AddMoneyTEST()
    {
        cloudVariables.coinsCo += 75000;

        moneySound.Play();
        moneyString.text = "+" + (75000).ToString();
        StartCoroutine(MoneyAnim());

        coinsBankLabel.text = cloudVariables.coinsCo.ToString();

        StartCoroutine(loading_anim());

        cloudVariables.StorageSave();
    }

    public void Level()
    {
        levelManager.DispLevel();
    }

    public void c_moneyAnim()
    {
        StartCoroutine(MoneyAnim());
    }

    /// <summary>
    /// Timeline: the animator is enabled at 0 s, the popup is shown at 0.5 s, hidden at 1.5 s, and
    /// then the animator is disabled again.
    /// </summary>
    IEnumerator MoneyAnim()
    {
        moneyChangeAnim.enabled = true;

        yield return new WaitForSeconds(0.5f);

        moneyAnim.SetActive(true);
        yield return new WaitForSeconds(1f);
        moneyAnim.SetActive(false);

        moneyChangeAnim.enabled = false;
    }

    /// <summary>
    /// Reloads player data 1.5 s after the store closes, which is after the 0.5 s fade-out has
    /// already deactivated the dialog.
    /// </summary>
    IEnumerator ResetChange()
    {
        yield return new WaitForSeconds(1.5f);
        storeManager.LoadPlayerData();
    }

    public void OpenStore()
    {
        // Set before the store dialog opens; CloseStore clears it again.
        mainCamera.camera_store = true;

        levelManager.DispLevel();
        storeManager.LoadPlayerData();

        RevolutionAnim.SetBool("isHidden", true);

        daily_task.SetBool("isHidden", true);
        missions.SetBool("isHidden", true);
        closeButton.SetBool("isHidden", true);
        settingsButton.SetBool("isHidden", true);
        dist_bank.SetBool("isHidden", true);
        // The share button is toggled only while logged in to Facebook, and the Close methods use
        // the same check.
        if (FB.IsLoggedIn)
        {
            shareButton.SetBool("isHidden", true);
        }
        profileButton.SetBool("isHidden", true);
        shopButton.SetBool("isHidden", true);

        // The dialog is activated before Play so the fade-in runs on an active object.
        DlgStore.SetActive(true);
        StoreAnim.Play("dlg_fade_in");
    }

    public void CloseStore()
    {
        // Domination_check runs before any menu flag is restored.
        Domination_check();

        mainCamera.camera_store = false;

        RevolutionAnim.SetBool("isHidden", false);

        daily_task.SetBool("isHidden", false);
        missions.SetBool("isHidden", false);
        closeButton.SetBool("isHidden", false);
        settingsButton.SetBool("isHidden", false);
        dist_bank.SetBool("isHidden", false);
        if (FB.IsLoggedIn)
        {
            shareButton.SetBool("isHidden", false);
        }
        profileButton.SetBool("isHidden", false);
        shopButton.SetBool("isHidden", false);

        StoreAnim.Play("dlg_fade_out");
        // The object stays active for 0.5 s after the fade-out starts, and only then is DlgStore
        // turned off.
        StartCoroutine(DlgStoreClose());
        StartCoroutine(ResetChange());

        // Both the cloud variables and ObscuredPrefs are written when the store closes, so
        // anything bought there is persisted.
        cloudVariables.StorageSave();
        ObscuredPrefs.Save();

        StartCoroutine(loading_anim());
    }

    /// <summary>
    /// Wake sequence: the sleep marker is hidden and the wake animator bools are set at once, while
    /// the companion animation and rage start 1.5 s later.
    /// </summary>
    IEnumerator RobotAwakeStore()
    {
        ZZZ_sleep.SetActive(false);

        player.wake_up.Play();
        player.animator.SetBool("wake_up_store", true);
        player.animator.SetBool("store_companion", true);

        yield return new WaitForSeconds(1.5f);

        player.CompanionAnim.Play();

        player.rage = true;
    }

    /// <summary>
    /// Reverses RobotAwakeStore: rage is cleared at 0.5 s and the hit sound plays at 1.0 s.
    /// </summary>
    IEnumerator RobotSleep()
    {
        ZZZ_sleep.SetActive(true);
        
        player.CompanionAnim.Stop();

        player.animator.SetBool("wake_up_store", false);
        player.animator.SetBool("store_companion", false);

        yield return new WaitForSeconds(0.5f);

        player.rage = false;

        yield return new WaitForSeconds(0.5f);

        player.hit_by_laser.Play();

    }

    IEnumerator DlgStoreClose()
    {
        yield return new WaitForSeconds(0.5f);
        DlgStore.SetActive(false);
    }

	/// <summary>
	/// The second tutorial step starts only after the first is marked done.
	/// </summary>
	public void OpenProfile()
	{
        if (notificationsManager.tutor_1_done == true)
        {
            notificationsManager.tutorial_s2_start();
        }

        // The indices are zeroed before ScrRobot and again after it, so the profile always opens
        // with both at 0, whatever ScrRobot sets.
        robotIndex = 0;
        droneIndex = 0;

        BuyRobot.interactable = false;

        ScrRobot();

        droneIndex = 0;
        robotIndex = 0;

        tuned_lock.SetActive(false);
        galaxy_lock.SetActive(false);

        RevolutionAnim.SetBool("isHidden", true);
        levelManager.DispLevel(); 
        storeManager.LoadPlayerData();

        daily_task.SetBool("isHidden", true);
        missions.SetBool("isHidden", true);
        closeButton.SetBool("isHidden", true);
        settingsButton.SetBool("isHidden", true);
        dist_bank.SetBool("isHidden", true);
        // coins_bank is hidden only once the second tutorial step is done; CloseProfile shows it
        // again without that check.
        if (notificationsManager.tutor_2_done == true)
        {
            coins_bank.SetBool("isHidden", true);
        }

        if (FB.IsLoggedIn)
        {
            shareButton.SetBool("isHidden", true);
        }
        profileButton.SetBool("isHidden", true);
        shopButton.SetBool("isHidden", true);

        DlgProfile.SetActive(true);
        ProfileAnim.Play("dlg_fade_in");

        update_property();
        update_store();

        class_factory.SetActive(false);
        class_tuned.SetActive(false);
        class_galaxy.SetActive(false);

        class_factory.SetActive(true);
        scr_robot.SetActive(true);

        // The class tab follows robotDefIndex: factory up to 7, tuned from 8, galaxy from 15. For
        // 15 both ifs run and the second one wins.
        if (robotDefIndex > 7)
        {
            class_factory.SetActive(false);
            class_tuned.SetActive(false);
            class_galaxy.SetActive(false);
            class_tuned.SetActive(true);
        }

        if (robotDefIndex > 14)
        {
            class_factory.SetActive(false);
            class_tuned.SetActive(false);
            class_galaxy.SetActive(false);
            class_galaxy.SetActive(true);
        }

        // Marks the profile as open; CloseProfile clears it.
        box_anim_once = true;
    }

    /// <summary>
    /// Resets the selection and turns off every robot and drone class panel and the coming-soon
    /// panel. It leaves btn_drone interactable and btn_robot not, which matches the robot view that
    /// OpenProfile shows.
    /// </summary>
    public void CloseProfile()
    {
        robotIndex = 0;
        droneIndex = 0;
        BuyRobot.interactable = false;

        RevolutionAnim.SetBool("isHidden", false);

        daily_task.SetBool("isHidden", false);
        missions.SetBool("isHidden", false);
        closeButton.SetBool("isHidden", false);
        settingsButton.SetBool("isHidden", false);
        dist_bank.SetBool("isHidden", false);
        coins_bank.SetBool("isHidden", false);
        if (FB.IsLoggedIn)
        {
            shareButton.SetBool("isHidden", false);
        }
        profileButton.SetBool("isHidden", false);
        shopButton.SetBool("isHidden", false);

        ProfileAnim.Play("dlg_fade_out");
        StartCoroutine(DlgProfileClose());

        cloudVariables.StorageSave();
        ObscuredPrefs.Save();

        StartCoroutine(loading_anim());
        storeManager.LoadPlayerData();

        box_anim_once = false;

        btn_drone.interactable = true;
        btn_robot.interactable = false;

        scr_drone.SetActive(false);

        tuned_lock.SetActive(false);
        galaxy_lock.SetActive(false);

        class_factory.SetActive(false);
        class_tuned.SetActive(false);
        class_galaxy.SetActive(false);

        class_factory_D.SetActive(false);
        class_tuned_D.SetActive(false);
        class_galaxy_D.SetActive(false);

        class_comig_soon.SetActive(false);

        scr_robot.SetActive(false);
        scr_drone.SetActive(false);
    }

    IEnumerator DlgProfileClose()
    {
        yield return new WaitForSeconds(0.5f);
        DlgProfile.SetActive(false);
    }

	/// <summary>
	/// Unlike the store, this dialog also hides coins_bank, and CloseLevel shows it again.
	/// </summary>
	public void OpenLevel()
	{
		levelManager.DispLevel();
		storeManager.LoadPlayerData();

        RevolutionAnim.SetBool("isHidden", true);

        daily_task.SetBool("isHidden", true);
        missions.SetBool("isHidden", true);
        closeButton.SetBool("isHidden", true);
        settingsButton.SetBool("isHidden", true);
        dist_bank.SetBool("isHidden", true);
        coins_bank.SetBool("isHidden", true);
        if (FB.IsLoggedIn)
        {
            shareButton.SetBool("isHidden", true);
        }
        profileButton.SetBool("isHidden", true);
        shopButton.SetBool("isHidden", true);

        DlgLevel.SetActive(true);
        LevelAnim.Play("dlg_fade_in");
	}

    public void CloseLevel()
    {
        RevolutionAnim.SetBool("isHidden", false);

        daily_task.SetBool("isHidden", false);
        missions.SetBool("isHidden", false);
        closeButton.SetBool("isHidden", false);
        settingsButton.SetBool("isHidden", false);
        dist_bank.SetBool("isHidden", false);
        coins_bank.SetBool("isHidden", false);
        if (FB.IsLoggedIn)
        {
            shareButton.SetBool("isHidden", false);
        }
        profileButton.SetBool("isHidden", false);
        shopButton.SetBool("isHidden", false);

        LevelAnim.Play("dlg_fade_out");
        StartCoroutine(DlgLevelClose());
    }

    /// <summary>
    /// coins_bank is left visible here, while CloseDaily still sets it to not hidden.
    /// </summary>
    public void OpenDaily()
    {
        RevolutionAnim.SetBool("isHidden", true);

        daily_task.SetBool("isHidden", true);
        missions.SetBool("isHidden", true);
        closeButton.SetBool("isHidden", true);
        settingsButton.SetBool("isHidden", true);
        dist_bank.SetBool("isHidden", true);
        if (FB.IsLoggedIn)
        {
            shareButton.SetBool("isHidden", true);
        }
        profileButton.SetBool("isHidden", true);
        shopButton.SetBool("isHidden", true);

        DlgDaily.SetActive(true);
        DailyAnim.Play("dlg_fade_in");

        // Daily data is refreshed after the dialog is active, so DailyUpdate acts on visible UI.
        powerManager.DailyUpdate();
    }

    public void CloseDaily()
    {

        RevolutionAnim.SetBool("isHidden", false);

        daily_task.SetBool("isHidden", false);
        missions.SetBool("isHidden", false);
        closeButton.SetBool("isHidden", false);
        settingsButton.SetBool("isHidden", false);
        dist_bank.SetBool("isHidden", false);
        coins_bank.SetBool("isHidden", false);
        if (FB.IsLoggedIn)
        {
            shareButton.SetBool("isHidden", false);
        }
        profileButton.SetBool("isHidden", false);
        shopButton.SetBool("isHidden", false);

        DailyAnim.Play("dlg_fade_out");
        StartCoroutine(DlgDailyClose());
    }

    /// <summary>
    /// Also turns off domination_map, so that map never stays visible after this dialog closes.
    /// </summary>
    IEnumerator DlgLevelClose()
    {
        yield return new WaitForSeconds(0.5f);

        domination_map.SetActive(false);
        DlgLevel.SetActive(false);
    }

    IEnumerator DlgDailyClose()
    {
        yield return new WaitForSeconds(0.5f);
        DlgDaily.SetActive(false);
    }

    /// <summary>
    /// The extra menu is removed 1 s after the run starts, after its "extra_menu_off" animation has
    /// had time to play.
    /// </summary>
    IEnumerator CloseExtraMenu()
    {
        yield return new WaitForSeconds(1f);
        extra_menu.SetActive(false);
    }

    /// <summary>
    /// A run needs at least one battery unit; otherwise the battery menu opens and nothing else
    /// changes.
    /// </summary>
    public void SimulatorStart()
    {
        if (powerManager.battery > 0)
        {
            powerManager.StopRageRechargeTimer();

            StartCoroutine(CloseExtraMenu());
            // The intro animation and the hiding of the play button happen only when first_run is
            // set.
            if (notificationsManager.first_run == true)
            {
                main_menu_anim.Play("START GAME");
                main_logo.SetBool("isStarted", true);
                extra_menu_anim.Play("extra_menu_off");
                EndlessRunStart.interactable = false;
                playButton.SetBool("isHidden", true);
            }

            ZZZ_sleep.SetActive(false);

            notificationsManager.vendor_store.SetActive(false);
            notificationsManager.vendor_recycler.SetActive(true);

            player.animator.SetBool("dead", false);
            player.animator.SetBool("restart", false);
            player.animator.SetBool("wake_up_store", false);

            // The battery is spent and saved before GameMode is called, so the cost is already
            // stored when the run begins, e.g. 1 unit passes the check and leaves 0.
            powerManager.SpendBattery();

            cloudVariables.StorageSave();
            ObscuredPrefs.Save();

            StartCoroutine(loading_anim());

            gameManager.GameMode();
        }

        else
        {
        powerManager.OpenBatteryMenu();
        powerManager.NotEnoughtBattery();
        }
    }

    IEnumerator DlgLevelsClose()
    {
        yield return new WaitForSeconds(0.5f);

        domination_map.SetActive(false);
        DlgLevels.SetActive(false);
    }

    /// <summary>
    /// menu_opened stays true until CloseReadMe, which clears it and deactivates DlgLevels after
    /// 0.5 s.
    /// </summary>
    public void OpenReadMe()
    {
        powerManager.menu_opened = true;
        DlgLevels.SetActive(true);
        domination_map.SetActive(false);
        dlg_levels.Play("notification_on");
    }

    public void CloseReadMe()
    {
        powerManager.menu_opened = false;
        dlg_levels.Play("notification_off");

        StartCoroutine(DlgLevelsClose());

    }

    /// <summary>
    /// Settings hides coins_bank as well and uses the shared dialog animator for its fade.
    /// </summary>
    public void OpenSettings()
	{

        RevolutionAnim.SetBool("isHidden", true);

        daily_task.SetBool("isHidden", true);
        missions.SetBool("isHidden", true);
        closeButton.SetBool("isHidden", true);
        settingsButton.SetBool("isHidden", true);
        coins_bank.SetBool("isHidden", true);
        dist_bank.SetBool("isHidden", true);
        if (FB.IsLoggedIn)
        {
            shareButton.SetBool("isHidden", true);
        }
        profileButton.SetBool("isHidden", true);
        shopButton.SetBool("isHidden", true);

        DlgSettings.SetActive(true);
		dialog.Play("dlg_fade_in");
	}

	public void CloseSettings()
	{
        RevolutionAnim.SetBool("isHidden", false);

        daily_task.SetBool("isHidden", false);
        missions.SetBool("isHidden", false);
        closeButton.SetBool("isHidden", false);
        settingsButton.SetBool("isHidden", false);
        coins_bank.SetBool("isHidden", false);
        dist_bank.SetBool("isHidden", false);
        if (FB.IsLoggedIn)
        {
            shareButton.SetBool("isHidden", false);
        }
        profileButton.SetBool("isHidden", false);
        shopButton.SetBool("isHidden", false);

        dialog.Play("dlg_fade_out");
        StartCoroutine(DlgSettingsClose());
	}

	IEnumerator DlgSettingsClose()
	{
		yield return new WaitForSeconds(0.5f);
		DlgSettings.SetActive(false);
	}

	// social

	public void Facebook()
	{
		// Each social method only passes a fixed address to Application.OpenURL, with no check or
		// callback.
		Application.OpenURL("https://www.facebook.com/drasalixcom/");
	}

	public void Twitter()
	{
		Application.OpenURL("https://twitter.com/drasalix");
	}

	public void GooglePlus()
	{
		Application.OpenURL("https://plus.google.com/+drasalixstudioplus");
	}

	public void YouTUBE()
	{
		Application.OpenURL("https://www.youtube.com/channel/CHANNEL_ID");
	}

	public void Insta()
	{
		Application.OpenURL("https://www.instagram.com/drasalix/");
	}

	public void WebSite()
	{
		Application.OpenURL("https://drasalix.com/");
	}

	/// <summary>
	/// Sets the global AudioListener volume: 0 if either toggle is on. The else-if is reached only
	/// when both toggles are off, and then the volume becomes 1.
	/// </summary>
	public void SoundOffToggle()
	{
		if(SoundOff.isOn == true || SoundOffSettings.isOn == true)
		{
			AudioListener.volume = 0;
		}

		else if(SoundOff.isOn == false || SoundOffSettings.isOn == false)
		{
			AudioListener.volume = 1;
		}
	}
}
