using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine stand-in is one process-wide loop: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Each test starts the game from empty PlayerPrefs of its own and drives it with the host's commands.
    public abstract class GameTest : IDisposable
    {
        protected readonly StringWriter output = new StringWriter();
        /// <summary>
        /// A file name of its own for each test, so no test reads values that another test saved.
        /// </summary>
        protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        /// <summary>
        /// Kept so that Dispose can hand the console back after this test has captured it.
        /// </summary>
        readonly TextWriter console = Console.Out;
        Commands commands;

        protected GameTest()
        {
            // Set before the first start, so the game's saved values go to this test's file.
            Environment.SetEnvironmentVariable("GAME_PREFS", prefsFile);
            // Captured so that tests can assert on the lines the host writes, such as refused
            // clicks and shown ads.
            Console.SetOut(output);
            Store.AppStore.PayForTest(false);
            Facebook.Unity.FB.LogInForTest(false);
            Advertisement.ready = true;
            Input.SetButton("Fire1", false);
        }

        /// <summary>Starts the game as a player would, with these saved values.</summary>
        protected void Start(params (string key, int value)[] saved)
        {
            // Reload, then clear: a second Start in the same test also begins from empty values,
            // not from what the first part left.
            PlayerPrefs.Reload();
            PlayerPrefs.DeleteAll();
            // Later pairs overwrite earlier ones, so a caller's values win over the defaults that
            // StartInMenu puts first.
            foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
            // what the first start's intro leaves behind
            if (PlayerPrefs.GetInt("first_run") == 1) PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
            // A saved battery count gets a spent-at time of now, so a recharge is counted from
            // this start.
            if (saved.Any(s => s.key == "battery")) PlayerPrefs.SetString("sysStringBattery", DateTime.Now.ToBinary().ToString());
            // Written out before Restart, because the new start reads what was saved.
            PlayerPrefs.Save();
            Restart();
        }

        /// <summary>A new start of the game that reads what was saved.</summary>
        protected void Restart()
        {
            // Checked only from the second start on, so that errors from the first part of a test
            // are not lost when the scenes start again.
            if (commands != null) Assert.Equal(0, Engine.Errors);
            Scenes.Start();
            commands = new Commands(output);
        }

        /// <summary>Starts past the first start's intro and tutorial and waits for the menu of the Game scene.</summary>
        protected void StartInMenu(params (string key, int value)[] saved)
        {
            // The two flags skip the intro and the tutorial; the caller's values come after them
            // and can override them.
            Start(new[] { ("first_run", 1), ("learn_once_help", 1) }.Concat(saved).ToArray());
            Do("wait 10");
        }

        protected void Do(params string[] lines)
        {
            foreach (string line in lines) commands.Run(line);
        }

        protected static T Get<T>() where T : MonoBehaviour => Scenes.Get<T>();

        protected static string Text(string name) => Shown(name).GetComponent<UnityEngine.UI.Text>().text;

        protected static GameObject Shown(string name)
        {
            // The first object with that name wins. A missing name fails the test and names the
            // object instead of returning null.
            foreach (GameObject go in Engine.Objects) if (go.name == name) return go;
            throw new Xunit.Sdk.XunitException("no object " + name);
        }

        protected static bool Active(string name) => Shown(name).activeInHierarchy;

        public void Dispose()
        {
            // The console is restored and the file deleted before the last assert, so a failing
            // test still cleans up.
            Console.SetOut(console);
            File.Delete(prefsFile);
            Assert.Equal(0, Engine.Errors);
        }
    }
}
