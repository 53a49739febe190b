using System;

namespace RecognitionContracts
{
    /// <summary>
    /// Интерфейс простейшей проверки лицензии.
    /// 
    /// Реализуют его наследники интерфейса IRecognitionPlugin.
    /// </summary>
    public interface ILicense
    {
        /// <summary>
        /// Проверка валидности лицензии.
        /// Срок окончания лицензии, к примеру.
        /// </summary>
        /// <returns>True - ok.</returns>
        bool IsValid();

        /// <summary>
        /// Максимально возможное число ФИРов для записи в лицензии.
        /// </summary>
        /// <remarks>'-1'- число ФИРов неограничено.</remarks>
        /// <returns>Число ФИРов дозволенных лицензией.</returns>
        int GetMaxFirs();

        /// <summary>
        /// Дата окончания действия лицензии.
        /// </summary>
        DateTime ValidThrough { get; }
    }
}
