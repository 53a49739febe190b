using System;

namespace Plugin
{
    /// <summary>
    /// Thrown when a plug-in that allows one instance at a time is created a second time.
    /// </summary>
    public class MultipleInstancesNotAllowedException : Exception
    {
    }

    /// <summary>
    /// Thrown when a template's data can't be read by the engine.
    /// </summary>
    public class BadFirException : Exception
    {
    }
}
