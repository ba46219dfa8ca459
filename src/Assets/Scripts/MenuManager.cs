/*
 * Runs part of the main menu. It opens and closes the domination map dialog, and before showing it
 * sets which map markers are visible from the head, body and wheel ownership flags in
 * cloudVariables. It turns the nine part buttons (iteam_1 to iteam_9) on or off to match the
 * currently equipped head, body and wheel indices in storeManager. Iteam_1_run and Iteam_2_run
 * equip a head or body from robotDefIndex, save it through ObscuredPrefs and then refresh the
 * managers and the buttons. Start disables share buttons for platforms already flagged in
 * cloudVariables, and disables BuyRobot when no robot or drone index is set.
 */
using UnityEngine;
using UnityEngine.UI;
using GS;
using System.Security.Cryptography.X509Certificates;
using UnityEngine.Advertisements;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;

public partial class MenuManager : MonoBehaviour {

    /// <summary>
    /// Scene references assigned in the Inspector. Start, the domination map methods and the equip
    /// methods use cloudVariables, storeManager, powerManager and notificationsManager with no null
    /// checks, so these fields must be set before the scene runs or those calls throw
    /// NullReferenceException.
    /// </summary>
    public NotificationsManager notificationsManager;
    public StoreManager storeManager;
    public LevelManager levelManager;
    public GameManager gameManager;
    public PowerManager powerManager;
    public MainCamera mainCamera;
    public Player player;
    public CloudVariables cloudVariables;
    public FBManager fbManager;

    public Button EndlessRunStart;

    public Toggle SoundOff;
    public Toggle SoundOffSettings;

    public Animator  main_menu_anim;
    public Animator  daily_task;
    public Animator  missions;
    public Animator  moneyChangeAnim;
    public Animator  startScreenAnim;
    public Animator  lockScreenAnim;
    public Animator  closeButton;
    public Animator  settingsButton;
    public Animator  coins_bank;
    public Animator  dist_bank;
    public Animation dlg_levels;
    public Animator  shareButton;
    public Animator  profileButton;
    public Animator  playButton;
	public Animator  shopButton;
    public Animator  RevolutionAnim;

    public Animation dialog;
    public Animation StoreAnim;
    public Animation ProfileAnim;
    public Animation LevelAnim;
	public Animation DailyAnim;

    public Text coinsBankLabel;
    public Text distBankLabel;
    public GameObject DlgLevels;
    public GameObject DlgSettings;
    public GameObject DlgStore;
    public GameObject DlgProfile;
    public GameObject DlgLevel;
	public GameObject DlgDaily;

    public GameObject scr_buy_money;
    public GameObject scr_prize;
    public GameObject scr_robot;
    public GameObject scr_drone;
    public GameObject scr_expert;

    public Button btn_buy_money;
    public Button btn_prize;
    public Button btn_robot;
    public Button btn_drone;
    public Button btn_expert;

    public GameObject btn_obj_robot;
    public GameObject btn_obj_companion;

    public AudioSource open_menu;
    public AudioSource close_menu;
	public AudioSource moneySound;

    public GameObject moneyAnim;
    public Text moneyString;
    /// <summary>
    /// These ObscuredBool fields come from the anti-cheat package, which keeps the value encoded in
    /// memory. All three start as false.
    /// </summary>
    private ObscuredBool inProcess10K = false;
    private ObscuredBool inProcess25K = false;
    private ObscuredBool inProcess75K = false;

	//////////////////////////// Share ////////////////////////

    public Button open_menu_btn;
    public Button close_menu_btn;

    /// <summary>
    /// Share buttons for four platforms. Start sets each one non-interactable when its
    /// cloudVariables flag (inCo, fbCo, gpCo, twCo) is true. Nothing in this class turns them back
    /// on.
    /// </summary>
    public Button  instagram_share;
    public Button  facebook_share;
    public Button  google_share;
	public Button  twitter_share;
    private ObscuredBool facebook_active  = false;
    private ObscuredBool google_active    = false;
	private ObscuredBool twitter_active   = false;
    private ObscuredBool instagram_active = false;
	public GameObject loading;

	//////////////////////////// Reset ////////////////////////

	public GameObject reset_dlg;
    public Button reset_yes;
    public Button reset_no;

    public GameObject start_noise;

    public GameObject class_factory;
    public GameObject class_tuned;
    public GameObject class_galaxy;
    public GameObject class_factory_D;
    public GameObject class_tuned_D;
    public GameObject class_galaxy_D;
    public GameObject class_comig_soon;
    public GameObject btn_obj_buy_money;

    /// <summary>
    /// robotDefIndex picks which head or body index Iteam_1_run and Iteam_2_run equip, and only
    /// values 1 to 21 match a branch. Start checks robotIndex and droneIndex only against zero.
    /// </summary>
    public ObscuredInt robotIndex;
    public ObscuredInt robotDefIndex;
    public ObscuredInt droneIndex;
    public ObscuredInt droneDefIndex;
    public GameObject box;
    public bool box_anim_once = false;
    public GameObject LockScreen;

    private Sprite head_var;
    private Sprite body_left_var;
    private Sprite body_right_var;
    private Sprite wheel_var;
    private Sprite drone_var;

    public ObscuredInt packPrice;
    public ObscuredInt packHeadPrice;
    public ObscuredInt packBodyPrice;
    public ObscuredInt packWheelPrice;
    public ObscuredInt packDronePrice;

    public GameObject tuned_lock;
    public GameObject galaxy_lock;

    public Text factory_price;
    public Text factory_name;
    public GameObject factory_owned;

    public Text tuned_price;
    public Text tuned_name;
    public GameObject tuned_owned;

    public Text galaxy_price;
    public Text galaxy_name;
    public GameObject galaxy_owned;

    public Text factory_price_D;
    public Text factory_name_D;
    public GameObject factory_owned_D;

    public Text tuned_price_D;
    public Text tuned_name_D;
    public GameObject tuned_owned_D;

    public Text galaxy_price_D;
    public Text galaxy_name_D;
    public GameObject galaxy_owned_D;

    public Button factory_01;
    public Button factory_02;
    public Button factory_03;
    public Button factory_04;
    public Button factory_05;
    public Button factory_06;
    public Button factory_07;
    public Button tuned_08;
    public Button tuned_09;
    public Button tuned_10;
    public Button tuned_11;
    public Button tuned_12;
    public Button tuned_13;
    public Button tuned_14;
    public Button galaxy_15;
    public Button galaxy_16;
    public Button galaxy_17;
    public Button galaxy_18;
    public Button galaxy_19;
    public Button galaxy_20;
    public Button galaxy_21;

    public GameObject own_02;
    public GameObject own_03;
    public GameObject own_04;
    public GameObject own_05;
    public GameObject own_06;
    public GameObject own_07;
    public GameObject own_08;
    public GameObject own_09;
    public GameObject own_10;
    public GameObject own_11;
    public GameObject own_12;
    public GameObject own_13;
    public GameObject own_14;
    public GameObject own_15;
    public GameObject own_16;
    public GameObject own_17;
    public GameObject own_18;
    public GameObject own_19;
    public GameObject own_20;
    public GameObject own_21;

    public Button factory_D_01;
    public Button factory_D_02;
    public Button factory_D_03;
    public Button tuned_D_04;
    public Button tuned_D_05;
    public Button tuned_D_06;
    public Button galaxy_D_07;
    public Button galaxy_D_08;
    public Button galaxy_D_09;

    public GameObject own_D_01;
    public GameObject own_D_02;
    public GameObject own_D_03;
    public GameObject own_D_04;
    public GameObject own_D_05;
    public GameObject own_D_06;
    public GameObject own_D_07;
    public GameObject own_D_08;
    public GameObject own_D_09;

    /////////////////////////////////////// Robot Choosen ///////////////////////////////////

	public GameObject orange_icons;
	public GameObject firebot_icons;
	public GameObject green_icons;
	public GameObject military_icons;
	public GameObject pink_icons;
	public GameObject black_icons;
	public GameObject luxury_icons;

	public Text       class_name_robot_1;  
	public Text       class_name_robot_2;
	public Text       class_name_robot_3;
    
	public Image      class_robot_1;
	public Image      class_robot_2;
	public Image      class_robot_3;

    public Sprite class_OR_F;
    public Sprite class_FB_F;
    public Sprite class_GR_F;
    public Sprite class_MT_F;
    public Sprite class_PN_F;
    public Sprite class_BM_F;
    public Sprite class_LM_F;

    public Sprite class_OR_T;
    public Sprite class_FB_T;
    public Sprite class_GR_T;
    public Sprite class_MT_T;
    public Sprite class_PN_T;
    public Sprite class_BM_T;
    public Sprite class_LM_T;

    public Sprite class_OR_G;
    public Sprite class_FB_G;
    public Sprite class_GR_G;
    public Sprite class_MT_G;
    public Sprite class_PN_G;
    public Sprite class_BM_G;
    public Sprite class_LM_G;

    //////////////////////////////////  LOCK ROBOTS //////////////////////////////////////////  

    public GameObject lock_robot_1;
    public GameObject lock_robot_2;
    public GameObject lock_robot_3;

    /// <summary>
    /// Nine part buttons in three groups of three: head, body and wheel. iteam_1 to iteam_3 cover
    /// indices ending 01 to 07, iteam_4 to iteam_6 cover 08 to 14, and iteam_7 to iteam_9 cover 15
    /// to 21, on top of the 100, 200 and 300 bases that Btn_check tests.
    /// </summary>
    public Button iteam_1;
    public Button iteam_2;
    public Button iteam_3;
    public Button iteam_4;
    public Button iteam_5;
    public Button iteam_6;
    public Button iteam_7;
    public Button iteam_8;
    public Button iteam_9;

		
    /////////////////////////////////////////// Domination Mode /////////////////////////////////////////

    public GameObject domination_map;
    /// <summary>
    /// Twenty-one map markers, seven for each suffix _f, _t and _g. Domination_check sets each one
    /// from a three-flag ownership test, except dmap_or_f, which it always shows.
    /// </summary>
    public GameObject dmap_or_f;
	public GameObject dmap_fb_f;
	public GameObject dmap_gr_f;
	public GameObject dmap_mt_f;
	public GameObject dmap_pn_f;
	public GameObject dmap_bm_f;
	public GameObject dmap_lm_f;
    public GameObject dmap_or_t;
	public GameObject dmap_fb_t;
	public GameObject dmap_gr_t;
	public GameObject dmap_mt_t;
	public GameObject dmap_pn_t;
	public GameObject dmap_bm_t;
	public GameObject dmap_lm_t;
    public GameObject dmap_or_g;
	public GameObject dmap_fb_g;
	public GameObject dmap_gr_g;
	public GameObject dmap_mt_g;
	public GameObject dmap_pn_g;
	public GameObject dmap_bm_g;
	public GameObject dmap_lm_g;

    public GameObject ZZZ_sleep;
    public Animator main_logo;

    public GameObject extra_menu;
    public Animation extra_menu_anim;
    /// <summary>
    /// Start makes this button non-interactable when robotIndex or droneIndex is zero. Either one
    /// alone is enough, and nothing here re-enables it.
    /// </summary>
    public Button BuyRobot;

    /// <summary>
    /// Runs once when the component starts, so it reads the cloud flags and indices at that moment
    /// only. Later changes to those values do not update these buttons unless other code does it.
    /// </summary>
    void Start(){
        if (cloudVariables.inCo){
            instagram_share.interactable = false;
        }

        if (cloudVariables.fbCo){
            facebook_share.interactable = false;
        }

        if (cloudVariables.gpCo){
            google_share.interactable = false;
        }

        if (cloudVariables.twCo){
            twitter_share.interactable = false;
        }

        // The two checks are separate ifs, not an else chain, so BuyRobot ends up disabled when
        // either index is zero. For example, robotIndex 3 with droneIndex 0 still disables it.
        if (robotIndex==0){
            BuyRobot.interactable = false;
        }

        if (droneIndex==0){
            BuyRobot.interactable = false;
        }
    }

    /// <summary>
    /// Domination_check runs before the dialog is activated, so the markers already show their
    /// final state on the first visible frame. The lock screen and powerManager.menu_opened are set
    /// together here and cleared together in CloseDominationMap.
    /// </summary>
    public void OpenDominationMap(){
        Domination_check();
        notificationsManager.lock_screen_on();
        powerManager.menu_opened   = true;
        DlgLevels.SetActive(true);
        domination_map.SetActive(true);
        // The on animation plays only after both DlgLevels and domination_map are active. An
        // Animation on an inactive object would not play.
        dlg_levels.Play("notification_on");
    }

    /// <summary>
    /// Reverses OpenDominationMap: it clears the lock screen and the menu_opened flag first, then
    /// starts the off animation. This method deactivates neither DlgLevels nor domination_map
    /// itself. It only starts the DlgLevelsClose coroutine after the animation begins.
    /// </summary>
    public void CloseDominationMap(){
        notificationsManager.lock_screen_off();
        powerManager.menu_opened   = false;
        dlg_levels.Play("notification_off");
        StartCoroutine(DlgLevelsClose());
    }

    /// <summary>
    /// Hides every marker first and then shows only the earned ones, so each call reflects the
    /// current flags and does not keep markers turned on by earlier calls. dmap_or_f is set active
    /// with no condition, so it stays visible whatever the flags are.
    /// </summary>
    public void Domination_check(){
        dmap_or_f.SetActive(true);
        dmap_fb_f.SetActive(false);
        dmap_gr_f.SetActive(false);
        dmap_mt_f.SetActive(false);
        dmap_pn_f.SetActive(false);
        dmap_bm_f.SetActive(false);
        dmap_lm_f.SetActive(false);

        dmap_or_t.SetActive(false);
        dmap_fb_t.SetActive(false);
        dmap_gr_t.SetActive(false);
        dmap_mt_t.SetActive(false);
        dmap_pn_t.SetActive(false);
        dmap_bm_t.SetActive(false);
        dmap_lm_t.SetActive(false);

        dmap_or_g.SetActive(false);
        dmap_fb_g.SetActive(false);
        dmap_gr_g.SetActive(false);
        dmap_mt_g.SetActive(false);
        dmap_pn_g.SetActive(false);
        dmap_bm_g.SetActive(false);
        dmap_lm_g.SetActive(false);

        // Each marker needs all three matching flags (head, body and wheel) to be true. For
        // example, head02Co and body02Co true with wheel02Co false leaves dmap_fb_f hidden. The _f
        // row reads sets 02, 05 (Gift flags), 03, 04, 06 and 07.
        if(cloudVariables.head02Co == true && cloudVariables.body02Co == true && cloudVariables.wheel02Co == true){
            dmap_fb_f.SetActive(true);
        }

        // The gr markers read the Gift flags (head05CoGift, head12CoGift, head19CoGift and their
        // body and wheel partners), not the plain Co flags the other markers use.
        if(cloudVariables.head05CoGift == true && cloudVariables.body05CoGift == true && cloudVariables.wheel05CoGift == true){
            dmap_gr_f.SetActive(true);
        }

        if(cloudVariables.head03Co == true && cloudVariables.body03Co == true && cloudVariables.wheel03Co == true){
            dmap_mt_f.SetActive(true);
        }

        if(cloudVariables.head04Co == true && cloudVariables.body04Co == true && cloudVariables.wheel04Co == true){
            dmap_pn_f.SetActive(true);
        }

        if(cloudVariables.head06Co == true && cloudVariables.body06Co == true && cloudVariables.wheel06Co == true){
            dmap_bm_f.SetActive(true);
        }

        if(cloudVariables.head07Co == true && cloudVariables.body07Co == true && cloudVariables.wheel07Co == true){
            dmap_lm_f.SetActive(true);
        }

        // The _t row reads sets 08, 09, 12 (Gift), 10, 11, 13 and 14, in that marker order, so the
        // set number does not rise with the marker order.
        if(cloudVariables.head08Co == true && cloudVariables.body08Co == true && cloudVariables.wheel08Co == true){
            dmap_or_t.SetActive(true);
        }

        if(cloudVariables.head09Co == true && cloudVariables.body09Co == true && cloudVariables.wheel09Co == true){
            dmap_fb_t.SetActive(true);
        }

        if(cloudVariables.head12CoGift == true && cloudVariables.body12CoGift == true && cloudVariables.wheel12CoGift == true){
            dmap_gr_t.SetActive(true);
        }

        if(cloudVariables.head10Co == true && cloudVariables.body10Co == true && cloudVariables.wheel10Co == true){
            dmap_mt_t.SetActive(true);
        }

        if(cloudVariables.head11Co == true && cloudVariables.body11Co == true && cloudVariables.wheel11Co == true){
            dmap_pn_t.SetActive(true);
        }

        if(cloudVariables.head13Co == true && cloudVariables.body13Co == true && cloudVariables.wheel13Co == true){
            dmap_bm_t.SetActive(true);
        }

        if(cloudVariables.head14Co == true && cloudVariables.body14Co == true && cloudVariables.wheel14Co == true){
            dmap_lm_t.SetActive(true);
        }

        // The _g row reads sets 15, 16, 19 (Gift), 17, 18, 20 and 21 for the or, fb, gr, mt, pn,
        // bm and lm markers.
        if(cloudVariables.head15Co == true && cloudVariables.body15Co == true && cloudVariables.wheel15Co == true){
            dmap_or_g.SetActive(true);
        }

        if(cloudVariables.head16Co == true && cloudVariables.body16Co == true && cloudVariables.wheel16Co == true){
            dmap_fb_g.SetActive(true);
        }

        if(cloudVariables.head19CoGift == true && cloudVariables.body19CoGift == true && cloudVariables.wheel19CoGift == true){
            dmap_gr_g.SetActive(true);
        }

        if(cloudVariables.head17Co == true && cloudVariables.body17Co == true && cloudVariables.wheel17Co == true){
            dmap_mt_g.SetActive(true);
        }

        if(cloudVariables.head18Co == true && cloudVariables.body18Co == true && cloudVariables.wheel18Co == true){
            dmap_pn_g.SetActive(true);
        }

        if(cloudVariables.head20Co == true && cloudVariables.body20Co == true && cloudVariables.wheel20Co == true){
            dmap_bm_g.SetActive(true);
        }

        if(cloudVariables.head21Co == true && cloudVariables.body21Co == true && cloudVariables.wheel21Co == true){
            dmap_lm_g.SetActive(true);
        }
    }

    /// <summary>
    /// Enables all nine buttons first, then disables one button in each group whose range holds the
    /// equipped index. If this reset were removed, a button disabled by an earlier call would stay
    /// disabled after the equipped part changed. An index outside every listed range leaves all
    /// nine buttons enabled.
    /// </summary>
    public void Btn_check(){
        iteam_1.interactable = true;
        iteam_2.interactable = true;
        iteam_3.interactable = true;
        iteam_4.interactable = true;
        iteam_5.interactable = true;
        iteam_6.interactable = true;
        iteam_7.interactable = true;
        iteam_8.interactable = true;
        iteam_9.interactable = true;

        // A head index from 101 to 107 disables iteam_1. The order of the equality tests does not
        // change the result. For example, headDefIndex 105 disables iteam_1 and leaves iteam_4 and
        // iteam_7 enabled.
        if(storeManager.headDefIndex == 101 || storeManager.headDefIndex == 102 || storeManager.headDefIndex == 105 || storeManager.headDefIndex == 103 || storeManager.headDefIndex == 104 || storeManager.headDefIndex == 106 || storeManager.headDefIndex == 107){
            iteam_1.interactable = false;
        }

        if(storeManager.bodyDefIndex == 201 || storeManager.bodyDefIndex == 202 || storeManager.bodyDefIndex == 205 || storeManager.bodyDefIndex == 203 || storeManager.bodyDefIndex == 204 || storeManager.bodyDefIndex == 206 || storeManager.bodyDefIndex == 207){
            iteam_2.interactable = false;
        }

        if(storeManager.wheelDefIndex == 301 || storeManager.wheelDefIndex == 302 || storeManager.wheelDefIndex == 305 || storeManager.wheelDefIndex == 303 || storeManager.wheelDefIndex == 304 || storeManager.wheelDefIndex == 306 || storeManager.wheelDefIndex == 307){
            iteam_3.interactable = false;
        }

        // The second group tests indices 108 to 114 for head, body and wheel. Because the groups
        // do not overlap, exactly one button in each column (head, body or wheel) is disabled
        // whenever that column's index lies between x01 and x21.
        if(storeManager.headDefIndex == 108 || storeManager.headDefIndex == 109 || storeManager.headDefIndex == 112 || storeManager.headDefIndex == 110 || storeManager.headDefIndex == 111 || storeManager.headDefIndex == 113 || storeManager.headDefIndex == 114){
            iteam_4.interactable = false;
        }

        if(storeManager.bodyDefIndex == 208 || storeManager.bodyDefIndex == 209 || storeManager.bodyDefIndex == 212 || storeManager.bodyDefIndex == 210 || storeManager.bodyDefIndex == 211 || storeManager.bodyDefIndex == 213 || storeManager.bodyDefIndex == 214){
            iteam_5.interactable = false;
        }

        if(storeManager.wheelDefIndex == 308 || storeManager.wheelDefIndex == 309 || storeManager.wheelDefIndex == 312 || storeManager.wheelDefIndex == 310 || storeManager.wheelDefIndex == 311 || storeManager.wheelDefIndex == 313 || storeManager.wheelDefIndex == 314){
            iteam_6.interactable = false;
        }

        // The third group tests indices 115 to 121. A head index such as 121 disables iteam_7
        // only.
        if(storeManager.headDefIndex == 115 || storeManager.headDefIndex == 116 || storeManager.headDefIndex == 119 || storeManager.headDefIndex == 117 || storeManager.headDefIndex == 118 || storeManager.headDefIndex == 120 || storeManager.headDefIndex == 121){
            iteam_7.interactable = false;
        }

        if(storeManager.bodyDefIndex == 215 || storeManager.bodyDefIndex == 216 || storeManager.bodyDefIndex == 219 || storeManager.bodyDefIndex == 217 || storeManager.bodyDefIndex == 218 || storeManager.bodyDefIndex == 220 || storeManager.bodyDefIndex == 221){
            iteam_8.interactable = false;
        }

        if(storeManager.wheelDefIndex == 315 || storeManager.wheelDefIndex == 316 || storeManager.wheelDefIndex == 319 || storeManager.wheelDefIndex == 317 || storeManager.wheelDefIndex == 318 || storeManager.wheelDefIndex == 320 || storeManager.wheelDefIndex == 321){
            iteam_9.interactable = false;
        }
    }

    /// <summary>
    /// Equips a head from robotDefIndex. Each branch works out to 100 plus ((robotDefIndex − 1) mod
    /// 7) + 1, so 1, 8 and 15 all give 101, and 12 gives 105. Every result lies between 101 and
    /// 107, so the Btn_check call at the end always disables iteam_1 after a match.
    /// </summary>
    public void Iteam_1_run(){
        if(robotDefIndex == 1 || robotDefIndex == 8 || robotDefIndex == 15){
            storeManager.headDefIndex = 101;
            // The new value is stored under the key headDefIndex through ObscuredPrefs, which
            // writes it encrypted. Any code that reads this key has to use ObscuredPrefs with the
            // same key.
            ObscuredPrefs.SetInt ("headDefIndex", storeManager.headDefIndex);
        }

        if(robotDefIndex == 2 || robotDefIndex == 9 || robotDefIndex == 16){
            storeManager.headDefIndex = 102;
            ObscuredPrefs.SetInt ("headDefIndex", storeManager.headDefIndex);
        }

        if(robotDefIndex == 5 || robotDefIndex == 12 || robotDefIndex == 19){
            storeManager.headDefIndex = 105;
            ObscuredPrefs.SetInt ("headDefIndex", storeManager.headDefIndex);
        }

        if(robotDefIndex == 3 || robotDefIndex == 10 || robotDefIndex == 17){
            storeManager.headDefIndex = 103;
            ObscuredPrefs.SetInt ("headDefIndex", storeManager.headDefIndex);
        }

        if(robotDefIndex == 4 || robotDefIndex == 11 || robotDefIndex == 18){
            storeManager.headDefIndex = 104;
            ObscuredPrefs.SetInt ("headDefIndex", storeManager.headDefIndex);
        }

        if(robotDefIndex == 6 || robotDefIndex == 13 || robotDefIndex == 20){
            storeManager.headDefIndex = 106;
            ObscuredPrefs.SetInt ("headDefIndex", storeManager.headDefIndex);
        }

        // When robotDefIndex is outside 1 to 21 (for example the default 0), no branch runs, so
        // headDefIndex keeps its old value and nothing is saved. The three refresh calls below
        // still run.
        if(robotDefIndex == 7  || robotDefIndex == 14 || robotDefIndex == 21){
            storeManager.headDefIndex = 107;
            ObscuredPrefs.SetInt ("headDefIndex", storeManager.headDefIndex);
        }
        // These calls run after the new index is set and saved, so updateTotal and LoadPlayerData
        // see the equipped part. Btn_check comes last so the buttons match the final storeManager
        // state.
        powerManager.updateTotal ();
        storeManager.LoadPlayerData ();
        Btn_check();
    }

    /// <summary>
    /// Works the same way as Iteam_1_run, but for bodies: robotDefIndex maps to 200 plus
    /// ((robotDefIndex − 1) mod 7) + 1. For example, 12 gives 205, which is saved under
    /// bodyDefIndex, and the Btn_check call at the end then disables iteam_2 because 205 lies in
    /// 201 to 207.
    /// </summary>
    public void Iteam_2_run(){
        if(robotDefIndex == 1 || robotDefIndex == 8 || robotDefIndex == 15){
            storeManager.bodyDefIndex = 201;
            ObscuredPrefs.SetInt ("bodyDefIndex", storeManager.bodyDefIndex);
        }

        if(robotDefIndex == 2 || robotDefIndex == 9 || robotDefIndex == 16){
            storeManager.bodyDefIndex = 202;
            ObscuredPrefs.SetInt ("bodyDefIndex", storeManager.bodyDefIndex);
        }

        if(robotDefIndex == 5 || robotDefIndex == 12 || robotDefIndex == 19){
            storeManager.bodyDefIndex = 205;
            ObscuredPrefs.SetInt ("bodyDefIndex", storeManager.bodyDefIndex);
        }

        if(robotDefIndex == 3 || robotDefIndex == 10 || robotDefIndex == 17){
            storeManager.bodyDefIndex = 203;
            ObscuredPrefs.SetInt ("bodyDefIndex", storeManager.bodyDefIndex);
        }

        if(robotDefIndex == 4 || robotDefIndex == 11 || robotDefIndex == 18){
            storeManager.bodyDefIndex = 204;
            ObscuredPrefs.SetInt ("bodyDefIndex", storeManager.bodyDefIndex);
        }

        if(robotDefIndex == 6 || robotDefIndex == 13 || robotDefIndex == 20){
            storeManager.bodyDefIndex = 206;
            ObscuredPrefs.SetInt ("bodyDefIndex", storeManager.bodyDefIndex);
        }

        // Values 7, 14 and 21 map to 207, the top of the first body range. An index outside 1 to
        // 21 leaves bodyDefIndex unchanged and writes nothing.
        if(robotDefIndex == 7  || robotDefIndex == 14 || robotDefIndex == 21){
            storeManager.bodyDefIndex = 207;
            ObscuredPrefs.SetInt ("bodyDefIndex", storeManager.bodyDefIndex);
        }
        // The refresh order is the same as in Iteam_1_run: the power total is updated, player data
        // is reloaded, and the part buttons are re-evaluated from the updated storeManager
        // indices.
        powerManager.updateTotal ();
        storeManager.LoadPlayerData ();
        Btn_check();
    }

}
