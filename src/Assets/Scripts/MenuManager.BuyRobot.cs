/*
 * Charges the player's coin balance for a pack chosen earlier in the menu, then unlocks and equips
 * the robot parts and/or companion drone in that pack. BuyMyRobot reads shared MenuManager state:
 * packPrice, robotIndex and droneIndex must be set before it is called. It writes the new equipped
 * indices both to storeManager and to ObscuredPrefs under matching key names, so later sessions
 * can read them back. Ownership flags go into cloudVariables. Both selection indices are cleared
 * and the buy button is disabled at the end, so a second purchase needs a fresh selection.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using AssemblyCSharp;
using Pixelplacement;
using Facebook.Unity;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;


public partial class MenuManager : MonoBehaviour {

        /// <summary>
        /// Entry point for the buy button; at most one robot pack and one companion pack are
        /// applied per call, because each group's branches test a single field against distinct
        /// values, but a robot pack and a companion pack can both be applied in the same call.
        /// </summary>
        public void BuyMyRobot()
        {

            // The check is strictly greater-than, so an exact balance is enough: with packPrice
            // 500 and coinsCo 500 the purchase goes ahead and the balance becomes 0, while coinsCo
            // 499 is refused.
            if (packPrice > cloudVariables.coinsCo)
            {
                // On refusal nothing else in the method runs: no coins are taken, robotIndex and
                // droneIndex keep their values and the buy button stays interactable, so the
                // player can retry after topping up.
                powerManager.InsufficientBalanceOpen();
            }
            else
            {

                // This tutorial step is triggered before the coins are deducted and before any
                // part is unlocked, so whatever tutorial_s4_start does sees the pre-purchase
                // state.
                if(notificationsManager.tutor_3_done)
                {
                    notificationsManager.tutorial_s4_start();
                }


                // The deduction happens before any branch below, so the price is charged even if
                // robotIndex and droneIndex match none of the pack branches.
                cloudVariables.coinsCo -= packPrice;
                moneySound.Play();
                // Shows the spent amount as a negative number, e.g. packPrice 250 gives the text
                // "-250"; MoneyAnim is started right after this text is set.
                moneyString.text = "-" + packPrice.ToString();

                StartCoroutine(MoneyAnim());
                // Written after the deduction, so the bank label shows the remaining balance;
                // prefixing with an empty string turns the value into its string form.
                coinsBankLabel.text = "" + (cloudVariables.coinsCo);
                player.WinLightStore();

                //ROBOT PACKS 
                if (robotIndex == 1)
                {

                    // Each robot pack n equips head 100+n, body 200+n and wheel 300+n, e.g. pack 1
                    // gives 101, 201 and 301; each value is stored on storeManager first and then
                    // persisted from that field with ObscuredPrefs.SetInt.
                    storeManager.headDefIndex = 101;
                    ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
                    storeManager.bodyDefIndex = 201;
                    ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
                    storeManager.wheelDefIndex = 301;
                    ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

                    // robotDefIndex keeps the pack number itself (1 here) rather than a part code,
                    // and is persisted under its own key next to the three part indices.
                    robotDefIndex = 1;
                    ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
                    // Domination_check is called at the end of every robot branch, after the new
                    // indices are stored, and is never called by the companion branches.
                    Domination_check();

                }
                if (robotIndex == 2)
                {
                    // Packs that grant ownership set the head, body and wheel flags of the same
                    // number together, before equipping; pack 2 sets the 02 flags and equips 102,
                    // 202, 302.
                    cloudVariables.head02Co = true;
                    cloudVariables.body02Co = true;
                    cloudVariables.wheel02Co = true;

                    storeManager.headDefIndex = 102;
                    ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
                    storeManager.bodyDefIndex = 202;
                    ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
                    storeManager.wheelDefIndex = 302;
                    ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

                    robotDefIndex = 2;
                    ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
                    Domination_check();

                }
                if (robotIndex == 3)
                {
                    cloudVariables.head03Co = true;
                    cloudVariables.body03Co = true;
                    cloudVariables.wheel03Co = true;

                    storeManager.headDefIndex = 103;
                    ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
                    storeManager.bodyDefIndex = 203;
                    ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
                    storeManager.wheelDefIndex = 303;
                    ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

                    robotDefIndex = 3;
                    ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
                    Domination_check();

                }
                // Pack 4 follows the same pattern: flags head04Co, body04Co and wheel04Co, then
                // parts 104, 204 and 304, with robotDefIndex 4.
                if (robotIndex == 4)
                {
                    cloudVariables.head04Co = true;
                    cloudVariables.body04Co = true;
                    cloudVariables.wheel04Co = true;

                    storeManager.headDefIndex = 104;
                    ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
                    storeManager.bodyDefIndex = 204;
                    ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
                    storeManager.wheelDefIndex = 304;
                    ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

                    robotDefIndex = 4;
                    ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
                    Domination_check();

                }
                if (robotIndex == 5)
                {

                    // Like pack 1, pack 5 changes only the equipped indices (105, 205, 305) and
                    // robotDefIndex; it sets no cloudVariables flag.
                    storeManager.headDefIndex = 105;
                    ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
                    storeManager.bodyDefIndex = 205;
                    ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
                    storeManager.wheelDefIndex = 305;
                    ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

                    robotDefIndex = 5;
                    ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
                    Domination_check();

                }
                if (robotIndex == 6)
                {
                    cloudVariables.head06Co = true;
                    cloudVariables.body06Co = true;
                    cloudVariables.wheel06Co = true;

                    storeManager.headDefIndex = 106;
                    ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
                    storeManager.bodyDefIndex = 206;
                    ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
                    storeManager.wheelDefIndex = 306;
                    ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

                    robotDefIndex = 6;
                    ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
                    Domination_check();

                }
                if (robotIndex == 7)
                {
                    cloudVariables.head07Co = true;
                    cloudVariables.body07Co = true;
                    cloudVariables.wheel07Co = true;

                    storeManager.headDefIndex = 107;
                    ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
                    storeManager.bodyDefIndex = 207;
                    ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
                    storeManager.wheelDefIndex = 307;
                    ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

                    robotDefIndex = 7;
                    ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
                    Domination_check();

                }
                if (robotIndex == 8)
                {
                    cloudVariables.head08Co = true;
                    cloudVariables.body08Co = true;
                    cloudVariables.wheel08Co = true;

                    storeManager.headDefIndex = 108;
                    ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
                    storeManager.bodyDefIndex = 208;
                    ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
                    storeManager.wheelDefIndex = 308;
                    ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

                    robotDefIndex = 8;
                    ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
                    Domination_check();

                }
                // Pack 9 sets the 09 flags and equips 109, 209 and 309; the numbering stays offset
                // by 100 per part slot all the way to pack 21.
                if (robotIndex == 9)
                {
                    cloudVariables.head09Co= true;
                    cloudVariables.body09Co= true;
                    cloudVariables.wheel09Co= true;

                    storeManager.headDefIndex = 109;
                    ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
                    storeManager.bodyDefIndex = 209;
                    ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
                    storeManager.wheelDefIndex = 309;
                    ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

                    robotDefIndex = 9;
                    ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
                    Domination_check();

                }
                if (robotIndex == 10)
                {
                    cloudVariables.head10Co= true;
                    cloudVariables.body10Co= true;
                    cloudVariables.wheel10Co= true;

                    storeManager.headDefIndex = 110;
                    ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
                    storeManager.bodyDefIndex = 210;
                    ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
                    storeManager.wheelDefIndex = 310;
                    ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

                    robotDefIndex = 10;
                    ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
                    Domination_check();

                }
                if (robotIndex == 11)
                {
                    cloudVariables.head11Co= true;
                    cloudVariables.body11Co= true;
                    cloudVariables.wheel11Co= true;

                    storeManager.headDefIndex = 111;
                    ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
                    storeManager.bodyDefIndex = 211;
                    ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
                    storeManager.wheelDefIndex = 311;
                    ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

                    robotDefIndex = 11;
                    ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
                    Domination_check();

                }
                if (robotIndex == 12)
                {
                    // Pack 12 writes the ...12CoGift flags instead of ...12Co flags; any code
                    // reading ownership for this pack has to look at the Gift fields.
                    cloudVariables.head12CoGift= true;
                    cloudVariables.body12CoGift= true;
                    cloudVariables.wheel12CoGift= true;

                    storeManager.headDefIndex = 112;
                    ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
                    storeManager.bodyDefIndex = 212;
                    ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
                    storeManager.wheelDefIndex = 312;
                    ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

                    robotDefIndex = 12;
                    ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
                    Domination_check();

                }
                if (robotIndex == 13)
                {
                    cloudVariables.head13Co= true;
                    cloudVariables.body13Co= true;
                    cloudVariables.wheel13Co= true;

                    storeManager.headDefIndex = 113;
                    ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
                    storeManager.bodyDefIndex = 213;
                    ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
                    storeManager.wheelDefIndex = 313;
                    ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

                    robotDefIndex = 13;
                    ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
                    Domination_check();

                }
                if (robotIndex == 14)
                {
                    cloudVariables.head14Co= true;
                    cloudVariables.body14Co= true;
                    cloudVariables.wheel14Co= true;

                    storeManager.headDefIndex = 114;
                    ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
                    storeManager.bodyDefIndex = 214;
                    ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
                    storeManager.wheelDefIndex = 314;
                    ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

                    robotDefIndex = 14;
                    ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
                    Domination_check();

                }
                // Pack 15 sets the 15 flags and equips 115, 215 and 315 with robotDefIndex 15.
                if (robotIndex == 15)
                {
                    cloudVariables.head15Co= true;
                    cloudVariables.body15Co= true;
                    cloudVariables.wheel15Co= true;

                    storeManager.headDefIndex = 115;
                    ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
                    storeManager.bodyDefIndex = 215;
                    ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
                    storeManager.wheelDefIndex = 315;
                    ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

                    robotDefIndex = 15;
                    ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
                    Domination_check();

                }
                if (robotIndex == 16)
                {
                    cloudVariables.head16Co= true;
                    cloudVariables.body16Co= true;
                    cloudVariables.wheel16Co= true;

                    storeManager.headDefIndex = 116;
                    ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
                    storeManager.bodyDefIndex = 216;
                    ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
                    storeManager.wheelDefIndex = 316;
                    ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

                    robotDefIndex = 16;
                    ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
                    Domination_check();

                }
                if (robotIndex == 17)
                {
                    cloudVariables.head17Co= true;
                    cloudVariables.body17Co= true;
                    cloudVariables.wheel17Co= true;

                    storeManager.headDefIndex = 117;
                    ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
                    storeManager.bodyDefIndex = 217;
                    ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
                    storeManager.wheelDefIndex = 317;
                    ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

                    robotDefIndex = 17;
                    ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
                    Domination_check();

                }
                // Pack 18 sets the 18 flags and equips 118, 218 and 318 with robotDefIndex 18.
                if (robotIndex == 18)
                {
                    cloudVariables.head18Co= true;
                    cloudVariables.body18Co= true;
                    cloudVariables.wheel18Co= true;

                    storeManager.headDefIndex = 118;
                    ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
                    storeManager.bodyDefIndex = 218;
                    ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
                    storeManager.wheelDefIndex = 318;
                    ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

                    robotDefIndex = 18;
                    ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
                    Domination_check();

                }
                if (robotIndex == 19)
                {
                    // Pack 19 is the second robot pack, after 12, that writes ...CoGift flags
                    // rather than ...Co flags.
                    cloudVariables.head19CoGift= true;
                    cloudVariables.body19CoGift= true;
                    cloudVariables.wheel19CoGift= true;

                    storeManager.headDefIndex = 119;
                    ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
                    storeManager.bodyDefIndex = 219;
                    ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
                    storeManager.wheelDefIndex = 319;
                    ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

                    robotDefIndex = 19;
                    ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
                    Domination_check();

                }
                if (robotIndex == 20)
                {
                    cloudVariables.head20Co= true;
                    cloudVariables.body20Co= true;
                    cloudVariables.wheel20Co= true;

                    storeManager.headDefIndex = 120;
                    ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
                    storeManager.bodyDefIndex = 220;
                    ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
                    storeManager.wheelDefIndex = 320;
                    ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

                    robotDefIndex = 20;
                    ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
                    Domination_check();

                }
                // Pack 21 is the highest robotIndex handled; a value of 0 or above 21 skips every
                // robot branch, leaving the equipped parts and robotDefIndex unchanged.
                if (robotIndex == 21)
                {
                    cloudVariables.head21Co = true;
                    cloudVariables.body21Co = true;
                    cloudVariables.wheel21Co = true;

                    storeManager.headDefIndex = 121;
                    ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
                    storeManager.bodyDefIndex = 221;
                    ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
                    storeManager.wheelDefIndex = 321;
                    ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

                    robotDefIndex = 21;
                    ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
                    Domination_check();

                }

                //COMPANIONS PACKS 
               
                if (droneIndex == 1)
                {
                    

                    // Companion pack n equips companion 400+n, e.g. pack 1 gives 401; pack 1 sets
                    // no ownership flag and only changes the equipped companion and droneDefIndex.
                    storeManager.companionDefIndex = 401;
                    ObscuredPrefs.SetInt("companionDefIndex", storeManager.companionDefIndex);

                    droneDefIndex = 1;
                    ObscuredPrefs.SetInt("droneDefIndex", droneDefIndex);

                   
                }
                if (droneIndex == 2)
                {
                    // Companion packs 2, 5 and 8 write comp..CoGift flags, while 3, 4, 6, 7 and 9
                    // write comp..Co flags; the flag is set before the companion index is stored.
                    cloudVariables.comp02CoGift= true;


                    storeManager.companionDefIndex = 402;
                    ObscuredPrefs.SetInt("companionDefIndex", storeManager.companionDefIndex);

                    droneDefIndex = 2;
                    ObscuredPrefs.SetInt("droneDefIndex", droneDefIndex);

                    
                }
                if (droneIndex == 3)
                {
                    cloudVariables.comp03Co= true;
    

                    storeManager.companionDefIndex = 403;
                    ObscuredPrefs.SetInt("companionDefIndex", storeManager.companionDefIndex);

                    droneDefIndex = 3;
                    ObscuredPrefs.SetInt("droneDefIndex", droneDefIndex);

                  
                }
                if (droneIndex == 4)
                {
                    // Pack 4 marks comp04Co owned, then equips companion 404 and stores
                    // droneDefIndex 4; each companion branch persists companionDefIndex and
                    // droneDefIndex in that order.
                    cloudVariables.comp04Co= true;
              

                    storeManager.companionDefIndex = 404;
                    ObscuredPrefs.SetInt("companionDefIndex", storeManager.companionDefIndex);

                    droneDefIndex = 4;
                    ObscuredPrefs.SetInt("droneDefIndex", droneDefIndex);

                   
                }
                if (droneIndex == 5)
                {
                    // Pack 5 sets comp05CoGift and equips companion 405 with droneDefIndex 5.
                    cloudVariables.comp05CoGift= true;


                    storeManager.companionDefIndex = 405;
                    ObscuredPrefs.SetInt("companionDefIndex", storeManager.companionDefIndex);

                    droneDefIndex = 5;
                    ObscuredPrefs.SetInt("droneDefIndex", droneDefIndex);

                   
                }
                if (droneIndex == 6)
                {
                    cloudVariables.comp06Co= true;
               

                    storeManager.companionDefIndex = 406;
                    ObscuredPrefs.SetInt("companionDefIndex", storeManager.companionDefIndex);

                    droneDefIndex = 6;
                    ObscuredPrefs.SetInt("droneDefIndex", droneDefIndex);

                 
                }
                if (droneIndex == 7)
                {
                    cloudVariables.comp07Co= true;
                

                    storeManager.companionDefIndex = 407;
                    ObscuredPrefs.SetInt("companionDefIndex", storeManager.companionDefIndex);

                    droneDefIndex = 7;
                    ObscuredPrefs.SetInt("droneDefIndex", droneDefIndex);

                    
                }
                if (droneIndex == 8)
                {
                    cloudVariables.comp08CoGift= true;


                    storeManager.companionDefIndex = 408;
                    ObscuredPrefs.SetInt("companionDefIndex", storeManager.companionDefIndex);

                    droneDefIndex = 8;
                    ObscuredPrefs.SetInt("droneDefIndex", droneDefIndex);

                 
                }
                if (droneIndex == 9)
                {
                    // Pack 9 is the highest droneIndex handled; droneIndex 0 or above 9 applies no
                    // companion change, which is how a robot-only pack passes through this group.
                    cloudVariables.comp09Co= true;
                 

                    storeManager.companionDefIndex = 409;
                    ObscuredPrefs.SetInt("companionDefIndex", storeManager.companionDefIndex);

                    droneDefIndex = 9;
                    ObscuredPrefs.SetInt("droneDefIndex", droneDefIndex);

                    
                }

                // update_property runs once, after both the robot and companion groups have stored
                // their new indices, so it sees the full post-purchase selection.
                update_property();

                // Clearing both selections here means a repeated click cannot apply the same pack
                // again without a new selection; a later call with both at 0 would skip every pack
                // branch.
                robotIndex = 0;
                droneIndex = 0;

                // Disabling the button right after the purchase pairs with the reset above, so the
                // next purchase starts only after the menu makes the button interactable again.
                BuyRobot.interactable = false;
                // Plays the reward effect from powerManager as the last step of the purchase.
                powerManager.got_pu_points.Play();
            }
        }
}
