using DRAREREX.Misc;

namespace RecognitionServer.Interfaces
{
    /// <summary>
    /// Интерфейс доступа к логу
    /// </summary>
    public interface ILog
    {
        ///<summary>
        /// Выводит информационное сообщение в лог
        /// Расположение:
        /// Папка Logs плагина
        /// Имя файла: <дата>.log
        /// Формат записи:
        /// [hh:mm:ss] - [thread] - [record]
        /// где,
        /// hh:mm:ss - время записи
        /// thread - идентификатор/имя потока
        /// record - сообщение
        ///</summary>
        ///<param name="info">Текст сообщения </param>
        void TraceInfo(string info);
    }
}
