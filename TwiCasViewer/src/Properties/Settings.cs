using System.Configuration;

namespace TwiCasViewer.Properties
{
    internal sealed partial class Settings
    {
        // Mono saves a setting that was not set in this run as an empty value, so htmlcode would
        // come back empty at the next start: each setting is set to what it holds before a save.
        public Settings()
        {
            SettingsSaving += (sender, e) =>
            {
                foreach (SettingsProperty property in Properties)
                {
                    this[property.Name] = this[property.Name];
                }
            };
        }
    }
}
