/*
 * Checks how the game starts from nothing, how the first-start intro leads to the tutorial, and
 * that saved progress survives a quit and a new start. It does this by scripting clicks and waits
 * and asserting on objects, labels and the cloud values.
 */
using Xunit;

namespace Tests
{
    public class StartTests : GameTest
    {
        [Fact] // J1: the tip is hidden on the very first start, shown later; the Game scene after 9 s
        public void IntroShowsATipThenLoadsTheGameScene()
        {
            // Start with no saved values is the very first start, where the tip stays hidden.
            Start();
            Do("wait 0.1");
            Assert.False(Active("did_you_know"));
            Do("wait 8.8");
            Assert.NotNull(Get<Intro>());
            Do("wait 0.2");
            // The Intro component is still present at 8.9 s and gone by 9.1 s, when the Game
            // scene's manager exists.
            Assert.Null(Get<Intro>());
            Assert.NotNull(Get<GameManager>());

            Start(("first_run", 1));
            Do("wait 0.1");
            Assert.True(Active("did_you_know"));
            Assert.Contains("!", Text("did_you_know_text"));
        }

        [Fact] // J2
        public void FirstStartPlaysTheIntroAndTheContractStartsTheFirstRun()
        {
            Start();
            Do("wait 30");
            // About 30 s into a first start the vendor alarm and the intro message appear, and the
            // endless-run button is disabled.
            Assert.True(Active("vendor_pad_alarm"));
            Assert.True(Active("intro_message_obj"));
            Assert.False(Get<MenuManager>().EndlessRunStart.interactable);
            Do("click NotificationsManager.OpenMessageIntro", "wait 1");
            Assert.True(Active("intro_message_open"));
            Do("click NotificationsManager.AcceptContract", "wait 9");
            // Accepting the contract leaves the battery at 4 after 9 s. Six seconds later the
            // tutorial run is going with its first task.
            Assert.Equal(4, (int)Get<PowerManager>().battery);
            Do("wait 6");
            Assert.True(Get<GameManager>().GameStart);
            Assert.Equal("TRY TO FLY", Text("task_text"));
        }

        [Fact] // J29
        public void ProgressIsSavedAndReadBackByANewStart()
        {
            StartInMenu();
            var cloud = Get<CloudVariables>();
            cloud.coinsCo = 1234;
            cloud.levelCo = 3;
            cloud.head02Co = true;
            // Sets values on the cloud object and saves them before quitting, so the new start
            // below can only see them through storage.
            cloud.StorageSave();
            Do("quit");

            Restart();
            Do("wait 10");
            cloud = Get<CloudVariables>();
            Assert.Equal(1234, (int)cloud.coinsCo);
            Assert.Equal(3, (int)cloud.levelCo);
            Assert.True(cloud.head02Co);
            // head03Co was never set, so it must read back false.
            Assert.False(cloud.head03Co);
            Assert.Equal("3", Text("LevelIconMenu_text"));
        }
    }
}
