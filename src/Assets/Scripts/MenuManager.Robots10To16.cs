/*
 * Selection handlers for robots 10 to 16 in the shop menu, as part of the partial MenuManager
 * class. Each public handler follows the same path. It re-enables all twenty-one robot buttons and
 * disables the chosen one. It points the part fields at the chosen robot's parts in storeManager
 * and may start the class-change coroutine. It then builds a pack price from the per-part
 * ownership flags in cloudVariables. A zero price marks the robot owned and writes its default
 * indices to ObscuredPrefs, a price above one enables buying and sets robotIndex, and every
 * handler finishes by calling update_property.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.Advertisements;

public partial class MenuManager : MonoBehaviour
{
    /// <summary>
    /// TUNED CLASS
    /// </summary>
    public void tuned_class_10()
    {
        // Every one of the 21 robot buttons is switched back on first, so whichever robot was
        // selected before becomes clickable again.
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

        // This has to come after the reset block above, or the reset would re-enable robot 10's
        // button. It leaves robot 10 as the only disabled button, which marks it as the current
        // choice.
        tuned_10.interactable = false;

        // The four part fields are taken from storeManager's robot-10 entries before any price
        // work, so update_property at the end of the method sees the new parts.
        head_var = storeManager.head_10;
        body_left_var = storeManager.body_L_10;
        body_right_var = storeManager.body_R_10;
        wheel_var = storeManager.wheel_10;
        // The coroutine starts only while box_anim_once is true. When it is false the parts still
        // switch, just without starting the coroutine.
        if (box_anim_once)
        {
            StartCoroutine(change_class_anim());
        }

        // A part adds 0 to the pack when its cloudVariables flag is true, and its storeManager
        // price when the flag is false. The paired ifs cover both values of the bool, so each part
        // price is always overwritten here and no value from an earlier robot carries over.
        if (cloudVariables.head10Co == true)
        {
            packHeadPrice = 0;//10
        }

        if (cloudVariables.head10Co == false)
        {
            packHeadPrice = storeManager.head_10_price;
        }

        if (cloudVariables.body10Co == true)
        {
            packBodyPrice = 0;
        }

        if (cloudVariables.body10Co == false)
        {
            packBodyPrice = storeManager.body_10_price;
        }

        if (cloudVariables.wheel10Co == true)
        {
            packWheelPrice = 0;//10
        }

        if (cloudVariables.wheel10Co == false)
        {
            packWheelPrice = storeManager.wheel_10_price;//10
        }

        // Example: with the head flag true and store prices of 300 for the body and 200 for the
        // wheel, packPrice is 0 + 300 + 200 = 500. That total is shown on tuned_price and takes
        // the buy branch below.
        packPrice = packHeadPrice + packBodyPrice + packWheelPrice;

        tuned_price.text = packPrice.ToString();
        tuned_name.text = "OLD MILITARY";//10

        // A zero total means all three flags are true. The numeric label set just above is then
        // replaced with "OWNED". Default indices follow a visible scheme: head is 100 plus the
        // robot number, body is 200 plus it and wheel is 300 plus it, so robot 10 gives 110, 210
        // and 310.
        if (packPrice == 0)
        {
            BuyRobot.interactable = false;
            tuned_owned.SetActive(true);
            tuned_price.text = "OWNED";

            storeManager.headDefIndex = 110;
            // Each default index is stored in ObscuredPrefs under a fixed key right after it is
            // set in memory, so the saved value matches the live one. Selecting an owned robot
            // therefore replaces whatever default was saved before.
            ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);

            storeManager.bodyDefIndex = 210;
            ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);

            storeManager.wheelDefIndex = 310;
            ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

            robotDefIndex = 10;
            ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
        }

        // Only this branch sets robotIndex, so selecting an owned robot leaves robotIndex at its
        // previous value.
        if (packPrice > 1)
        {
            BuyRobot.interactable = true;
            tuned_owned.SetActive(false);

            robotIndex = 10;//10
        }

        // This call comes last, so it sees the parts, prices and indices chosen above.
        update_property();
    }

    public void tuned_class_11()
    {
        // This uses the same reset-then-disable step as robot 10, here leaving only robot 11's
        // button disabled.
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

        tuned_11.interactable = false;

        head_var = storeManager.head_11;
        body_left_var = storeManager.body_L_11;
        body_right_var = storeManager.body_R_11;
        wheel_var = storeManager.wheel_11;
        if (box_anim_once)
        {
            StartCoroutine(change_class_anim());
        }

        // The flags head11Co, body11Co and wheel11Co each set their part's price to zero, and any
        // part whose flag is false keeps its store price.
        if (cloudVariables.head11Co == true)
        {
            packHeadPrice = 0;//11
        }

        if (cloudVariables.head11Co == false)
        {
            packHeadPrice = storeManager.head_11_price;
        }

        if (cloudVariables.body11Co == true)
        {
            packBodyPrice = 0;//11
        }

        if (cloudVariables.body11Co == false)
        {
            packBodyPrice = storeManager.body_11_price;
        }

        if (cloudVariables.wheel11Co == true)
        {
            packWheelPrice = 0;//11
        }

        if (cloudVariables.wheel11Co == false)
        {
            packWheelPrice = storeManager.wheel_11_price;//11
        }

        // Example: if only the wheel flag is false, packPrice equals storeManager.wheel_11_price
        // alone.
        packPrice = packHeadPrice + packBodyPrice + packWheelPrice;

        tuned_price.text = packPrice.ToString();

        tuned_name.text = "PINK MADNESS";//11

        // On the owned path the defaults become 111, 211 and 311 for the parts and 11 for the
        // robot, and all four are saved.
        if (packPrice == 0)
        {
            BuyRobot.interactable = false;
            tuned_owned.SetActive(true);
            tuned_price.text = "OWNED";

            storeManager.headDefIndex = 111;//11
            ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);

            storeManager.bodyDefIndex = 211;//11
            ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);

            storeManager.wheelDefIndex = 311;//11
            ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

            robotDefIndex = 11;//11
            ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
        }

        if (packPrice > 1)
        {
            BuyRobot.interactable = true;
            tuned_owned.SetActive(false);

            robotIndex = 11;//11
        }

        update_property();
    }

    public void tuned_class_12()
    {
        // Buying is switched off up front, and nothing later in this method switches it back on.
        // Robot 12 never enables the buy button from this handler.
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

        // This follows the usual reset order, leaving robot 12 as the only disabled button.
        tuned_12.interactable = false;

        head_var = storeManager.head_12;
        body_left_var = storeManager.body_L_12;
        body_right_var = storeManager.body_R_12;
        wheel_var = storeManager.wheel_12;
        if (box_anim_once)
        {
            StartCoroutine(change_class_anim());
        }

        // The label shows a fixed string instead of a number. No store prices are read for robot
        // 12, and packPrice is simply set to 0 below.
        tuned_price.text = "GIFT L8";//GIFT

        tuned_name.text = "GREEN TECH";//12

        packPrice = 0;
        // The owned marker is hidden first and shown again only when the gift check below passes.
        tuned_owned.SetActive(false);

        // Ownership here needs all three gift flags to be true at once. If any one is false, the
        // robot stays listed as a gift with buying disabled, no default indices are written and
        // robotIndex is not touched.
        if (cloudVariables.head12CoGift == true && cloudVariables.body12CoGift == true && cloudVariables.wheel12CoGift == true)
        {
            BuyRobot.interactable = false;
            tuned_owned.SetActive(true);
            tuned_price.text = "OWNED";

            // Defaults 112, 212 and 312 follow the same hundreds-plus-robot-number scheme as the
            // priced robots.
            storeManager.headDefIndex = 112;
            ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);

            storeManager.bodyDefIndex = 212;
            ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);

            storeManager.wheelDefIndex = 312;
            ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

            robotDefIndex = 12;//12
            ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
        }

        // This runs whether or not the gift check passed, so the preview still updates for an
        // unowned gift robot.
        update_property();
    }

    public void tuned_class_13()
    {
        // This is the same reset-then-disable step, here leaving only robot 13's button disabled.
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

        tuned_13.interactable = false;

        head_var = storeManager.head_13;
        body_left_var = storeManager.body_L_13;
        body_right_var = storeManager.body_R_13;
        wheel_var = storeManager.wheel_13;
        if (box_anim_once)
        {
            StartCoroutine(change_class_anim());
        }

        // Each of the three flags independently sets its part's price to zero or to the matching
        // storeManager price.
        if (cloudVariables.head13Co == true)
        {
            packHeadPrice = 0;//13
        }

        if (cloudVariables.head13Co == false)
        {
            packHeadPrice = storeManager.head_13_price;
        }

        if (cloudVariables.body13Co == true)
        {
            packBodyPrice = 0;//13
        }

        if (cloudVariables.body13Co == false)
        {
            packBodyPrice = storeManager.body_13_price;
        }

        if (cloudVariables.wheel13Co == true)
        {
            packWheelPrice = 0;//13
        }

        if (cloudVariables.wheel13Co == false)
        {
            packWheelPrice = storeManager.wheel_13_price;//13
        }

        // Example: with the head and body owned, packPrice is just storeManager.wheel_13_price.
        packPrice = packHeadPrice + packBodyPrice + packWheelPrice;

        tuned_price.text = packPrice.ToString();

        tuned_name.text = "BLACK MATTE";//13

        // On the owned path robot 13 becomes the saved default, with part indices 113, 213 and
        // 313.
        if (packPrice == 0)
        {
            BuyRobot.interactable = false;
            tuned_owned.SetActive(true);
            tuned_price.text = "OWNED";

            storeManager.headDefIndex = 113;//13
            ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);

            storeManager.bodyDefIndex = 213;//13
            ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);

            storeManager.wheelDefIndex = 313;//13
            ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

            robotDefIndex = 13;//13
            ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
        }

        // On this path the buy button is enabled and the owned marker hidden, and robotIndex is
        // set to 13.
        if (packPrice > 1)
        {
            BuyRobot.interactable = true;
            tuned_owned.SetActive(false);

            robotIndex = 13;//13
        }

        update_property();
    }

    /// <summary>
    /// This is the same reset-then-disable step, here leaving only robot 14's button disabled.
    /// </summary>
    public void tuned_class_14()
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

        tuned_14.interactable = false;

        head_var = storeManager.head_14;
        body_left_var = storeManager.body_L_14;
        body_right_var = storeManager.body_R_14;
        wheel_var = storeManager.wheel_14;
        if (box_anim_once)
        {
            StartCoroutine(change_class_anim());
        }

        // Part prices come from the head14Co, body14Co and wheel14Co flags in the same
        // owned-means-zero way.
        if (cloudVariables.head14Co == true)
        {
            packHeadPrice = 0;//14
        }

        if (cloudVariables.head14Co == false)
        {
            packHeadPrice = storeManager.head_14_price;
        }

        if (cloudVariables.body14Co == true)
        {
            packBodyPrice = 0;//14
        }

        if (cloudVariables.body14Co == false)
        {
            packBodyPrice = storeManager.body_14_price;
        }

        if (cloudVariables.wheel14Co == true)
        {
            packWheelPrice = 0;//14
        }

        if (cloudVariables.wheel14Co == false)
        {
            packWheelPrice = storeManager.wheel_14_price;//14
        }

        // The sum is shown on the tuned labels, the same ones robots 10 to 13 use.
        packPrice = packHeadPrice + packBodyPrice + packWheelPrice;

        tuned_price.text = packPrice.ToString();

        tuned_name.text = "LUXURY MODEL";//14

        // Defaults 114, 214, 314 and robot 14 are written only when all three parts are owned.
        if (packPrice == 0)
        {
            BuyRobot.interactable = false;
            tuned_owned.SetActive(true);
            tuned_price.text = "OWNED";

            storeManager.headDefIndex = 114;//14
            ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);

            storeManager.bodyDefIndex = 214;//14
            ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);

            storeManager.wheelDefIndex = 314;//14
            ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

            robotDefIndex = 14;//14
            ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
        }

        // With a positive total above one, buying is enabled and robotIndex records robot 14.
        if (packPrice > 1)
        {
            BuyRobot.interactable = true;
            tuned_owned.SetActive(false);

            robotIndex = 14;//14
        }

        // This is called last, after the parts and prices for robot 14 are in place.
        update_property();
    }


    /// <summary>
    /// GALAXY CLASS
    /// </summary>
    public void galaxy_class_15()
    {
        // Galaxy robots use the same button reset but write to galaxy_price, galaxy_name and
        // galaxy_owned instead of the tuned fields. The tuned labels keep whatever a tuned handler
        // last set.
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

        // This disables only robot 15's button, after the reset above has run.
        galaxy_15.interactable = false;

        head_var = storeManager.head_15;
        body_left_var = storeManager.body_L_15;
        body_right_var = storeManager.body_R_15;
        wheel_var = storeManager.wheel_15;
        if (box_anim_once)
        {
            StartCoroutine(change_class_anim());
        }

        // Each part price is zero when its flag is true and its storeManager price when the flag
        // is false, the same as for the tuned robots.
        if (cloudVariables.head15Co == true)
        {
            packHeadPrice = 0;//15
        }

        if (cloudVariables.head15Co == false)
        {
            packHeadPrice = storeManager.head_15_price;
        }

        if (cloudVariables.body15Co == true)
        {
            packBodyPrice = 0;//15
        }

        if (cloudVariables.body15Co == false)
        {
            packBodyPrice = storeManager.body_15_price;
        }

        if (cloudVariables.wheel15Co == true)
        {
            packWheelPrice = 0;//15
        }

        if (cloudVariables.wheel15Co == false)
        {
            packWheelPrice = storeManager.wheel_15_price;//15
        }

        // Example: if none of the three flags is set, packPrice is the sum of all three robot-15
        // store prices.
        packPrice = packHeadPrice + packBodyPrice + packWheelPrice;

        galaxy_price.text = packPrice.ToString();
        galaxy_name.text = "ULTRA ORANGE";//15


        // The owned path saves defaults 115, 215 and 315 for the parts and 15 for the robot, and
        // shows the galaxy owned marker.
        if (packPrice == 0)
        {
            BuyRobot.interactable = false;
            galaxy_owned.SetActive(true);
            galaxy_price.text = "OWNED";

            storeManager.headDefIndex = 115;//15
            ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);

            storeManager.bodyDefIndex = 215;//15
            ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);

            storeManager.wheelDefIndex = 315;//15
            ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

            robotDefIndex = 15;//15
            ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
        }

        // BuyRobot is the same button the tuned handlers use, so the latest selection decides
        // whether it is enabled.
        if (packPrice > 1)
        {
            BuyRobot.interactable = true;
            galaxy_owned.SetActive(false);

            robotIndex = 15;//15
        }

        update_property();
    }

    public void galaxy_class_16()
    {
        // This is the same reset-then-disable step, here leaving only robot 16's button disabled.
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

        galaxy_16.interactable = false;

        head_var = storeManager.head_16;
        body_left_var = storeManager.body_L_16;
        body_right_var = storeManager.body_R_16;
        wheel_var = storeManager.wheel_16;
        if (box_anim_once)
        {
            StartCoroutine(change_class_anim());
        }

        // The flags head16Co, body16Co and wheel16Co decide which part prices count toward the
        // pack.
        if (cloudVariables.head16Co == true)
        {
            packHeadPrice = 0;//16
        }

        if (cloudVariables.head16Co == false)
        {
            packHeadPrice = storeManager.head_16_price;
        }

        if (cloudVariables.body16Co == true)
        {
            packBodyPrice = 0;//16
        }

        if (cloudVariables.body16Co == false)
        {
            packBodyPrice = storeManager.body_16_price;
        }

        if (cloudVariables.wheel16Co == true)
        {
            packWheelPrice = 0;//16
        }

        if (cloudVariables.wheel16Co == false)
        {
            packWheelPrice = storeManager.wheel_16_price;//16
        }

        // Example: with the head owned and the wheel not, packPrice is body_16_price plus
        // wheel_16_price, or only wheel_16_price if the body is owned too.
        packPrice = packHeadPrice + packBodyPrice + packWheelPrice;

        galaxy_price.text = packPrice.ToString();
        galaxy_name.text = "OLD FIREBOT";//16


        // A fully owned robot 16 becomes the saved default, with part indices 116, 216 and 316.
        if (packPrice == 0)
        {
            BuyRobot.interactable = false;
            galaxy_owned.SetActive(true);
            galaxy_price.text = "OWNED";

            storeManager.headDefIndex = 116;//16
            ObscuredPrefs.SetInt("headDefIndex", storeManager.headDefIndex);

            storeManager.bodyDefIndex = 216;//16
            ObscuredPrefs.SetInt("bodyDefIndex", storeManager.bodyDefIndex);

            storeManager.wheelDefIndex = 316;//16
            ObscuredPrefs.SetInt("wheelDefIndex", storeManager.wheelDefIndex);

            robotDefIndex = 16;//16
            ObscuredPrefs.SetInt("robotDefIndex", robotDefIndex);
        }

        // This branch enables buying, hides the galaxy owned marker and sets robotIndex to 16.
        if (packPrice > 1)
        {
            BuyRobot.interactable = true;
            galaxy_owned.SetActive(false);

            robotIndex = 16;//16
        }

        // This is the final step, as in every handler here, run after robot 16's parts and prices
        // are set.
        update_property();
    }
}
