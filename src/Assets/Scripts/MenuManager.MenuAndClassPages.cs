/*
 * Drives the main menu and the robot and drone store pages. Opening and closing the menu each run
 * a coroutine that shows or hides panels one after another with 0.2 s gaps, and the closing one
 * re-enables the open button only at its end. The class page methods show one panel, set the tuned
 * or galaxy lock from cloudVariables.levelCo, and then call update_property to mark owned sets.
 * update_store makes every part button interactable again, then calls the single class method
 * whose index trio matches what storeManager has equipped. A full reset wipes every saved store
 * and reloads the Game scene after a two-second delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;
using Facebook.Unity;

public partial class MenuManager : MonoBehaviour
{
    /// <summary>
    /// Plays the menu-open sequence. First it refreshes the power totals and battery count and
    /// hides every menu widget at once. After a 2 s pause it reveals them in a staggered order.
    /// Counting the waits gives 2 s plus nine 0.2 s steps, about 3.8 s, or 4.0 s when FB.IsLoggedIn
    /// adds the share-button step. The noise overlay is switched off only after that.
    /// </summary>
    IEnumerator start_noise_anim()
    {
			powerManager.updateTotal();
            open_menu.Play();
            extra_menu_anim.Play("extra_menu_off");
		powerManager.UpdateBatteriesCount();
		// Hides the play button and blocks endless-run start while the menu is open.
		// start_noise_off_anim reverses both at its end.
		playButton.SetBool("isHidden", true);
		EndlessRunStart.interactable = false;
        // Stays disabled for the whole sequence, so the menu cannot be reopened while it is
        // opening.
        open_menu_btn.interactable = false;
        main_menu_anim.Play("MENU_PANEL_ON");
        startScreenAnim.SetBool("isOff",false);
        startScreenAnim.SetBool("isOn", true);
        StartCoroutine(loading_anim());
        daily_task.SetBool("isHidden", true);
		RevolutionAnim.SetBool("isHidden", true);
		missions.SetBool("isHidden", true);
		closeButton.SetBool("isHidden", true);
		settingsButton.SetBool("isHidden", true);
		dist_bank.SetBool("isHidden", true);
		coins_bank.SetBool("isHidden", true);
		// The share button is only touched when logged in to Facebook. A logged-out player never
		// sees it animate.
		if (FB.IsLoggedIn)
		{
			shareButton.SetBool("isHidden", true);
		}
		profileButton.SetBool("isHidden", true);
		shopButton.SetBool("isHidden", true);

		yield return new WaitForSeconds(2f);
        // Launched without waiting, so the robot coroutine runs alongside the staggered reveal
        // below.
        StartCoroutine(RobotAwakeStore());//ロボットそげきにストア出力
        yield return new WaitForSeconds(0.2f);
		profileButton.SetBool("isHidden", false);
		if (FB.IsLoggedIn)
		{
			yield return new WaitForSeconds(0.2f);
			shareButton.SetBool("isHidden", false);
		}
		yield return new WaitForSeconds(0.2f);
		shopButton.SetBool("isHidden", false);
		yield return new WaitForSeconds(0.2f);
		dist_bank.SetBool("isHidden", false);
		coins_bank.SetBool("isHidden", false);
		yield return new WaitForSeconds(0.2f);
		daily_task.SetBool("isHidden", false);
		yield return new WaitForSeconds(0.2f);
		missions.SetBool("isHidden", false);
		yield return new WaitForSeconds(0.2f);
		closeButton.SetBool("isHidden", false);
		settingsButton.SetBool("isHidden", false);
		yield return new WaitForSeconds(0.2f);
		RevolutionAnim.SetBool("isHidden", false);
		yield return new WaitForSeconds(0.2f);
		// Close becomes usable only after every widget is visible, which keeps the close sequence
		// from starting while the open sequence is still revealing.
		close_menu_btn.interactable = true;
		yield return new WaitForSeconds(0.2f);
		startScreenAnim.SetBool("isOn", false);
		start_noise.SetActive(false);
		powerManager.powerMenuAnim.Play("power_data_on");
	}
	
	
	/// <summary>
	/// Public entry for closing the menu. It starts the staggered hide and checks box deliveries,
	/// then saves ObscuredPrefs so changes made while the menu was open are written out.
	/// start_noise_off_anim also starts loading_anim, so two loading_anim runs overlap here. Each
	/// run turns the indicator on and switches it off 2 s later.
	/// </summary>
	public void main_menu_OFF()
	{

		StartCoroutine(start_noise_off_anim());
		notificationsManager.CheckBoxDelivery();
		ObscuredPrefs.Save();
		StartCoroutine(loading_anim());
	}



    /// <summary>
    /// Mirrors start_noise_anim in reverse. It hides widgets one by one with 0.2 s gaps, 1.6 s in
    /// total, or 1.8 s when the Facebook share step is included. It ends by unlocking the open
    /// button and restoring the play controls.
    /// </summary>
    IEnumerator start_noise_off_anim()
    {
		powerManager.powerMenuAnim.Play("power_data_off");
		start_noise.SetActive(true);
		startScreenAnim.SetBool("isOff", true);

        // Started without waiting, so the robot clean-up runs alongside the hide sequence.
        StartCoroutine(RobotSleep());//ロボットそげきにストアをクリア

		// Disabled at once so a second tap cannot start an overlapping close.
		close_menu_btn.interactable = false;
        startScreenAnim.SetBool("isOn", false);
        StartCoroutine(loading_anim());
		profileButton.SetBool("isHidden", true);
		if (FB.IsLoggedIn)
		{
			yield return new WaitForSeconds(0.2f);
			shareButton.SetBool("isHidden", true);
		}
		yield return new WaitForSeconds(0.2f);
		shopButton.SetBool("isHidden", true);
		yield return new WaitForSeconds(0.2f);
		dist_bank.SetBool("isHidden", true);
		coins_bank.SetBool("isHidden", true);
		yield return new WaitForSeconds(0.2f);
		daily_task.SetBool("isHidden", true);
		yield return new WaitForSeconds(0.2f);
		missions.SetBool("isHidden", true);
		// The close sound plays partway through the hide, after missions disappear, rather than at
		// the start.
		close_menu.Play();
		yield return new WaitForSeconds(0.2f);
		closeButton.SetBool("isHidden", true);
		settingsButton.SetBool("isHidden", true);
		yield return new WaitForSeconds(0.2f);
		RevolutionAnim.SetBool("isHidden", true);
		yield return new WaitForSeconds(0.2f);
		main_menu_anim.Play("MENU_PANEL_OFF");
		yield return new WaitForSeconds(0.2f);
		// Re-enabled only at the very end, after the panel-off animation has had its 0.2 s, so a
		// reopen cannot overlap the close.
		open_menu_btn.interactable = true;
        
		// ゲーム開始補助
		playButton.SetBool("isHidden", false);
		EndlessRunStart.interactable = true;
		extra_menu_anim.Play("extra_menu_on");

	}
    /// <summary>
    /// Clears both bank labels and waits 4 s. It then alternates fixed digit strings between the
    /// two labels every 0.05 s, sixteen changes in about 0.8 s, before showing the real coin and
    /// distance values from cloudVariables.
    /// </summary>
    IEnumerator bank_labels_anim()
    {
		coinsBankLabel.text = string.Empty;
		distBankLabel.text = string.Empty;
		yield return new WaitForSeconds(4f);
        coinsBankLabel.text = "10101";
		yield return new WaitForSeconds(0.05f);
        distBankLabel.text = "1001";
		yield return new WaitForSeconds(0.05f);
        coinsBankLabel.text = "010010";
		yield return new WaitForSeconds(0.05f);
        distBankLabel.text = "010100";
		yield return new WaitForSeconds(0.05f);
        coinsBankLabel.text = "010110";
		yield return new WaitForSeconds(0.05f);
        distBankLabel.text = "010110";
		yield return new WaitForSeconds(0.05f);
        coinsBankLabel.text = "01010";
		yield return new WaitForSeconds(0.05f);
        distBankLabel.text = "01110";
		yield return new WaitForSeconds(0.05f);
        coinsBankLabel.text = "1101";
		yield return new WaitForSeconds(0.05f);
        distBankLabel.text = "101101";
		yield return new WaitForSeconds(0.05f);
        coinsBankLabel.text = "01010";
		yield return new WaitForSeconds(0.05f);
        distBankLabel.text = "010100";
		yield return new WaitForSeconds(0.05f);
        coinsBankLabel.text = "010110";
		yield return new WaitForSeconds(0.05f);
        distBankLabel.text = "010100";
		yield return new WaitForSeconds(0.05f);
        coinsBankLabel.text = "0110";
		yield return new WaitForSeconds(0.05f);
        distBankLabel.text = "01110";
		yield return new WaitForSeconds(0.05f);
		// The real values are read only at the end, so they reflect cloudVariables as they stand
		// after the 4.8 s run, not when it started.
		coinsBankLabel.text = cloudVariables.coinsCo.ToString ();
		distBankLabel.text = cloudVariables.distCo.ToString ();
    }

    //ロード
    public void loadingAnim()
    {
        // Public wrapper so UI events, which cannot start coroutines directly, can show the
        // loading indicator.
        StartCoroutine(loading_anim());
    }
    /// <summary>
    /// Shows the loading object for a fixed 2 s no matter what work is in progress. If two runs
    /// overlap, the first one to finish hides the object while the other is still waiting.
    /// </summary>
    IEnumerator loading_anim()
    {
        loading.SetActive(true);
        yield return new WaitForSeconds(2f);
        loading.SetActive(false);
    }

    //リセット
    public void reset_dlg_open()
    {
        reset_dlg.SetActive(true);
    }

    public void reset_dlg_close()
    {
        reset_dlg.SetActive(false);
    }

    /// <summary>
    /// Erases cloudVariables, PlayerPrefs and ObscuredPrefs one after another with no confirmation
    /// step beyond the dialog itself. The scene reload is deferred to reset_delay.
    /// </summary>
    public void reset()
    {
        cloudVariables.DeleteAll();
        PlayerPrefs.DeleteAll();
        ObscuredPrefs.DeleteAll();
        // Both dialog buttons are locked so the reset cannot be triggered twice, or cancelled,
        // during the 2 s wait before the reload.
        reset_yes.interactable = false;
        reset_no.interactable = false;
        StartCoroutine(loading_anim());
        StartCoroutine(reset_delay());
    }
    /// <summary>
    /// Waits the same 2 s as loading_anim, then closes the dialog and reloads the Game scene so
    /// every component starts again from the wiped data.
    /// </summary>
    IEnumerator reset_delay()
    {
        yield return new WaitForSeconds(2f);
        reset_dlg.SetActive(false);
        SceneManager.LoadScene("Game");
    }

    //ここからストア//

    //ロボット
    public void open_factory_class()
    {
        // Every lock and robot class panel is switched off first, so only the panel enabled below
        // ends up visible, whichever page was shown before.
        tuned_lock.SetActive(false);
        galaxy_lock.SetActive(false);
        class_factory.SetActive(false);
        class_tuned.SetActive(false);
        class_galaxy.SetActive(false);
        class_comig_soon.SetActive(false);

        class_factory.SetActive(true);

        // Stages the first factory sprite set in the *_var fields. This method does not start
        // change_class_anim, so the staged sprites only reach storeManager when a later call runs
        // that coroutine.
        head_var = storeManager.head_01;
        body_left_var = storeManager.body_L_01;
        body_right_var = storeManager.body_R_01;
        wheel_var = storeManager.wheel_01;
        update_property();
    }

    public void open_tuned_class()
    {
        tuned_lock.SetActive(false);
        galaxy_lock.SetActive(false);
        class_factory.SetActive(false);
        class_tuned.SetActive(false);
        class_galaxy.SetActive(false);
        class_comig_soon.SetActive(false);

        class_tuned.SetActive(true);

        // Below level 4 the page is locked and the robot preview is switched to the 10 set through
        // change_class_anim. At 4 or higher the sprites are left as they were.
        if (cloudVariables.levelCo < 4)
        {
            tuned_lock.SetActive(true);

            head_var = storeManager.head_10;
            body_left_var = storeManager.body_L_10;
            body_right_var = storeManager.body_R_10;
            wheel_var = storeManager.wheel_10;
            StartCoroutine(change_class_anim());
            StartCoroutine(loading_anim());
        }

        // Strict greater-than: at exactly level 4 neither branch runs, and the lock stays off from
        // the reset at the top of the method.
        if (cloudVariables.levelCo > 4)
        {
            tuned_lock.SetActive(false);
        }

        update_property();
    }

    public void open_galaxy_class()
    {
        tuned_lock.SetActive(false);
        galaxy_lock.SetActive(false);
        class_factory.SetActive(false);
        class_tuned.SetActive(false);
        class_galaxy.SetActive(false);
        class_comig_soon.SetActive(false);

        class_galaxy.SetActive(true);

        // Same pattern as the tuned page with threshold 8 and the 16 sprite set. For example,
        // level 5 shows the lock and previews the 16 set, level 8 matches neither branch and stays
        // unlocked, and level 9 stays unlocked with the current sprites.
        if (cloudVariables.levelCo < 8)
        {
            galaxy_lock.SetActive(true);

            head_var = storeManager.head_16;
            body_left_var = storeManager.body_L_16;
            body_right_var = storeManager.body_R_16;
            wheel_var = storeManager.wheel_16;
            StartCoroutine(change_class_anim());
            StartCoroutine(loading_anim());
        }

        if (cloudVariables.levelCo > 8)
        {
            galaxy_lock.SetActive(false);
        }

        update_property();
    }

    //ドローン

    public void open_factory_class_D()
    {
        // Drone pages reuse the same tuned_lock and galaxy_lock objects as the robot pages, but
        // reset only the drone class panels and the coming-soon panel.
        tuned_lock.SetActive(false);
        galaxy_lock.SetActive(false);
        class_factory_D.SetActive(false);
        class_tuned_D.SetActive(false);
        class_galaxy_D.SetActive(false);
        class_comig_soon.SetActive(false);

        class_factory_D.SetActive(true);

        // Only stages comp_01 in drone_var. Nothing in this method applies it to a sprite.
        drone_var = storeManager.comp_01;
        update_property();
    }

    public void open_tuned_class_D()
    {
        tuned_lock.SetActive(false);
        galaxy_lock.SetActive(false);
        class_factory_D.SetActive(false);
        class_tuned_D.SetActive(false);
        class_galaxy_D.SetActive(false);
        class_comig_soon.SetActive(false);

        class_tuned_D.SetActive(true);

        // Only the lock is toggled here. Unlike the robot tuned page, no sprite swap or animation
        // runs for a locked drone page.
        if (cloudVariables.levelCo < 4)
        {
            tuned_lock.SetActive(true);
        }


    if (cloudVariables.levelCo > 4)
        {
            tuned_lock.SetActive(false);
        }

        update_property();
    }

    public void open_galaxy_class_D()
    {
        tuned_lock.SetActive(false);
        galaxy_lock.SetActive(false);
        class_factory_D.SetActive(false);
        class_tuned_D.SetActive(false);
        class_galaxy_D.SetActive(false);
        class_comig_soon.SetActive(false);

        class_galaxy_D.SetActive(true);

        // Same level-8 threshold as the robot galaxy page. At exactly 8 both checks fail and the
        // lock stays off from the reset above.
        if (cloudVariables.levelCo < 8)
        {
            galaxy_lock.SetActive(true);
        }

        if (cloudVariables.levelCo > 8)
        {
            galaxy_lock.SetActive(false);
        }

        update_property();
    }

    /// <summary>
    /// Hides every robot and drone class panel and both locks, then shows only the coming-soon
    /// panel. No sprites change and update_property is not called.
    /// </summary>
    public void open_comig_soon()
    {
        tuned_lock.SetActive(false);
        galaxy_lock.SetActive(false);
        class_factory.SetActive(false);
        class_tuned.SetActive(false);
        class_galaxy.SetActive(false);
        class_comig_soon.SetActive(false);

        class_factory_D.SetActive(false);
        class_tuned_D.SetActive(false);
        class_galaxy_D.SetActive(false);

        class_factory.SetActive(false);
        class_comig_soon.SetActive(true);
    }

    // クラスアニメーション
        IEnumerator change_class_anim()
        {
        // The lock-screen animator runs only while the cover is up, and it is disabled again at
        // the end.
        lockScreenAnim.enabled = true;
        StartCoroutine(loading_anim());
        LockScreen.SetActive(true);
            box.SetActive(true);
            yield return new WaitForSeconds(0.8f);
            storeManager.head.sprite = head_var;
            storeManager.body_left.sprite =  body_left_var;
            storeManager.body_right.sprite = body_right_var;
            storeManager.wheel.sprite = wheel_var;
			player.hitGround.Play();
			yield return new WaitForSeconds(1.1f);
            box.SetActive(false);
            LockScreen.SetActive(false);
        lockScreenAnim.enabled = false;
    }

    /// <summary>
    /// Loads the default robot and drone indices from ObscuredPrefs, switches on the owned badge
    /// for each set whose ownership flags in cloudVariables are all true, and refreshes the power
    /// total. Badges are only ever turned on here, never off, so a badge stays on until something
    /// else clears it.
    /// </summary>
    public void update_property()
    {
        //取得
        robotDefIndex = ObscuredPrefs.GetInt("robotDefIndex");
        droneDefIndex = ObscuredPrefs.GetInt("droneDefIndex");

        //オウンドチェック
        if (cloudVariables.head02Co == true && cloudVariables.body02Co == true && cloudVariables.wheel02Co == true)
        {
            own_02.SetActive(true);
        }
        if (cloudVariables.head03Co == true && cloudVariables.body03Co == true && cloudVariables.wheel03Co == true)
        {
            own_03.SetActive(true);
        }

        if (cloudVariables.head04Co == true && cloudVariables.body04Co == true && cloudVariables.wheel04Co == true)
        {
            own_04.SetActive(true);
        }
        // Sets 05, 12 and 19 are checked against the Gift variants of their flags instead of the
        // ordinary Co flags.
        if (cloudVariables.head05CoGift == true && cloudVariables.body05CoGift == true && cloudVariables.wheel05CoGift == true)
        {
            own_05.SetActive(true);
        }
        if (cloudVariables.head06Co == true && cloudVariables.body06Co == true && cloudVariables.wheel06Co == true)
        {
            own_06.SetActive(true);
        }
        if (cloudVariables.head07Co == true && cloudVariables.body07Co == true && cloudVariables.wheel07Co == true)
        {
            own_07.SetActive(true);
        }
		if (cloudVariables.head08Co == true && cloudVariables.body08Co == true && cloudVariables.wheel08Co == true)
		{
			own_08.SetActive(true);
		}
        if (cloudVariables.head09Co == true && cloudVariables.body09Co == true && cloudVariables.wheel09Co == true)
		{
			own_09.SetActive(true);
		}
		if (cloudVariables.head10Co == true && cloudVariables.body10Co == true && cloudVariables.wheel10Co == true)
        {
            own_10.SetActive(true);
        }

        if (cloudVariables.head11Co == true && cloudVariables.body11Co == true && cloudVariables.wheel11Co == true)
        {
            own_11.SetActive(true);
        }
        if (cloudVariables.head12CoGift == true && cloudVariables.body12CoGift == true && cloudVariables.wheel12CoGift == true)
        {
            own_12.SetActive(true);
        }
        if (cloudVariables.head13Co == true && cloudVariables.body13Co == true && cloudVariables.wheel13Co == true)
        {
            own_13.SetActive(true);
        }
        if (cloudVariables.head14Co == true && cloudVariables.body14Co == true && cloudVariables.wheel14Co == true)
        {
            own_14.SetActive(true);
        }
        if (cloudVariables.head15Co == true && cloudVariables.body15Co == true && cloudVariables.wheel15Co == true)
        {
            own_15.SetActive(true);
        }
		if (cloudVariables.head16Co == true && cloudVariables.body16Co == true && cloudVariables.wheel16Co == true)
		{
			own_16.SetActive(true);
		}
        if (cloudVariables.head17Co == true && cloudVariables.body17Co == true && cloudVariables.wheel17Co == true)
        {
            own_17.SetActive(true);
        }
        if (cloudVariables.head18Co == true && cloudVariables.body18Co == true && cloudVariables.wheel18Co == true)
        {
            own_18.SetActive(true);
        }
        if (cloudVariables.head19CoGift == true && cloudVariables.body19CoGift == true && cloudVariables.wheel19CoGift == true)
        {
            own_19.SetActive(true);
        }
        if (cloudVariables.head20Co == true && cloudVariables.body20Co == true && cloudVariables.wheel20Co == true)
        {
            own_20.SetActive(true);
        }
        if (cloudVariables.head21Co == true && cloudVariables.body21Co == true && cloudVariables.wheel21Co == true)
        {
            own_21.SetActive(true);
        }

        //オウンドチェック

        if (cloudVariables.comp02CoGift == true)
        {
            own_D_02.SetActive(true);
        }

        if (cloudVariables.comp03Co == true)
        {
            own_D_03.SetActive(true);
        }

        if (cloudVariables.comp04Co == true)
        {
            own_D_04.SetActive(true);
        }

        if (cloudVariables.comp05CoGift == true)
        {
            own_D_05.SetActive(true);
        }

        if (cloudVariables.comp06Co == true)
        {
            own_D_06.SetActive(true);
        }

        if (cloudVariables.comp07Co == true)
        {
            own_D_07.SetActive(true);
        }

        if (cloudVariables.comp08CoGift == true)
        {
            own_D_08.SetActive(true);
        }

        if (cloudVariables.comp09Co == true)
        {
            own_D_09.SetActive(true);
        }
		// Runs after the ownership checks, at the end of every page switch that calls this method.
		powerManager.updateTotal();
	}

    // ストア更新
    public void update_store()
    {
        //インタラクタブル解除

        // ロボットパーツ
        factory_01.interactable = true;
        factory_02.interactable = true;
        factory_03.interactable = true;
        factory_04.interactable = true;
        factory_05.interactable = true;
        factory_06.interactable = true;
        factory_07.interactable = true;

        tuned_08.interactable = true;
        tuned_09.interactable = true;
        tuned_10.interactable = true;
        tuned_11.interactable = true;
        tuned_12.interactable = true;
        tuned_13.interactable = true;
        tuned_14.interactable = true;

        galaxy_15.interactable = true;
        galaxy_16.interactable = true;
        galaxy_17.interactable = true;
        galaxy_18.interactable = true;
        galaxy_19.interactable = true;
        galaxy_20.interactable = true;
        galaxy_21.interactable = true;

        // ドローンパーツ
        factory_D_01.interactable = true;
        factory_D_02.interactable = true;
        factory_D_03.interactable = true;
        tuned_D_04.interactable = true;
        tuned_D_05.interactable = true;
        tuned_D_06.interactable = true;
        galaxy_D_07.interactable = true;
        galaxy_D_08.interactable = true;
        galaxy_D_09.interactable = true;

        //インタラクタブル認証
        if (storeManager.headDefIndex == 101 && storeManager.bodyDefIndex == 201 && storeManager.wheelDefIndex == 301)
        {
            factory_class_01();
        }
        if (storeManager.headDefIndex == 102 && storeManager.bodyDefIndex == 202 && storeManager.wheelDefIndex == 302)
        {
            factory_class_02();
        }
        if (storeManager.headDefIndex == 103 && storeManager.bodyDefIndex == 203 && storeManager.wheelDefIndex == 303)
        {
            factory_class_03();
        }
        if (storeManager.headDefIndex == 104 && storeManager.bodyDefIndex == 204 && storeManager.wheelDefIndex == 304)
        {
            factory_class_04();
        }
        if (storeManager.headDefIndex == 105 && storeManager.bodyDefIndex == 205 && storeManager.wheelDefIndex == 305)
        {
            factory_class_05();
        }
        if (storeManager.headDefIndex == 106 && storeManager.bodyDefIndex == 206 && storeManager.wheelDefIndex == 306)
        {
            factory_class_06();
        }
        if (storeManager.headDefIndex == 107 && storeManager.bodyDefIndex == 207 && storeManager.wheelDefIndex == 307)
        {
            factory_class_07();
        }
        if (storeManager.headDefIndex == 108 && storeManager.bodyDefIndex == 208 && storeManager.wheelDefIndex == 308)
        {
            tuned_class_08();
        }
        if (storeManager.headDefIndex == 109 && storeManager.bodyDefIndex == 209 && storeManager.wheelDefIndex == 309)
        {
            tuned_class_09();
        }
        if (storeManager.headDefIndex == 110 && storeManager.bodyDefIndex == 210 && storeManager.wheelDefIndex == 310)
        {
            tuned_class_10();
        }
        if (storeManager.headDefIndex == 111 && storeManager.bodyDefIndex == 211 && storeManager.wheelDefIndex == 311)
        {
            tuned_class_11();
        }
        if (storeManager.headDefIndex == 112 && storeManager.bodyDefIndex == 212 && storeManager.wheelDefIndex == 312)
        {
            tuned_class_12();
        }
        if (storeManager.headDefIndex == 113 && storeManager.bodyDefIndex == 213 && storeManager.wheelDefIndex == 313)
        {
            tuned_class_13();
        }
        if (storeManager.headDefIndex == 114 && storeManager.bodyDefIndex == 214 && storeManager.wheelDefIndex == 314)
        {
            tuned_class_14();
        }
        if (storeManager.headDefIndex == 115 && storeManager.bodyDefIndex == 215 && storeManager.wheelDefIndex == 315)
        {
            galaxy_class_15();
        }
        if (storeManager.headDefIndex == 116 && storeManager.bodyDefIndex == 216 && storeManager.wheelDefIndex == 316)
        {
            galaxy_class_16();
        }
        if (storeManager.headDefIndex == 117 && storeManager.bodyDefIndex == 217 && storeManager.wheelDefIndex == 317)
        {
            galaxy_class_17();
        }
        if (storeManager.headDefIndex == 118 && storeManager.bodyDefIndex == 218 && storeManager.wheelDefIndex == 318)
        {
            galaxy_class_18();
        }
        if (storeManager.headDefIndex == 119 && storeManager.bodyDefIndex == 219 && storeManager.wheelDefIndex == 319)
        {
            galaxy_class_19();
        }
        if (storeManager.headDefIndex == 120 && storeManager.bodyDefIndex == 220 && storeManager.wheelDefIndex == 320)
        {
            galaxy_class_20();
        }
        if (storeManager.headDefIndex == 121 && storeManager.bodyDefIndex == 221 && storeManager.wheelDefIndex == 321)
        {
            galaxy_class_21();
        }

        // Drone indices run from 401 to 409. Any other value, including an unset one, matches no
        // branch and leaves all drone buttons interactable.
        if (storeManager.companionDefIndex == 401)
        {
            factory_class_D_01();
        }
        if (storeManager.companionDefIndex == 402)
        {
            factory_class_D_02();
        }
        if (storeManager.companionDefIndex == 403)
        {
            factory_class_D_03();
        }
        if (storeManager.companionDefIndex == 404)
        {
            tuned_class_D_04();
        }
        if (storeManager.companionDefIndex == 405)
        {
            tuned_class_D_05();
        }
        if (storeManager.companionDefIndex == 406)
        {
            tuned_class_D_06();
        }
        if (storeManager.companionDefIndex == 407)
        {
            galaxy_class_D_07();
        }
        if (storeManager.companionDefIndex == 408)
        {
            galaxy_class_D_08();
        }
        if (storeManager.companionDefIndex == 409)
        {
            galaxy_class_D_09();
        }
    }
}
