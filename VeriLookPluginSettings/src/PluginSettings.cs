/*
 * Holds one plugin setting, MaxFirPerPerson, which starts at 2 and is kept within 1 to 20 whenever
 * it is set.
 */
using Drarerex.Localization.LocalizedPropertyGrid;
using RecognitionContracts;
using System;
using System.ComponentModel;

namespace VeriLookPlugin
{
    [TypeConverter(typeof(LocalizedExpandableObjectConverter))]
    [PluginSettings(PluginName = "Verilook plugin")]
    public class PluginSettings : IPluginSettings
    {
        private const int DEFAULT_FIRS = 2;
        private const int MIN_FIRS = 1;
        private const int MAX_FIRS = 20;

        private int _maxFirPerPerson = DEFAULT_FIRS;

        [PluginParameter]
        public int MaxFirPerPerson
        {
            get { return _maxFirPerPerson; }
            // Out-of-range values are clamped rather than rejected: 0 becomes 1, 35 becomes 20,
            // and 7 stays 7.
            set { _maxFirPerPerson = Math.Max(MIN_FIRS, Math.Min(MAX_FIRS, value)); }
        }
    }
}
