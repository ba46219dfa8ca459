/*
 * Drives whole runs of the game through scripted input and checks the state each step leaves. The
 * run states covered are batteries, the tutorial's steps, flight, pickups, power-ups, hits, pause,
 * the second-life dialog, level wins and the end-of-run tally. Each test begins with StartRun,
 * StartInMenu or Start, seeded with chosen saved values. It then feeds Do a script of clicks on
 * named handlers, touches on tagged objects, holds, releases and waits. Between steps it asserts
 * on components found with Get, on objects checked with Active, on label text and on PlayerPrefs.
 * The wait lengths put each assertion at a set time after a click or touch, so changing them
 * changes what is checked.
 */
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

namespace Tests
{
    public class RunTests : GameTest
    {
        /// <summary>
        /// Opens the menu with the given saved values and presses the start button, then waits 5 s
        /// so the run is already under way when the caller's assertions begin.
        /// </summary>
        void StartRun(params (string key, int value)[] saved)
        {
            StartInMenu(saved);
            Do("click MenuManager.SimulatorStart", "wait 5");
        }

        [Fact] // J3
        public void StartingARunSpendsABatteryAndStartsTheWorld()
        {
            StartRun();
            // Starting one run leaves four batteries in PlayerPrefs, and the first level's
            // distance task is 1000.
            Assert.Equal(4, PlayerPrefs.GetInt("battery"));
            Assert.Equal(1000, (int)Get<LevelManager>().dist_task);
            Assert.True(Get<GameManager>().GameStart);
            Assert.True(Active("Game_UI"));
            Assert.False(Get<RobotRecycler>().stopChase);
            Assert.Contains(Scenes.Spawned, o => o.CompareTag("Drone"));
            Assert.Contains(Scenes.Spawned, o => o.name.EndsWith("Start(Clone)"));
        }

        [Fact] // J3: no battery
        public void WithNoBatteryTheBatteryMenuAndItsHelpOpenInstead()
        {
            // With the battery count seeded to zero, the same start click must open the battery
            // menu and its help instead of a run.
            StartInMenu(("firstTimeStart", 1), ("battery", 0));
            Do("click MenuManager.SimulatorStart", "wait 5");
            Assert.True(Active("battery_help"));
            Assert.True(Get<PowerManager>().open_battery_anim.GetBool("isOn"));
            Assert.False(Get<GameManager>().GameStart);
            Do("click PowerManager.CloseBatteryMenu", "wait 1");
            Assert.False(Active("battery_help"));
        }

        [Fact] // J4
        public void TheFirstRunTeachesInSteps()
        {
            // Seeding first_run puts the game on the tutorial path, so task_text walks through its
            // steps in order.
            Start(("first_run", 1));
            Do("wait 10", "click MenuManager.SimulatorStart", "wait 7");
            var game = Get<GameManager>();
            Assert.Equal("TRY TO FLY", Text("task_text"));
            // Each tutorial step freezes time while its task card shows. A near-zero scale is
            // checked rather than zero.
            Assert.True(Time.timeScale < 0.001f);
            Do("wait 4");
            // After 4 more seconds the card's counter reads 5.
            Assert.Equal("5", Text("InfoGame_counter"));
            Do("click GameManager.resumeInfoPause", "wait 5");
            // Clicking resumeInfoPause and waiting 5 s brings the time scale back to exactly 1.
            Assert.Equal(1f, Time.timeScale);
            Do("wait 7");
            Assert.Equal("PICK UP 70 COINS", Text("task_text"));
            // Three CoinsBig touches count toward the 70-coin task before the next card appears.
            Do("wait 6", "click GameManager.resumeInfoPause", "wait 5", "touch CoinsBig", "touch CoinsBig", "touch CoinsBig", "wait 3");
            Assert.Equal("PICK UP POWER UP", Text("task_text"));
            Do("wait 6", "click GameManager.resumeInfoPause", "wait 6", "touch Rage", "click GameManager.PauseGame", "wait 2", "click GameManager.ResumeGame", "wait 6");
            Assert.Equal("RUN USING POWER UP", Text("task_text"));
            Assert.Equal(2, Get<EnemiesManager>().availableObjects.Count); // the step taken once, though the pause held it
            Do("wait 6", "click GameManager.resumeInfoPause", "wait 30");
            Assert.Equal("ENJOY RUN", Text("task_text"));
            Do("wait 6", "click GameManager.resumeInfoPause", "wait 10");
            Assert.True(game.learn_once_help);
            Assert.Equal(1, PlayerPrefs.GetInt("learn_once_help"));
            Assert.Equal(1, PlayerPrefs.GetInt("first_run"));
        }

        [Fact] // J4: a run lost during the tutorial takes none of its steps into the menu; a second life goes on with them
        public void ALostTutorialRunLeavesItsStepsBehind()
        {
            // Replays the tutorial up to its power-up step and then loses to the recycler. It runs
            // twice so that the two ways out of the second-life dialog start from the same point.
            void LoseWhileUsingThePowerUp()
            {
                Start(("first_run", 1));
                Do("wait 10", "click MenuManager.SimulatorStart", "wait 17", "click GameManager.resumeInfoPause", "wait 18",
                    "click GameManager.resumeInfoPause", "wait 5", "touch CoinsBig", "touch CoinsBig", "touch CoinsBig", "wait 9",
                    "click GameManager.resumeInfoPause", "wait 5", "touch Rage", "wait 9", "click GameManager.resumeInfoPause", "wait 6");
                Assert.Equal("RUN USING POWER UP", Text("task_text"));
                Do("touch RobotRecycler", "wait 3");
            }
            LoseWhileUsingThePowerUp();
            // Continuing after the ad keeps the tutorial running, and it goes on to its final
            // step.
            Do("click GameManager.AdsToRun", "wait 30");
            Assert.Equal("ENJOY RUN", Text("task_text"));

            LoseWhileUsingThePowerUp();
            // Closing the dialog and ending the calculation returns to the menu. The task text
            // still shows the power-up step, and learn_once_help stays false, so none of the lost
            // run's progress was kept.
            Do("click GameManager.SecondLifeClose", "wait 3", "click GameManager.EndCalculation", "wait 20");
            Assert.True(Active("Menu_UI"));
            Assert.Equal("RUN USING POWER UP", Text("task_text"));
            Assert.Equal(1f, Time.timeScale);
            Assert.False(Get<GameManager>().learn_once_help);
        }

        [Fact] // J5
        public void TheRobotRunsFliesAndTheWorldSpeedsUp()
        {
            StartRun();
            var robot = Get<Player>();
            float x = robot.transform.position.x;
            // Holding starts the boost. After half a second the robot rises, and after 3 s in all
            // it is above y 10 and off the ground.
            Do("hold", "wait 0.5");
            Assert.True(robot.rigibody2D.velocity.y > 0);
            Assert.True(Get<GameManager>().BoostOn);
            Do("wait 2.5");
            Assert.True(robot.transform.position.y > 10);
            Assert.False(robot.animator.GetBool("grounded"));
            Do("release", "wait 6");
            // After release and 6 s the robot rests back on the ground, compared to three decimal
            // places.
            Assert.Equal(-2.61f, robot.transform.position.y, 3);
            Assert.True(robot.animator.GetBool("grounded"));
            Do("wait 34");
            Assert.True(robot.pDist > 400);
            // distLabel holds two numbers split by '|'; only the first is parsed here.
            Assert.True(int.Parse(Text("distLabel").Split('|')[0]) > 400);
            Assert.True(robot.dist_fill.offsetMax.x > -300);
            // By about 40 s into the run the world has sped up to a time scale of 1.1.
            Assert.Equal(1.1f, Time.timeScale);
            Assert.Contains(Scenes.Spawned, o => o.name.StartsWith("room_") && o.transform.position.x > robot.transform.position.x);
            Assert.True(Get<MainCamera>().transform.position.x > x);
            Assert.True((Get<Companion>().transform.position - robot.transform.position).magnitude < 3);
            Assert.True(Get<RobotRecycler>().transform.position.x > -31);
            Assert.True(Active("speed_up"));
            var recycler = Get<RobotRecycler>();
            foreach (int fps in new[] { 30, 60 }) // the chase and the world keep their speed on a slower or faster device
            {
                var room = Scenes.Spawned.First(o => o.name.StartsWith("room_")).GetComponent<MoveForward>();
                float start = recycler.transform.position.x, roomStart = room.transform.position.x;
                // Each pass steps half a second of frames: 15 steps of 1/30 s, then 30 steps of
                // 1/60 s.
                for (int frame = 0; frame < fps / 2; frame++) Engine.Step(1f / fps);
                // Both passes must give the same displacement, movement × 30 within 0.01, so the
                // distance depends on elapsed time and not on how many frames were stepped.
                Assert.Equal(recycler.recyclermovement * 30, recycler.transform.position.x - start, 0.01f);
                Assert.Equal(room.objMovement * 30, room.transform.position.x - roomStart, 0.01f);
            }
        }

        [Fact] // J6
        public void PickUpsCountCoinsAndStartAPowerUp()
        {
            StartRun();
            var robot = Get<Player>();
            Do("touch Coins");
            Assert.Equal(1, (int)robot.pCoins);
            Do("touch CoinsBig");
            // A Coins touch gives 1 coin and a CoinsBig touch gives 24, so the total is 25. The
            // label shows collected|target, and here the target is 100.
            Assert.Equal(25, (int)robot.pCoins);
            Assert.Equal("25|100", Text("coinsLabel"));
            Do("touch Rage", "wait 1.5");
            // puLabel likewise shows power-ups taken|target, which is 1|1.
            Assert.Equal(1, (int)robot.powerUp_count);
            Assert.Equal("1|1", Text("puLabel"));
            Assert.True(robot.rage && robot.powerInAction);
            // whichever power the game picks shows its mark on the companion
            Assert.Contains(new[] { "got_sheeld_anim", "got_roket_anim", "got_magnet_anim", "got_rage_anim" }, Active);
            Do("wait 30");
            // After 30 s the power-up has run out.
            Assert.False(robot.powerInAction);
        }

        [Fact] // J6: a coin enters the magnet's field, and the pull brings it to the robot
        public void TheMagnetPullsCoins()
        {
            StartRun();
            var game = Get<GameManager>();
            // one power-up at a time, until the game picks one that opens the magnet's field
            for (int i = 0; i < 20; i++)
            {
                Do("touch Rage", "wait 1.5");
                // The loop stops as soon as the magnet's field object is active. Otherwise it
                // waits 25 s for the current power-up to end before touching another.
                if (game.MagnetPhis.activeSelf) break;
                Do("wait 25");
            }
            Do("touch CoinsBig");
            // The CoinsBig touch lands in the field, not on the robot, so no coins are counted
            // yet. After 3 s the pull has brought its 24 in.
            Assert.Equal(0, (int)Get<Player>().pCoins);
            Do("wait 3");
            Assert.Equal(24, (int)Get<Player>().pCoins);
        }

        [Fact] // J7: a laser stops the engine, which restarts under a blinking shield that explodes drones
        public void ALaserStopsTheEngineWhichRestartsUnderABlinkingShield()
        {
            StartRun();
            var robot = Get<Player>();
            Do("touch Drone");
            // The first drone hit kills the engine and stops the game. Four seconds later the game
            // is running again, with the shield collider enabled.
            Assert.True(robot.animator.GetBool("dead"));
            Assert.False(Get<GameManager>().GameStart);
            Do("wait 4");
            Assert.True(Get<GameManager>().GameStart);
            Assert.True(robot.sheeld_collider.enabled);
            // The drone nearest the robot is the one the next touch meets. Keeping a reference
            // lets the test see it destroyed.
            GameObject drone = Scenes.Spawned.Where(o => o.CompareTag("Drone"))
                .OrderBy(o => (o.transform.position - robot.transform.position).magnitude).First();
            Do("touch Drone", "wait 1");
            // A destroyed Unity object compares equal to null, so this checks that the shield
            // exploded the drone.
            Assert.True(drone == null);
            Assert.True(Get<GameManager>().GameStart);
            Do("wait 6");
            Assert.False(robot.gotHit);
            // After 6 more seconds the shield is off and the robot is no longer marked as hit.
            Assert.False(robot.sheeld_collider.enabled);
        }

        [Fact] // J7: after a power-up, a laser ends the rage instead of the engine; the flame pays; the recycler ends the run
        public void RageTakesAHitFlamePaysAndTheRecyclerEndsTheRun()
        {
            StartRun();
            var robot = Get<Player>();
            // With rage active, the drone hit ends the rage and shows an explosion, but the game
            // keeps running.
            Do("touch Rage", "wait 30", "touch Drone", "wait 0.5");
            Assert.False(robot.rage);
            Assert.True(Active("explosion"));
            Assert.True(Get<GameManager>().GameStart);
            Do("wait 5", "hold", "wait 0.1", "touch Drone");
            // The robot had no coins before. Touching a drone during the boost flame pays 10.
            Assert.Equal(10, (int)robot.pCoins);
            Do("release", "touch RobotRecycler", "wait 3");
            // The recycler ends the run outright; no second life is taken here.
            Assert.True(robot.dead);
            Assert.False(Get<GameManager>().GameStart);
        }

        [Fact] // J8
        public void PauseFreezesTimeAndResumeRestoresIt()
        {
            StartRun();
            Do("click GameManager.PauseGame", "wait 2");
            Assert.True(Active("pauseDialog"));
            // Pausing freezes time.
            Assert.True(Time.timeScale < 0.001f);
            Do("click GameManager.ResumeGame", "wait 4");
            // Resuming counts down first: time is still frozen 4 s after the click and back to 1
            // only after 5.1 s.
            Assert.True(Time.timeScale < 0.001f);
            Do("wait 1.1");
            Assert.Equal(1f, Time.timeScale);
            Do("click GameManager.ExitToMenu", "wait 3");
            // Exiting to the menu from a run marks the robot dead and shows the result tab.
            Assert.True(Get<Player>().dead);
            Assert.True(Active("ResultTab"));
        }

        [Fact] // J9
        public void ALostRunCanGoOnForCoins()
        {
            StartRun(("coinsCo", 800));
            Do("touch RobotRecycler", "wait 3");
            var game = Get<GameManager>();
            Assert.True(Active("second_life"));
            // With 800 saved coins, both paying and watching an ad are offered.
            Assert.True(game.continue_pay.interactable && game.continue_ads.interactable);
            Do("wait 8.5", "click GameManager.PayToRun", "wait 2");
            // Paying to continue costs 500 coins here: 800 − 500 = 300. The run then resumes with
            // no result tab.
            Assert.Equal(300, (int)Get<CloudVariables>().coinsCo);
            Assert.False(Active("second_life"));
            Assert.False(Active("ResultTab"));
            Assert.False(Get<Player>().dead);
            Do("wait 5");
            Assert.True(game.GameStart);
        }

        [Fact] // J9: continuing after an ad, once a run; the timer closes the dialog by itself
        public void SecondLifeByAdOrClosedByTheTimer()
        {
            StartRun();
            var game = Get<GameManager>();
            Do("touch RobotRecycler", "wait 3");
            // At the default balance the pay button is disabled, leaving the ad as the only way to
            // continue.
            Assert.False(game.continue_pay.interactable);
            Do("wait 8.5", "click GameManager.AdsToRun", "wait 3");
            // The ad's display is seen only through the captured output text.
            Assert.Contains("ad shown", output.ToString());
            Assert.False(Get<Player>().dead);
            Assert.False(Active("ResultTab"));
            // A second loss in the same run skips the dialog and goes straight to the result tab,
            // so the second life is offered once per run.
            Do("wait 6", "touch RobotRecycler", "wait 3");
            Assert.False(Active("second_life"));
            Assert.True(Active("ResultTab"));
            // A fresh run offers it again, and its close button sends the player to the result
            // tab.
            Do("click GameManager.EndCalculation", "wait 8", "click MenuManager.SimulatorStart", "wait 5", "touch RobotRecycler", "wait 3");
            Assert.True(game.close_second_life.interactable);
            Do("click GameManager.SecondLifeClose", "wait 0.1");
            Assert.True(Active("ResultTab"));
            Assert.False(Active("second_life"));

            StartRun();
            Do("touch RobotRecycler", "wait 3");
            Assert.True(Active("second_life"));
            // Left alone, the dialog closes itself and shows the result tab.
            Do("wait 10.1");
            Assert.False(Active("second_life"));
            Assert.True(Active("ResultTab"));

            StartRun();
            // With no ad ready, and too few coins to pay, the dialog is never shown.
            Advertisement.ready = false;
            Do("touch RobotRecycler", "wait 3");
            Assert.False(Active("second_life"));
            Assert.True(Active("ResultTab"));
        }

        [Fact] // J10: a run that meets the distance, coins and power-up tasks wins the level by itself
        public void MeetingTheTasksWinsTheLevel()
        {
            StartRun();
            // Four CoinsBig and three Coins give 99 coins, one short of the 100 target. The
            // distance and power-up tasks are met, but the level is not won yet.
            Do("wait 95", "touch CoinsBig", "touch CoinsBig", "touch CoinsBig", "touch CoinsBig", "touch Coins", "touch Coins", "touch Coins", "touch Rage", "wait 2");
            var cloud = Get<CloudVariables>();
            Assert.Equal(0, (int)cloud.levelCo);
            // One more coin makes 100, which meets the last task and wins level 1 without any
            // click.
            Do("touch Coins", "wait 2");
            Assert.Equal(1, (int)cloud.levelCo);
            Assert.True(cloud.head05CoGift);
            // The win is logged as an analytics line carrying the run's distance.
            Assert.Contains("analytics Level_1 distance=", output.ToString());
            Assert.True(Active("fireworks_1"));
            Do("wait 5");
            Assert.Equal(500, (int)cloud.coinsCo);
            Assert.True(Active("ResultTab"));
            Assert.Equal("1", Text("LevelIconMenu_text"));
        }

        [Fact] // J11
        public void EndOfRunBanksTheCoinsAndReturnsToTheMenu()
        {
            StartRun(("coinsCo", 50), ("distCo", 10));
            Do("touch CoinsBig", "wait 95", "touch RobotRecycler", "wait 3", "click GameManager.EndLevelResultTab", "wait 2");
            Assert.True(Active("ResultTab"));
            // The result tab shows the 24 coins from the single CoinsBig.
            Assert.Equal("24", Text("coinsaAchieved"));
            int dist = Get<Player>().pDist;
            Assert.True(dist > 1000);
            // Snapshots every spawned piece of the run so the test can check that all of them are
            // destroyed after the tally.
            var oldRun = Scenes.Spawned.ToList();
            Do("click GameManager.EndCalculation", "wait 8");
            Assert.All(oldRun, piece => Assert.True(piece == null));
            var cloud = Get<CloudVariables>();
            // The 24 run coins are banked on top of the seeded 50, giving 74. distCo takes the
            // run's distance.
            Assert.Equal(74, (int)cloud.coinsCo);
            Assert.Equal(dist, (int)cloud.distCo);
            Assert.Equal(1, PlayerPrefs.GetInt("totalTimes"));
            Assert.Equal(24, PlayerPrefs.GetInt("totalCoins"));
            Assert.True(Active("Menu_UI"));
            Assert.False(Active("Game_UI"));
            // The robot's distance is reset to zero for the next run.
            Assert.Equal(0, (int)Get<Player>().pDist);
            Assert.True(Get<MenuManager>().EndlessRunStart.interactable);
        }

        [Fact] // J30
        public void WorldPiecesMoveFollowClearAndWake()
        {
            StartRun();
            GameObject drone = Scenes.Spawned.First(o => o.CompareTag("Drone"));
            // The drone starts with a non-kinematic body.
            Assert.False(drone.GetComponent<Rigidbody2D>().isKinematic);
            GameObject room = Scenes.Spawned.First(o => o.name.EndsWith("Start(Clone)"));
            Vector3 roomAt = room.transform.position, droneAt = drone.transform.position;
            Do("wait 1");
            // For the first second at the normal time scale the start room keeps its x position
            // exactly.
            Assert.Equal(roomAt.x, room.transform.position.x);
            Time.timeScale = 1.2f;
            Do("wait 0.1");
            // With the scale raised to 1.2, the room's x grows within 0.1 s and the drone moves
            // vertically.
            Assert.True(room.transform.position.x > roomAt.x);
            Assert.True(drone.transform.position.y != droneAt.y);
            // The ObjectFollow object tracks the robot's x to within 1.
            Assert.Equal(Get<Player>().transform.position.x, Get<ObjectFollow>().transform.position.x, 1);
            // Removes the room's five pickups by their child names. The room itself is then
            // expected to be gone within 1.1 s.
            foreach (string piece in new[] { "coin", "coin", "coin", "big_coin", "power_up" }) Object.Destroy(room.transform.Find(piece).gameObject);
            Do("wait 1.1");
            Assert.True(room == null);
            // Get<dontdestroy>() still finds its object after the room is cleared.
            Assert.NotNull(Get<dontdestroy>());
        }
    }
}
