using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;

namespace EThreadLib.Properties
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.12.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        public Settings()
        {
        }

        private static Settings defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("Data Source=10.18.0.1,1433;Initial Catalog=STROM_DB;User ID=strom_admin")]
        [SpecialSetting(SpecialSetting.ConnectionString)]
        public string STROM_DBConnectionString => (string)this[StringResources.cl(-526646009)];

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("")]
        [SpecialSetting(SpecialSetting.ConnectionString)]
        public string CONNECTION_STRING => (string)this["CONNECTION_STRING"];

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("AUDIO")]
        public string AUDIO_FOLDER => (string)this["AUDIO_FOLDER"];
    }
}
