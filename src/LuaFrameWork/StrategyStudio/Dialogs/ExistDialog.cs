/*
 * Extends the base exit dialog so its two check boxes start from the choices stored in the current
 * user's registry. SaveConfig writes the current choices back as the next defaults.
 */
using DesignView.Util;
using StrategyStudio.Common;

namespace StrategyStudio.Dialogs
{
    /// <summary>
    /// The Studio's exit question: the control bar's exit dialog, whose two choices (save the
    /// layout, stop all strategies) are remembered in the registry as the next defaults.
    /// </summary>
    public class ExistDialog : VELRITOR.Dialogs.ExistDialog
    {
        /// <summary>
        /// These are the values as loaded, kept so SettingChanged can compare the current boxes
        /// with them.
        /// </summary>
        private readonly bool savedLayout;
        private readonly bool savedStop;

        public ExistDialog()
        {
            RegistryHelp registry = new RegistryHelp();
            // Save-layout is on unless the stored value is exactly "0"; any other value checks the
            // box.
            savedLayout = registry.ReadRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath, "ExitSaveLayout") != "0";
            // Stop-all works the other way: only an exact "1" checks it, so it is off by default.
            savedStop = registry.ReadRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath, "ExitStopAllStrategy") == "1";
            checkBoxSaveLayout.Checked = savedLayout;
            checkBoxStopSm.Checked = savedStop;
        }

        public bool SaveLayout
        {
            get { return checkBoxSaveLayout.Checked; }
        }

        public bool StopAllStrategy
        {
            get { return checkBoxStopSm.Checked; }
        }

        public bool SettingChanged
        {
            get { return SaveLayout != savedLayout || StopAllStrategy != savedStop; }
        }

        /// <summary>
        /// Writes both boxes as "1" or "0" whether or not they changed; SettingChanged tells
        /// whether the write would alter anything.
        /// </summary>
        public void SaveConfig()
        {
            RegistryHelp registry = new RegistryHelp();
            registry.WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath, "ExitSaveLayout", SaveLayout ? "1" : "0");
            registry.WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath, "ExitStopAllStrategy", StopAllStrategy ? "1" : "0");
        }
    }
}
