// Stand-in for the engine (not the engine itself): the frame loop, time, input, scene loading and
// the plain components that src/ uses. No physics solver, renderer, sound or animation clips:
// a body moves by its velocity, an animator keeps its triggers, a sound keeps that it played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public enum TouchPhase { Moved }

    public static class Input
    {
        /// <summary>The pointer's screen position in pixels, set by the player.</summary>
        public static Vector3 mousePosition;
        /// <summary>The touches and the Mouse Y axis of the next frame, set by the player; the loop clears them after it.</summary>
        public static Touch[] touches = new Touch[0];
        public static float mouseY;

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static float GetAxis(string axisName) => axisName == "Mouse Y" ? mouseY : 0f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Collider2D : Behaviour { }

    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>A push that adds to the velocity, as on a body of unit mass.</summary>
        public void AddForce(Vector2 force) => velocity = velocity + force;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public int pixelWidth = 800, pixelHeight = 600;

        public static Camera main => EngineLoop.Active().Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>Maps screen pixels onto world units linearly, the screen's middle on the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2 * orthographicSize / pixelHeight;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x - pixelWidth / 2f) * unitsPerPixel,
                centre.y + (position.y - pixelHeight / 2f) * unitsPerPixel, centre.z + position.z);
        }
    }

    /// <summary>The stand-in's own loop, driven by the player: frames, coroutines, destroys and scene loads.</summary>
    public static class EngineLoop
    {
        /// <summary>Builds the scene of a build index into the emptied scene; set by the player.</summary>
        public static Action<int> BuildScene;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int sceneIndex;
        static int? pendingScene;
        static float time;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resumeAt;
        }

        /// <summary>Every object of the loaded scene, active or not.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;
        internal static IEnumerable<GameObject> Active() => objects.Where(o => o.activeInHierarchy);

        /// <summary>Takes an object and its children out of the scene, to serve as a template.</summary>
        public static GameObject MakePrefab(GameObject gameObject)
        {
            objects.Remove(gameObject);
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                MakePrefab(gameObject.transform.GetChild(i).gameObject);
            }
            return gameObject;
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                method = methods[(type, name)] = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            return method;
        }

        static void Call(MonoBehaviour behaviour, string name) => Method(behaviour.GetType(), name)?.Invoke(behaviour, null);

        static IEnumerable<MonoBehaviour> Running() =>
            Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        static void StartNew()
        {
            foreach (MonoBehaviour behaviour in Running().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) => Advance(new Routine { owner = owner, body = body });

        static void Advance(Routine routine)
        {
            routines.Remove(routine);
            if (routine.body.MoveNext())
            {
                routine.resumeAt = time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
                routines.Add(routine);
            }
        }

        /// <summary>One frame: Start where due, Update, coroutines, bodies moving, then destroys and a scene load.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            StartNew();
            foreach (MonoBehaviour behaviour in Running())
            {
                if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (Routine routine in routines.ToList())
            {
                if (time >= routine.resumeAt && objects.Contains(routine.owner.gameObject))
                {
                    Advance(routine);
                }
            }
            foreach (Rigidbody2D body in Active().Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                body.transform.position = body.transform.position + (Vector3)(body.velocity * deltaTime);
            }
            Input.touches = new Touch[0];
            Input.mouseY = 0;
            foreach (GameObject gameObject in destroyed)
            {
                Remove(gameObject);
            }
            destroyed.Clear();
            if (pendingScene is int index)
            {
                Load(index);
            }
        }

        static void Remove(GameObject gameObject)
        {
            objects.Remove(gameObject);
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                Remove(gameObject.transform.GetChild(i).gameObject);
            }
        }

        internal static void Request(int index) => pendingScene = index;

        /// <summary>Empties the scene, has the player build the scene of that index, and starts its scripts.</summary>
        public static void Load(int index)
        {
            pendingScene = null;
            objects.Clear();
            destroyed.Clear();
            routines.Clear();
            sceneIndex = index;
            BuildScene(index);
            StartNew();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => EngineLoop.Request(sceneBuildIndex);
        public static Scene GetActiveScene() => new Scene { buildIndex = EngineLoop.sceneIndex };
    }
}
