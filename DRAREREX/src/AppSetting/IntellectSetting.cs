using System.IO;
using System.Xml.Linq;

namespace DRAREREX.AppSetting
{
    /// <summary>
    /// The host's settings, read once from its product.config: the modules folder, the folder of
    /// the current culture's localization files, and the culture.
    /// </summary>
    public class IntellectSetting
    {
        private static IntellectSetting _instance;

        private IntellectSetting()
        {
            var config = XElement.Load(IntellectRoot.ConfigFile);
            ModulesPath = Path.Combine(IntellectRoot.Root, (string)config.Element("modules"));
            Culture = (string)config.Element("culture");
            CurrentLocalizationPath = Path.Combine(IntellectRoot.Root, (string)config.Element("localization"), Culture);
        }

        public static IntellectSetting Get()
        {
            return _instance ?? (_instance = new IntellectSetting());
        }

        public string ModulesPath { get; private set; }
        public string CurrentLocalizationPath { get; private set; }
        public string Culture { get; private set; }
    }
}
