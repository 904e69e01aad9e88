using System.Configuration;

namespace ClientClasses.Properties
{
    /// <summary>
    /// The settings of ClientClasses: only the connection string of the typed dataset, which
    /// ClientConnect stores and the table adapters read. Its key is a hidden string, so the setting is
    /// declared through the same look-up.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        private Settings()
        {
            LocalFileSettingsProvider provider = new LocalFileSettingsProvider();
            provider.Initialize("LocalFileSettingsProvider", new System.Collections.Specialized.NameValueCollection());
            SettingsProperty connessione = new SettingsProperty(StringTable.cs(394838943))
            {
                PropertyType = typeof(string),
                DefaultValue = string.Empty,
                Provider = provider,
                SerializeAs = SettingsSerializeAs.String
            };
            connessione.Attributes.Add(typeof(ApplicationScopedSettingAttribute), new ApplicationScopedSettingAttribute());
            connessione.Attributes.Add(typeof(SpecialSettingAttribute), new SpecialSettingAttribute(SpecialSetting.ConnectionString));
            Providers.Add(provider);
            Properties.Add(connessione);
        }
    }
}
