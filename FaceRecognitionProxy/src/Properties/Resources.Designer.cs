namespace FaceRecognitionProxy.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The texts of Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager resourceManager = new ResourceManager("FaceRecognitionProxy.Properties.Resources", typeof(Resources).Assembly);

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// The engine's vendor {0}, version {1}, maximum number of templates {2} and licence end {3}.
        /// </summary>
        internal static string ServerInfoFormat => resourceManager.GetString("ServerInfoFormat", Culture);

        internal static string UnlimitedString => resourceManager.GetString("UnlimitedString", Culture);
    }
}
