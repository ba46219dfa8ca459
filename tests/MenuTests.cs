/*
 * Drives the Game scene's menus through the host's text commands and checks what a player would
 * see: dialogs opened and closed, labels, buttons that can or can't be pressed, and the coins,
 * batteries, levels and parts held by CloudVariables, PowerManager, StoreManager and GameManager.
 * Each test begins with StartInMenu and a few saved PlayerPrefs values, sends clicks and waits
 * with Do, then reads objects by name with Text and Active or reads component fields through Get.
 * Waits advance the game's clock, so a value checked right after a click can differ from the same
 * value checked after a wait. Some tests set a component field directly between commands to reach
 * a case without playing to it, and some start the game a second time within one test.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Inherits GameTest's setup, which points PlayerPrefs at a fresh temporary file per test and
    /// fails the test in Dispose if the engine counted any errors.
    /// </summary>
    public class MenuTests : GameTest
    {
        /// <summary>
        /// These are properties, not fields, so each use fetches the component from the scene as it
        /// is now; after a second StartInMenu in the same test they return the new start's objects,
        /// not those of the first.
        /// </summary>
        CloudVariables Cloud => Get<CloudVariables>();
        PowerManager Power => Get<PowerManager>();
        MenuManager Menu => Get<MenuManager>();

        [Fact] // J12
        public void MainMenuOpensAndItsBankLabelsCountUpToTheSavedValues()
        {
            // The bank labels are checked twice: still empty one second after the panel opens,
            // then showing the saved 700 and 1500 five seconds later, so they count up over time
            // rather than being set at once.
            StartInMenu(("coinsCo", 700), ("distCo", 1500));
            Do("click MenuManager.main_menu_ON", "wait 1");
            Assert.Equal("MENU_PANEL_ON", Menu.main_menu_anim.state);
            Assert.Equal("", Text("coinsBankLabel"));
            Do("wait 5");
            Assert.Equal("700", Text("coinsBankLabel"));
            Assert.Equal("1500", Text("distBankLabel"));
            Assert.True(Menu.close_menu_btn.interactable);
            Do("click MenuManager.main_menu_OFF", "wait 2");
            Assert.Equal("MENU_PANEL_OFF", Menu.main_menu_anim.state);
            Assert.True(Menu.EndlessRunStart.interactable);
            Assert.False(Menu.playButton.GetBool("isHidden"));
            // The loading object must be on right after the click and off 2.1 seconds later, which
            // bounds how long the loading screen stays up.
            Do("wait 2", "click MenuManager.loadingAnim");
            Assert.True(Active("loading"));
            Do("wait 2.1");
            Assert.False(Active("loading"));
        }

        [Fact] // J13
        public void GarageShowsPricesOfPartsNotOwnedOrSelectsOwnedRobots()
        {
            // Owns all parts named 03 but only the head of 02, with 03 chosen through indices 3,
            // 103, 203 and 303; the head sprite checked next shows that the saved part index is
            // applied at start.
            StartInMenu(("head02Co", 1), ("head03Co", 1), ("body03Co", 1), ("wheel03Co", 1), ("robotDefIndex", 3),
                ("headDefIndex", 103), ("bodyDefIndex", 203), ("wheelDefIndex", 303));
            Assert.Equal("head_03", Get<StoreManager>().head.sprite.name);
            Do("click MenuManager.OpenProfile", "wait 1");
            Assert.True(Active("DlgProfile"));
            Assert.Equal("OWNED", Text("factory_price"));
            Assert.False(Menu.factory_03.interactable);
            Do("click MenuManager.factory_class_02");
            Assert.Equal("OLD FIREBOT", Text("factory_name"));
            // Only parts not owned are priced: the head of 02 is saved as owned, so the shown
            // price is the body's plus the wheel's, and BuyRobot can be pressed.
            Assert.Equal((Get<StoreManager>().body_02_price + Get<StoreManager>().wheel_02_price).ToString(), Text("factory_price"));
            Assert.True(Menu.BuyRobot.interactable);
            // Class 01 shows as owned although none of its parts were saved, and choosing it sets
            // headDefIndex to 101, so an owned robot is selected by the click instead of being
            // priced.
            Do("click MenuManager.factory_class_01");
            Assert.Equal("OWNED", Text("factory_price"));
            Assert.Equal(101, (int)Get<StoreManager>().headDefIndex);
            // Class 05 and drone class D_02 show a level gift in place of a price, and their owned
            // mark must be off.
            Do("click MenuManager.factory_class_05");
            Assert.Equal("GIFT L4", Text("factory_price"));
            Assert.False(Active("factory_owned"));
            Do("click MenuManager.ScrDrone", "click MenuManager.factory_class_D_01");
            Assert.True(Active("factory_owned_D"));
            Do("click MenuManager.factory_class_D_02");
            Assert.Equal("GIFT L5", Text("factory_price_D"));
            Assert.False(Active("factory_owned_D"));
            Do("click MenuManager.ScrRobot");
            Assert.True(Active("scr_robot"));
            Assert.False(Active("scr_drone"));
            Do("click MenuManager.CloseProfile", "wait 1");
            Assert.False(Active("DlgProfile"));
        }

        [Fact] // J13: a gift robot not yet earned shows no owned mark left by the robot chosen before it
        public void GiftRobotsOfTheTunedAndGalaxyClassesAreNotShownOwned()
        {
            // Each gift robot is chosen right after an owned robot of the same class, so the owned
            // mark is on just before the click that has to clear it.
            StartInMenu(("levelCo", 12), ("head10Co", 1), ("body10Co", 1), ("wheel10Co", 1), ("head17Co", 1), ("body17Co", 1), ("wheel17Co", 1));
            Do("click MenuManager.OpenProfile", "click MenuManager.open_tuned_class", "click MenuManager.tuned_class_10");
            Assert.True(Active("tuned_owned"));
            Do("click MenuManager.tuned_class_12");
            Assert.False(Active("tuned_owned"));
            Do("click MenuManager.open_galaxy_class", "click MenuManager.galaxy_class_17");
            Assert.True(Active("galaxy_owned"));
            Do("click MenuManager.galaxy_class_19");
            Assert.False(Active("galaxy_owned"));
        }

        [Fact] // J13: the drone tab opens the class page of the chosen drone
        public void TheDroneTabOpensTheChosenDronesClassPage()
        {
            StartInMenu(("comp04Co", 1), ("droneDefIndex", 4));
            Do("click MenuManager.OpenProfile", "click MenuManager.ScrDrone");
            Assert.True(Active("scr_drone") && Active("class_tuned_D"));
            Assert.False(Active("class_factory_D") || Active("class_galaxy_D"));
            // Start wipes PlayerPrefs and saves only the values given, so this second start drops
            // comp04Co and droneDefIndex 4, and the drone tab must now follow drone 9; Restart
            // also asserts that the first run logged no errors.
            StartInMenu(("comp09Co", 1), ("droneDefIndex", 9));
            Do("click MenuManager.OpenProfile", "click MenuManager.ScrDrone");
            Assert.True(Active("class_galaxy_D"));
            Assert.False(Active("class_tuned_D"));
        }

        [Fact] // J13: class pages locked by level
        public void ClassPagesAreLockedBelowTheirLevel()
        {
            StartInMenu(("levelCo", 3));
            Do("click MenuManager.OpenProfile", "click MenuManager.open_tuned_class");
            Assert.True(Active("tuned_lock"));
            Do("click MenuManager.open_galaxy_class");
            Assert.True(Active("galaxy_lock"));
            // Raises the level in memory with no restart; the lock marks change on the next
            // opening of each page, so the level is read when a page opens, and 9 unlocks both
            // pages while 3 unlocks neither.
            Cloud.levelCo = 9;
            Do("click MenuManager.open_tuned_class");
            Assert.False(Active("tuned_lock"));
            Do("click MenuManager.open_galaxy_class");
            Assert.False(Active("galaxy_lock"));
        }

        [Fact] // J14
        public void BuyingARobotTakesItsPriceAndOwnsItsParts()
        {
            StartInMenu(("coinsCo", 10));
            // The short wait lets the insufficient-balance dialog appear; the unchanged 10 coins
            // show that a failed purchase takes nothing.
            Do("click MenuManager.OpenProfile", "click MenuManager.factory_class_02", "click MenuManager.BuyMyRobot", "wait 0.1");
            Assert.True(Active("insufficient_balance"));
            Assert.Equal(10, (int)Cloud.coinsCo);
            // Coins are raised in memory while class 02 is still chosen, so the next BuyMyRobot
            // retries the same robot.
            Cloud.coinsCo = 1000;
            Do("click MenuManager.BuyMyRobot", "wait 1");
            // The expected charge is the shown price of class 02 (body plus wheel) and a further
            // 20, so from 1000 the balance becomes 1000 minus 20 minus both part prices, and all
            // three 02 parts become owned.
            Assert.Equal(1000 - 20 - Get<StoreManager>().body_02_price - Get<StoreManager>().wheel_02_price, (int)Cloud.coinsCo);
            Assert.True(Cloud.head02Co && Cloud.body02Co && Cloud.wheel02Co);
            Assert.Equal(102, (int)Get<StoreManager>().headDefIndex);
            Assert.True(Active("dmap_fb_f"));
            Assert.Equal("2", Text("power_points_text"));
        }

        [Fact] // J15
        public void ExpertModeMixesPartsOfOneColour()
        {
            // Owns only the parts named 08; in expert mode lock_robot_2 is off, lock_robot_3 on,
            // and iteam_1 disabled until another item is picked and confirmed with Btn_check,
            // which moves the disabled state to iteam_4 and sets the head index to 108.
            StartInMenu(("head08Co", 1), ("body08Co", 1), ("wheel08Co", 1));
            Do("click MenuManager.OpenProfile", "click MenuManager.factory_class_01", "click MenuManager.ScrExpert");
            Assert.True(Active("scr_expert") && Active("orange_icons"));
            Assert.False(Active("lock_robot_2"));
            Assert.True(Active("lock_robot_3"));
            Assert.False(Menu.iteam_1.interactable);
            Do("click MenuManager.Iteam_4_run", "click MenuManager.Btn_check");
            Assert.Equal(108, (int)Get<StoreManager>().headDefIndex);
            Assert.False(Menu.iteam_4.interactable);
            Assert.True(Menu.iteam_1.interactable);
        }

        [Fact] // J16
        public void PowerPointsAreAssignedWithinLimitsAndReset()
        {
            // Robot 03 with comp01 starts with 4 power points; each assignment spends one, so
            // shield and rocket leave 2, with the shield value reading 13 and RoketTimer 7.
            StartInMenu(("head03Co", 1), ("body03Co", 1), ("wheel03Co", 1), ("comp01Co", 1));
            Assert.Equal(4, (int)Power.power_points);
            Do("click PowerManager.assignSheeld", "click PowerManager.assignRoket");
            Assert.Equal(2, (int)Power.power_points);
            Assert.Equal("13", Text("sheeld_data"));
            Assert.Equal(7f, (float)Get<GameManager>().RoketTimer);
            // The reset dialog is first opened and closed with no effect; only the real reset must
            // give all 4 points back and close the dialog.
            Do("click PowerManager.openResetPoints");
            Assert.True(Active("cancel_power"));
            Do("click PowerManager.closeResetPoints");
            Assert.False(Active("cancel_power"));
            Do("click PowerManager.openResetPoints", "click PowerManager.resetPowerPoints");
            Assert.Equal(4, (int)Power.power_points);
            Assert.False(Active("cancel_power"));
            Do("click PowerManager.OpenStats");
            Assert.Equal("power_data_on", Power.powerMenuAnim.clip);
            Do("click PowerManager.CloseStats");
            Assert.Equal("power_data_off", Power.powerMenuAnim.clip);
        }

        [Fact] // J16: the limit
        public void AssigningPastTheLimitWarnsAndGivesThePointBack()
        {
            // With 8 already saved in assigned_roket, one more rocket click must warn, keep the 2
            // points, keep RoketTimer at 14 and leave the saved 8 unchanged.
            StartInMenu(("assigned_roket", 8), ("head07Co", 1), ("body07Co", 1), ("wheel07Co", 1), ("head14Co", 1), ("body14Co", 1), ("wheel14Co", 1));
            Assert.Equal(2, (int)Power.power_points);
            Do("click PowerManager.assignRoket");
            Assert.Equal(2, (int)Power.power_points);
            Assert.Contains("triggers=isOn", Power.limit_roket_warn.ToString());
            Assert.Equal(14f, (float)Get<GameManager>().RoketTimer);
            Assert.Equal(8, PlayerPrefs.GetInt("assigned_roket"));
        }

        [Fact] // J17
        public void BatteriesAreBoughtEarnedAndFullAtTen()
        {
            // Because battery is given, Start stamps sysStringBattery with the current time, so no
            // recharge is due and the count moves only by buttons: 3, then 4 after the ad, 6 after
            // the invite, 11 after the purchase.
            StartInMenu(("coinsCo", 3000), ("firstTimeStart", 1), ("battery", 3));
            Do("click PowerManager.OpenBatteryMenu");
            Assert.True(Power.open_battery_anim.GetBool("isOn"));
            Do("click PowerManager.BatteryAds", "wait 3");
            Assert.Equal(4, (int)Power.battery);
            Assert.False(Power.battery_ads.interactable);
            // Before logging in, the invite press is reported as a button that is off and nothing
            // is sent, so the count stays 4; only after LogInForTest does the invite panel open
            // and pay.
            Do("click PowerManager.BatteryInvite", "click PowerManager.BatteryInviteSuccess", "wait 3");
            Assert.Contains("button battery_invite is off", output.ToString());
            Assert.Contains("invite not sent", output.ToString());
            Facebook.Unity.FB.LogInForTest(true);
            Do("click PowerManager.CloseBatteryMenu", "click PowerManager.OpenBatteryMenu", "click PowerManager.BatteryInvite");
            Assert.True(Active("FB_invite_obj"));
            Do("click PowerManager.BatteryInviteSuccess", "wait 3");
            Assert.Equal(6, (int)Power.battery);
            // The purchase costs 2500 here: 3000 coins fall to 500, batteries go from 6 to 11, and
            // the buy button turns off.
            Do("click PowerManager.BatteryBuy");
            Assert.Equal(11, (int)Power.battery);
            Assert.Equal(500, (int)Cloud.coinsCo);
            Assert.False(Power.battery_buy.interactable);
            Do("click PowerManager.CloseBatteryMenu");
            Assert.False(Power.open_battery_anim.GetBool("isOn"));

            // 2000 coins are less than the 2500 taken above, so the insufficient-balance dialog
            // shows and the 5 batteries stay.
            StartInMenu(("coinsCo", 2000), ("firstTimeStart", 1), ("battery", 5));
            Do("click PowerManager.OpenBatteryMenu", "click PowerManager.BatteryBuy", "wait 0.1");
            Assert.True(Active("insufficient_balance"));
            Assert.Equal(5, (int)Power.battery);
        }

        [Fact] // J17: one battery back each wait time, each counted once
        public void BatteriesRechargeOneEachWaitTime()
        {
            // Backdates the saved time of the last spent battery, in the same DateTime.ToBinary
            // form that Start writes.
            void SpentMinutesAgo(double minutes) =>
                PlayerPrefs.SetString("sysStringBattery", System.DateTime.Now.AddMinutes(-minutes).ToBinary().ToString());
            // The expected values fit 30 minutes a battery: 70 minutes back gives two batteries (1
            // to 3) and 10 minutes into the third, so 20 minutes remain, shown as 19 and 58 after
            // a two-second wait.
            StartInMenu(("firstTimeStart", 1), ("battery", 1));
            SpentMinutesAgo(70);
            Power.UpdateBatteriesCount();
            Assert.Equal(3, (int)Power.battery);
            Assert.Equal(20, (int)Power.rage_recharge_minutes);
            Do("wait 2");
            Assert.Equal("19", Text("rage_minutes"));
            Assert.Equal("58", Text("rage_seconds"));
            // Opening the menu repeats the check with the same stamp; the count must stay 3 both
            // in memory and in PlayerPrefs, so the two periods already counted are not added
            // again.
            Do("click PowerManager.OpenBatteryMenu");
            Assert.Equal(3, (int)Power.battery);
            Assert.Equal(3, PlayerPrefs.GetInt("battery"));
            // the repeated check restarts the countdown with what is left
            Do("click PowerManager.CloseBatteryMenu", "wait 200");
            // 29 minutes back leaves one minute of the period, so two seconds later the seconds
            // label reads 58.
            SpentMinutesAgo(29);
            Power.UpdateBatteriesCount();
            Do("wait 2");
            Assert.Equal("58", Text("rage_seconds"));
            // The stamp moves to 30.5 minutes back with no direct call, yet the battery reaches 4
            // during the minute of waiting, so the running countdown re-checks by itself.
            SpentMinutesAgo(30.5);
            Do("wait 60");
            Assert.Equal(4, (int)Power.battery);
            // full: the countdown stops
            SpentMinutesAgo(300);
            // 300 minutes back covers several periods, yet the count stops at 5, and the seconds
            // label stays the same across a two-second wait.
            Do("click PowerManager.OpenBatteryMenu");
            Assert.Equal(5, (int)Power.battery);
            Assert.Equal("5", Text("batteries_count"));
            string seconds = Text("rage_seconds");
            Do("wait 2");
            Assert.Equal(seconds, Text("rage_seconds"));
        }

        [Fact] // J18
        public void BalanceDialogGivesCoinsAfterAnAdOnce()
        {
            // From 40 coins one ad adds 500, giving 540, after which the ad button is off so the
            // dialog pays only once.
            StartInMenu(("coinsCo", 40));
            Do("click PowerManager.InsufficientBalanceOpen");
            Assert.Equal("40", Text("balance_money"));
            Assert.True(Power.balance_ads.interactable);
            Do("click PowerManager.BalanceAds", "wait 3");
            Assert.Equal(540, (int)Cloud.coinsCo);
            Assert.False(Power.balance_ads.interactable);
            Do("click PowerManager.InsufficientBalanceClose", "wait 0.5");
            Assert.False(Active("insufficient_balance"));
        }

        [Fact] // J20
        public void DailyTasksCountTheDayAndRewardOnce()
        {
            var today = System.DateTime.Now;
            // Saving today's date keeps the saved totals for today: 5 runs, 4600 metres and 900
            // coins light the first two stars but not the third, and the reward button stays
            // hidden until totalCoins reaches 1000.
            StartInMenu(("daily_day", today.Day), ("daily_month", today.Month), ("daily_year", today.Year),
                ("totalTimes", 5), ("totalMeters", 4600), ("totalCoins", 900));
            Do("click MenuManager.OpenDaily", "wait 3");
            Assert.True(Active("daily_star_1") && Active("daily_star_2"));
            Assert.False(Active("daily_star_3"));
            Assert.Equal("900", Text("daily_coins_txt"));
            Assert.False(Active("reward_btn"));
            // Set in memory; reopening the dialog re-reads it, and the reward takes the balance
            // from none to 1500 and sets get_daily_reward_once.
            Get<GameManager>().totalCoins = 1000;
            Do("click MenuManager.OpenDaily", "wait 3");
            Assert.True(Active("reward_btn"));
            Do("click PowerManager.GetDailyReward", "wait 1");
            Assert.Equal(1500, (int)Cloud.coinsCo);
            Assert.True(Power.get_daily_reward_once);
            Do("click MenuManager.CloseDaily", "wait 1");
            Assert.False(Active("DlgDaily"));
        }

        [Fact] // J20: a new day starts from zero
        public void ANewDayStartsFromZero()
        {
            // A saved date far in the past differs from today, so at start the day's run count and
            // reward flag are cleared and today's day is written back.
            StartInMenu(("daily_day", 1), ("daily_month", 1), ("daily_year", 2000), ("totalTimes", 5), ("get_daily_reward_once", 1));
            Assert.Equal(0, (int)Get<GameManager>().totalTimes);
            Assert.False(Power.get_daily_reward_once);
            Assert.Equal(System.DateTime.Now.Day, PlayerPrefs.GetInt("daily_day"));
        }

        [Fact] // J21
        public void LevelScreensShowTheLevelTasksAndDomination()
        {
            // Level 2 with robot 03: the level dialog shows 1500 and 200 as task values and 2 on
            // its icon, and on the domination map dmap_mt_f is on and dmap_fb_f off.
            StartInMenu(("levelCo", 2), ("head03Co", 1), ("body03Co", 1), ("wheel03Co", 1));
            Do("click MenuManager.OpenLevel", "click MenuManager.Level");
            Assert.True(Active("DlgLevel"));
            Assert.Equal("1500", Text("task_1_PR"));
            Assert.Equal("200", Text("task_2_PR"));
            Assert.Equal("2", Text("LevelIcon_text"));
            Do("click MenuManager.CloseLevel", "wait 1");
            Assert.False(Active("DlgLevel"));
            Do("click MenuManager.OpenDominationMap");
            Assert.True(Active("domination_map") && Active("dmap_mt_f"));
            Assert.False(Active("dmap_fb_f"));
            Do("click MenuManager.CloseDominationMap", "wait 1");
            Assert.False(Active("domination_map"));
            Do("click MenuManager.OpenReadMe");
            Assert.True(Active("DlgLevels"));
            Do("click MenuManager.CloseReadMe", "wait 1");
            Assert.False(Active("DlgLevels"));
        }

        [Fact] // J22
        public void StoreScreenAndItsTabs()
        {
            StartInMenu();
            Do("click MenuManager.OpenStore");
            Assert.True(Active("DlgStore"));
            // Switching to the money tab must hide the prize tab, so the tabs replace one another.
            Do("click MenuManager.ScrPrize_ST");
            Assert.True(Active("scr_prize"));
            Do("click MenuManager.ScrBuyMoney_ST");
            Assert.False(Active("scr_prize"));
            Do("click MenuManager.CloseStore", "wait 1");
            Assert.False(Active("DlgStore"));
        }

        [Fact] // J23
        public void SettingsTurnTheSoundOffAndOn()
        {
            StartInMenu();
            Do("click MenuManager.OpenSettings");
            Assert.True(Active("DlgSettings"));
            // Pressed twice: volume 0 after the first press and back to 1 after the second.
            Do("click MenuManager.SoundOffToggle");
            Assert.Equal(0f, AudioListener.volume);
            Do("click MenuManager.SoundOffToggle", "click MenuManager.CloseSettings", "wait 1");
            Assert.Equal(1f, AudioListener.volume);
            Assert.False(Active("DlgSettings"));
        }

        [Fact] // J24
        public void ResetWipesProgressAndReloadsTheGameScene()
        {
            // The reset needs a little over two seconds before the scene reloads; then coins,
            // level and first_run read zero or false although 900 and 5 were saved.
            StartInMenu(("coinsCo", 900), ("levelCo", 5));
            Do("click MenuManager.reset_dlg_open");
            Assert.True(Active("reset_dlg"));
            Do("click MenuManager.reset_dlg_close");
            Assert.False(Active("reset_dlg"));
            Do("click MenuManager.reset_dlg_open", "click MenuManager.reset", "wait 2.1");
            Assert.Equal(0, (int)Get<CloudVariables>().coinsCo);
            Assert.Equal(0, (int)Get<CloudVariables>().levelCo);
            Assert.False(Get<NotificationsManager>().first_run);
        }

        [Fact] // J25
        public void SharesOpenTheirPageAndPayOnceRemembered()
        {
            StartInMenu();
            // Five clicks, the first opening a page and four posting; the test expects 2000 coins
            // in all and each share button off.
            Do("click MenuManager.Twitter", "click MenuManager.instagram_post", "click MenuManager.facebook_post",
                "click MenuManager.twitter_post", "click MenuManager.google_post", "wait 1");
            Assert.Contains("open URL https://twitter.com/drasalix", output.ToString());
            Assert.Contains("open URL https://www.instagram.com/drasalix/", output.ToString());
            Assert.Equal(2000, (int)Cloud.coinsCo);
            Assert.False(Menu.instagram_share.interactable);
            // Restart starts again without wiping PlayerPrefs, unlike StartInMenu, so the share
            // buttons staying off after the ten-second wait comes only from what was saved before
            // quit.
            Do("quit");
            Restart();
            Do("wait 10");
            Assert.False(Menu.instagram_share.interactable || Menu.facebook_share.interactable || Menu.twitter_share.interactable || Menu.google_share.interactable);
        }

        [Fact] // J26
        public void ALevelUpsNoticeWaitsInThePrizeBox()
        {
            // At level 1 the prize box waits at start; opening notifications shows the WL1 notice,
            // the first money gives 5000 coins, and closing all removes notice, box and lock
            // screen and saves WL1_has_played as 1.
            StartInMenu(("levelCo", 1));
            Assert.True(Active("prize_box"));
            Do("click NotificationsManager.CheckNotifications", "wait 5");
            Assert.True(Active("WL1") && Active("lock_screen_notification"));
            Assert.True(Active("coins_fall"));
            Do("click NotificationsManager.FirstMoney", "wait 3");
            Assert.Equal(5000, (int)Cloud.coinsCo);
            Do("click NotificationsManager.all_close", "wait 2.5");
            Assert.False(Active("WL1") || Active("prize_box") || Active("lock_screen_notification"));
            Assert.Equal(1, PlayerPrefs.GetInt("WL1_has_played"));
        }

        [Fact] // J27
        public void MenuTutorialFollowsThePlayerAndEndsWithFireworks()
        {
            // Each tutorial step is checked right after the action that advances it: the menu, the
            // profile, class 02, buying it with the 1000 coins, then two point assignments; the
            // fireworks are on one second after closing and gone four seconds later.
            StartInMenu(("coinsCo", 1000));
            Do("click NotificationsManager.tutorial_start", "click MenuManager.main_menu_ON");
            Assert.True(Active("tutor_s1"));
            Do("click MenuManager.OpenProfile");
            Assert.True(Active("tutor_s2"));
            Do("click MenuManager.factory_class_02");
            Assert.True(Active("tutor_s3"));
            Do("click MenuManager.BuyMyRobot");
            Assert.True(Active("tutor_s4"));
            Do("click PowerManager.assignSheeld", "click PowerManager.assignMagnet");
            Assert.True(Active("tutor_s5"));
            Do("click NotificationsManager.tutorial_done_close", "wait 1");
            Assert.True(Active("fireworks_1"));
            Do("wait 4");
            Assert.False(Active("fireworks_1"));
        }

        [Fact] // J28
        public void FacebookPanelsOpenAndClose()
        {
            StartInMenu();
            // FB_lockscreen comes on with the leaderboard and must be off once both panels have
            // been closed.
            Do("click FBMenu.OpenFbLeaderboard");
            Assert.True(Active("FB_leaderboard_obj") && Active("FB_lockscreen"));
            Do("click FBMenu.CloseFbLeaderboard", "wait 0.5", "click FBMenu.OpenFbInvite");
            Assert.False(Active("FB_leaderboard_obj"));
            Assert.True(Active("FB_invite_obj"));
            Do("click FBMenu.CloseFbInvite", "wait 0.5");
            Assert.False(Active("FB_invite_obj") || Active("FB_lockscreen"));
        }

        [Fact] // the scene's buttons: what the game turns off, hides or locks can't be pressed
        public void AButtonThatTheGameTurnsOffCannotBePressed()
        {
            var today = System.DateTime.Now;
            // 300 coins and today's daily totals set up three off buttons in one run: a locked
            // tuned robot, the paid continue after a loss with too few coins, and a daily reward
            // pressed twice.
            StartInMenu(("coinsCo", 300), ("daily_day", today.Day), ("daily_month", today.Month), ("daily_year", today.Year),
                ("totalTimes", 5), ("totalMeters", 4600), ("totalCoins", 1000));
            Do("click MenuManager.OpenProfile", "click MenuManager.open_tuned_class", "click MenuManager.tuned_class_08");
            Assert.Contains("button tuned_08 is off", output.ToString());
            Assert.False(Menu.BuyRobot.interactable);
            // Touching RobotRecycler during the simulator run opens second_life; PayToRun is then
            // reported off, the 300 coins stay and the player stays dead.
            Do("click MenuManager.CloseProfile", "wait 1", "click MenuManager.SimulatorStart", "wait 5", "touch RobotRecycler", "wait 3");
            Assert.True(Active("second_life"));
            Do("click GameManager.PayToRun", "wait 2");
            Assert.Contains("button continue_pay is off", output.ToString());
            Assert.Equal(300, (int)Cloud.coinsCo);
            Assert.True(Get<Player>().dead);
            Do("click GameManager.SecondLifeClose", "wait 1", "click GameManager.EndCalculation", "wait 8", "click MenuManager.OpenDaily", "wait 3");
            // The second press is reported off, so the balance is 300 plus a single reward of
            // 1500, that is 1800.
            Do("click PowerManager.GetDailyReward", "wait 1", "click PowerManager.GetDailyReward", "wait 1");
            Assert.Contains("button reward_btn is off", output.ToString());
            Assert.Equal(1800, (int)Cloud.coinsCo);
        }

        [Fact] // J31
        public void DeveloperShortcuts()
        {
            StartInMenu();
            // The test buttons give fixed amounts from an empty start: 75000 coins and 10
            // batteries, level 1 after a won test run, and level 12 after LevelTest.
            Do("click MenuManager.AddMoneyTEST", "click PowerManager.TestAddBattery");
            Assert.Equal(75000, (int)Cloud.coinsCo);
            Assert.Equal(10, (int)Power.battery);
            Do("click MenuManager.SimulatorStart", "wait 5", "click GameManager.EndLevelWinTest", "wait 4");
            Assert.Equal(1, (int)Cloud.levelCo);
            Do("click LevelManager.LevelTest");
            Assert.Equal(12, (int)Cloud.levelCo);
        }
    }
}
