/*
 * Thin wrapper over Unity PlayerPrefs for named bool, int, float and string settings. Bools are
 * stored as ints, 1 for true and 0 for false, and any nonzero int reads back as true. Writes go to
 * PlayerPrefs at once, but they reach disk only on Save or when the application quits.
 */
using UnityEngine;

namespace SyriTra
{
    public sealed class SettingManager
    {
        public bool Save()
        {
            PlayerPrefs.Save();
            // Returns true on every call.
            return true;
        }

        public bool HasSetting(string settingName)
        {
            return PlayerPrefs.HasKey(settingName);
        }

        /// <summary>
        /// 删除一条key
        /// </summary>
        /// <param name="settingName"></param>
        public void RemoveSetting(string settingName)
        {
            PlayerPrefs.DeleteKey(settingName);
        }

        /// <summary>
        /// 清空 所有key
        /// </summary>
        public void RemoveAllSettings()
        {
            // Deletes every PlayerPrefs key, not only the keys written through this class.
            PlayerPrefs.DeleteAll();
        }

        public bool GetBool(string settingName)
        {
            // A missing key reads as 0 and so returns false.
            return PlayerPrefs.GetInt(settingName) != 0;
        }

        public bool GetBool(string settingName, bool defaultValue)
        {
            // The default is passed as 1 or 0 and applies only when the key is missing.
            return PlayerPrefs.GetInt(settingName, defaultValue ? 1 : 0) != 0;
        }

        public void SetBool(string settingName, bool value)
        {
            PlayerPrefs.SetInt(settingName, value ? 1 : 0);
        }

        public int GetInt(string settingName, int defaultValue)
        {
            return PlayerPrefs.GetInt(settingName, defaultValue);
        }

        public void SetInt(string settingName, int value)
        {
            PlayerPrefs.SetInt(settingName, value);
        }

        public float GetFloat(string settingName)
        {
            // A missing key returns 0.
            return PlayerPrefs.GetFloat(settingName);
        }

        public float GetFloat(string settingName, float defaultValue)
        {
            return PlayerPrefs.GetFloat(settingName, defaultValue);
        }

        public void SetFloat(string settingName, float value)
        {
            PlayerPrefs.SetFloat(settingName, value);
        }

        public string GetString(string settingName)
        {
            return PlayerPrefs.GetString(settingName);
        }

        public string GetString(string settingName, string defaultValue)
        {
            return PlayerPrefs.GetString(settingName, defaultValue);
        }

        public void SetString(string settingName, string value)
        {
            PlayerPrefs.SetString(settingName, value);
        }
    }
}
