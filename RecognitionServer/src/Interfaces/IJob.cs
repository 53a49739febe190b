using System;
using RecognitionServer.Job;

namespace RecognitionServer.Interfaces
{
    /// <summary>
    /// Интерфейс задачи
    /// </summary>
    internal interface IJob : Recognition.Process.Interface.IGuidable
    {
        /// <summary>
        /// Время регистрации процесса
        /// </summary>
        DateTime CreationTime { get; }
        /// <summary>
        /// Время начала процесса
        /// </summary>
        DateTime StartTime { get; }
        /// <summary>
        /// Вызывается при окончании задачи
        /// </summary>
        event EventHandler<JobResultArgs> OnJobComplete;
    }
}
