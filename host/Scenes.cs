// Unity's part: builds the game's two scenes (Intro and Game) as Unity would load them from the
// scene files, wires every public field, and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static class Scenes
    {
        public const float FrameTime = 0.02f;
        // The floor that the robot runs on (where WorldManager puts it), and the layer of its ground collider.
        const float floorY = -2.61f;
        const int groundLayer = 8;
        // How near a coin must come to the robot's body to touch it.
        const float bodyReach = 1f;
        static readonly Assembly game = typeof(GameManager).Assembly;
        static readonly Type[] loadedFirst = { typeof(CloudVariables), typeof(StoreManager), typeof(PowerManager), typeof(NotificationsManager) };
        static readonly Type[] notInScene =
        {
            typeof(Intro), typeof(dontdestroy), typeof(drone_explosion), typeof(LaserScript), typeof(EnablePhysics),
            typeof(ObjectsManager), typeof(MoveForward), typeof(FlameHit), typeof(Magnet), typeof(ObjectsDestroyer), typeof(ObjectFollow)
        };
        static readonly string[] followRobot = { "trPlayer", "em_player_tr", "player_tr", "targetCamera", "targetRecycler", "target" };
        static readonly string[] ownTransform = { "tr", "trCamera", "trRecycler", "trMovingObj" };
        static readonly Dictionary<Type, MonoBehaviour> scene = new Dictionary<Type, MonoBehaviour>();
        static readonly Dictionary<string, GameObject> placed = new Dictionary<string, GameObject>();
        static GameObject prefabs, ground;

        public static T Get<T>() where T : MonoBehaviour => Engine.FindAll<T>().FirstOrDefault(b => b.gameObject.activeInHierarchy);

        public static IEnumerable<Type> GameBehaviours =>
            game.GetTypes().Where(t => typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract);

        /// <summary>A new start of the game: saved data is read again and the Intro scene loads.</summary>
        public static void Start()
        {
            Engine.Reset();
            PlayerPrefs.Reload();
            Engine.SceneBuilder = Build;
            Build("Intro");
        }

        /// <summary>Lets that much time pass, frame by frame.</summary>
        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += FrameTime)
            {
                Engine.Step(FrameTime);
                Player robot = Get<Player>();
                Floor(robot);
                DestroyerTouches();
                MagnetPullTouches(robot);
            }
        }

        public static void Build(string name)
        {
            scene.Clear();
            placed.Clear();
            using (Engine.Building())
            {
                if (name == "Intro")
                {
                    Wire(Add(typeof(Intro)));
                    Add(typeof(dontdestroy));
                    return;
                }
                prefabs = new GameObject("prefabs");
                prefabs.SetActive(false);
                var types = loadedFirst.Concat(GameBehaviours.Except(loadedFirst).Except(notInScene).OrderBy(t => t.Name)).ToList();
                foreach (Type t in types) Add(t);
                Transform robot = scene[typeof(Player)].transform;
                robot.gameObject.AddComponent<Rigidbody2D>();
                scene[typeof(RobotRecycler)].tag = "RobotRecycler";
                scene[typeof(RobotRecycler)].gameObject.AddComponent<Collider2D>();
                ground = new GameObject("ground") { layer = groundLayer };
                ground.AddComponent<Collider2D>();
                Place<Magnet>(robot, "MagnetPhis");
                Place<ObjectsDestroyer>(null, "total_destroyer");
                Place<FlameHit>(robot, "flame_collider");
                Place<ObjectFollow>(null, "background");
                foreach (MonoBehaviour b in scene.Values.ToList()) Wire(b);
                SceneValues();
            }
        }

        // Scene values that the jobs need and that are 0 by default (the code's own texts say
        // "RUN x5", "RUN 4500 M", "COLLECT 1000 COINS").
        static void SceneValues()
        {
            var power = (PowerManager)scene[typeof(PowerManager)];
            power.daily_task_times = 5;
            power.daily_task_meters = 4500;
            power.daily_task_coins = 1000;
            power.how_long_wait_battery = 30;
            var gameManager = (GameManager)scene[typeof(GameManager)];
            gameManager.second_life_count = 10;
            gameManager.time_step_pause = 1f;
            gameManager.time_step_learn = 1f;
            ((WorldManager)scene[typeof(WorldManager)]).world_prefab_width = 30;
            ((EnemiesManager)scene[typeof(EnemiesManager)]).em_respownDistance = 30;
            ((RobotRecycler)scene[typeof(RobotRecycler)]).trRecycler.position = new Vector2(-31.826f, 1.02f);
            var robot = (Player)scene[typeof(Player)];
            foreach (RectTransform bar in new[] { robot.coins_bar, robot.pu_bar, robot.dist_bar }) bar.rect = new Rect(0, 0, 300, 30);
            robot.groundCheckLayerMask.value = 1 << groundLayer;
            robot.sheeld_collider.enabled = false;
            robot.flame_collider.enabled = false;
            gameManager.MagnetPhis.SetActive(false);
            gameManager.total_destroyer.SetActive(false);
        }

        // The placeholders that the scene shows from the start: those that a start shows without the
        // player asking, and those that the code never shows or hides. Every other placeholder is one
        // that the code shows on demand with SetActive(true) (dialogs, notices, marks, locks, effects,
        // tutorial cards and steps, stars, the reward button), and it starts hidden.
        static readonly string[] shownAtStart =
        {
            "did_you_know", "Menu_UI", "task_text_object", "extra_menu", "start_noise", "ZZZ_sleep", "vendor_store",
            "rrm_logo_obj", "exit_pause_menu", "Extra_menu_obj", "MainMenu_obj", "scr_buy_money", "old_reward_icon", "own_D_01",
            "first_run_obj", "point_to_menu", "vendor_pad_music", "btn_obj_robot", "btn_obj_companion", "btn_obj_buy_money", "lightPos"
        };

        static GameObject Placeholder(MonoBehaviour owner, string name)
        {
            GameObject go = Blank(owner, name);
            go.SetActive(shownAtStart.Contains(name));
            return go;
        }

        // The scene's buttons that the code switches (interactable or SetActive): a handler, the field
        // of its button (of several, any one that can be pressed will do), and the panel that it sits
        // in or the lock over it.
        static readonly Dictionary<string, string> bindings = Bindings();

        static Dictionary<string, string> Bindings()
        {
            var bindings = new Dictionary<string, string>
            {
                ["MenuManager.SimulatorStart"] = "EndlessRunStart",
                ["GameManager.PauseGame"] = "pauseBTN",
                ["GameManager.PayToRun"] = "continue_pay in second_life",
                ["GameManager.AdsToRun"] = "continue_ads in second_life",
                ["GameManager.SecondLifeClose"] = "close_second_life in second_life",
                ["GameManager.resumeInfoPause"] = "learn_0_btn,learn_1_btn,learn_2_btn,learn_3_btn,learn_4_btn",
                ["NotificationsManager.OpenMessageIntro"] = "intro_message_btn",
                ["NotificationsManager.AcceptContract"] = "accept_contract_btn",
                ["NotificationsManager.FirstMoney"] = "WL1",
                ["MenuManager.main_menu_ON"] = "open_menu_btn",
                ["MenuManager.main_menu_OFF"] = "close_menu_btn",
                ["MenuManager.BuyMyRobot"] = "BuyRobot",
                ["MenuManager.ScrRobot"] = "btn_robot",
                ["MenuManager.ScrDrone"] = "btn_drone",
                ["MenuManager.ScrExpert"] = "btn_expert",
                ["MenuManager.ScrPrize_ST"] = "btn_prize",
                ["MenuManager.ScrBuyMoney_ST"] = "btn_buy_money",
                ["MenuManager.instagram_post"] = "instagram_share",
                ["MenuManager.facebook_post"] = "facebook_share",
                ["MenuManager.twitter_post"] = "twitter_share",
                ["MenuManager.google_post"] = "google_share",
                ["MenuManager.reset"] = "reset_yes",
                ["MenuManager.reset_dlg_close"] = "reset_no",
                ["MenuManager.SoundOffToggle"] = "SoundOff",
                ["PowerManager.assignSheeld"] = "assign_sheeld_btn",
                ["PowerManager.assignMagnet"] = "assign_magnet_btn",
                ["PowerManager.assignRoket"] = "assign_roket_btn",
                ["PowerManager.assignSuperRage"] = "assign_super_rage_btn",
                ["PowerManager.BatteryBuy"] = "battery_buy",
                ["PowerManager.BatteryAds"] = "battery_ads",
                ["PowerManager.BatteryInvite"] = "battery_invite",
                ["PowerManager.BalanceAds"] = "balance_ads",
                ["PowerManager.GetDailyReward"] = "reward_btn"
            };
            for (int i = 3; i <= 7; i++) bindings["MenuManager.factory_class_0" + i] = "factory_0" + i;
            for (int i = 8; i <= 14; i++) bindings[$"MenuManager.tuned_class_{i:00}"] = $"tuned_{i:00} under tuned_lock";
            for (int i = 15; i <= 21; i++) bindings["MenuManager.galaxy_class_" + i] = $"galaxy_{i} under galaxy_lock";
            for (int i = 4; i <= 6; i++) bindings["MenuManager.tuned_class_D_0" + i] = $"tuned_D_0{i} under tuned_lock";
            for (int i = 7; i <= 9; i++) bindings["MenuManager.galaxy_class_D_0" + i] = $"galaxy_D_0{i} under galaxy_lock";
            for (int i = 1; i <= 9; i++) bindings[$"MenuManager.Iteam_{i}_run"] = $"iteam_{i} under lock_robot_{(i + 2) / 3}";
            return bindings;
        }

        /// <summary>Presses the button bound to that handler, as the scene does: true when it can be
        /// pressed (a toggle flips), else false with the name of the button that is off.</summary>
        public static bool Press(MonoBehaviour target, string handler, out string off)
        {
            off = null;
            if (!bindings.TryGetValue(handler, out string binding)) return true;
            string[] words = binding.Split(' ');
            string[] buttons = words[0].Split(',');
            object button = buttons.Select(name => Field(target, name)).FirstOrDefault(CanPress);
            bool outer = words.Length < 3 || ((GameObject)Field(target, words[2])).activeInHierarchy == (words[1] == "in");
            if (button == null || !outer)
            {
                off = buttons[0];
                return false;
            }
            if (button is Toggle toggle) toggle.isOn = !toggle.isOn;
            return true;
        }

        static object Field(MonoBehaviour target, string name) => target.GetType().GetField(name).GetValue(target);

        static bool CanPress(object button) =>
            button is GameObject go ? go.activeInHierarchy : ((Selectable)button).interactable && ((Component)button).gameObject.activeInHierarchy;

        static MonoBehaviour Add(Type type)
        {
            var b = (MonoBehaviour)new GameObject(type.Name).AddComponent(type);
            scene[type] = b;
            return b;
        }

        // Every public field as the scene file would fill it.
        static void Wire(MonoBehaviour b)
        {
            foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.DeclaringType.Assembly == game))
            {
                object value = Resolve(b, f.Name, f.FieldType);
                if (value != null) f.SetValue(b, value);
            }
        }

        static object Resolve(MonoBehaviour b, string name, Type type)
        {
            Transform robot = scene.TryGetValue(typeof(Player), out MonoBehaviour p) ? p.transform : null;
            if (typeof(MonoBehaviour).IsAssignableFrom(type)) return scene.TryGetValue(type, out MonoBehaviour m) ? m : null;
            if (type == typeof(Sprite)) return new Sprite(name);
            if (type == typeof(List<Sprite>)) return new List<Sprite> { new Sprite(name) };
            if (type == typeof(List<GameObject>)) return PrefabList(name);
            if (type == typeof(Transform))
                return followRobot.Contains(name) ? robot : ownTransform.Contains(name) ? b.transform : Blank(b, name).transform;
            if (type == typeof(GameObject))
                return name.StartsWith("self_") ? b.gameObject
                    : placed.TryGetValue(name, out GameObject own) ? own
                    : name.EndsWith("Start") ? Room(name)
                    : Placeholder(b, name);
            if (!typeof(Component).IsAssignableFrom(type)) return null;
            if (name.StartsWith("self_") || name == "rigbodySelf" || name == "rigibody2D" || name == "playerCllider" || name == "animator")
                return b.GetComponent(type) ?? b.gameObject.AddComponent(type);
            if (name == "flame_collider") return placed[name].GetComponent<Collider2D>();
            if (name == "sheeld_collider") return Part(robot, name, "Sheeld").AddComponent<Collider2D>();
            if (type == typeof(RectTransform)) return Part(b.transform, new GameObject(name, type)).transform;
            return Blank(b, name).AddComponent(type);
        }

        static GameObject Blank(MonoBehaviour owner, string name) => Part(owner.transform, name, "Untagged");

        static GameObject Part(Transform parent, string name, string tag) => Part(parent, new GameObject(name) { tag = tag });

        static GameObject Part(Transform parent, GameObject go)
        {
            go.transform.SetParent(parent);
            return go;
        }

        // A behaviour that sits on an object of the scene, with the collider it is touched through.
        static void Place<T>(Transform parent, string name) where T : MonoBehaviour
        {
            GameObject go = Part(parent, name, "Untagged");
            go.AddComponent<CircleCollider2D>();
            scene[typeof(T)] = go.AddComponent<T>();
            placed[name] = go;
        }

        static List<GameObject> PrefabList(string name)
        {
            if (name.StartsWith("R") && name.Length == 2) return new List<GameObject> { Room("room_" + name) };
            if (name.StartsWith("LPU")) return new List<GameObject> { Prefab("power_up_" + name, "Rage", 20) };
            if (name.StartsWith("L") && name.Length == 2) return new List<GameObject> { Drone("drone_" + name) };
            return new List<GameObject>();
        }

        // Placeholder prefabs carry what the code looks up in them: a child named boundary, the
        // tags that the code compares, and the prefab scripts.
        static GameObject Prefab(string name, string tag, float width)
        {
            var go = new GameObject(name) { tag = tag };
            go.transform.SetParent(prefabs.transform);
            go.AddComponent<Collider2D>();
            go.AddComponent<SpriteRenderer>();
            Part(go.transform, "boundary", "Untagged").transform.localScale = new Vector3(width, 1, 1);
            return go;
        }

        static GameObject Room(string name)
        {
            GameObject room = Prefab(name, "Untagged", 30);
            for (int i = 0; i < 3; i++)
            {
                GameObject coin = Part(room.transform, "coin", "Coins");
                coin.transform.localPosition = new Vector3(10 + 5 * i, floorY, 0);
                coin.AddComponent<Collider2D>();
            }
            Part(room.transform, "big_coin", "CoinsBig").AddComponent<Collider2D>();
            GameObject powerUp = Part(room.transform, "power_up", "Rage");
            powerUp.transform.localPosition = new Vector3(25, floorY, 0);
            powerUp.AddComponent<Collider2D>();
            Wire(room.AddComponent<MoveForward>());
            room.AddComponent<ObjectsManager>();
            return room;
        }

        static GameObject Drone(string name)
        {
            GameObject drone = Prefab(name, "Drone", 20);
            Rigidbody2D body = drone.AddComponent<Rigidbody2D>();
            body.isKinematic = true;
            body.gravityScale = 0;
            Wire(drone.AddComponent<drone_explosion>());
            Wire(drone.AddComponent<LaserScript>());
            Wire(drone.AddComponent<EnablePhysics>());
            return drone;
        }

        /// <summary>The objects that the game made from prefabs and that are in play.</summary>
        public static IEnumerable<GameObject> Spawned =>
            Engine.Objects.Where(o => o.activeInHierarchy && o.transform.root.gameObject.name.EndsWith("(Clone)"));

        // Unity's 2D physics where the jobs need it: no body goes below the floor, and the ground
        // collider lies under the robot.
        static void Floor(Player robot)
        {
            if (ground == null) return;
            foreach (Rigidbody2D body in Engine.FindAll<Rigidbody2D>())
                if (body.transform.position.y < floorY)
                {
                    body.transform.position = new Vector3(body.transform.position.x, floorY, body.transform.position.z);
                    if (body.velocity.y < 0) body.velocity.y = 0;
                }
            if (robot != null) ground.transform.position = new Vector3(robot.transform.position.x, floorY, 0);
        }

        // Once the total destroyer is active, it touches every spawned piece of the world.
        static void DestroyerTouches()
        {
            ObjectsDestroyer destroyer = Get<ObjectsDestroyer>();
            if (destroyer == null) return;
            var own = destroyer.GetComponent<Collider2D>();
            foreach (GameObject piece in Spawned.Where(o => o.transform.parent == null).ToList())
                if (piece.GetComponent<Collider2D>() is Collider2D other)
                    Touch(own, other);
        }

        // The robot's body touches a coin that the magnet's pull brings within its reach.
        static void MagnetPullTouches(Player robot)
        {
            Magnet magnet = Get<Magnet>();
            if (magnet == null || robot == null) return;
            foreach (GameObject coin in magnet.coins.ToList())
                if (coin != null && coin.activeInHierarchy && (coin.transform.position - robot.transform.position).magnitude < bodyReach)
                    Touch(robot.playerCllider, coin.GetComponent<Collider2D>());
        }

        /// <summary>Sends OnTriggerEnter2D both ways between two colliders, as Unity's 2D physics would.</summary>
        public static void Touch(Collider2D a, Collider2D b)
        {
            if (a == null || b == null) return;
            Engine.Safe(null, "OnTriggerEnter2D", () => b.gameObject.SendMessage("OnTriggerEnter2D", a));
            if (a != null && b != null) Engine.Safe(null, "OnTriggerEnter2D", () => a.gameObject.SendMessage("OnTriggerEnter2D", b));
        }
    }
}
