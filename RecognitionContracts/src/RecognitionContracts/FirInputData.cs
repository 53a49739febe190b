using System;
using System.Drawing;

namespace RecognitionContracts
{
    /// <summary>
    /// Входные параметры для создания ФИРа.
    /// </summary>
    public class FirInputData
    {
        /// <summary>
        /// Идентификационный номер.
        /// </summary>
        public Guid Id;

        /// <summary>
        /// Изображение.
        /// </summary>
        public Image Image;
        
        /// <summary>
        /// Метка времени.
        /// </summary>
        public DateTime Timestamp;
        
        /// <summary>
        /// Является ли запрос запросом на создание ФИРа или же просто на конвертацию.
        /// </summary>
        public bool CreateOnCompletion;

        /// <summary>
        /// Сырые данные ФИРа.
        /// </summary>
        public byte[] FirData;

        /// <summary>
        /// Качество.
        /// </summary>
        public double Quality;
    }
}
