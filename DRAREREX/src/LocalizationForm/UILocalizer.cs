using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DRAREREX.AppSetting;

namespace DRAREREX.LocalizationForm
{
    /// <summary>
    /// Puts the current culture's texts on controls, from UI.xml in the localization folder:
    /// &lt;Text Name="Form.control"&gt;text&lt;/Text&gt; entries, named by the top control's type
    /// and the control's name. Controls without an entry keep their text.
    /// </summary>
    public class UILocalizer
    {
        private const string FILE = "UI.xml";
        private static UILocalizer _instance;
        private readonly Dictionary<string, string> _texts = new Dictionary<string, string>();

        private UILocalizer()
        {
            var file = Path.Combine(IntellectSetting.Get().CurrentLocalizationPath, FILE);
            if (File.Exists(file))
            {
                foreach (var text in XElement.Load(file).Elements("Text"))
                {
                    _texts[(string)text.Attribute("Name")] = text.Value;
                }
            }
        }

        public static UILocalizer Get()
        {
            return _instance ?? (_instance = new UILocalizer());
        }

        public void Localize(Control control)
        {
            localize(control.GetType().Name, control);
        }

        private void localize(string owner, Control control)
        {
            string text;
            if (_texts.TryGetValue(owner + "." + control.Name, out text))
            {
                control.Text = text;
            }
            foreach (var child in control.Controls.Cast<Control>())
            {
                localize(owner, child);
            }
        }
    }
}
