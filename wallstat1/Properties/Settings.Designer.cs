namespace wallstat1.Properties {
    // The user settings the forms read and save (Make_model, calc); ver/ver2 give mw.ver/mw.ver2 at start, and Make_model.read_settings the dialog's options to its statics and mw.drift.
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        private static Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());
        public static Settings Default { get { return defaultInstance; } }
        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("False")] public bool cB1 { get { return (bool)this["cB1"]; } set { this["cB1"] = value; } }
        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("False")] public bool cB2 { get { return (bool)this["cB2"]; } set { this["cB2"] = value; } }
        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("False")] public bool cB3 { get { return (bool)this["cB3"]; } set { this["cB3"] = value; } }
        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("False")] public bool cB4 { get { return (bool)this["cB4"]; } set { this["cB4"] = value; } }
        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("False")] public bool cB5 { get { return (bool)this["cB5"]; } set { this["cB5"] = value; } }
        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("False")] public bool cB6 { get { return (bool)this["cB6"]; } set { this["cB6"] = value; } }
        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("False")] public bool cB7 { get { return (bool)this["cB7"]; } set { this["cB7"] = value; } }
        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("False")] public bool cB8 { get { return (bool)this["cB8"]; } set { this["cB8"] = value; } }
        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("False")] public bool wm6 { get { return (bool)this["wm6"]; } set { this["wm6"] = value; } }
        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("0")] public int name { get { return (int)this["name"]; } set { this["name"] = value; } }
        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("9")] public int fnt1 { get { return (int)this["fnt1"]; } set { this["fnt1"] = value; } }
        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("9")] public int fnt2 { get { return (int)this["fnt2"]; } set { this["fnt2"] = value; } }
        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("0.005")] public double drift { get { return (double)this["drift"]; } set { this["drift"] = value; } }
        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("")] public string wm6name { get { return (string)this["wm6name"]; } set { this["wm6name"] = value; } }
        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("")] public string wm6id { get { return (string)this["wm6id"]; } set { this["wm6id"] = value; } }
        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("N")] public string ver { get { return (string)this["ver"]; } set { this["ver"] = value; } }
        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("")] public string ver2 { get { return (string)this["ver2"]; } set { this["ver2"] = value; } }
        // Mono's Save writes a setting never assigned (still at its default) as an empty value, so "N" would come back as "":
        // each value is assigned before the save, and the file keeps every setting.
        public override void Save()
        {
            foreach (global::System.Configuration.SettingsPropertyValue v in PropertyValues)
            {
                v.PropertyValue = v.PropertyValue;
            }
            base.Save();
        }
    }
}
