/*
 * Groups player settings into notification, audio, server and general sections, each value
 * persisted under its own PlayerPrefs key. BoolSetting and StringSetting read the stored value
 * once when constructed and use the default if none is stored. An assignment that changes the
 * value writes and saves PlayerPrefs, then raises ValueChanged. The constructor ties the sfx
 * toggle to listener volume.
 */
using System;
using UnityEngine;

public class GameSettings
{
    public readonly NotificationSettings notification;
    public readonly AudioSettings audio;
    public readonly ServerSettings server;
    public readonly GeneralSettings general;

    /// <summary>
    /// Each instance builds fresh setting objects that read PlayerPrefs once, so separate instances
    /// cache values and events independently.
    /// </summary>
    public GameSettings()
    {
        notification = new NotificationSettings();
        audio = new AudioSettings();
        server = new ServerSettings();
        general = new GeneralSettings();

        audio.sfx.ValueChanged += ApplySfxSetting;
        // Applied at once so the stored state takes effect at startup, not only on the next
        // change.
        ApplySfxSetting(audio.sfx.Value);
    }

    static void ApplySfxSetting(bool value)
    {
        // AudioListener.volume is the global master volume, so this makes all audio full or
        // silent.
        AudioListener.volume = value ? 1f : 0f;
    }

    public class NotificationSettings
    {
        public readonly BoolSetting construction = new BoolSetting("Notification/Construction", true);
        public readonly BoolSetting collection = new BoolSetting("Notification/Collection", true);
        public readonly BoolSetting tickets = new BoolSetting("Notification/Tickets", true);
        public readonly BoolSetting camera = new BoolSetting("Notification/Camera", true);
        public readonly BoolSetting explorer = new BoolSetting("Notification/Explorer", false);
        public readonly BoolSetting expansion = new BoolSetting("Notification/Expansion", false);
    }

    public class AudioSettings
    {
        public readonly BoolSetting music = new BoolSetting("Audio/Music", true);
        public readonly BoolSetting sfx = new BoolSetting("Audio/Sfx", true);
    }

    public class GeneralSettings
    {
        public readonly BoolSetting replayKit = new BoolSetting("General/ReplayKit", true);
        public readonly StringSetting loadingScreen = new StringSetting("General/LoadingScreen", string.Empty);
    }

    public class ServerSettings
    {
        /// <summary>
        /// Defaults to the staging server constant when no URL is stored.
        /// </summary>
        public readonly StringSetting rpcUrl = new StringSetting("Server/rpcUrl", RPCService.STAGING_SERVER);
    }

    public class BoolSetting
    {
        public event Action<bool> ValueChanged;

        bool val;
        string name;

        public BoolSetting(string name, bool defaultValue)
        {
            this.name = name;
            // Stored as 1 or 0; any non-zero stored int reads as true.
            this.val = PlayerPrefs.GetInt(name, defaultValue ? 1 : 0) != 0;
        }

        public bool Value
        {
            get { return val; }
            set
            {
                // Assigning the current value does nothing: no write, no save and no event.
                if (val != value)
                {
                    val = value;

                    PlayerPrefs.SetInt(name, value ? 1 : 0);
                    PlayerPrefs.Save();

                    if (ValueChanged != null)
                        ValueChanged(val);
                }
            }
        }
    }

    public class StringSetting
    {
        public event Action<string> ValueChanged;

        string val;
        string name;

        public StringSetting(string name, string defaultValue)
        {
            this.name = name;
            this.val = PlayerPrefs.GetString(name, defaultValue);
        }

        public string Value
        {
            get { return val; }
            set
            {
                // String != compares contents, so assigning an equal string does nothing.
                if (val != value)
                {
                    val = value;

                    PlayerPrefs.SetString(name, value);
                    PlayerPrefs.Save();

                    if (ValueChanged != null)
                        ValueChanged(val);
                }
            }
        }
    }
}
