// Unity's part: builds the game's two scenes (Intro and Game) as Unity would load them from the
// scene files, wires every public field, and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
    public static class Scenes
    {
        public const float FrameTime = 0.02f;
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
        static GameObject prefabs;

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
                DestroyerTouches();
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
            robot.sheeld_collider.enabled = false;
            robot.flame_collider.enabled = false;
            gameManager.MagnetPhis.SetActive(false);
            gameManager.total_destroyer.SetActive(false);
            // the panels that the scene keeps hidden until the game shows them
            foreach (GameObject panel in new[] { gameManager.second_life, gameManager.ResultTab, gameManager.pauseDialog, gameManager.restartDialog })
                panel.SetActive(false);
        }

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
                    : Blank(b, name);
            if (!typeof(Component).IsAssignableFrom(type)) return null;
            if (name.StartsWith("self_") || name == "rigbodySelf" || name == "rigibody2D" || name == "playerCllider")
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
                coin.transform.localPosition = new Vector3(10 + 5 * i, -2.61f, 0);
                coin.AddComponent<Collider2D>();
            }
            Part(room.transform, "big_coin", "CoinsBig").AddComponent<Collider2D>();
            Wire(room.AddComponent<MoveForward>());
            room.AddComponent<ObjectsManager>();
            return room;
        }

        static GameObject Drone(string name)
        {
            GameObject drone = Prefab(name, "Drone", 20);
            drone.AddComponent<Rigidbody2D>().isKinematic = true;
            Wire(drone.AddComponent<drone_explosion>());
            Wire(drone.AddComponent<LaserScript>());
            Wire(drone.AddComponent<EnablePhysics>());
            return drone;
        }

        /// <summary>The objects that the game made from prefabs and that are in play.</summary>
        public static IEnumerable<GameObject> Spawned =>
            Engine.Objects.Where(o => o.activeInHierarchy && o.transform.root.gameObject.name.EndsWith("(Clone)"));

        // Unity's 2D physics for the total destroyer: once it is active, it touches every spawned
        // piece of the world around it.
        static void DestroyerTouches()
        {
            ObjectsDestroyer destroyer = Get<ObjectsDestroyer>();
            if (destroyer == null) return;
            var own = destroyer.GetComponent<Collider2D>();
            foreach (GameObject piece in Spawned.Where(o => o.transform.parent == null).ToList())
                if ((piece.transform.position - destroyer.transform.position).magnitude < 500 && piece.GetComponent<Collider2D>() is Collider2D other)
                    Touch(own, other);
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
