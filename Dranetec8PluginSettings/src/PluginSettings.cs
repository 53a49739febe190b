/*
 * Holds a recognition plugin's user-editable settings: an image limit per protocol kept between 1
 * and 20, and a populations switch, both marked as plugin parameters and shown through a localized
 * expandable converter.
 */
using Drarerex.Localization.LocalizedPropertyGrid;
using RecognitionContracts;
using System;
using System.ComponentModel;

namespace Dranetec8Plugin
{
    [PluginSettings(PluginName = "Dranetec plugin 8.8")]
    [TypeConverter(typeof(LocalizedExpandableObjectConverter))]
    public class PluginSettings : IPluginSettings
    {
        const int DEFAULT_IMAGES = 2;
        const int MIN_IMAGES = 1;
        const int MAX_IMAGES = 20;
        /// <summary>
        /// Starts at 2 without passing through the setter, so the default must already lie within
        /// the 1–20 range.
        /// </summary>
        private int _maxImagesPerProtocol = DEFAULT_IMAGES;

        [PluginParameter]
        public int MaxImagesPerProtocol
        {
            get { return _maxImagesPerProtocol; }
            // Clamps out-of-range input instead of rejecting it, so 0 or negatives become 1 and 30
            // becomes 20.
            set { _maxImagesPerProtocol = Math.Max(MIN_IMAGES, Math.Min(MAX_IMAGES, value)); }
        }

        /// <summary>
        /// Left false until set.
        /// </summary>
        [PluginParameter]
        public bool UsePopulations { get; set; }
    }
}
