// The player's input, one command a line: click, hold, release, touch, wait, show, quit.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
    public class Commands
    {
        // The app store's callbacks: they credit a paid purchase, so the store is asked first. Facebook's
        // answer to an invite (PowerManager.BatteryInviteSuccess) needs someone signed in.
        static readonly string[] purchases =
        {
            "MenuManager.onMarketPurchase", "MenuManager.AddMoney10000", "MenuManager.AddMoney25000", "MenuManager.AddMoney75000",
            "PowerManager.BalanceAdd5000", "PowerManager.BalanceAdd10000", "PowerManager.BalanceAdd25000", "PowerManager.BalanceAdd75000"
        };
        readonly TextWriter output;

        public Commands(TextWriter output) { this.output = output; }

        /// <summary>Runs one command; false when the game quits.</summary>
        public bool Run(string line)
        {
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            string argument = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "click": Click(argument); break;
                case "hold": Input.SetButton("Fire1", true); break;
                case "release": Input.SetButton("Fire1", false); break;
                case "touch": Touch(argument); break;
                case "wait":
                    if (float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Scenes.Run(seconds);
                    else output.WriteLine("wait takes seconds, e.g. wait 2");
                    break;
                case "show":
                    foreach (GameObject go in Engine.Objects.Where(o => o.name.Contains(argument, StringComparison.OrdinalIgnoreCase)))
                        output.WriteLine(go.ToString());
                    break;
                case "quit": PlayerPrefs.Save(); return false;
                default: output.WriteLine("commands: click Class.method, hold, release, touch Tag, wait seconds, show [word], quit"); break;
            }
            return true;
        }

        // Presses the button bound to that public handler.
        void Click(string handler)
        {
            string[] parts = handler.Split('.');
            Type type = parts.Length == 2 ? Scenes.GameBehaviours.FirstOrDefault(t => t.Name == parts[0]) : null;
            MethodInfo method = type?.GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
            var target = type == null ? null : Engine.FindAll<MonoBehaviour>().FirstOrDefault(b => type.IsInstanceOfType(b) && b.gameObject.activeInHierarchy);
            if (method == null || target == null) { output.WriteLine("no button " + handler); return; }
            if (!Scenes.Press(target, handler, out string off)) { output.WriteLine($"button {off} is off"); return; }
            if (purchases.Contains(handler) && !Store.AppStore.Purchase(handler)) { output.WriteLine("purchase not paid"); return; }
            if (handler == "PowerManager.BatteryInviteSuccess" && !Facebook.Unity.FB.IsLoggedIn) { output.WriteLine("invite not sent"); return; }
            Engine.Safe(target, method.Name, () => method.Invoke(target, null));
        }

        // The robot runs into the nearest object in play with that tag; while the magnet's field is
        // on, a coin enters the field only, and the pull brings it to the body.
        void Touch(string tag)
        {
            Player robot = Scenes.Get<Player>();
            if (robot == null) { output.WriteLine("no robot in this scene"); return; }
            GameObject target = Engine.Objects
                .Where(o => o.activeInHierarchy && o.CompareTag(tag) && o.GetComponent<Collider2D>() != null)
                .OrderBy(o => (o.transform.position - robot.transform.position).magnitude).FirstOrDefault();
            if (target == null) { output.WriteLine($"no {tag} in play"); return; }
            GameObject magnet = Scenes.Get<GameManager>().MagnetPhis;
            var colliders = (tag == "Coins" || tag == "CoinsBig") && magnet.activeInHierarchy
                ? new[] { magnet.GetComponent<Collider2D>() }
                : new[] { robot.playerCllider, robot.sheeld_collider, robot.flame_collider };
            foreach (Collider2D own in colliders.Where(c => c != null && c.enabled && c.gameObject.activeInHierarchy))
                Scenes.Touch(own, target.GetComponent<Collider2D>());
        }
    }
}
