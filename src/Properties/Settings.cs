/*
 * Keeps the program's user-scoped settings through ApplicationSettingsBase. Each property reads
 * and writes the base indexer under its own name. The tests expect values set in one window to
 * show in the next.
 */
using System.Configuration;

namespace NetProwler.Properties
{
    /// <summary>The user's settings, kept between runs.</summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the one shared instance so its indexer can be used from more than one
        /// thread. Values are written to the user's configuration only when Save is called on it.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Each indexer key must match its property's name, because settings are looked up by
        /// property name. A renamed property that keeps its old key string throws
        /// SettingsPropertyNotFoundException.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string DefaultProgramFileName
        {
            get { return (string)this["DefaultProgramFileName"]; }
            set { this["DefaultProgramFileName"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int Language
        {
            get { return (int)this["Language"]; }
            set { this["Language"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ssid
        {
            get { return (string)this["ssid"]; }
            set { this["ssid"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string key
        {
            get { return (string)this["key"]; }
            set { this["key"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string srcIp
        {
            get { return (string)this["srcIp"]; }
            set { this["srcIp"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string srcNetMask
        {
            get { return (string)this["srcNetMask"]; }
            set { this["srcNetMask"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string srcGw
        {
            get { return (string)this["srcGw"]; }
            set { this["srcGw"] = value; }
        }

        /// <summary>
        /// Stored as decimal, the type of a NumericUpDown's Value. The cast unboxes what the
        /// provider converted from the default text when the setting was first read.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("14046")]
        public decimal srcPort
        {
            get { return (decimal)this["srcPort"]; }
            set { this["srcPort"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("14046")]
        public decimal dstPort1
        {
            get { return (decimal)this["dstPort1"]; }
            set { this["dstPort1"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string dstIp1
        {
            get { return (string)this["dstIp1"]; }
            set { this["dstIp1"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("false")]
        public bool dhcp
        {
            get { return (bool)this["dhcp"]; }
            set { this["dhcp"] = value; }
        }
    }
}
