/*
 * Handles the store menu's selection of robots 3 through 9: each public method is a handler for
 * one robot's button and brings the shared UI state into line with that robot. Every handler
 * re-enables all 21 robot buttons, disables the chosen one, and points the shared part references
 * (head, left body, right body, wheel) at that robot's parts from storeManager. It then sums the
 * prices of the parts the cloud flags mark as not owned, and shows either that total or "OWNED".
 * When the robot is fully owned, its part indexes and robot index are written to the stored
 * defaults. Robots 3, 4, 6 and 7 use the factory labels, 8 and 9 use the tuned labels, and robot 5
 * is unlocked by gift flags rather than bought. Each handler ends with update_property, after all
 * shared fields are set.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.Advertisements;

public partial class MenuManager : MonoBehaviour
{
    #region FACTORY CLASS
    /// <summary>
    /// Selects robot 3 and leaves the buy button, price label and owned badge matching what the
    /// player already owns of its three parts.
    /// </summary>
    public void factory_class_03()
    {
        // All 21 selection buttons are re-enabled first so the one disabled by the previous
        // selection becomes clickable again.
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

        // Only the current robot's button is then disabled, which stops it being selected twice in
        // a row; this must come after the reset above or the reset would undo it.
        factory_03.interactable = false;

        // These shared references now point at robot 3's parts; the animation and update_property
        // below read whatever they hold at that moment.
        head_var = storeManager.head_03;
        body_left_var = storeManager.body_L_03;
        body_right_var = storeManager.body_R_03;
        wheel_var = storeManager.wheel_03;

        // The class-change coroutine starts only while box_anim_once is set; otherwise the
        // selection changes with no animation.
        if (box_anim_once)
        {
            StartCoroutine(change_class_anim());
        }

        // Each part contributes 0 when its cloud ownership flag is true and its store price when
        // false, so only unowned parts are charged.
        if (cloudVariables.head03Co == true)
        {
            packHeadPrice = 0;
        }
        if (cloudVariables.head03Co == false)
        {
            packHeadPrice = storeManager.head_03_price;
        }
        if (cloudVariables.body03Co == true)
        {
            packBodyPrice = 0;
        }
        if (cloudVariables.body03Co == false)
        {
            packBodyPrice = storeManager.body_03_price;
        }
        if (cloudVariables.wheel03Co == true)
        {
            packWheelPrice = 0;
        }
        if (cloudVariables.wheel03Co == false)
        {
            packWheelPrice = storeManager.wheel_03_price;
        }

        // Worked example: with the head owned, a body price of 500 and a wheel price of 300, the
        // total is 0 + 500 + 300 = 800; with all three owned it is 0.
        packPrice =  packHeadPrice + packBodyPrice + packWheelPrice;
        factory_price.text = packPrice.ToString();

        factory_name.text = "OLD MILITARY";

        // A zero total means all three parts are owned: buying is blocked, the owned badge shows
        // and "OWNED" replaces the number written just above.
        if (packPrice == 0)
        {
            BuyRobot.interactable = false;

            factory_owned.SetActive(true);
            factory_price.text = "OWNED";

            // Default part indexes follow a fixed scheme of 100, 200 and 300 plus the robot
            // number, so robot 3 gives 103, 203 and 303; each is saved to ObscuredPrefs so it
            // persists between sessions.
            storeManager.headDefIndex = 103;
            ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
            storeManager.bodyDefIndex = 203;
            ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
            storeManager.wheelDefIndex = 303;
            ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

            // The robot default is the plain robot number and is saved under its own key next to
            // the part indexes.
            robotDefIndex = 3;
            ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
        }

        // A total above 1 enables buying and hides the owned badge while leaving the saved
        // defaults untouched.
        if (packPrice > 1)
        {
            BuyRobot.interactable = true;

            factory_owned.SetActive(false);

            // robotIndex holds the robot that a purchase would apply to; it is set only on this
            // path, so an owned robot leaves it as it was.
            robotIndex = 3;
        }

        // Called last so that it sees the final part references, prices and labels from this
        // selection.
        update_property();
    }

    /// <summary>
    /// Selects robot 4 using the same steps as robot 3, with its own flags, prices, name and
    /// indexes 104, 204, 304 and 4.
    /// </summary>
    public void factory_class_04()
    {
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

        // Disabled after the full reset so that only robot 4's button is blocked.
        factory_04.interactable = false;

        head_var = storeManager.head_04;
        body_left_var = storeManager.body_L_04;
        body_right_var = storeManager.body_R_04;
        wheel_var = storeManager.wheel_04;

        if (box_anim_once)
        {
            StartCoroutine(change_class_anim());
        }

        if (cloudVariables.head04Co == true)
        {
            packHeadPrice = 0;
        }
        if (cloudVariables.head04Co == false)
        {
            packHeadPrice = storeManager.head_04_price;
        }
        if (cloudVariables.body04Co == true)
        {
            packBodyPrice = 0;
        }
        if (cloudVariables.body04Co == false)
        {
            packBodyPrice = storeManager.body_04_price;
        }
        if (cloudVariables.wheel04Co == true)
        {
            packWheelPrice = 0;
        }
        if (cloudVariables.wheel04Co == false)
        {
            packWheelPrice = storeManager.wheel_04_price;
        }

        // Sum of the unowned part prices; for example, an owned body and wheel leave just the head
        // price.
        packPrice = packHeadPrice + packBodyPrice + packWheelPrice;
        factory_price.text = packPrice.ToString();

        factory_name.text = "PINK MADNESS";

        if (packPrice == 0)
        {
            BuyRobot.interactable = false;

            factory_owned.SetActive(true);
            factory_price.text = "OWNED";

            // Saved defaults for robot 4 follow the 100/200/300 plus robot number scheme.
            storeManager.headDefIndex = 104;
            ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
            storeManager.bodyDefIndex = 204;
            ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
            storeManager.wheelDefIndex = 304;
            ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

            robotDefIndex = 4;
            ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
        }

        if (packPrice > 1)
        {
            BuyRobot.interactable = true;

            factory_owned.SetActive(false);

            // Marks robot 4 as the pending purchase target for the buy button.
            robotIndex = 4;
        }

        update_property();
    }

    /// <summary>
    /// Selects robot 5, a gift robot with no price: it can never be bought here and counts as owned
    /// only when all three gift flags are set.
    /// </summary>
    public void factory_class_05()
    {
        // Buying is disabled up front, and no branch below enables it again, so this robot's buy
        // button stays off whatever the flags say.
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

        factory_05.interactable = false;

        head_var = storeManager.head_05;
        body_left_var = storeManager.body_L_05;
        body_right_var = storeManager.body_R_05;
        wheel_var = storeManager.wheel_05;

        if (box_anim_once)
        {
            StartCoroutine(change_class_anim());
        }

        // The label shows the gift requirement instead of a price until the ownership check below
        // changes it to "OWNED".
        factory_price.text = "GIFT L4";
        factory_name.text = "GREEN TECH";

        // The total is forced to 0 and the badge hidden, so leftover values from the previous
        // selection do not carry over; robotIndex is not changed in this method.
        packPrice = 0;
        factory_owned.SetActive(false);

        // All three gift flags must be true; if any one is false the robot stays unowned and the
        // gift label remains.
        if (cloudVariables.head05CoGift == true && cloudVariables.body05CoGift == true && cloudVariables.wheel05CoGift == true)
        {
            BuyRobot.interactable = false;

            factory_owned.SetActive(true);
            factory_price.text = "OWNED";

            // Same default scheme as the bought robots: 105, 205, 305 and robot 5 are saved.
            storeManager.headDefIndex = 105;
            ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
            storeManager.bodyDefIndex = 205;
            ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
            storeManager.wheelDefIndex = 305;
            ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

            robotDefIndex = 5;
            ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
        }

        // Runs after the gift check so it sees the final label and badge state.
        update_property();
    }

    /// <summary>
    /// Selects robot 6 with the same flow as robots 3 and 4, using the robot 6 flags and prices.
    /// </summary>
    public void factory_class_06()
    {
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

        factory_06.interactable = false;

        head_var = storeManager.head_06;
        body_left_var = storeManager.body_L_06;
        body_right_var = storeManager.body_R_06;
        wheel_var = storeManager.wheel_06;

        if (box_anim_once)
        {
            StartCoroutine(change_class_anim());
        }

        if (cloudVariables.head06Co == true)
        {
            packHeadPrice = 0;
        }
        if (cloudVariables.head06Co == false)
        {
            packHeadPrice = storeManager.head_06_price;
        }
        if (cloudVariables.body06Co == true)
        {
            packBodyPrice = 0;
        }
        if (cloudVariables.body06Co == false)
        {
            packBodyPrice = storeManager.body_06_price;
        }
        if (cloudVariables.wheel06Co == true)
        {
            packWheelPrice = 0;
        }
        if (cloudVariables.wheel06Co == false)
        {
            packWheelPrice = storeManager.wheel_06_price;
        }

        // Each term is either 0 or that part's store price, so the total ranges from 0 up to the
        // full price of all three parts.
        packPrice = packHeadPrice + packBodyPrice + packWheelPrice;

        factory_price.text = packPrice.ToString();

        factory_name.text = "BLACK MATTE";

        if (packPrice == 0)
        {
            BuyRobot.interactable = false;

            factory_owned.SetActive(true);
            factory_price.text = "OWNED";

            // Owned state saves 106, 206, 306 and robot 6 as the stored defaults.
            storeManager.headDefIndex = 106;
            ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
            storeManager.bodyDefIndex = 206;
            ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
            storeManager.wheelDefIndex = 306;
            ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

            robotDefIndex = 6;
            ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
        }

        if (packPrice > 1)
        {
            BuyRobot.interactable = true;

            factory_owned.SetActive(false);

            // Only reached when some part is still unowned, making robot 6 the purchase target.
            robotIndex = 6;
        }

        update_property();
    }

    /// <summary>
    /// Selects robot 7, the last factory robot, with the same flow and its own flags, prices and
    /// name.
    /// </summary>
    public void factory_class_07()
    {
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

        factory_07.interactable = false;

        head_var = storeManager.head_07;
        body_left_var = storeManager.body_L_07;
        body_right_var = storeManager.body_R_07;
        wheel_var = storeManager.wheel_07;

        if (box_anim_once)
        {
            StartCoroutine(change_class_anim());
        }

        if (cloudVariables.head07Co == true)
        {
            packHeadPrice = 0;
        }
        if (cloudVariables.head07Co == false)
        {
            packHeadPrice = storeManager.head_07_price;
        }
        if (cloudVariables.body07Co == true)
        {
            packBodyPrice = 0;
        }
        if (cloudVariables.body07Co == false)
        {
            packBodyPrice = storeManager.body_07_price;
        }
        if (cloudVariables.wheel07Co == true)
        {
            packWheelPrice = 0;
        }
        if (cloudVariables.wheel07Co == false)
        {
            packWheelPrice = storeManager.wheel_07_price;
        }

        packPrice = packHeadPrice + packBodyPrice + packWheelPrice;
        factory_price.text = packPrice.ToString();

        factory_name.text = "LUXURY MODEL";

        if (packPrice == 0)
        {
            BuyRobot.interactable = false;

            factory_owned.SetActive(true);
            factory_price.text = "OWNED";

            // Owned state saves 107, 207, 307 and robot 7 as the stored defaults.
            storeManager.headDefIndex = 107;
            ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
            storeManager.bodyDefIndex = 207;
            ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
            storeManager.wheelDefIndex = 307;
            ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

            robotDefIndex = 7;
            ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
        }

        if (packPrice > 1)
        {
            BuyRobot.interactable = true;

            factory_owned.SetActive(false);

            // Records robot 7 as the one the buy button acts on.
            robotIndex = 7;

        }

        update_property();
    }
    #endregion

    #region TUNED CLASS

    /// <summary>
    /// Selects robot 8, the first tuned robot; the logic matches the factory handlers but writes to
    /// the tuned price, name and owned objects instead of the factory ones.
    /// </summary>
    public void tuned_class_08()
    {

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

        // Disabling tuned_08 after the reset blocks only this robot's button across all three
        // groups.
        tuned_08.interactable = false;

        head_var = storeManager.head_08;
        body_left_var = storeManager.body_L_08;
        body_right_var = storeManager.body_R_08;
        wheel_var = storeManager.wheel_08;

        if (box_anim_once)
        {
            StartCoroutine(change_class_anim());
        }

        if (cloudVariables.head08Co == true)
        {
            packHeadPrice = 0;
        }
        if (cloudVariables.head08Co == false)
        {
            packHeadPrice = storeManager.head_08_price;
        }
        if (cloudVariables.body08Co == true)
        {
            packBodyPrice = 0;
        }
        if (cloudVariables.body08Co == false)
        {
            packBodyPrice = storeManager.body_08_price;
        }
        if (cloudVariables.wheel08Co == true)
        {
            packWheelPrice = 0;
        }
        if (cloudVariables.wheel08Co == false)
        {
            packWheelPrice = storeManager.wheel_08_price;
        }

        packPrice = packHeadPrice + packBodyPrice + packWheelPrice;
        // The tuned price label receives the total, so the factory labels keep whatever the last
        // factory selection wrote.
        tuned_price.text = packPrice.ToString();

        tuned_name.text = "ULTRA ORANGE";

        if (packPrice == 0)
        {
            BuyRobot.interactable = false;

            // The tuned owned badge and label change here, not the factory ones.
            tuned_owned.SetActive(true);
            tuned_price.text = "OWNED";

            // Owned state saves 108, 208, 308 and robot 8 as the stored defaults.
            storeManager.headDefIndex = 108;
            ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
            storeManager.bodyDefIndex = 208;
            ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
            storeManager.wheelDefIndex = 308;
            ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

            robotDefIndex = 8;
            ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
        }

        if (packPrice > 1)
        {
            BuyRobot.interactable = true;

            tuned_owned.SetActive(false);

            // Records robot 8 as the purchase target when any part is unowned.
            robotIndex = 8;

        }

        update_property();
    }

    /// <summary>
    /// Selects robot 9 using the same tuned-label flow as robot 8, with its own flags, prices and
    /// name.
    /// </summary>
    public void tuned_class_09()
    {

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

        tuned_09.interactable = false;

        head_var = storeManager.head_09;
        body_left_var = storeManager.body_L_09;
        body_right_var = storeManager.body_R_09;
        wheel_var = storeManager.wheel_09;

        if (box_anim_once)
        {
            StartCoroutine(change_class_anim());
        }

        if (cloudVariables.head09Co == true)
        {
            packHeadPrice = 0;
        }
        if (cloudVariables.head09Co == false)
        {
            packHeadPrice = storeManager.head_09_price;
        }
        if (cloudVariables.body09Co == true)
        {
            packBodyPrice = 0;
        }
        if (cloudVariables.body09Co == false)
        {
            packBodyPrice = storeManager.body_09_price;
        }
        if (cloudVariables.wheel09Co == true)
        {
            packWheelPrice = 0;
        }
        if (cloudVariables.wheel09Co == false)
        {
            packWheelPrice = storeManager.wheel_09_price;
        }

        packPrice = packHeadPrice + packBodyPrice + packWheelPrice;
        tuned_price.text = packPrice.ToString();

        tuned_name.text = "OLD FIREBOT";

        /*
         * dactive PURCHASE BUTTONS OF "OLD FIREBOT" ROBOT
         */

        if (packPrice == 0)
        {
            // With all parts owned, the buy button is turned off here and "OWNED" replaces the
            // numeric total.
            BuyRobot.interactable = false;

            tuned_owned.SetActive(true);
            tuned_price.text = "OWNED";

            // Owned state saves 109, 209, 309 and robot 9 as the stored defaults.
            storeManager.headDefIndex = 109;
            ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);
            storeManager.bodyDefIndex = 209;
            ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);
            storeManager.wheelDefIndex = 309;
            ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

            robotDefIndex = 9;
            ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
        }

        // Any remaining cost above 1 enables buying robot 9 and hides the tuned owned badge.
        if (packPrice > 1)
        {
            BuyRobot.interactable = true;

            tuned_owned.SetActive(false);

            robotIndex = 9;

        }

        // Runs after all shared fields for robot 9 are set.
        update_property();
    }

    #endregion

    
}
