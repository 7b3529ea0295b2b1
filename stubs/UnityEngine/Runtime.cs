// Stand-in for the Unity engine (not Unity itself): input, time, application, logging, JSON, camera
// and sprites, only the members the scripts in src/ call and the setters the host (example/) needs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum KeyCode { Escape, Return, Space, Equals, Minus, Alpha1, Alpha2, Alpha3 }

    public static class Input
    {
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly bool[] buttonsHeld = new bool[3], buttonsDown = new bool[3];
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;

        /// <summary>
        /// An axis name that was not set gives 0 here, where Unity throws ArgumentException for an
        /// axis it has not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
        public static bool GetKey(KeyCode key) => keysDown.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetMouseButton(int button) => buttonsHeld[button];
        public static bool GetMouseButtonDown(int button) => buttonsDown[button];

        // The host sets a frame's input; it holds for that frame only.
        public static void PressKey(KeyCode key) => keysDown.Add(key);
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        public static void HoldMouseButton(int button, bool pressedThisFrame)
        {
            buttonsHeld[button] = true;
            buttonsDown[button] = pressedThisFrame;
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
            axes.Clear();
            Array.Clear(buttonsHeld);
            Array.Clear(buttonsDown);
            EventSystems.EventSystem.current.pointerOverUI = false;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 seconds per frame; in Unity it is the measured frame time.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        static string dataPath = Path.GetFullPath("saves");

        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set { dataPath = Path.GetFullPath(value); }
        }

        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static bool quitRequested { get; set; }

        /// <summary>
        /// Only sets a flag for the host to read; Unity ends the player.
        /// </summary>
        public static void Quit()
        {
            quitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine(message);
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions compact = new JsonSerializerOptions { IncludeFields = true };
        static readonly JsonSerializerOptions indented = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };

        /// <summary>
        /// System.Text.Json also writes public properties and skips private [SerializeField]
        /// fields, unlike Unity's JsonUtility.
        /// </summary>
        public static string ToJson(object obj, bool prettyPrint) => JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? indented : compact);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, compact);
    }

    // An orthographic camera over a fixed screen of 1600 x 900 pixels.
    public class Camera : Behaviour
    {
        public const float pixelWidth = 1600, pixelHeight = 900;
        public float orthographicSize = 5f;

        /// <summary>
        /// The first active Camera is returned, not the one tagged MainCamera as in Unity.
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            float unit = 2 * orthographicSize / pixelHeight;
            Vector3 p = transform.position;
            return new Vector3(p.x + (screen.x - pixelWidth / 2) * unit, p.y + (screen.y - pixelHeight / 2) * unit, p.z + screen.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            float unit = 2 * orthographicSize / pixelHeight;
            Vector3 p = transform.position;
            return new Vector3((world.x - p.x) / unit + pixelWidth / 2, (world.y - p.y) / unit + pixelHeight / 2, world.z - p.z);
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
    }

    public enum TextureWrapMode { Repeat, Clamp }

    public class Texture2D : Object
    {
        readonly Color[] pixels;
        public int width { get; }
        public int height { get; }
        public TextureWrapMode wrapMode { get; set; }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;
        /// <summary>
        /// Coordinates out of range throw here, where Unity clamps or repeats them by wrapMode.
        /// </summary>
        public Color GetPixel(int x, int y) => pixels[y * width + x];

        public void Apply()
        {
        }
    }

    public struct BoundsInt
    {
        public Vector3Int min, max;

        public IEnumerable<Vector3Int> allPositionsWithin
        {
            get
            {
                for (int z = min.z; z < max.z; z++)
                    for (int y = min.y; y < max.y; y++)
                        for (int x = min.x; x < max.x; x++)
                            yield return new Vector3Int(x, y, z);
            }
        }
    }
}
