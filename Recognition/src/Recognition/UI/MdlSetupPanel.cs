/*
 * Keeps one ModuleSetting object in step with the panel's controls. Configure loads a setting
 * object and the detector lists into the controls. Each read of Settings writes the similarity
 * spinner and checkbox back into that same object before returning it. The setting stores
 * similarity as a fraction, and the spinner shows it as a percent scaled by PERCENTS.
 */
namespace Recognition.UI
{
    using System.Linq;

    using Recognition.Setting;

    public partial class MdlSetupPanel : System.Windows.Forms.UserControl
    {
        public MdlSetupPanel()
        {
            InitializeComponent();
            DRAREREX.LocalizationForm.UILocalizer.Get().Localize(this);
        }

        public ModuleSetting Settings
        {
            get
            {
                // Because values are pulled from the controls on every read, callers get the
                // current edits rather than the values that were passed to Configure.
                UpdateData();
                return _settings;
            }
        }

        private ModuleSetting _settings = new ModuleSetting();

        public void Configure(System.Collections.Generic.List<FaceCaptureBaseObject> availableFaceCap, System.Collections.Generic.List<FaceCaptureBaseObject> chooseItem, ModuleSetting curSetting)
        {
            // The panel keeps and later changes this very instance, so the caller's object
            // receives the edits.
            if (curSetting != null)
                _settings = curSetting;
            else
                _settings = new ModuleSetting();

            chooseElements.SelectedItems = chooseItem.Cast<object>().ToList();
            chooseElements.AvailableItem = availableFaceCap.Cast<object>().ToList();

            try
            {
                // For example, 0.8 is shown as 80. A value outside the spinner's range throws; the
                // exception is traced and the spinner keeps its earlier value.
                numericSimilarity.Value = System.Convert.ToDecimal(_settings.MatchListSimilarity * PERCENTS);
            }
            catch (System.Exception ex)
            {
                DRAREREX.Misc.ExceptionHelper.Trace(ex);
            }

            chkWriteOnCompletion.Checked = _settings.ServerSettings.WriteProtocolsAfterCompletion;
        }

        public System.Collections.Generic.List<FaceCaptureBaseObject> SelectedDetectors
        {
            get
            {
                System.Collections.Generic.List<FaceCaptureBaseObject> list =
                    chooseElements.SelectedItems.Cast<FaceCaptureBaseObject>().ToList();
                return list;
            }
        }

        private void UpdateData()
        {
            // This is the reverse of the scaling in Configure: 80 in the spinner is stored as 0.8.
            _settings.MatchListSimilarity = (double)numericSimilarity.Value / PERCENTS;
            _settings.ServerSettings.WriteProtocolsAfterCompletion = chkWriteOnCompletion.Checked;
        }

        private void btnSetupServer_Click(object sender, System.EventArgs e)
        {
            // The dialog works on the ServerSettings object itself, so its OK button changes the
            // shared setting directly.
            using (var form = new SetupServerForm(_settings.ServerSettings))
            {
                form.ShowDialog(this);
            }
        }
    }
}
