/*
 * Saves and restores the player's progress through ObscuredPrefs, the Anti-Cheat Toolkit's
 * encrypted wrapper over Unity's PlayerPrefs: three counters, four flags and 63 per-item flags.
 * Every field except levelManager has a stored key spelled exactly like the field name.
 * StorageLoad copies each stored value into its field, and StorageSave writes each field back.
 * Start loads once when the component starts. Both load and save end by calling
 * levelManager.DispLevel, so the display is refreshed after the stored state is touched. Changes
 * made to the fields stay only in memory until StorageSave runs.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// Unity calls Start on this MonoBehaviour. levelManager must be assigned before then, or Start
/// throws a NullReferenceException at the first DispLevel call, before anything has been loaded.
/// </summary>
public class CloudVariables : MonoBehaviour

{
    /// <summary>
    /// Used only to call DispLevel: once at the start of Start, and again at the end of every load
    /// and save.
    /// </summary>
    public LevelManager levelManager;
    /// <summary>
    /// Obscured types keep their value encrypted in memory and convert implicitly to and from int
    /// and bool. That is why the plain GetInt and GetBool results are assigned directly below, and
    /// why these fields can be passed straight to SetInt and SetBool.
    /// </summary>
    public ObscuredInt coinsCo;
    public ObscuredInt distCo;
    public ObscuredInt levelCo;
    public ObscuredBool inCo;
    public ObscuredBool fbCo;
    public ObscuredBool gpCo;
    public ObscuredBool twCo;
    /// <summary>
    /// The Gift suffix sits at fixed positions: 02, 05 and 08 in this row, and 05, 12 and 19 in
    /// each of the next three rows. The suffix is part of the stored key, so a rename must be made
    /// in both StorageLoad and StorageSave.
    /// </summary>
    public ObscuredBool comp01Co, comp02CoGift, comp03Co, comp04Co, comp05CoGift, comp06Co, comp07Co, comp08CoGift, comp09Co;
    /// <summary>
    /// The head, body and wheel rows each hold 21 flags, numbered 01 to 21. Adding or removing one
    /// means adding or removing a matching line in both StorageLoad and StorageSave.
    /// </summary>
    public ObscuredBool head01Co, head02Co, head03Co, head04Co, head05CoGift, head06Co, head07Co, head08Co, head09Co, head10Co, head11Co, head12CoGift, head13Co, head14Co, head15Co, head16Co, head17Co, head18Co, head19CoGift, head20Co, head21Co;
    public ObscuredBool body01Co, body02Co, body03Co, body04Co, body05CoGift, body06Co, body07Co, body08Co, body09Co, body10Co, body11Co, body12CoGift, body13Co, body14Co, body15Co, body16Co, body17Co, body18Co, body19CoGift, body20Co, body21Co;
    public ObscuredBool wheel01Co, wheel02Co, wheel03Co, wheel04Co, wheel05CoGift, wheel06Co, wheel07Co, wheel08Co, wheel09Co, wheel10Co, wheel11Co, wheel12CoGift, wheel13Co, wheel14Co, wheel15Co, wheel16Co, wheel17Co, wheel18Co, wheel19CoGift, wheel20Co, wheel21Co;

    /// <summary>
    /// DispLevel therefore runs twice on startup: once before any stored value is read, and again
    /// at the end of StorageLoad after all 79 fields are filled.
    /// </summary>
    private void Start()
    {
        levelManager.DispLevel();
        StorageLoad();
    }

    /// <summary>
    /// Reads all 79 keys into their fields, overwriting any values set in the Inspector. A key that
    /// has never been saved reads back as 0 or false. On a first run, coins, distance and level
    /// therefore start at 0 and every flag starts cleared.
    /// </summary>
    public void StorageLoad()
    {
        // These key strings must match StorageSave character for character. If a key is renamed on
        // only one side, that value reads back as its default and the old stored entry is no
        // longer used.
        coinsCo = ObscuredPrefs.GetInt("coinsCo");
        distCo = ObscuredPrefs.GetInt("distCo");
        levelCo = ObscuredPrefs.GetInt("levelCo");
        inCo = ObscuredPrefs.GetBool("inCo");
        fbCo = ObscuredPrefs.GetBool("fbCo");
        gpCo = ObscuredPrefs.GetBool("gpCo");
        twCo = ObscuredPrefs.GetBool("twCo");
        // Each flag here reads its key independently, so the order of these lines does not affect
        // the result.
        comp01Co = ObscuredPrefs.GetBool("comp01Co");
        comp02CoGift = ObscuredPrefs.GetBool("comp02CoGift");
        comp03Co = ObscuredPrefs.GetBool("comp03Co");
        comp04Co = ObscuredPrefs.GetBool("comp04Co");
        comp05CoGift = ObscuredPrefs.GetBool("comp05CoGift");
        comp06Co = ObscuredPrefs.GetBool("comp06Co");
        comp07Co = ObscuredPrefs.GetBool("comp07Co");
        comp08CoGift = ObscuredPrefs.GetBool("comp08CoGift");
        comp09Co = ObscuredPrefs.GetBool("comp09Co");
        head01Co = ObscuredPrefs.GetBool("head01Co");
        head02Co = ObscuredPrefs.GetBool("head02Co");
        head03Co = ObscuredPrefs.GetBool("head03Co");
        head04Co = ObscuredPrefs.GetBool("head04Co");
        head05CoGift = ObscuredPrefs.GetBool("head05CoGift");
        head06Co = ObscuredPrefs.GetBool("head06Co");
        head07Co = ObscuredPrefs.GetBool("head07Co");
        head08Co = ObscuredPrefs.GetBool("head08Co");
        head09Co = ObscuredPrefs.GetBool("head09Co");
        head10Co = ObscuredPrefs.GetBool("head10Co");
        head11Co = ObscuredPrefs.GetBool("head11Co");
        head12CoGift = ObscuredPrefs.GetBool("head12CoGift");
        head13Co = ObscuredPrefs.GetBool("head13Co");
        head14Co = ObscuredPrefs.GetBool("head14Co");
        head15Co = ObscuredPrefs.GetBool("head15Co");
        head16Co = ObscuredPrefs.GetBool("head16Co");
        head17Co = ObscuredPrefs.GetBool("head17Co");
        head18Co = ObscuredPrefs.GetBool("head18Co");
        head19CoGift = ObscuredPrefs.GetBool("head19CoGift");
        head20Co = ObscuredPrefs.GetBool("head20Co");
        head21Co = ObscuredPrefs.GetBool("head21Co");
        body01Co = ObscuredPrefs.GetBool("body01Co");
        body02Co = ObscuredPrefs.GetBool("body02Co");
        body03Co = ObscuredPrefs.GetBool("body03Co");
        body04Co = ObscuredPrefs.GetBool("body04Co");
        body05CoGift = ObscuredPrefs.GetBool("body05CoGift");
        body06Co = ObscuredPrefs.GetBool("body06Co");
        body07Co = ObscuredPrefs.GetBool("body07Co");
        body08Co = ObscuredPrefs.GetBool("body08Co");
        body09Co = ObscuredPrefs.GetBool("body09Co");
        body10Co = ObscuredPrefs.GetBool("body10Co");
        body11Co = ObscuredPrefs.GetBool("body11Co");
        body12CoGift = ObscuredPrefs.GetBool("body12CoGift");
        body13Co = ObscuredPrefs.GetBool("body13Co");
        body14Co = ObscuredPrefs.GetBool("body14Co");
        body15Co = ObscuredPrefs.GetBool("body15Co");
        body16Co = ObscuredPrefs.GetBool("body16Co");
        body17Co = ObscuredPrefs.GetBool("body17Co");
        body18Co = ObscuredPrefs.GetBool("body18Co");
        body19CoGift = ObscuredPrefs.GetBool("body19CoGift");
        body20Co = ObscuredPrefs.GetBool("body20Co");
        body21Co = ObscuredPrefs.GetBool("body21Co");
        wheel01Co = ObscuredPrefs.GetBool("wheel01Co");
        wheel02Co = ObscuredPrefs.GetBool("wheel02Co");
        wheel03Co = ObscuredPrefs.GetBool("wheel03Co");
        wheel04Co = ObscuredPrefs.GetBool("wheel04Co");
        wheel05CoGift = ObscuredPrefs.GetBool("wheel05CoGift");
        wheel06Co = ObscuredPrefs.GetBool("wheel06Co");
        wheel07Co = ObscuredPrefs.GetBool("wheel07Co");
        wheel08Co = ObscuredPrefs.GetBool("wheel08Co");
        wheel09Co = ObscuredPrefs.GetBool("wheel09Co");
        wheel10Co = ObscuredPrefs.GetBool("wheel10Co");
        wheel11Co = ObscuredPrefs.GetBool("wheel11Co");
        wheel12CoGift = ObscuredPrefs.GetBool("wheel12CoGift");
        wheel13Co = ObscuredPrefs.GetBool("wheel13Co");
        wheel14Co = ObscuredPrefs.GetBool("wheel14Co");
        wheel15Co = ObscuredPrefs.GetBool("wheel15Co");
        wheel16Co = ObscuredPrefs.GetBool("wheel16Co");
        wheel17Co = ObscuredPrefs.GetBool("wheel17Co");
        wheel18Co = ObscuredPrefs.GetBool("wheel18Co");
        wheel19CoGift = ObscuredPrefs.GetBool("wheel19CoGift");
        wheel20Co = ObscuredPrefs.GetBool("wheel20Co");
        wheel21Co = ObscuredPrefs.GetBool("wheel21Co");

        // Called only after the last field is assigned, so the refresh happens with the full
        // loaded set in place.
        levelManager.DispLevel();

    }

    /// <summary>
    /// Writes the same 79 keys, in the same order that StorageLoad reads them. Keeping the two
    /// lists aligned makes a missing or misspelled pair easy to spot. For example, with coinsCo at
    /// 250, SetInt stores 250 under the key coinsCo. The next StorageLoad then assigns 250 back to
    /// the field.
    /// </summary>
    public void StorageSave()
    {
        // Each Obscured field converts implicitly to a plain int or bool as it is passed in, and
        // ObscuredPrefs applies its own encoding to the stored value.
        ObscuredPrefs.SetInt("coinsCo", coinsCo);
        ObscuredPrefs.SetInt("distCo", distCo);
        ObscuredPrefs.SetInt("levelCo", levelCo);
        ObscuredPrefs.SetBool("inCo", inCo);
        ObscuredPrefs.SetBool("fbCo", fbCo);
        ObscuredPrefs.SetBool("gpCo", gpCo);
        ObscuredPrefs.SetBool("twCo", twCo);
        ObscuredPrefs.SetBool("comp01Co", comp01Co);
        ObscuredPrefs.SetBool("comp02CoGift", comp02CoGift);
        ObscuredPrefs.SetBool("comp03Co", comp03Co);
        ObscuredPrefs.SetBool("comp04Co", comp04Co);
        ObscuredPrefs.SetBool("comp05CoGift", comp05CoGift);
        ObscuredPrefs.SetBool("comp06Co", comp06Co);
        ObscuredPrefs.SetBool("comp07Co", comp07Co);
        ObscuredPrefs.SetBool("comp08CoGift", comp08CoGift);
        ObscuredPrefs.SetBool("comp09Co", comp09Co);
        ObscuredPrefs.SetBool("head01Co", head01Co);
        ObscuredPrefs.SetBool("head02Co", head02Co);
        ObscuredPrefs.SetBool("head03Co", head03Co);
        ObscuredPrefs.SetBool("head04Co", head04Co);
        ObscuredPrefs.SetBool("head05CoGift", head05CoGift);
        ObscuredPrefs.SetBool("head06Co", head06Co);
        ObscuredPrefs.SetBool("head07Co", head07Co);
        ObscuredPrefs.SetBool("head08Co", head08Co);
        ObscuredPrefs.SetBool("head09Co", head09Co);
        ObscuredPrefs.SetBool("head10Co", head10Co);
        ObscuredPrefs.SetBool("head11Co", head11Co);
        ObscuredPrefs.SetBool("head12CoGift", head12CoGift);
        ObscuredPrefs.SetBool("head13Co", head13Co);
        ObscuredPrefs.SetBool("head14Co", head14Co);
        ObscuredPrefs.SetBool("head15Co", head15Co);
        ObscuredPrefs.SetBool("head16Co", head16Co);
        ObscuredPrefs.SetBool("head17Co", head17Co);
        ObscuredPrefs.SetBool("head18Co", head18Co);
        ObscuredPrefs.SetBool("head19CoGift", head19CoGift);
        ObscuredPrefs.SetBool("head20Co", head20Co);
        ObscuredPrefs.SetBool("head21Co", head21Co);
        ObscuredPrefs.SetBool("body01Co", body01Co);
        ObscuredPrefs.SetBool("body02Co", body02Co);
        ObscuredPrefs.SetBool("body03Co", body03Co);
        ObscuredPrefs.SetBool("body04Co", body04Co);
        ObscuredPrefs.SetBool("body05CoGift", body05CoGift);
        ObscuredPrefs.SetBool("body06Co", body06Co);
        ObscuredPrefs.SetBool("body07Co", body07Co);
        ObscuredPrefs.SetBool("body08Co", body08Co);
        ObscuredPrefs.SetBool("body09Co", body09Co);
        ObscuredPrefs.SetBool("body10Co", body10Co);
        ObscuredPrefs.SetBool("body11Co", body11Co);
        ObscuredPrefs.SetBool("body12CoGift", body12CoGift);
        ObscuredPrefs.SetBool("body13Co", body13Co);
        ObscuredPrefs.SetBool("body14Co", body14Co);
        ObscuredPrefs.SetBool("body15Co", body15Co);
        ObscuredPrefs.SetBool("body16Co", body16Co);
        ObscuredPrefs.SetBool("body17Co", body17Co);
        ObscuredPrefs.SetBool("body18Co", body18Co);
        ObscuredPrefs.SetBool("body19CoGift", body19CoGift);
        ObscuredPrefs.SetBool("body20Co", body20Co);
        ObscuredPrefs.SetBool("body21Co", body21Co);
        ObscuredPrefs.SetBool("wheel01Co", wheel01Co);
        ObscuredPrefs.SetBool("wheel02Co", wheel02Co);
        ObscuredPrefs.SetBool("wheel03Co", wheel03Co);
        ObscuredPrefs.SetBool("wheel04Co", wheel04Co);
        ObscuredPrefs.SetBool("wheel05CoGift", wheel05CoGift);
        ObscuredPrefs.SetBool("wheel06Co", wheel06Co);
        ObscuredPrefs.SetBool("wheel07Co", wheel07Co);
        ObscuredPrefs.SetBool("wheel08Co", wheel08Co);
        ObscuredPrefs.SetBool("wheel09Co", wheel09Co);
        ObscuredPrefs.SetBool("wheel10Co", wheel10Co);
        ObscuredPrefs.SetBool("wheel11Co", wheel11Co);
        ObscuredPrefs.SetBool("wheel12CoGift", wheel12CoGift);
        ObscuredPrefs.SetBool("wheel13Co", wheel13Co);
        ObscuredPrefs.SetBool("wheel14Co", wheel14Co);
        ObscuredPrefs.SetBool("wheel15Co", wheel15Co);
        ObscuredPrefs.SetBool("wheel16Co", wheel16Co);
        ObscuredPrefs.SetBool("wheel17Co", wheel17Co);
        ObscuredPrefs.SetBool("wheel18Co", wheel18Co);
        ObscuredPrefs.SetBool("wheel19CoGift", wheel19CoGift);
        ObscuredPrefs.SetBool("wheel20Co", wheel20Co);
        ObscuredPrefs.SetBool("wheel21Co", wheel21Co);

        // Saving changes no field, but every save still ends with a DispLevel refresh, matching
        // the end of StorageLoad.
        levelManager.DispLevel();
    }

    public void DeleteAll()
    {

    }

}
