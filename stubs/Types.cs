// Stand-in for the Unity engine's value types, assets, audio and Application (Color, Color32,
// SystemLanguage, Sprite, AudioClip, AudioSource, Application): only what the game's scripts call.
// Sound and addresses are printed through Engine.Print instead of played or opened.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public enum SystemLanguage
    {
        English,
        Portuguese,
        Spanish
    }

    /// <summary>A blank placeholder for an image asset; only its name is known.</summary>
    public class Sprite : Object
    {
    }

    /// <summary>A blank placeholder for a sound asset; only its name is known.</summary>
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool mute;

        public void Play()
        {
            if (!mute)
                Engine.Print("music: " + name + " plays");
        }

        public void Stop()
        {
            if (!mute)
                Engine.Print("music: " + name + " stops");
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            if (!mute)
                Engine.Print("sound: " + clip.name);
        }
    }

    public static class Application
    {
        /// <summary>Portuguese or Spanish from the current UI culture, English for any other.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "pt": return SystemLanguage.Portuguese;
                    case "es": return SystemLanguage.Spanish;
                    default: return SystemLanguage.English;
                }
            }
        }

        /// <summary>A folder under $XDG_CONFIG_HOME, else ~/.config, created on use.</summary>
        public static string persistentDataPath
        {
            get
            {
                string home = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
                if (string.IsNullOrEmpty(home))
                    home = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config");
                string path = Path.Combine(home, "game-saves");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void OpenURL(string url) => Engine.Print("open: " + url);
    }
}
