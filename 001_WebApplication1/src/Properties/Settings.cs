using System.Configuration;

namespace WebApplication1.Properties
{
    public sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Virtual path of the folder where uploaded files are saved; created at start.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("~/App_Data/FichiersUtilisateur")]
        public string DossierFichiersUtilisateur
        {
            get { return (string)this["DossierFichiersUtilisateur"]; }
        }
    }
}
