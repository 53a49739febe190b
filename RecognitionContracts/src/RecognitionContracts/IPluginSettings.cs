namespace RecognitionContracts
{
    /// <summary>
    /// Marks an engine plug-in's settings class: XML-serializable and shown in a property grid.
    /// </summary>
    public interface IPluginSettings
    {
    }
}
