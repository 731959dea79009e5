// Stand-in for the Unity engine's services: only the members Flip It's scripts call, written from those callers.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum TouchPhase { Began, Stationary, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static Vector3 mousePosition { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 in this stub, unlike Unity, which reports the real screen size.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }

    public static class Application
    {
        /// <summary>
        /// Always Android in this stub, unlike Unity, which reports the platform it is actually
        /// running on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        /// <summary>
        /// Always false in this stub, unlike Unity, which answers true inside the editor.
        /// </summary>
        public static bool isEditor { get { return false; } }

        // Ends the host's loop.
        public static void Quit()
        {
            EngineHost.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // The game's sounds are art that is not in the repository: each is a blank placeholder named for its path.
    public class AudioClip : Object
    {
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            // Any path gives a new clip in this stub, unlike Unity, which returns null when no
            // asset exists at the path.
            return new AudioClip { name = path };
        }
    }

    // There is no sound device: a blank clip is over as soon as it starts.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get { return false; } }

        public void Play() { }
        public void Pause() { }
        public void UnPause() { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    // Kept in PlayerPrefs.txt in the working directory, written at each Set, so progress survives a restart.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values()
        {
            if (values == null)
            {
                values = new Dictionary<string, string>();
                if (File.Exists(FileName))
                {
                    foreach (string line in File.ReadAllLines(FileName))
                    {
                        string[] pair = line.Split('\t', 2);
                        values[pair[0]] = pair[1];
                    }
                }
            }
            return values;
        }

        static void Write()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in Values()) { lines.Add(pair.Key + "\t" + pair.Value); }
            File.WriteAllLines(FileName, lines);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values().TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return int.TryParse(GetString(key, null), out int value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values()[key] = value;
            Write();
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static void DeleteAll()
        {
            Values().Clear();
            Write();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    // Replaces the scene at the end of the frame.
    public static class SceneManager
    {
        public static Scene GetActiveScene() { return EngineHost.activeScene; }
        public static void LoadScene(int sceneBuildIndex) { EngineHost.pendingScene = sceneBuildIndex; }
        public static void LoadScene(string sceneName) { LoadScene(EngineHost.scenes.FindIndex(s => s.name == sceneName)); }
        public static void LoadSceneAsync(int sceneBuildIndex) { LoadScene(sceneBuildIndex); }
    }
}

namespace UnityEngine.Networking
{
    // Named by the scripts' usings; nothing in it is called.
    internal static class Unused { }
}
