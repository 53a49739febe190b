using System;
using DRAREREX.Misc;

namespace RecognitionServer.Facade
{
    /// <summary>
    /// Участвуют в событиях сразу трех менеджеров (MatchList, Protcol, Request).
    /// </summary>
    public interface IManagerEvents
    {
        /// <summary>
        /// Вызывается при изменении элемента.
        /// </summary>
        event ContainingEventHandler<Guid> OnModified;
        /// <summary>
        /// Вызывается при удалении элемента
        /// </summary>
        event ContainingEventHandler<Guid> OnRemoved;
    }
}
