// Stand-in for the Unity engine's value types and static services: Vector3, Color, Screen, Time,
// Debug, Random, SystemLanguage, Application and WaitForSeconds.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y) : this(x, y, 0)
        {
        }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public static Color white
        {
            get { return new Color { r = 1, g = 1, b = 1, a = 1 }; }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Until SetResolution is called, width and height read 0 here; Unity reports the real
        /// screen or window size.
        /// </summary>
        public static int width { get; private set; }

        public static int height { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        /// <summary>
        /// A whole number from min up to, but not including, max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return _random.Next(min, max);
        }
    }

    public enum SystemLanguage
    {
        English,
        Russian,
        Unknown
    }

    public static class Application
    {
        /// <summary>
        /// The language of the process's UI culture.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "ru":
                        return SystemLanguage.Russian;
                    case "en":
                        return SystemLanguage.English;
                    // Every language but Russian and English gives Unknown here, while Unity's
                    // SystemLanguage has its own value for many more, German among them.
                    default:
                        return SystemLanguage.Unknown;
                }
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    /// <summary>
    /// A box that takes touches; its size is what layouts measure.
    /// </summary>
    public class BoxCollider : Component
    {
        public Vector3 size;
    }
}
