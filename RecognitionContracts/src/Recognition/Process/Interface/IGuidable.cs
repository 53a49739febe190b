using System;

namespace Recognition.Process.Interface
{
    /// <summary>
    /// Интерфейс уникального идентификатора.
    /// </summary>
    public interface IGuidable
    {
        /// <summary>
        /// Guid.
        /// </summary>
        Guid Id { get; }
    }
}
