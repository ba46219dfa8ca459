/*
 * Applies one of the menu's equipment choices to the robot family picked by robotDefIndex, and
 * refreshes the robot-class display. Each Iteam_N_run method maps robotDefIndex (1 to 21: seven
 * families that repeat every seven indices) to one part number for a single slot. It stores that
 * number on storeManager and in ObscuredPrefs, then has powerManager, storeManager and Btn_check
 * refresh. CheckRobot rebuilds the class panel: it hides all seven icon groups and three locks,
 * shows the matching family's icons, names and sprites, and re-shows each lock whose three
 * cloudVariables flags are not all true. main_menu_ON starts the menu animations and hides two
 * notification objects.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Networking;
using UnityEngine.EventSystems;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class MenuManager : MonoBehaviour {

    //Items call 3 - WHEELS
	public void Iteam_3_run()
	{
		// robotDefIndex picks one of seven families: indices 1, 8 and 15 share a family, and so on
		// up to 7, 14 and 21, so every value from 1 to 21 matches exactly one of the seven
		// if-blocks below. Any other value, including 0, matches none, so the wheel choice and its
		// stored value stay as they were, yet the three refresh calls at the end still run.
		if (robotDefIndex == 1 || robotDefIndex == 8 || robotDefIndex == 15) {
			// Wheel numbers here run 301 to 307, following base 301 plus ((robotDefIndex - 1) mod
			// 7), with families ordered orange, firebot, military, pink, green, black, luxury;
			// e.g. robotDefIndex 12 gives (12 - 1) mod 7 = 4, the green block, 305.
			storeManager.wheelDefIndex = 301; //ORANGE
			// The choice is persisted under the key wheelDefIndex at once, so it is written before
			// storeManager.LoadPlayerData runs at the end of the method.
			ObscuredPrefs.SetInt ("wheelDefIndex", storeManager.wheelDefIndex);
		}
		if (robotDefIndex == 2 || robotDefIndex == 9 || robotDefIndex == 16) {
			storeManager.wheelDefIndex = 302; //FIREBOT
			ObscuredPrefs.SetInt ("wheelDefIndex", storeManager.wheelDefIndex);
		}
		if (robotDefIndex == 5 || robotDefIndex == 12 || robotDefIndex == 19) {
			storeManager.wheelDefIndex = 305; //GREEN
			ObscuredPrefs.SetInt ("wheelDefIndex", storeManager.wheelDefIndex);
		}
		if (robotDefIndex == 3 || robotDefIndex == 10 || robotDefIndex == 17) {
			storeManager.wheelDefIndex = 303; //MILITARY
			ObscuredPrefs.SetInt ("wheelDefIndex", storeManager.wheelDefIndex);
		}
		if (robotDefIndex == 4 || robotDefIndex == 11 || robotDefIndex == 18) {
			storeManager.wheelDefIndex = 304; //PINK
			ObscuredPrefs.SetInt ("wheelDefIndex", storeManager.wheelDefIndex);
		}
		if (robotDefIndex == 6 || robotDefIndex == 13 || robotDefIndex == 20) {
			storeManager.wheelDefIndex = 306; //Black MATTE
			ObscuredPrefs.SetInt ("wheelDefIndex", storeManager.wheelDefIndex);
		}
		if (robotDefIndex == 7 || robotDefIndex == 14 || robotDefIndex == 21) {
			storeManager.wheelDefIndex = 307; //LUXURY
			ObscuredPrefs.SetInt ("wheelDefIndex", storeManager.wheelDefIndex);
        }
		// These three calls run after whichever block matched, in this order:
		// powerManager.updateTotal, then storeManager.LoadPlayerData, then Btn_check; every Iteam
		// method in this file ends with the same sequence.
		powerManager.updateTotal ();
		storeManager.LoadPlayerData();
		Btn_check();
	}

    //Items call 4 - HEAD
    public void Iteam_4_run()
	{
		// Same family mapping as Iteam_3_run, but for the head slot: part numbers 108 to 114, i.e.
		// 108 plus ((robotDefIndex - 1) mod 7), saved under headDefIndex; robotDefIndex 4 (pink)
		// gives 108 + 3 = 111.
		if (robotDefIndex == 1 || robotDefIndex == 8 || robotDefIndex == 15) {
			storeManager.headDefIndex = 108; //ORANGE
			ObscuredPrefs.SetInt ("headDefIndex", storeManager.headDefIndex);
		}
		if (robotDefIndex == 2 || robotDefIndex == 9 || robotDefIndex == 16) {
			storeManager.headDefIndex = 109; //FIREBOT
			ObscuredPrefs.SetInt ("headDefIndex", storeManager.headDefIndex);
		}
		if (robotDefIndex == 5 || robotDefIndex == 12 || robotDefIndex == 19) {
			storeManager.headDefIndex = 112; //GREEN
			ObscuredPrefs.SetInt ("headDefIndex", storeManager.headDefIndex);
		}
		if (robotDefIndex == 3 || robotDefIndex == 10 || robotDefIndex == 17) {
			storeManager.headDefIndex = 110; //MILITARY
			ObscuredPrefs.SetInt ("headDefIndex", storeManager.headDefIndex);
		}
		if (robotDefIndex == 4 || robotDefIndex == 11 || robotDefIndex == 18) {
			storeManager.headDefIndex = 111; //PINK
			ObscuredPrefs.SetInt ("headDefIndex", storeManager.headDefIndex);
		}
		if (robotDefIndex == 6 || robotDefIndex == 13 || robotDefIndex == 20) {
			storeManager.headDefIndex = 113; //Black MATTE
			ObscuredPrefs.SetInt ("headDefIndex", storeManager.headDefIndex);
		}
		if (robotDefIndex == 7 || robotDefIndex == 14 || robotDefIndex == 21) {
			storeManager.headDefIndex = 114; //LUXURY
			ObscuredPrefs.SetInt ("headDefIndex", storeManager.headDefIndex);
        }
		powerManager.updateTotal ();
		storeManager.LoadPlayerData();
		Btn_check();
	}

    //Items call 5 - BODY
    public void Iteam_5_run()
	{
		// Body slot with numbers 208 to 214, i.e. 208 plus ((robotDefIndex - 1) mod 7), saved
		// under bodyDefIndex; robotDefIndex 20 gives (20 - 1) mod 7 = 5, the black block, 213.
		if (robotDefIndex == 1 || robotDefIndex == 8 || robotDefIndex == 15) {
			storeManager.bodyDefIndex = 208; //ORANGE
			ObscuredPrefs.SetInt ("bodyDefIndex", storeManager.bodyDefIndex);
		}
		if (robotDefIndex == 2 || robotDefIndex == 9 || robotDefIndex == 16) {
			storeManager.bodyDefIndex = 209; //FIREBOT
			ObscuredPrefs.SetInt ("bodyDefIndex", storeManager.bodyDefIndex);
		}
		if (robotDefIndex == 5 || robotDefIndex == 12 || robotDefIndex == 19) {
			storeManager.bodyDefIndex = 212; //GREEN
			ObscuredPrefs.SetInt ("bodyDefIndex", storeManager.bodyDefIndex);
		}
		if (robotDefIndex == 3 || robotDefIndex == 10 || robotDefIndex == 17) {
			storeManager.bodyDefIndex = 210; //MILITARY
			ObscuredPrefs.SetInt ("bodyDefIndex", storeManager.bodyDefIndex);
		}
		if (robotDefIndex == 4 || robotDefIndex == 11 || robotDefIndex == 18) {
			storeManager.bodyDefIndex = 211; //PINK
			ObscuredPrefs.SetInt ("bodyDefIndex", storeManager.bodyDefIndex);
		}
		if (robotDefIndex == 6 || robotDefIndex == 13 || robotDefIndex == 20) {
			storeManager.bodyDefIndex = 213; //Black MATTE
			ObscuredPrefs.SetInt ("bodyDefIndex", storeManager.bodyDefIndex);
		}
		if (robotDefIndex == 7 || robotDefIndex == 14 || robotDefIndex == 21) {
			storeManager.bodyDefIndex = 214; //LUXURY
			ObscuredPrefs.SetInt ("bodyDefIndex", storeManager.bodyDefIndex);
        }
		powerManager.updateTotal ();
		storeManager.LoadPlayerData();
		Btn_check();
	}

    //Items call 6 - WHEELS
    public void Iteam_6_run()
	{
		// Writes the same wheelDefIndex field and key as Iteam_3_run and Iteam_9_run, so whichever
		// of the three ran last decides the stored wheel; this set is 308 to 314, e.g.
		// robotDefIndex 7 (luxury) gives 308 + 6 = 314.
		if (robotDefIndex == 1 || robotDefIndex == 8 || robotDefIndex == 15) {
			storeManager.wheelDefIndex = 308; //ORANGE
			ObscuredPrefs.SetInt ("wheelDefIndex", storeManager.wheelDefIndex);
		}
		if (robotDefIndex == 2 || robotDefIndex == 9 || robotDefIndex == 16) {
			storeManager.wheelDefIndex = 309; //FIREBOT
			ObscuredPrefs.SetInt ("wheelDefIndex", storeManager.wheelDefIndex);
		}
		if (robotDefIndex == 5 || robotDefIndex == 12 || robotDefIndex == 19) {
			storeManager.wheelDefIndex = 312; //GREEN
			ObscuredPrefs.SetInt ("wheelDefIndex", storeManager.wheelDefIndex);
		}
		if (robotDefIndex == 3 || robotDefIndex == 10 || robotDefIndex == 17) {
			storeManager.wheelDefIndex = 310; //MILITARY
			ObscuredPrefs.SetInt ("wheelDefIndex", storeManager.wheelDefIndex);
		}
		if (robotDefIndex == 4 || robotDefIndex == 11 || robotDefIndex == 18) {
			storeManager.wheelDefIndex = 311; //PINK
			ObscuredPrefs.SetInt ("wheelDefIndex", storeManager.wheelDefIndex);
		}
		if (robotDefIndex == 6 || robotDefIndex == 13 || robotDefIndex == 20) {
			storeManager.wheelDefIndex = 313; //Black MATTE
			ObscuredPrefs.SetInt ("wheelDefIndex", storeManager.wheelDefIndex);
		}
		if (robotDefIndex == 7 || robotDefIndex == 14 || robotDefIndex == 21) {
			storeManager.wheelDefIndex = 314; //LUXURY
			ObscuredPrefs.SetInt ("wheelDefIndex", storeManager.wheelDefIndex);
        }
		powerManager.updateTotal ();
		storeManager.LoadPlayerData();
		Btn_check();
	}

    //Items call 7 - HEAD
    public void Iteam_7_run()
	{
		// Second head set, 115 to 121 under headDefIndex, replacing any value stored by
		// Iteam_4_run; robotDefIndex 10 gives (10 - 1) mod 7 = 2, the military block, 117.
		if (robotDefIndex == 1 || robotDefIndex == 8 || robotDefIndex == 15) {
			storeManager.headDefIndex = 115; //ORANGE
			ObscuredPrefs.SetInt ("headDefIndex", storeManager.headDefIndex);
		}
		if (robotDefIndex == 2 || robotDefIndex == 9 || robotDefIndex == 16) {
			storeManager.headDefIndex = 116; //FIREBOT
			ObscuredPrefs.SetInt ("headDefIndex", storeManager.headDefIndex);
		}
		if (robotDefIndex == 5 || robotDefIndex == 12 || robotDefIndex == 19) {
			storeManager.headDefIndex = 119; //GREEN
			ObscuredPrefs.SetInt ("headDefIndex", storeManager.headDefIndex);
		}
		if (robotDefIndex == 3 || robotDefIndex == 10 || robotDefIndex == 17) {
			storeManager.headDefIndex = 117; //MILITARY
			ObscuredPrefs.SetInt ("headDefIndex", storeManager.headDefIndex);
		}
		if (robotDefIndex == 4 || robotDefIndex == 11 || robotDefIndex == 18) {
			storeManager.headDefIndex = 118; //PINK
			ObscuredPrefs.SetInt ("headDefIndex", storeManager.headDefIndex);
		}
		if (robotDefIndex == 6 || robotDefIndex == 13 || robotDefIndex == 20) {
			storeManager.headDefIndex = 120; //Black MATTE
			ObscuredPrefs.SetInt ("headDefIndex", storeManager.headDefIndex);
		}
		if (robotDefIndex == 7 || robotDefIndex == 14 || robotDefIndex == 21) {
			storeManager.headDefIndex = 121; //LUXURY
			ObscuredPrefs.SetInt ("headDefIndex", storeManager.headDefIndex);
        }
		powerManager.updateTotal ();
		storeManager.LoadPlayerData();
		Btn_check();
	}

    //Items call 8 - BODY
    public void Iteam_8_run()
	{
		// Second body set, 215 to 221 under bodyDefIndex, replacing any value stored by
		// Iteam_5_run; robotDefIndex 16 gives (16 - 1) mod 7 = 1, the firebot block, 216.
		if (robotDefIndex == 1 || robotDefIndex == 8 || robotDefIndex == 15) {
			storeManager.bodyDefIndex = 215; //ORANGE
			ObscuredPrefs.SetInt ("bodyDefIndex", storeManager.bodyDefIndex);
		}
		if (robotDefIndex == 2 || robotDefIndex == 9 || robotDefIndex == 16) {
			storeManager.bodyDefIndex = 216; //FIREBOT
			ObscuredPrefs.SetInt ("bodyDefIndex", storeManager.bodyDefIndex);
		}
		if (robotDefIndex == 5 || robotDefIndex == 12 || robotDefIndex == 19) {
			storeManager.bodyDefIndex = 219; //GREEN
			ObscuredPrefs.SetInt ("bodyDefIndex", storeManager.bodyDefIndex);
		}
		if (robotDefIndex == 3 || robotDefIndex == 10 || robotDefIndex == 17) {
			storeManager.bodyDefIndex = 217; //MILITARY
			ObscuredPrefs.SetInt ("bodyDefIndex", storeManager.bodyDefIndex);
		}
		if (robotDefIndex == 4 || robotDefIndex == 11 || robotDefIndex == 18) {
			storeManager.bodyDefIndex = 218; //PINK
			ObscuredPrefs.SetInt ("bodyDefIndex", storeManager.bodyDefIndex);
		}
		if (robotDefIndex == 6 || robotDefIndex == 13 || robotDefIndex == 20) {
			storeManager.bodyDefIndex = 220; //Black MATTE
			ObscuredPrefs.SetInt ("bodyDefIndex", storeManager.bodyDefIndex);
		}
		if (robotDefIndex == 7 || robotDefIndex == 14 || robotDefIndex == 21) {
			storeManager.bodyDefIndex = 221; //LUXURY
			ObscuredPrefs.SetInt ("bodyDefIndex", storeManager.bodyDefIndex);
        }
		powerManager.updateTotal ();
		storeManager.LoadPlayerData();
		Btn_check();
	}

    //Items call 9 - WHEELS
    public void Iteam_9_run()
	{
		// Third wheel set, 315 to 321 under wheelDefIndex; robotDefIndex 21 gives (21 - 1) mod 7 =
		// 6, the luxury block, 321.
		if (robotDefIndex == 1 || robotDefIndex == 8 || robotDefIndex == 15) {
			storeManager.wheelDefIndex = 315; //ORANGE
			ObscuredPrefs.SetInt ("wheelDefIndex", storeManager.wheelDefIndex);
		}
		if (robotDefIndex == 2 || robotDefIndex == 9 || robotDefIndex == 16) {
			storeManager.wheelDefIndex = 316; //FIREBOT
			ObscuredPrefs.SetInt ("wheelDefIndex", storeManager.wheelDefIndex);
		}
		if (robotDefIndex == 5 || robotDefIndex == 12 || robotDefIndex == 19) {
			storeManager.wheelDefIndex = 319; //GREEN
			ObscuredPrefs.SetInt ("wheelDefIndex", storeManager.wheelDefIndex);
		}
		if (robotDefIndex == 3 || robotDefIndex == 10 || robotDefIndex == 17) {
			storeManager.wheelDefIndex = 317; //MILITARY
			ObscuredPrefs.SetInt ("wheelDefIndex", storeManager.wheelDefIndex);
		}
		if (robotDefIndex == 4 || robotDefIndex == 11 || robotDefIndex == 18) {
			storeManager.wheelDefIndex = 318; //PINK
			ObscuredPrefs.SetInt ("wheelDefIndex", storeManager.wheelDefIndex);
		}
		if (robotDefIndex == 6 || robotDefIndex == 13 || robotDefIndex == 20) {
			storeManager.wheelDefIndex = 320; //Black MATTE
			ObscuredPrefs.SetInt ("wheelDefIndex", storeManager.wheelDefIndex);
		}
		if (robotDefIndex == 7 || robotDefIndex == 14 || robotDefIndex == 21) {
			storeManager.wheelDefIndex = 321; //LUXURY
			ObscuredPrefs.SetInt ("wheelDefIndex", storeManager.wheelDefIndex);
        }
		powerManager.updateTotal ();
		storeManager.LoadPlayerData();
		Btn_check();
	}

    /// <summary>
    /// Refreshes the three class slots for the family of the current robotDefIndex. The blocks are
    /// independent ifs rather than else-ifs, but their index groups do not overlap, so at most one
    /// block runs. For values below 0 or above 21 none runs, leaving every icon group and lock
    /// hidden and the names and sprites as they were.
    /// </summary>
    public void CheckRobot () {

		// powerManager.updateTotal is called before any of the panel changes below, so it runs
		// even when no family block matches.
		powerManager.updateTotal ();

        // Every icon group and all three locks are switched off first, so icons or locks left on
        // by a previously shown family cannot stay visible; the matching family block then turns
        // on only what applies to it.
        orange_icons.SetActive(false);
        firebot_icons.SetActive(false);
        green_icons.SetActive(false);
        military_icons.SetActive(false);
        pink_icons.SetActive(false);
        black_icons.SetActive(false);
        luxury_icons.SetActive(false);
        lock_robot_1.SetActive(false);
        lock_robot_2.SetActive(false);
        lock_robot_3.SetActive(false);

		// robotDefIndex 0 is shown like the orange family, with the same names, sprites and lock
		// checks as indices 1, 8 and 15, although the Iteam methods above change nothing for 0.
		if (robotDefIndex == 0) {
			orange_icons.SetActive(true);
			class_name_robot_1.text  = "ULTRA ORANGE";
			class_name_robot_2.text  = "ULTRA ORANGE";
			class_name_robot_3.text  = "ULTRA ORANGE";
			// Sprites follow a fixed suffix order in every family: the _F sprite goes to
			// class_robot_1, _T to class_robot_2 and _G to class_robot_3.
			class_robot_1.sprite     = class_OR_F;
			class_robot_2.sprite     = class_OR_T;
			class_robot_3.sprite     = class_OR_G;
            // A lock appears when any one of the head, body or wheel flags is false, so a slot
            // stays unlocked only when all three are true; the two digits in the flag names match
            // a robotDefIndex of the family, here 08 for lock_robot_2 and 15 for lock_robot_3.
            if (cloudVariables.head08Co            == false
             || cloudVariables.body08Co            == false
             || cloudVariables.wheel08Co           == false) {
                lock_robot_2.SetActive(true);
            }
            if (cloudVariables.head15Co            == false
             || cloudVariables.body15Co            == false
             || cloudVariables.wheel15Co           == false) {
                lock_robot_3.SetActive(true);
            }
        }

        // Neither orange block checks lock_robot_1, so after the reset above the first orange slot
        // is never shown as locked by this method.
        if (robotDefIndex == 1 || robotDefIndex == 8 || robotDefIndex == 15) {
			orange_icons.SetActive(true);
			class_name_robot_1.text  = "ULTRA ORANGE";
			class_name_robot_2.text  = "ULTRA ORANGE";
			class_name_robot_3.text  = "ULTRA ORANGE";
			class_robot_1.sprite     = class_OR_F;
			class_robot_2.sprite     = class_OR_T;
			class_robot_3.sprite     = class_OR_G;
            if (cloudVariables.head08Co            == false
             || cloudVariables.body08Co            == false
             || cloudVariables.wheel08Co           == false) {
                lock_robot_2.SetActive(true);
            }
            if (cloudVariables.head15Co            == false
             || cloudVariables.body15Co            == false
             || cloudVariables.wheel15Co           == false) {
                lock_robot_3.SetActive(true);
            }
        }
		if (robotDefIndex == 2 || robotDefIndex == 9 || robotDefIndex == 16) {
			firebot_icons.SetActive(true);
			class_name_robot_1.text  = "OLD FIREBOT";
			class_name_robot_2.text  = "OLD FIREBOT";
			class_name_robot_3.text  = "OLD FIREBOT";
			class_robot_1.sprite     = class_FB_F;
			class_robot_2.sprite     = class_FB_T;
			class_robot_3.sprite     = class_FB_G;
            // From firebot on, each family checks all three slots, with flag numbers equal to the
            // family's three indices in order: 02, 09 and 16 for lock_robot_1, lock_robot_2 and
            // lock_robot_3.
            if (cloudVariables.head02Co            == false
             || cloudVariables.body02Co            == false
             || cloudVariables.wheel02Co           == false) {
                lock_robot_1.SetActive(true);
            }
            if (cloudVariables.head09Co            == false
             || cloudVariables.body09Co            == false
             || cloudVariables.wheel09Co           == false) {
                lock_robot_2.SetActive(true);
            }
            if (cloudVariables.head16Co            == false
             || cloudVariables.body16Co            == false
             || cloudVariables.wheel16Co           == false) {
                lock_robot_3.SetActive(true);
            }
        }
		if (robotDefIndex == 5 || robotDefIndex == 12 || robotDefIndex == 19) {
			green_icons.SetActive(true);
			class_name_robot_1.text  = "GREEN TECH";
			class_name_robot_2.text  = "GREEN TECH";
			class_name_robot_3.text  = "GREEN TECH";
			class_robot_1.sprite     = class_GR_F;
			class_robot_2.sprite     = class_GR_T;
			class_robot_3.sprite     = class_GR_G;
            // The green family reads the CoGift flags instead of the Co flags used by every other
            // family, so ownership recorded in the Co flags has no effect on these locks.
            if (cloudVariables.head05CoGift        == false
             || cloudVariables.body05CoGift        == false
             || cloudVariables.wheel05CoGift       == false) {
                lock_robot_1.SetActive(true);
            }
            if (cloudVariables.head12CoGift        == false
             || cloudVariables.body12CoGift        == false
             || cloudVariables.wheel12CoGift       == false) {
                lock_robot_2.SetActive(true);
            }
            if (cloudVariables.head19CoGift        == false
             || cloudVariables.body19CoGift        == false
             || cloudVariables.wheel19CoGift       == false) {
                lock_robot_3.SetActive(true);
            }
        }
		if (robotDefIndex == 3 || robotDefIndex == 10 || robotDefIndex == 17) {
			military_icons.SetActive(true);
			class_name_robot_1.text  = "OLD MILITARY";
			class_name_robot_2.text  = "OLD MILITARY";
			class_name_robot_3.text  = "OLD MILITARY";
			class_robot_1.sprite     = class_MT_F;
			class_robot_2.sprite     = class_MT_T;
			class_robot_3.sprite     = class_MT_G;
            if (cloudVariables.head03Co            == false
             || cloudVariables.body03Co            == false
             || cloudVariables.wheel03Co           == false) {
                lock_robot_1.SetActive(true);
            }
            if (cloudVariables.head10Co            == false
             || cloudVariables.body10Co            == false
             || cloudVariables.wheel10Co           == false) {
                lock_robot_2.SetActive(true);
            }
            if (cloudVariables.head17Co            == false
             || cloudVariables.body17Co            == false
             || cloudVariables.wheel17Co           == false) {
                lock_robot_3.SetActive(true);
            }
        }
		if (robotDefIndex == 4 || robotDefIndex == 11 || robotDefIndex == 18) {
			pink_icons.SetActive(true);
			class_name_robot_1.text  = "PINK MADNESS";
			class_name_robot_2.text  = "PINK MADNESS";
			class_name_robot_3.text  = "PINK MADNESS";
			class_robot_1.sprite     = class_PN_F;
			class_robot_2.sprite     = class_PN_T;
			class_robot_3.sprite     = class_PN_G;
            if (cloudVariables.head04Co            == false
             || cloudVariables.body04Co            == false
             || cloudVariables.wheel04Co           == false) {
                lock_robot_1.SetActive(true);
            }
            if (cloudVariables.head11Co            == false
             || cloudVariables.body11Co            == false
             || cloudVariables.wheel11Co           == false) {
                lock_robot_2.SetActive(true);
            }
            if (cloudVariables.head18Co            == false
             || cloudVariables.body18Co            == false
             || cloudVariables.wheel18Co           == false) {
                lock_robot_3.SetActive(true);
            }
        }
		if (robotDefIndex == 6 || robotDefIndex == 13 || robotDefIndex == 20) {
			black_icons.SetActive(true);
			class_name_robot_1.text  = "BLACK MATTE";
			class_name_robot_2.text  = "BLACK MATTE";
			class_name_robot_3.text  = "BLACK MATTE";
			class_robot_1.sprite     = class_BM_F;
			class_robot_2.sprite     = class_BM_T;
			class_robot_3.sprite     = class_BM_G;
            if (cloudVariables.head06Co            == false
             || cloudVariables.body06Co            == false
             || cloudVariables.wheel06Co           == false) {
                lock_robot_1.SetActive(true);
            }
            if (cloudVariables.head13Co            == false
             || cloudVariables.body13Co            == false
             || cloudVariables.wheel13Co           == false) {
                lock_robot_2.SetActive(true);
            }
            if (cloudVariables.head20Co            == false
             || cloudVariables.body20Co            == false
             || cloudVariables.wheel20Co           == false) {
                lock_robot_3.SetActive(true);
            }
        }
		// Luxury is the last block; with robotDefIndex 14 it shows luxury_icons, sets all three
		// names to LUXURY MODEL, and locks lock_robot_2 if any of head14Co, body14Co or wheel14Co
		// is false.
		if (robotDefIndex == 7 || robotDefIndex == 14 || robotDefIndex == 21) {
			luxury_icons.SetActive(true);
			class_name_robot_1.text  = "LUXURY MODEL";
			class_name_robot_2.text  = "LUXURY MODEL";
			class_name_robot_3.text  = "LUXURY MODEL";
			class_robot_1.sprite     = class_LM_F;
			class_robot_2.sprite     = class_LM_T;
			class_robot_3.sprite     = class_LM_G;
            if (cloudVariables.head07Co            == false
             || cloudVariables.body07Co            == false
             || cloudVariables.wheel07Co           == false) {
                lock_robot_1.SetActive(true);
            }
            if (cloudVariables.head14Co            == false
             || cloudVariables.body14Co            == false
             || cloudVariables.wheel14Co           == false) {
                lock_robot_2.SetActive(true);
            }
            if (cloudVariables.head21Co            == false
             || cloudVariables.body21Co            == false
             || cloudVariables.wheel21Co           == false) {
                lock_robot_3.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Starts a tutorial step when allowed, launches the two menu animation coroutines, and hides
    /// the daily and unspent-points notification objects.
    /// </summary>
    public void main_menu_ON () {

        // tutorial_s1_start is called only once tutor_0_done is true; otherwise the rest of the
        // method runs without it.
        if (notificationsManager.tutor_0_done) {
            notificationsManager.tutorial_s1_start();
        }

		// StartCoroutine launches a new instance on every call, and nothing here stops instances
		// started by an earlier call, so calling main_menu_ON repeatedly runs several copies of
		// each animation side by side.
		StartCoroutine (start_noise_anim());
		StartCoroutine (bank_labels_anim ());

        // Both notification objects are hidden on every call, whether or not the tutorial branch
        // above ran.
        notificationsManager.daily_done_obj.SetActive (false);
		notificationsManager.unspent_points_obj.SetActive (false);
	}

}
