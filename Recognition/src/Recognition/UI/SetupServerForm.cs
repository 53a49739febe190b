/*
 * Edits a RecognitionServerSettings object. On load, the form fills the database retention
 * controls and lists every settings plug-in found in the modules folder. It then preselects the
 * plug-in whose DLL matches the stored PluginDll and swaps in that plug-in's stored settings. The
 * property grid edits the selected plug-in's settings object directly. OK copies the selection and
 * the database values into Settings, while Escape closes the form with Cancel and skips that copy.
 */
namespace Recognition.UI
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    using DRAREREX.AppSetting;
    using DRAREREX.Misc;

    using Drarerex.Localization.LocalizedPropertyGrid;
    using Drarerex.Localization.LocalizedPropertyGrid.XmlProperty;

    using RecognitionContracts;

    using RecognitionServer.Facade;

    public partial class SetupServerForm : Form
    {
        private const string SETTINGS_DLL = "*Settings.dll";
        /// <summary>
        /// Localization folder plus the plugin DLL name without extension, e.g. "X.dll" gives
        /// "&lt;folder&gt;/X.xml".
        /// </summary>
        private const string LOCALIZED_SETTINGS_FORMAT = "{0}/{1}.xml";

        public SetupServerForm()
        {
            InitializeComponent();
        }

        public SetupServerForm(RecognitionServerSettings settings)
        {
            InitializeComponent();
            DRAREREX.LocalizationForm.UILocalizer.Get().Localize(this);

            // A null argument gets a fresh default object, so the caller only sees changes when it
            // passed its own instance.
            this.Settings = settings ?? new RecognitionServerSettings();
        }

        public RecognitionServerSettings Settings { get; private set; }

        #region Overrides
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                // The database settings are shown first, so a plug-in failure below can't leave
                // the control defaults for OK to store.
                dbSettingsControl1.DaysToKeep = Settings.ProtocolsDaysToKeep;
                // DBCleanTime is kept as a UTC time of day. Adding it to today's UTC date and
                // converting gives the local clock time to show, and btnOk_Click reverses this.
                dbSettingsControl1.CleanTime = (DateTime.UtcNow.Date + Settings.DBCleanTime).ToLocalTime();

                string pluginPath = Path.Combine(
                    IntellectSetting.Get().ModulesPath,
                    "FaceRecognition",
                    "FacePlugins");

                var pluginLoader =
                    new PluginLoader(pluginPath, false) { SearchMask = SETTINGS_DLL };
                List<IPluginSettings> settings = pluginLoader.GetPluginInstances<IPluginSettings>();

                var localizedReader = new XmlLocalizedPropertyReader();
                LocalizedPluginSetting.Setup(localizedReader);

                foreach (var item in settings.ConvertAll(setting => new PluginSettings(setting)))
                {
                    comboPlugins.Items.Add(item);

                    string dll = Path.GetFileNameWithoutExtension(item.PluginDll);
                    string localizedPath =
                        string.Format(LOCALIZED_SETTINGS_FORMAT, IntellectSetting.Get().CurrentLocalizationPath, dll);
                    localizedReader.AddUri(localizedPath);

                    // Matching uses the derived DLL name, so a plug-in whose attribute or file
                    // name changes starts unselected.
                    if (item.PluginDll == Settings.PluginDll)
                    {
                        this.Settings.PluginsPath = pluginPath;
                        var storedSettings = this.Settings.GetPluginSettings();
                        // If the stored settings can't be restored, the new default instance stays
                        // in the wrapper and the user is told about it.
                        if (storedSettings != null)
                            item.Settings = storedSettings;
                        else
                            MessageBox.Show("Failed to load plugin settings. Using default settings");
                        // Selecting the item raises SelectedIndexChanged, which puts these
                        // settings into the grid.
                        comboPlugins.SelectedItem = item;
                    }
                }

            }
            catch (Exception exc)
            {
                // Any failure stops loading, so plug-ins after the failing one are not listed.
                DRAREREX.Misc.ExceptionHelper.Trace(exc);
            }
        }
        #endregion

        private PluginSettings currentSettings => comboPlugins.SelectedItem as PluginSettings;

        #region UI Events
        private void comboPlugins_SelectedIndexChanged(object sender, EventArgs e)
        {
            propertyGrid1.SelectedObject = currentSettings?.Settings;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            var settings = currentSettings;
            if (settings != null)
            {
                // When no plug-in is selected nothing is saved, but the dialog still closes with
                // OK because btnOk's DialogResult is OK.
                this.Settings.SetPluginSettings(settings.Settings);
                Settings.PluginDll = settings.PluginDll;
                // This converts the shown local time back to a UTC time of day; for example, 03:00
                // local at UTC+2 is stored as 01:00.
                Settings.DBCleanTime = dbSettingsControl1.CleanTime.ToUniversalTime().TimeOfDay;

                Settings.ProtocolsDaysToKeep = dbSettingsControl1.DaysToKeep;
            }
            else
            {
                MessageBox.Show("No plugin selected");
            }
        }
        #endregion

        private void SetupServerForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Escape before the focused control does.
            if (e.KeyData == Keys.Escape)
                DialogResult = DialogResult.Cancel;
        }
    }
}
