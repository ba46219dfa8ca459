/*
 * Selection handlers for a store menu covering nine drone skins and the first two robot packs.
 * Each handler re-enables every button in its group and then disables the one just picked, so the
 * disabled button marks the current choice. It then shows the pick's sprites from storeManager and
 * works out a price from the cloudVariables ownership flags and the storeManager prices. A price
 * of zero counts as owned: Buy is disabled, the tier's owned badge is shown, and the selection
 * indices are written to storeManager and saved with ObscuredPrefs. A price above one enables Buy
 * and records droneIndex or robotIndex instead, and every handler finishes by calling
 * update_property().
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.Advertisements;
using Facebook.Unity;

public partial class MenuManager : MonoBehaviour {

	/// DRONES
	/// ==============================================================================				
	public void factory_class_D_01() {
		// All nine drone buttons are reset to interactable before the chosen one is disabled, so
		// the previous pick is released whichever button it was.
		factory_D_01.interactable=true;
		factory_D_02.interactable=true;
		factory_D_03.interactable=true;
		tuned_D_04.interactable=true;
		tuned_D_05.interactable=true;
		tuned_D_06.interactable=true;
		galaxy_D_07.interactable=true;
		galaxy_D_08.interactable=true;
		galaxy_D_09.interactable=true;	

		factory_D_01.interactable=false;
		// drone_var keeps the chosen sprite, and assigning it to storeManager.companion.sprite
		// updates the preview straight away.
		drone_var=storeManager.comp_01;
		storeManager.companion.sprite = drone_var;

		factory_price_D.text="OWNED";
		factory_name_D.text="SUPER WHITE"; 
		// Drone 1 has no price, so packPrice is forced to 0; the owned branch below then always
		// runs and the purchase branch never does.
		packPrice=0;

		if(packPrice==0){
			BuyRobot.interactable=false;
			factory_owned_D.SetActive(true);
			// Selecting an owned drone also equips it: companionDefIndex follows the 400 + slot
			// pattern (401 here), droneDefIndex stores the slot number, and both are saved.
			storeManager.companionDefIndex=(401);
			ObscuredPrefs.SetInt("companionDefIndex",storeManager.companionDefIndex);
			droneDefIndex=1;
			ObscuredPrefs.SetInt("droneDefIndex",droneDefIndex);
		}

		// The test is strictly greater than one, so a price of exactly 1 matches neither branch
		// and leaves Buy, the badge and droneIndex unchanged.
		if(packPrice>1){
			BuyRobot.interactable=true;
			factory_owned_D.SetActive(false);
			droneIndex=1;
		}
		// Runs last so that it sees the price, the indices and the sprite set above.
		update_property();
	}
	/// ==============================================================================	
	public void factory_class_D_02() {
		// Gift drones (slots 2, 5 and 8) disable Buy up front and never enable it, because they
		// cannot be bought here, only unlocked by the gift flag.
		BuyRobot.interactable=false;
		factory_D_01.interactable=true;
		factory_D_02.interactable=true;
		factory_D_03.interactable=true;
		tuned_D_04.interactable=true;
		tuned_D_05.interactable=true;
		tuned_D_06.interactable=true;
		galaxy_D_07.interactable=true;
		galaxy_D_08.interactable=true;
		galaxy_D_09.interactable=true;

		factory_D_02.interactable=false;
		drone_var=storeManager.comp_02;
		storeManager.companion.sprite = drone_var;

		// The label shows the gift condition text until comp02CoGift is true, when the owned
		// branch replaces it with "OWNED".
		factory_price_D.text="GIFT L5";
		factory_name_D.text="BLUE & PINK"; 
		packPrice=0;
		// The badge is hidden first, so it only appears when the gift flag is set and does not
		// carry over from an earlier selection.
		factory_owned_D.SetActive(false);

		if(cloudVariables.comp02CoGift==true){
			BuyRobot.interactable=false;
			factory_owned_D.SetActive(true);
			factory_price_D.text="OWNED";
			storeManager.companionDefIndex=(402);
			ObscuredPrefs.SetInt("companionDefIndex",storeManager.companionDefIndex);
			droneDefIndex=2;
			ObscuredPrefs.SetInt("droneDefIndex",droneDefIndex);
		}
		update_property();
	}
	/// ==============================================================================	
	public void factory_class_D_03() {
		factory_D_01.interactable=true;
		factory_D_02.interactable=true;
		factory_D_03.interactable=true;
		tuned_D_04.interactable=true;
		tuned_D_05.interactable=true;
		tuned_D_06.interactable=true;
		galaxy_D_07.interactable=true;
		galaxy_D_08.interactable=true;
		galaxy_D_09.interactable=true;	

		factory_D_03.interactable=false;
		drone_var=storeManager.comp_03;
		storeManager.companion.sprite = drone_var;

		// These two conditions are exact opposites, so exactly one sets packDronePrice: 0 if the
		// drone is owned, otherwise the store price.
		if(cloudVariables.comp03Co==true){
			packDronePrice=0;
		}
		
		if(cloudVariables.comp03Co!=true){
			packDronePrice=storeManager.comp_03_price;
		}	
		packPrice=packDronePrice; 
		// Worked example: if comp03Co is false and comp_03_price is 500, the label reads "500",
		// Buy is enabled and droneIndex becomes 3. If comp03Co is true, the price is 0 and the
		// label becomes "OWNED".
		factory_price_D.text=packPrice.ToString();
		factory_name_D.text="LUXURY MODEL";

		if(packPrice==0){
			BuyRobot.interactable=false;
			factory_owned_D.SetActive(true);
			factory_price_D.text="OWNED";
			storeManager.companionDefIndex=(403);
			ObscuredPrefs.SetInt("companionDefIndex",storeManager.companionDefIndex);
			droneDefIndex=3;
			ObscuredPrefs.SetInt("droneDefIndex",droneDefIndex);
		}

		if(packPrice>1){
			BuyRobot.interactable=true;
			factory_owned_D.SetActive(false);
			droneIndex=3;
		}
		update_property();
	}
	/// ==============================================================================	
	public void tuned_class_D_04() {
		factory_D_01.interactable=true;
		factory_D_02.interactable=true;
		factory_D_03.interactable=true;
		tuned_D_04.interactable=true;
		tuned_D_05.interactable=true;
		tuned_D_06.interactable=true;
		galaxy_D_07.interactable=true;
		galaxy_D_08.interactable=true;
		galaxy_D_09.interactable=true;

		// The tuned tier follows the same steps but writes to the tuned_* labels and badge.
		tuned_D_04.interactable=false;
		drone_var=storeManager.comp_04;
		storeManager.companion.sprite = drone_var;

		if(cloudVariables.comp04Co==true){
			packDronePrice=0;
		}
		
		if(cloudVariables.comp04Co!=true){
			packDronePrice=storeManager.comp_04_price;
		}
		packPrice=packDronePrice; 
		// The price is shown first and only replaced by "OWNED" below when it is zero.
		tuned_price_D.text=packPrice.ToString();
		tuned_name_D.text="OLD FIREBOT"; 

		if(packPrice==0){
			BuyRobot.interactable=false;
			tuned_owned_D.SetActive(true);
			tuned_price_D.text="OWNED";
			// Equipping slot 4 saves 404 and 4.
			storeManager.companionDefIndex=(404);
			ObscuredPrefs.SetInt("companionDefIndex",storeManager.companionDefIndex);
			droneDefIndex=4;
			ObscuredPrefs.SetInt("droneDefIndex",droneDefIndex);
		}

		if(packPrice>1){
			BuyRobot.interactable=true;
			tuned_owned_D.SetActive(false);
			droneIndex=4;
		}
		update_property();
	}
	/// ==============================================================================	
	public void tuned_class_D_05() {
		BuyRobot.interactable=false;
		factory_D_01.interactable=true;
		factory_D_02.interactable=true;
		factory_D_03.interactable=true;
		tuned_D_04.interactable=true;
		tuned_D_05.interactable=true;
		tuned_D_06.interactable=true;
		galaxy_D_07.interactable=true;
		galaxy_D_08.interactable=true;
		galaxy_D_09.interactable=true;

		tuned_D_05.interactable=false;
		drone_var=storeManager.comp_05;
		storeManager.companion.sprite = drone_var;

		// Slot 5 is a gift like slot 2, and only comp05CoGift unlocks it.
		tuned_price_D.text="GIFT L9";
		tuned_name_D.text="GREEN & ORANGE";
		packPrice=0;
		// The badge is reset here so the gift check alone decides whether it shows.
		tuned_owned_D.SetActive(false);
	 
		if(cloudVariables.comp05CoGift==true){
			BuyRobot.interactable=false;
			tuned_owned_D.SetActive(true);
			tuned_price_D.text="OWNED";
			storeManager.companionDefIndex=(405);
			ObscuredPrefs.SetInt("companionDefIndex",storeManager.companionDefIndex);
			droneDefIndex=5;
			ObscuredPrefs.SetInt("droneDefIndex",droneDefIndex);
		}
		update_property();
	}
	/// ==============================================================================	
	public void tuned_class_D_06() {
		factory_D_01.interactable=true;
		factory_D_02.interactable=true;
		factory_D_03.interactable=true;
		tuned_D_04.interactable=true;
		tuned_D_05.interactable=true;
		tuned_D_06.interactable=true;
		galaxy_D_07.interactable=true;
		galaxy_D_08.interactable=true;
		galaxy_D_09.interactable=true;

		tuned_D_06.interactable=false;
		drone_var=storeManager.comp_06;
		storeManager.companion.sprite = drone_var;

		// As with slots 3 and 4, the comp06Co flag decides between free and the storeManager
		// price.
		if(cloudVariables.comp06Co==true){
			packDronePrice=0;
		}
		
		if(cloudVariables.comp06Co!=true){
			packDronePrice=storeManager.comp_06_price;
		}	
		packPrice=packDronePrice; 
		tuned_price_D.text=packPrice.ToString();
		tuned_name_D.text="BLACK MATTE";
		 
		if(packPrice==0){
			BuyRobot.interactable=false;
			tuned_owned_D.SetActive(true);
			tuned_price_D.text="OWNED";
			storeManager.companionDefIndex=(406);
			ObscuredPrefs.SetInt("companionDefIndex",storeManager.companionDefIndex);
			droneDefIndex=6;
			ObscuredPrefs.SetInt("droneDefIndex",droneDefIndex);
		}

		if(packPrice>1){
			BuyRobot.interactable=true;
			tuned_owned_D.SetActive(false);
			// droneIndex records which slot the Buy button will act on.
			droneIndex=6;
		}
		update_property();
	}
	/// ==============================================================================	
	public void galaxy_class_D_07() {
		factory_D_01.interactable=true;
		factory_D_02.interactable=true;
		factory_D_03.interactable=true;
		tuned_D_04.interactable=true;
		tuned_D_05.interactable=true;
		tuned_D_06.interactable=true;
		galaxy_D_07.interactable=true;
		galaxy_D_08.interactable=true;
		galaxy_D_09.interactable=true;

		// The galaxy tier writes to the galaxy_* labels and badge.
		galaxy_D_07.interactable=false;
		drone_var=storeManager.comp_07;
		storeManager.companion.sprite = drone_var;

		if(cloudVariables.comp07Co==true){
			packDronePrice=0;
		}
		
		if(cloudVariables.comp07Co!=true){
			packDronePrice=storeManager.comp_07_price;
		}	
		// The price comes from the flag only: 0 if owned, otherwise comp_07_price.
		packPrice=packDronePrice; 

		galaxy_price_D.text=packPrice.ToString();
		galaxy_name_D.text="OLD MILITARY";

		if(packPrice==0){
			BuyRobot.interactable=false;
			galaxy_owned_D.SetActive(true);
			galaxy_price_D.text="OWNED";
			storeManager.companionDefIndex=(407);
			ObscuredPrefs.SetInt("companionDefIndex",storeManager.companionDefIndex);
			droneDefIndex=7;
			ObscuredPrefs.SetInt("droneDefIndex",droneDefIndex);
		}

		if(packPrice>1){
			BuyRobot.interactable=true;
			galaxy_owned_D.SetActive(false);
			droneIndex=7;
		}
		update_property();
	}
	/// ==============================================================================	
	public void galaxy_class_D_08() {
		BuyRobot.interactable=false;
		factory_D_01.interactable=true;
		factory_D_02.interactable=true;
		factory_D_03.interactable=true;
		tuned_D_04.interactable=true;
		tuned_D_05.interactable=true;
		tuned_D_06.interactable=true;
		galaxy_D_07.interactable=true;
		galaxy_D_08.interactable=true;
		galaxy_D_09.interactable=true;

		galaxy_D_08.interactable=false;
		drone_var=storeManager.comp_08;
		storeManager.companion.sprite = drone_var;

		// Slot 8 is the third gift drone, unlocked only by comp08CoGift.
		galaxy_price_D.text="GIFT L12";
		galaxy_name_D.text="FIREFLY"; 
		packPrice=0;
		// The badge is cleared first so a previous owned selection in this tier does not stay
		// visible.
		galaxy_owned_D.SetActive(false);

		if(cloudVariables.comp08CoGift==true){
			BuyRobot.interactable=false;
			galaxy_owned_D.SetActive(true);
			galaxy_price_D.text="OWNED";
			storeManager.companionDefIndex=(408);
			ObscuredPrefs.SetInt("companionDefIndex",storeManager.companionDefIndex);
			droneDefIndex=8;
			ObscuredPrefs.SetInt("droneDefIndex",droneDefIndex);
		}
		update_property();
	}
	/// ==============================================================================	
	public void galaxy_class_D_09() {
		factory_D_01.interactable=true;
		factory_D_02.interactable=true;
		factory_D_03.interactable=true;
		tuned_D_04.interactable=true;
		tuned_D_05.interactable=true;
		tuned_D_06.interactable=true;
		galaxy_D_07.interactable=true;
		galaxy_D_08.interactable=true;
		galaxy_D_09.interactable=true;

		galaxy_D_09.interactable=false;
		drone_var=storeManager.comp_09;
		storeManager.companion.sprite = drone_var;

		// The same owned-or-priced choice applies, using comp09Co and comp_09_price.
		if(cloudVariables.comp09Co==true){
			packDronePrice=0;
		}
		
		if(cloudVariables.comp09Co!=true){
			packDronePrice=storeManager.comp_09_price;
		}	
		packPrice=packDronePrice; 

		galaxy_price_D.text=packPrice.ToString();
		galaxy_name_D.text="BLACK & WHITE"; 

		if(packPrice==0){
			BuyRobot.interactable=false;
			galaxy_owned_D.SetActive(true);
			galaxy_price_D.text="OWNED";
			// Equipping slot 9 saves 409 and 9.
			storeManager.companionDefIndex=(409);
			ObscuredPrefs.SetInt("companionDefIndex",storeManager.companionDefIndex);
			droneDefIndex=9;
			ObscuredPrefs.SetInt("droneDefIndex",droneDefIndex);
		}

		if(packPrice>1){
			BuyRobot.interactable=true;
			galaxy_owned_D.SetActive(false);
			droneIndex=9;
		}
		update_property();
	}








	/// ROBOTS
	/// ==============================================================================	
	public void factory_class_01() {
		// The robot group has 21 buttons across three tiers, and all are reset before the chosen
		// one is disabled.
		factory_01.interactable=true;
		factory_02.interactable=true;
		factory_03.interactable=true;
		factory_04.interactable=true;
		factory_05.interactable=true;
		factory_06.interactable=true;
		factory_07.interactable=true;
		tuned_08.interactable=true;
		tuned_09.interactable=true;
		tuned_10.interactable=true;
		tuned_11.interactable=true;
		tuned_12.interactable=true;
		tuned_13.interactable=true;
		tuned_14.interactable=true;
		galaxy_15.interactable=true;
		galaxy_16.interactable=true;
		galaxy_17.interactable=true;
		galaxy_18.interactable=true;
		galaxy_19.interactable=true;
		galaxy_20.interactable=true;
		galaxy_21.interactable=true;

		factory_01.interactable=false;
		// A robot is built from four part sprites (head, left body, right body and wheel), and all
		// four are swapped together.
		head_var=storeManager.head_01;
		body_left_var=storeManager.body_L_01;
		body_right_var=storeManager.body_R_01;
		wheel_var=storeManager.wheel_01;

		// change_class_anim only starts while box_anim_once is true.
		if(box_anim_once==true){
			StartCoroutine(change_class_anim());
		}
		factory_price.text="OWNED";
		factory_name.text="ULTRA ORANGE"; 
		// Robot 1 is free, so the owned branch always runs for it.
		packPrice=0;

		if(packPrice==0){
			BuyRobot.interactable=false;
			factory_owned.SetActive(true);
			// Equipping saves one index per part, using the pattern part-group×100 + slot (101,
			// 201, 301), plus robotDefIndex 1.
			storeManager.headDefIndex=(101);
			ObscuredPrefs.SetInt("headDefIndex",storeManager.headDefIndex);
			storeManager.bodyDefIndex=(201);
			ObscuredPrefs.SetInt("bodyDefIndex",storeManager.bodyDefIndex);
			storeManager.wheelDefIndex=(301);
			ObscuredPrefs.SetInt("wheelDefIndex",storeManager.wheelDefIndex);
			robotDefIndex=1;
			ObscuredPrefs.SetInt("robotDefIndex",robotDefIndex);
		}

		if(packPrice>1){
			BuyRobot.interactable=true;
			factory_owned.SetActive(false);
			robotIndex=1;
		}
		update_property();
	}
	/// ==============================================================================	
	public void factory_class_02() {
		factory_01.interactable=true;
		factory_02.interactable=true;
		factory_03.interactable=true;
		factory_04.interactable=true;
		factory_05.interactable=true;
		factory_06.interactable=true;
		factory_07.interactable=true;
		tuned_08.interactable=true;
		tuned_09.interactable=true;
		tuned_10.interactable=true;
		tuned_11.interactable=true;
		tuned_12.interactable=true;
		tuned_13.interactable=true;
		tuned_14.interactable=true;
		galaxy_15.interactable=true;
		galaxy_16.interactable=true;
		galaxy_17.interactable=true;
		galaxy_18.interactable=true;
		galaxy_19.interactable=true;
		galaxy_20.interactable=true;
		galaxy_21.interactable=true;

		factory_02.interactable=false;
		head_var=storeManager.head_02;
		body_left_var=storeManager.body_L_02;
		body_right_var=storeManager.body_R_02;
		wheel_var=storeManager.wheel_02;

		if(box_anim_once==true){
			StartCoroutine(change_class_anim());
		}
		// Each part is priced on its own: a part the player owns costs 0, otherwise it uses its
		// storeManager price.
		if(cloudVariables.head02Co==true){
			packHeadPrice=0;
		}
		
		if(cloudVariables.head02Co!=true){
			packHeadPrice=storeManager.head_02_price;
		}
		
		if(cloudVariables.body02Co==true){
			packBodyPrice=0;
		}
		
		if(cloudVariables.body02Co!=true){
			packBodyPrice=storeManager.body_02_price;
		}
		
		if(cloudVariables.wheel02Co==true){
			packWheelPrice=0;
		}
		
		if(cloudVariables.wheel02Co!=true){
			packWheelPrice=storeManager.wheel_02_price;
		}
		// Worked example: head owned (0), body priced 300 and wheel priced 200 give a pack price
		// of 500, so Buy is enabled and robotIndex becomes 2. Only when all three parts are owned
		// does the pack count as owned.
		packPrice=packHeadPrice+packBodyPrice+packWheelPrice; 
		factory_price.text=packPrice.ToString();
		factory_name.text="OLD FIREBOT";

		if(packPrice==0){
			// The next tutorial step starts in both the owned branch and the buy branch whenever
			// tutor_2_done is true. A total of exactly 1 skips both branches.
			if (notificationsManager.tutor_2_done==true) {
				notificationsManager.tutorial_s3_start();
			}
			BuyRobot.interactable=false;
			factory_owned.SetActive(true);
			factory_price.text="OWNED";
			// Equipping robot 2 saves 102, 202 and 302 for the parts and 2 for robotDefIndex.
			storeManager.headDefIndex=(102);
			ObscuredPrefs.SetInt("headDefIndex",storeManager.headDefIndex);
			storeManager.bodyDefIndex=(202);
			ObscuredPrefs.SetInt("bodyDefIndex",storeManager.bodyDefIndex);
			storeManager.wheelDefIndex=(302);
			ObscuredPrefs.SetInt("wheelDefIndex",storeManager.wheelDefIndex);
			robotDefIndex=2;
			ObscuredPrefs.SetInt("robotDefIndex",robotDefIndex);
		}

		if(packPrice>1){
			if (notificationsManager.tutor_2_done==true) {
				notificationsManager.tutorial_s3_start();
			}
			BuyRobot.interactable=true;
			factory_owned.SetActive(false);
			robotIndex=2;
		}

		// Runs after the price, the indices and the part sprites are set.
		update_property();
	}
}
