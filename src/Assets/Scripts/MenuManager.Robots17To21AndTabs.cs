/*
 * Drives the robot and drone shop menu: choosing robots 17 to 21, switching between the robot,
 * drone and expert tabs, switching between the coin-purchase and prize panels, and the social-page
 * buttons that pay a reward. Each robot selector disables its own button, points the preview at
 * that robot's head, body, wheel and the shared shop-name and price labels, and totals the price
 * of the parts the player does not yet own. A total of zero marks the robot as owned and saves it
 * as the default loadout through ObscuredPrefs; a larger total arms the buy button. The tab
 * methods reset both selection indices, then pick which class panel to show. The social methods
 * set exactly one service flag before handing off, and the later methods read that flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class MenuManager : MonoBehaviour {
	/// <summary>
	/// Shows robot 17 in the shop; the same steps, with other numbers, are repeated in the
	/// selectors for 18, 20 and 21, so a change to one usually needs the same change in all four.
	/// </summary>
	public void galaxy_class_17(){//old military
		// All 21 robot buttons are enabled first so that whichever robot was picked before becomes
		// clickable again; the line after the list then disables only this robot's button, leaving
		// it as the visible current choice.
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
		galaxy_17.interactable = false;
        // These part references are what the preview reads; they are swapped before the animation
        // starts so that the new robot is the one shown.
        head_var = storeManager.head_17;
        body_left_var = storeManager.body_L_17;
        body_right_var = storeManager.body_R_17;
        wheel_var = storeManager.wheel_17;
        // The class-change animation coroutine only runs while box_anim_once is true; otherwise
        // the parts change without it.
        if (box_anim_once) {
            StartCoroutine(change_class_anim());
        }
        // Each part costs nothing if its owned flag for robot 17 is set, and the store price
        // otherwise; the paired if/if-not blocks always assign every part price, so no value is
        // carried over from the previously viewed robot.
        if (cloudVariables.head17Co)
        {
            packHeadPrice = 0;
        }
        if (!cloudVariables.head17Co)
        {
            packHeadPrice = storeManager.head_17_price;
        }

        if (cloudVariables.body17Co)
        {
            packBodyPrice = 0;
        }
        if (!cloudVariables.body17Co)
        {
            packBodyPrice = storeManager.body_17_price;
        }

        if (cloudVariables.wheel17Co)
        {
            packWheelPrice = 0;
        }
        if (!cloudVariables.wheel17Co)
        {
            packWheelPrice = storeManager.wheel_17_price;
        }

        // Example: head owned (0), body not owned at 300, wheel not owned at 200 gives packPrice
        // 500, which is written to the label and arms the buy button below.
        packPrice = packHeadPrice + packBodyPrice + packWheelPrice;
		galaxy_price.text = packPrice.ToString();
		galaxy_name.text = "OLD MILITARY";
		// Zero means all three parts are owned; the label is replaced with OWNED and the buy
		// button is disabled.
		if (packPrice==0){
			BuyRobot.interactable = false;
			galaxy_owned.SetActive(true);
			galaxy_price.text = "OWNED";

			// Owned robots become the saved default loadout: head, body and wheel indices are 100,
			// 200 and 300 plus the robot number (117, 217, 317), and robotDefIndex is the bare
			// number, which ScrRobot later uses to pick the class panel.
			storeManager.headDefIndex = 117;
			ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
			storeManager.bodyDefIndex = 217;
			ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
			storeManager.wheelDefIndex = 317;
			ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);
			robotDefIndex = 17;
			ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
		}
		// Only in this branch is robotIndex set to the robot's number, which leaves the buy button
		// knowing which robot is on offer; the tab methods reset it to 0.
		if (packPrice>1){
			BuyRobot.interactable = true;
			galaxy_owned.SetActive(false);
			robotIndex = 17;
		}
		update_property();
	}













	/// <summary>
	/// Same flow as robot 17, using robot 18's parts, owned flags and prices, the PINK MADNESS name
	/// and default indices 118, 218 and 318.
	/// </summary>
	public void galaxy_class_18(){//pink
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
        galaxy_18.interactable = false;

        head_var = storeManager.head_18;
        body_left_var = storeManager.body_L_18;
        body_right_var = storeManager.body_R_18;
        wheel_var = storeManager.wheel_18;
        if (box_anim_once) {
            StartCoroutine(change_class_anim());
        }
        if (cloudVariables.head18Co)
        {
            packHeadPrice = 0;
        }
        if (!cloudVariables.head18Co)
        {
            packHeadPrice = storeManager.head_18_price;
        }

        if (cloudVariables.body18Co)
        {
            packBodyPrice = 0;
        }
        if (!cloudVariables.body18Co)
        {
            packBodyPrice = storeManager.body_18_price;
        }

        if (cloudVariables.wheel18Co)
        {
            packWheelPrice = 0;
        }
        if (!cloudVariables.wheel18Co)
        {
            packWheelPrice = storeManager.wheel_18_price;
        }

        packPrice = packHeadPrice + packBodyPrice + packWheelPrice;
		galaxy_price.text = packPrice.ToString();
		galaxy_name.text = "PINK MADNESS";
		if (packPrice==0){
			BuyRobot.interactable = false;
			galaxy_owned.SetActive(true);
			galaxy_price.text = "OWNED";

			storeManager.headDefIndex = 118;
			ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
			storeManager.bodyDefIndex = 218;
			ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
			storeManager.wheelDefIndex = 318;
			ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);
			robotDefIndex = 18;
			ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
		}
		if (packPrice>1){
			BuyRobot.interactable = true;
			galaxy_owned.SetActive(false);
			robotIndex = 18;
		}
		update_property();
	}
	/// <summary>
	/// Robot 19 has no price: it is only obtained as a gift, so this selector never totals part
	/// prices and never enables the buy button.
	/// </summary>
	public void galaxy_class_19(){
		// The buy button is disabled before any other step and no branch here turns it back on, so
		// robot 19 can never be bought from this screen.
		BuyRobot.interactable = false;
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
		galaxy_19.interactable = false;

        head_var = storeManager.head_19;
        body_left_var = storeManager.body_L_19;
        body_right_var = storeManager.body_R_19;
        wheel_var = storeManager.wheel_19;
        if (box_anim_once) {
            StartCoroutine(change_class_anim());
        }

        // The price label shows the gift text instead of a number; packPrice is forced to 0 and
        // the owned marker hidden until the gift check below passes.
        galaxy_price.text = "GIFT L12";
		galaxy_name.text = "GREEN TECH";
		packPrice = 0;
		galaxy_owned.SetActive(false);
		// All three gift flags must be set for the robot to count as owned; if any one is missing,
		// the label keeps the gift text and no default loadout is saved.
		if (cloudVariables.head19CoGift && cloudVariables.body19CoGift && cloudVariables.wheel19CoGift){
			BuyRobot.interactable = false;
			galaxy_owned.SetActive(true);
			galaxy_price.text = "OWNED";

			storeManager.headDefIndex = 119;
			ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
			storeManager.bodyDefIndex = 219;
			ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
			storeManager.wheelDefIndex = 319;
			ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);
			robotDefIndex = 19;
			ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
		}
		update_property();
	}

	/// <summary>
	/// Same flow as robot 17, using robot 20's parts, owned flags and prices, the BLACK MATTE name
	/// and default indices 120, 220 and 320.
	/// </summary>
	public void galaxy_class_20(){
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
        galaxy_20.interactable = false;

        head_var = storeManager.head_20;
        body_left_var = storeManager.body_L_20;
        body_right_var = storeManager.body_R_20;
        wheel_var = storeManager.wheel_20;
        if (box_anim_once) {
            StartCoroutine(change_class_anim());
        }
        if (cloudVariables.head20Co)
        {
            packHeadPrice = 0;
        }
        if (!cloudVariables.head20Co)
        {
            packHeadPrice = storeManager.head_20_price;
        }

        if (cloudVariables.body20Co)
        {
            packBodyPrice = 0;
        }
        if (!cloudVariables.body20Co)
        {
            packBodyPrice = storeManager.body_20_price;
        }

        if (cloudVariables.wheel20Co)
        {
            packWheelPrice = 0;
        }
        if (!cloudVariables.wheel20Co)
        {
            packWheelPrice = storeManager.wheel_20_price;
        }

        packPrice = packHeadPrice + packBodyPrice + packWheelPrice;
		galaxy_price.text = packPrice.ToString();
		galaxy_name.text = "BLACK MATTE";
		if (packPrice==0){
			BuyRobot.interactable = false;
			galaxy_owned.SetActive(true);
			galaxy_price.text = "OWNED";

			storeManager.headDefIndex = 120;
			ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
			storeManager.bodyDefIndex = 220;
			ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
			storeManager.wheelDefIndex = 320;
			ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);
			robotDefIndex = 20;
			ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
		}
		if (packPrice>1){
			BuyRobot.interactable = true;
			galaxy_owned.SetActive(false);
			robotIndex = 20;
		}
		update_property();
	}


	/// <summary>
	/// Same flow as robot 17, using robot 21's parts, owned flags and prices, the LUXURY MODEL name
	/// and default indices 121, 221 and 321.
	/// </summary>
	public void galaxy_class_21(){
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
        galaxy_21.interactable = false;

        head_var = storeManager.head_21;
        body_left_var = storeManager.body_L_21;
        body_right_var = storeManager.body_R_21;
        wheel_var = storeManager.wheel_21;
        if (box_anim_once) {
            StartCoroutine(change_class_anim());
        }
        if (cloudVariables.head21Co)
        {
            packHeadPrice = 0;
        }
        if (!cloudVariables.head21Co)
        {
            packHeadPrice = storeManager.head_21_price;
        }

        if (cloudVariables.body21Co)
        {
            packBodyPrice = 0;
        }
        if (!cloudVariables.body21Co)
        {
            packBodyPrice = storeManager.body_21_price;
        }
        if (cloudVariables.wheel21Co)
        {
            packWheelPrice = 0;
        }
        if (!cloudVariables.wheel21Co)
        {
            packWheelPrice = storeManager.wheel_21_price;
        }

        packPrice = packHeadPrice + packBodyPrice + packWheelPrice;
		galaxy_price.text = packPrice.ToString();
		galaxy_name.text = "LUXURY MODEL";
		if (packPrice==0){
			BuyRobot.interactable = false;
			galaxy_owned.SetActive(true);
			galaxy_price.text = "OWNED";

			storeManager.headDefIndex = 121;
			ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
			storeManager.bodyDefIndex = 221;
			ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
			storeManager.wheelDefIndex = 321;
			ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);
			robotDefIndex = 21;
			ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
		}
		if (packPrice>1){
			BuyRobot.interactable = true;
			galaxy_owned.SetActive(false);
			robotIndex = 21;
		}
		update_property();
	}














/// <summary>
/// Opens the drone tab: it clears any robot or drone chosen for purchase, shows the coin bank,
/// reloads player data, hides the robot and expert screens and then opens the drone class panel
/// that holds the saved default drone.
/// </summary>
public void ScrDrone() {
	// Both indices are zeroed so a buy press after switching tabs cannot act on a robot or drone
	// picked on another tab.
	robotIndex = 0;
	droneIndex = 0;
	BuyRobot.interactable = false;
	tuned_lock.SetActive(false);
	galaxy_lock.SetActive(false);
	droneIndex = 0;
	robotIndex = 0;
	coins_bank.SetBool("isHidden", false);

	storeManager.LoadPlayerData();

		scr_drone.SetActive(true);
		btn_drone.interactable = false;
		class_factory.SetActive(false);
		class_tuned.SetActive(false);
		class_galaxy.SetActive(false);
		class_comig_soon.SetActive(false);
		scr_robot.SetActive(false);
		scr_expert.SetActive(false);
		btn_robot.interactable = true;
		btn_expert.interactable = true;

		class_factory_D.SetActive(false);
		class_tuned_D.SetActive(false);
		class_galaxy_D.SetActive(false);


	// The factory panel is shown by default and then overridden: droneDefIndex 1 to 3 keeps
	// factory, 4 to 6 switches to tuned, and 7 or more to galaxy (for example, 5 passes the first
	// test only and shows tuned).
	class_factory_D.SetActive(true);
	if (droneDefIndex >3){
		class_factory_D.SetActive(false);
		class_tuned_D.SetActive(false);
		class_galaxy_D.SetActive(false);
		class_tuned_D.SetActive(true);
	}
	if (droneDefIndex >6){
		class_factory_D.SetActive(false);
		class_tuned_D.SetActive(false);
		class_galaxy_D.SetActive(false);
		class_galaxy_D.SetActive(true);
	}

	update_property();
}

	/// <summary>
	/// Opens the robot tab with the same reset as ScrDrone, then shows the class panel that holds
	/// the saved default robot.
	/// </summary>
	public void ScrRobot() {
		robotIndex = 0;
		droneIndex = 0;
		BuyRobot.interactable = false;
		tuned_lock.SetActive(false);
		galaxy_lock.SetActive(false);
		droneIndex = 0;
		robotIndex = 0;

		coins_bank.SetBool("isHidden", false);

		storeManager.LoadPlayerData();

		scr_robot.SetActive(true);
		btn_robot.interactable = false;
		scr_drone.SetActive(false);
		scr_expert.SetActive(false);
		btn_drone.interactable = true;
		btn_expert.interactable = true;

		class_factory_D.SetActive(false);
		class_tuned_D.SetActive(false);
		class_galaxy_D.SetActive(false);

		class_factory.SetActive(false);
		class_tuned.SetActive(false);
		class_galaxy.SetActive(false);


		// Factory is the default panel; robotDefIndex above 7 switches to tuned and above 14 to
		// galaxy, so robot 17 saved as owned by galaxy_class_17 opens straight to the galaxy
		// panel.
		class_factory.SetActive(true);
		class_comig_soon.SetActive(false);
	if (robotDefIndex >7){
		class_factory.SetActive(false);
		class_tuned.SetActive(false);
		class_galaxy.SetActive(false);
		class_tuned.SetActive(true);
	}
	if (robotDefIndex >14){
		class_factory.SetActive(false);
		class_tuned.SetActive(false);
		class_galaxy.SetActive(false);
		class_galaxy.SetActive(true);
	}


	update_property();
	}
	/// <summary>
	/// Opens the expert tab; unlike the other tabs it hides the coin bank and closes every robot
	/// and drone class panel, so nothing in either shop list stays visible.
	/// </summary>
	public void ScrExpert() {
		robotIndex = 0;
		droneIndex = 0;
		BuyRobot.interactable = false;
		// CheckRobot and Btn_check run before the screens are switched and before LoadPlayerData,
		// so they work from data already held rather than freshly loaded data.
		CheckRobot();
		Btn_check();
		tuned_lock.SetActive(false);
		galaxy_lock.SetActive(false);
		coins_bank.SetBool("isHidden", true);
		droneIndex = 0;
		robotIndex = 0;

		scr_expert.SetActive(true);
		btn_expert.interactable = false;
		btn_robot.interactable = true;
		btn_drone.interactable = true;
		scr_robot.SetActive(false);
		scr_drone.SetActive(false);

		class_factory.SetActive(false);
		class_tuned.SetActive(false);
		class_galaxy.SetActive(false);
		class_comig_soon.SetActive(false);

		class_factory_D.SetActive(false);
		class_tuned_D.SetActive(false);
		class_galaxy_D.SetActive(false);

		storeManager.LoadPlayerData();

		update_property();
	}	



////////===========buy rub==============
	public void ScrBuyMoney_ST(){
		// Both panels and buttons are first reset to hidden and clickable, then only the
		// coin-purchase panel is shown and its button disabled as the active tab; ScrPrize_ST does
		// the same for the prize panel.
		scr_prize.SetActive(false);
		btn_prize.interactable = true;
		scr_buy_money.SetActive(false);
		btn_buy_money.interactable = true;
		scr_buy_money.SetActive(true);
		btn_buy_money.interactable = false;
	}
	/// <summary>
	/// Mirror of ScrBuyMoney_ST with the prize panel as the active one.
	/// </summary>
	public void ScrPrize_ST(){
		scr_prize.SetActive(false);
		btn_prize.interactable = true;
		scr_buy_money.SetActive(false);
		btn_buy_money.interactable = true;
		scr_prize.SetActive(true);
		btn_prize.interactable = false;
	}	
////////===========buy rub==============
///////==========cloud save social network==============
	public void instagram_post () {
		// Every service flag is cleared before one is set, so onLoginFinished and
		// onSocialActionFinished act on exactly one service per button press.
		twitter_active = false;
		facebook_active = false;
                google_active = false;
                instagram_active = false;

		instagram_active = true;
		onLoginFinished();
	}
    /// <summary>
    /// Same pattern as instagram_post, choosing the Facebook flag.
    /// </summary>
    public void facebook_post () {
		twitter_active = false;
		facebook_active = false;
                google_active = false;
                instagram_active = false;

		facebook_active = true;
		onLoginFinished();
	}
    /// <summary>
    /// Same pattern as instagram_post, choosing the Twitter flag.
    /// </summary>
    public void twitter_post () {
		twitter_active = false;
		facebook_active = false;
                google_active = false;
                instagram_active = false;

		twitter_active = true;
		onLoginFinished();
	}

	/// <summary>
	/// Same pattern as instagram_post, choosing the Google flag.
	/// </summary>
	public void google_post () {
		twitter_active = false;
		facebook_active = false;
                google_active = false;
                instagram_active = false;

                google_active = true;
		onLoginFinished();
	}

	/// <summary>
	/// Opens the page of whichever service flag is set and then, right after opening, calls
	/// onSocialActionFinished, which reads the same flag to apply the reward.
	/// </summary>
	public void onLoginFinished() {
        if (twitter_active) {
            Application.OpenURL("https://twitter.com/drasalix/");
            onSocialActionFinished();
        }
        if (facebook_active) {
            Application.OpenURL("https://www.facebook.com/drasalixcom/");
            onSocialActionFinished();
        }
        if (google_active) {
            Application.OpenURL("https://plus.google.com/+drasalixstudioplus/");
            onSocialActionFinished();
        }
        if (instagram_active) {
            Application.OpenURL("https://www.instagram.com/drasalix/");
            onSocialActionFinished();
        }
    }

    /// <summary>
    /// For the active service, disables its share button, sets its cloud flag and starts the
    /// AddMoney500CR coroutine; since only one flag is set per press, a single press starts that
    /// coroutine once.
    /// </summary>
    public void onSocialActionFinished() {

		if (twitter_active) {
			twitter_share.interactable = false;
			cloudVariables.twCo = true;
			StartCoroutine (AddMoney500CR());
		}

		if (facebook_active) {
			facebook_share.interactable = false;
			cloudVariables.fbCo = true;
			StartCoroutine (AddMoney500CR());
		}

        if (google_active) {
            google_share.interactable = false;
			cloudVariables.gpCo = true;
			StartCoroutine (AddMoney500CR());
		}

        if (instagram_active) {
			instagram_share.interactable = false;
			cloudVariables.inCo = true;
			StartCoroutine (AddMoney500CR());
        }
    }
///////==========cloud save social network==============

	public void AddMoney5000() {
		// Button entry point that starts the AddMoney5000CR coroutine, which a UI event cannot
		// start by itself.
		StartCoroutine (AddMoney5000CR());
	}
}
