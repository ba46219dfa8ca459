/*
 * Restores the player's saved look and bank totals onto the menu and the on-screen vehicle. Start
 * reads four saved selection codes from ObscuredPrefs. LoadPlayerData then shows the coin and
 * distance totals held in CloudVariables. For each of the four slots (head, body, wheel,
 * companion) it first puts item 1 in place, then swaps in the selected item only when that item's
 * ownership flag is set. After the look is settled it asks PowerManager to update its total.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// The catalogue is kept as separate Inspector fields rather than arrays, so adding an item means a
/// new sprite field, a new price field, a CloudVariables flag and a new branch in LoadPlayerData.
/// </summary>
public class StoreManager : MonoBehaviour
{
    /// <summary>
    /// LoadPlayerData reads labels from menuManager and flags and totals from cloudVariables, and
    /// it calls powerManager, so all three must be assigned before it runs.
    /// </summary>
    public LevelManager levelManager;
    public MenuManager menuManager;
    public GameManager gameManager;
    public PowerManager powerManager;
    public CloudVariables cloudVariables;
    /// <summary>
    /// Each code is the slot's hundreds plus the item number, so 214 means body 14. LoadPlayerData
    /// checks heads 102–121, bodies 202–221, wheels 302–321 and companions 402–409. Any other value
    /// leaves item 1 showing.
    /// </summary>
    public ObscuredInt headDefIndex;
    public ObscuredInt bodyDefIndex;
    public ObscuredInt wheelDefIndex;
    public ObscuredInt companionDefIndex; 
    /// <summary>
    /// LoadPlayerData replaces the sprites on these renderers. The body is drawn as two halves, so
    /// body_left and body_right are always assigned as a pair.
    /// </summary>
    public SpriteRenderer head;
    public SpriteRenderer body_left;
    public SpriteRenderer body_right;
    public SpriteRenderer wheel;
    public SpriteRenderer companion;
    /// <summary>
    /// Heads 1 to 21. head_01 is the fallback when no owned and selected head matches.
    /// </summary>
    public Sprite head_01;
    public Sprite head_02;
    public Sprite head_03;
    public Sprite head_04;
    public Sprite head_05;
    public Sprite head_06;
    public Sprite head_07;
    public Sprite head_08;
    public Sprite head_09;
    public Sprite head_10;
    public Sprite head_11;
    public Sprite head_12;
    public Sprite head_13;
    public Sprite head_14;
    public Sprite head_15;
    public Sprite head_16;
    public Sprite head_17;
    public Sprite head_18;
    public Sprite head_19;
    public Sprite head_20;
    public Sprite head_21;
    /// <summary>
    /// Left and right halves share a number, so body_L_07 and body_R_07 together make body 7.
    /// </summary>
    public Sprite body_L_01;
    public Sprite body_R_01;
    public Sprite body_L_02;
    public Sprite body_R_02;
    public Sprite body_L_03;
    public Sprite body_R_03;
    public Sprite body_L_04;
    public Sprite body_R_04;
    public Sprite body_L_05;
    public Sprite body_R_05;
    public Sprite body_L_06;
    public Sprite body_R_06;
    public Sprite body_L_07;
    public Sprite body_R_07;
    public Sprite body_L_08;
    public Sprite body_R_08;
    public Sprite body_L_09;
    public Sprite body_R_09;
    public Sprite body_L_10;
    public Sprite body_R_10;
    public Sprite body_L_11;
    public Sprite body_R_11;
    public Sprite body_L_12;
    public Sprite body_R_12;
    public Sprite body_L_13;
    public Sprite body_R_13;
    public Sprite body_L_14;
    public Sprite body_R_14;
    public Sprite body_L_15;
    public Sprite body_R_15;
    public Sprite body_L_16;
    public Sprite body_R_16;
    public Sprite body_L_17;
    public Sprite body_R_17;
    public Sprite body_L_18;
    public Sprite body_R_18;
    public Sprite body_L_19;
    public Sprite body_R_19;
    public Sprite body_L_20;
    public Sprite body_R_20;
    public Sprite body_L_21;
    public Sprite body_R_21;
    /// <summary>
    /// Wheels 1 to 21, with wheel_01 as the fallback.
    /// </summary>
    public Sprite wheel_01;
    public Sprite wheel_02;
    public Sprite wheel_03;
    public Sprite wheel_04;
    public Sprite wheel_05;
    public Sprite wheel_06;
    public Sprite wheel_07;
    public Sprite wheel_08;
    public Sprite wheel_09;
    public Sprite wheel_10;
    public Sprite wheel_11;
    public Sprite wheel_12;
    public Sprite wheel_13;
    public Sprite wheel_14;
    public Sprite wheel_15;
    public Sprite wheel_16;
    public Sprite wheel_17;
    public Sprite wheel_18;
    public Sprite wheel_19;
    public Sprite wheel_20;
    public Sprite wheel_21;
    /// <summary>
    /// The companion set has only nine items, so its codes stop at 409.
    /// </summary>
    public Sprite comp_01;
    public Sprite comp_02;
    public Sprite comp_03;
    public Sprite comp_04;
    public Sprite comp_05;
    public Sprite comp_06;
    public Sprite comp_07;
    public Sprite comp_08;
    public Sprite comp_09;
    /// <summary>
    /// Prices are masked in memory by ObscuredInt. As initialised, item 1 of a slot costs 0, item 2
    /// costs 20 and every later item costs 30.
    /// </summary>
    public ObscuredInt head_01_price = 0;
    public ObscuredInt head_02_price = 20;
    public ObscuredInt head_03_price = 30;
    public ObscuredInt head_04_price = 30;
    public ObscuredInt head_05_price = 30;
    public ObscuredInt head_06_price = 30;
    public ObscuredInt head_07_price = 30;
    public ObscuredInt head_08_price = 30;
    public ObscuredInt head_09_price = 30;
    public ObscuredInt head_10_price = 30;
    public ObscuredInt head_11_price = 30;
    public ObscuredInt head_12_price = 30;
    public ObscuredInt head_13_price = 30;
    public ObscuredInt head_14_price = 30;
    public ObscuredInt head_15_price = 30;
    public ObscuredInt head_16_price = 30;
    public ObscuredInt head_17_price = 30;
    public ObscuredInt head_18_price = 30;
    public ObscuredInt head_19_price = 30;
    public ObscuredInt head_20_price = 30;
    public ObscuredInt head_21_price = 30;
    /// <summary>
    /// Each body price covers both halves of that body number, with the same 0, 20, 30 pattern.
    /// </summary>
    public ObscuredInt body_01_price = 0;
    public ObscuredInt body_02_price = 20;
    public ObscuredInt body_03_price = 30;
    public ObscuredInt body_04_price = 30;
    public ObscuredInt body_05_price = 30;
    public ObscuredInt body_06_price = 30;
    public ObscuredInt body_07_price = 30;
    public ObscuredInt body_08_price = 30;
    public ObscuredInt body_09_price = 30;
    public ObscuredInt body_10_price = 30;
    public ObscuredInt body_11_price = 30;
    public ObscuredInt body_12_price = 30;
    public ObscuredInt body_13_price = 30;
    public ObscuredInt body_14_price = 30;
    public ObscuredInt body_15_price = 30;
    public ObscuredInt body_16_price = 30;
    public ObscuredInt body_17_price = 30;
    public ObscuredInt body_18_price = 30;
    public ObscuredInt body_19_price = 30;
    public ObscuredInt body_20_price = 30;
    public ObscuredInt body_21_price = 30;
    public ObscuredInt wheel_01_price = 0;
    public ObscuredInt wheel_02_price = 20;
    public ObscuredInt wheel_03_price = 30;
    public ObscuredInt wheel_04_price = 30;
    public ObscuredInt wheel_05_price = 30;
    public ObscuredInt wheel_06_price = 30;
    public ObscuredInt wheel_07_price = 30;
    public ObscuredInt wheel_08_price = 30;
    public ObscuredInt wheel_09_price = 30;
    public ObscuredInt wheel_10_price = 30;
    public ObscuredInt wheel_11_price = 30;
    public ObscuredInt wheel_12_price = 30;
    public ObscuredInt wheel_13_price = 30;
    public ObscuredInt wheel_14_price = 30;
    public ObscuredInt wheel_15_price = 30;
    public ObscuredInt wheel_16_price = 30;
    public ObscuredInt wheel_17_price = 30;
    public ObscuredInt wheel_18_price = 30;
    public ObscuredInt wheel_19_price = 30;
    public ObscuredInt wheel_20_price = 30;
    public ObscuredInt wheel_21_price = 30;
    /// <summary>
    /// Nine companion prices, one for each of comp_01 to comp_09.
    /// </summary>
    public ObscuredInt comp_01_price = 0;
    public ObscuredInt comp_02_price = 20;
    public ObscuredInt comp_03_price = 30;
    public ObscuredInt comp_04_price = 30;
    public ObscuredInt comp_05_price = 30;
    public ObscuredInt comp_06_price = 30;
    public ObscuredInt comp_07_price = 30;
    public ObscuredInt comp_08_price = 30;
    public ObscuredInt comp_09_price = 30;
   
    // Use this for initialization
    void Start ()
    {
        // LoadPlayerData compares against these fields. If it runs before Start has filled them,
        // it sees whatever the fields held beforehand.
        headDefIndex = ObscuredPrefs.GetInt("headDefIndex");
        bodyDefIndex = ObscuredPrefs.GetInt("bodyDefIndex");
        wheelDefIndex = ObscuredPrefs.GetInt("wheelDefIndex");
        companionDefIndex = ObscuredPrefs.GetInt("companionDefIndex");
    }

    /// <summary>
    /// Each slot is reset to item 1 and then tested against every item. Each test compares the code
    /// with a different value, so at most one test per slot can succeed and their order does not
    /// matter. An item is shown only when its ownership flag is true and the saved code names it.
    /// For example, headDefIndex 107 with head07Co true shows head_07, but with head07Co false the
    /// head stays head_01.
    /// </summary>
    public void LoadPlayerData()
    {
        // The totals are shown with default ToString formatting.
        menuManager.coinsBankLabel.text = cloudVariables.coinsCo.ToString();
        menuManager.distBankLabel.text = cloudVariables.distCo.ToString();
        // The reset keeps a head shown on an earlier call from staying visible when the current
        // selection is unowned or unknown.
        head.sprite = head_01;
        // With code 102 and head02Co true this replaces head_01; otherwise the head_01 set just
        // above remains.
        if (cloudVariables.head02Co == true && headDefIndex == 102)
        {
            head.sprite = head_02;
        }
        if (cloudVariables.head03Co == true && headDefIndex == 103)
        {
            head.sprite = head_03;
        }
        if (cloudVariables.head04Co == true && headDefIndex == 104)
        {
            head.sprite = head_04;
        }
        // Heads 5, 12 and 19 are unlocked by their Gift flag instead of the regular flag. Bodies
        // and wheels split the same way at those numbers.
        if (cloudVariables.head05CoGift == true && headDefIndex == 105)
        {
            head.sprite = head_05;
        }
        if (cloudVariables.head06Co == true && headDefIndex == 106)
        {
            head.sprite = head_06;
        }
        if (cloudVariables.head07Co == true && headDefIndex == 107)
        {
            head.sprite = head_07;
        }
        if (cloudVariables.head08Co == true && headDefIndex == 108)
        {
            head.sprite = head_08;
        }
        if (cloudVariables.head09Co == true && headDefIndex == 109)
        {
            head.sprite = head_09;
        }
        if (cloudVariables.head10Co == true && headDefIndex == 110)
        {
            head.sprite = head_10;
        }
        if (cloudVariables.head11Co == true && headDefIndex == 111)
        {
            head.sprite = head_11;
        }
        if (cloudVariables.head12CoGift == true && headDefIndex == 112)
        {
            head.sprite = head_12;
        }
        if (cloudVariables.head13Co == true && headDefIndex == 113)
        {
            head.sprite = head_13;
        }
        if (cloudVariables.head14Co == true && headDefIndex == 114)
        {
            head.sprite = head_14;
        }
        if (cloudVariables.head15Co == true && headDefIndex == 115)
        {
            head.sprite = head_15;
        }
        if (cloudVariables.head16Co == true && headDefIndex == 116)
        {
            head.sprite = head_16;
        }
        if (cloudVariables.head17Co == true && headDefIndex == 117)
        {
            head.sprite = head_17;
        }
        if (cloudVariables.head18Co == true && headDefIndex == 118)
        {
            head.sprite = head_18;
        }
        if (cloudVariables.head19CoGift == true && headDefIndex == 119)
        {
            head.sprite = head_19;
        }
        if (cloudVariables.head20Co == true && headDefIndex == 120)
        {
            head.sprite = head_20;
        }
        if (cloudVariables.head21Co == true && headDefIndex == 121)
        {
            head.sprite = head_21;
        }
        // Both halves are reset together, so halves from different bodies are never mixed.
        body_left.sprite = body_L_01;
        body_right.sprite = body_R_01;
        // This uses the same test as the heads with codes 202–221, and each match assigns both
        // halves.
        if (cloudVariables.body02Co == true && bodyDefIndex == 202)
        {
            body_left.sprite = body_L_02; body_right.sprite = body_R_02;
        }
        if (cloudVariables.body03Co == true && bodyDefIndex == 203)
        {
            body_left.sprite = body_L_03; body_right.sprite = body_R_03;
        }
        if (cloudVariables.body04Co == true && bodyDefIndex == 204)
        {
            body_left.sprite = body_L_04; body_right.sprite = body_R_04;
        }
        if (cloudVariables.body05CoGift == true && bodyDefIndex == 205)
        {
            body_left.sprite = body_L_05; body_right.sprite = body_R_05;
        }
        if (cloudVariables.body06Co == true && bodyDefIndex == 206)
        {
            body_left.sprite = body_L_06; body_right.sprite = body_R_06;
        }
        if (cloudVariables.body07Co == true && bodyDefIndex == 207)
        {
            body_left.sprite = body_L_07; body_right.sprite = body_R_07;
        }
        if (cloudVariables.body08Co == true && bodyDefIndex == 208)
        {
            body_left.sprite = body_L_08; body_right.sprite = body_R_08;
        }
        if (cloudVariables.body09Co == true && bodyDefIndex == 209)
        {
            body_left.sprite = body_L_09; body_right.sprite = body_R_09;
        }
        if (cloudVariables.body10Co == true && bodyDefIndex == 210)
        {
            body_left.sprite = body_L_10; body_right.sprite = body_R_10;
        }
        if (cloudVariables.body11Co == true && bodyDefIndex == 211)
        {
            body_left.sprite = body_L_11; body_right.sprite = body_R_11;
        }
        if (cloudVariables.body12CoGift == true && bodyDefIndex == 212)
        {
            body_left.sprite = body_L_12; body_right.sprite = body_R_12;
        }
        if (cloudVariables.body13Co == true && bodyDefIndex == 213)
        {
            body_left.sprite = body_L_13; body_right.sprite = body_R_13;
        }
        if (cloudVariables.body14Co == true && bodyDefIndex == 214)
        {
            body_left.sprite = body_L_14; body_right.sprite = body_R_14;
        }
        if (cloudVariables.body15Co == true && bodyDefIndex == 215)
        {
            body_left.sprite = body_L_15; body_right.sprite = body_R_15;
        }
        if (cloudVariables.body16Co == true && bodyDefIndex == 216)
        {
            body_left.sprite = body_L_16; body_right.sprite = body_R_16;
        }
        if (cloudVariables.body17Co == true && bodyDefIndex == 217)
        {
            body_left.sprite = body_L_17; body_right.sprite = body_R_17;
        }
        if (cloudVariables.body18Co == true && bodyDefIndex == 218)
        {
            body_left.sprite = body_L_18; body_right.sprite = body_R_18;
        }
        if (cloudVariables.body19CoGift == true && bodyDefIndex == 219)
        {
            body_left.sprite = body_L_19; body_right.sprite = body_R_19;
        }
        if (cloudVariables.body20Co == true && bodyDefIndex == 220)
        {
            body_left.sprite = body_L_20; body_right.sprite = body_R_20;
        }
        if (cloudVariables.body21Co == true && bodyDefIndex == 221)
        {
            body_left.sprite = body_L_21; body_right.sprite = body_R_21;
        }

        // Wheel codes run 302–321, and wheel_01 is kept when none matches.
        wheel.sprite = wheel_01;
        if (cloudVariables.wheel02Co == true && wheelDefIndex == 302)
        {
            wheel.sprite = wheel_02;
        }
        if (cloudVariables.wheel03Co == true && wheelDefIndex == 303)
        {
            wheel.sprite = wheel_03;
        }
        if (cloudVariables.wheel04Co == true && wheelDefIndex == 304)
        {
            wheel.sprite = wheel_04;
        }
        if (cloudVariables.wheel05CoGift == true && wheelDefIndex == 305)
        {
            wheel.sprite = wheel_05;
        }
        if (cloudVariables.wheel06Co == true && wheelDefIndex == 306)
        {
            wheel.sprite = wheel_06;
        }
        if (cloudVariables.wheel07Co == true && wheelDefIndex == 307)
        {
            wheel.sprite = wheel_07;
        }
        if (cloudVariables.wheel08Co == true && wheelDefIndex == 308)
        {
            wheel.sprite = wheel_08;
        }
        if (cloudVariables.wheel09Co == true && wheelDefIndex == 309)
        {
            wheel.sprite = wheel_09;
        }
        if (cloudVariables.wheel10Co == true && wheelDefIndex == 310)
        {
            wheel.sprite = wheel_10;
        }
        if (cloudVariables.wheel11Co == true && wheelDefIndex == 311)
        {
            wheel.sprite = wheel_11;
        }
        if (cloudVariables.wheel12CoGift == true && wheelDefIndex == 312)
        {
            wheel.sprite = wheel_12;
        }
        if (cloudVariables.wheel13Co == true && wheelDefIndex == 313)
        {
            wheel.sprite = wheel_13;
        }
        if (cloudVariables.wheel14Co == true && wheelDefIndex == 314)
        {
            wheel.sprite = wheel_14;
        }
        if (cloudVariables.wheel15Co == true && wheelDefIndex == 315)
        {
            wheel.sprite = wheel_15;
        }
        if (cloudVariables.wheel16Co == true && wheelDefIndex == 316)
        {
            wheel.sprite = wheel_16;
        }
        if (cloudVariables.wheel17Co == true && wheelDefIndex == 317)
        {
            wheel.sprite = wheel_17;
        }
        if (cloudVariables.wheel18Co == true && wheelDefIndex == 318)
        {
            wheel.sprite = wheel_18;
        }
        if (cloudVariables.wheel19CoGift == true && wheelDefIndex == 319)
        {
            wheel.sprite = wheel_19;
        }
        if (cloudVariables.wheel20Co == true && wheelDefIndex == 320)
        {
            wheel.sprite = wheel_20;
        }
        if (cloudVariables.wheel21Co == true && wheelDefIndex == 321)
        {
            wheel.sprite = wheel_21;
        }

        // For companions the Gift flags gate items 2, 5 and 8, not 5, 12 and 19.
        companion.sprite = comp_01;
        if (cloudVariables.comp02CoGift == true && companionDefIndex == 402)
        {
            companion.sprite = comp_02;
        }
        if (cloudVariables.comp03Co == true && companionDefIndex == 403)
        {
            companion.sprite = comp_03;
        }
        if (cloudVariables.comp04Co == true && companionDefIndex == 404)
        {
            companion.sprite = comp_04;
        }
        if (cloudVariables.comp05CoGift == true && companionDefIndex == 405)
        {
            companion.sprite = comp_05;
        }
        if (cloudVariables.comp06Co == true && companionDefIndex == 406)
        {
            companion.sprite = comp_06;
        }
        if (cloudVariables.comp07Co == true && companionDefIndex == 407)
        {
            companion.sprite = comp_07;
        }
        if (cloudVariables.comp08CoGift == true && companionDefIndex == 408)
        {
            companion.sprite = comp_08;
        }
        if (cloudVariables.comp09Co == true && companionDefIndex == 409)
        {
            companion.sprite = comp_09;
        }
        // This runs only after the labels and all four sprites have been set.
        powerManager.updateTotal();
    }
}
