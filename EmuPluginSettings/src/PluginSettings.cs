/*
 * Holds a single integer setting, MaxFirPerPerson, which starts at 10 and is clamped into the
 * range 1 to 100 on every assignment.
 */
using System;
using Drarerex.Localization.LocalizedPropertyGrid;
using System.ComponentModel;

using RecognitionContracts;

namespace EmuPlugin
{
  [TypeConverter(typeof(LocalizedExpandableObjectConverter))]
  [PluginSettings(PluginName = "Emulator plugin")]
  public class PluginSettings : IPluginSettings
  {
    private const int DEFAULT_FIRS = 10;
    private const int MIN_FIRS = 1;
    private const int MAX_FIRS = 100;

    private int _maxFirPerPerson = DEFAULT_FIRS;

    [PluginParameterAttribute]
    public int MaxFirPerPerson
    {
        get { return _maxFirPerPerson; }
        // Out-of-range input is clamped rather than rejected, so 0 is stored as 1 and 250 as 100.
        set { _maxFirPerPerson = Math.Max(MIN_FIRS, Math.Min(MAX_FIRS, value)); }
    }
  }
}
