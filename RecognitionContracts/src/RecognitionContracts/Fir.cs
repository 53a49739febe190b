using System;
using Recognition.Process.Interface;
using System.Drawing;

namespace RecognitionContracts
{
    /// <summary>
    /// Реализация интерфейса плагина ФИР.
    /// </summary>
    public class Fir : IFir
    {
        /// <summary>
        /// Ensures OnDispose is raised at most once, however many times Dispose is called.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public Fir()
        {
        }

        /// <summary>
        /// Конструктор копирования.
        /// </summary>
        /// <param name="fir">Копируемый объект.</param>
        public Fir(IFir fir)
        {
            // Shallow copy: Data shares the same byte array as the source, and OnDispose
            // subscribers are not carried over.
            Id = fir.Id;
            Version = fir.Version;
            VendorName = fir.VendorName;
            Data = fir.Data;
            TimeStamp = fir.TimeStamp;
            Confidence = fir.Confidence;
            Tag = fir.Tag;
            EyeLeft = fir.EyeLeft;
            EyeRight = fir.EyeRight;
        }

        /// <summary>
        /// Координаты глаз.
        /// </summary>
        public PointF EyeLeft { get; set; }
        /// <summary>
        /// Координаты глаз.
        /// </summary>
        public PointF EyeRight { get; set; }

        /// <summary>
        /// Фир в формате плагина.
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        /// Имя вендора плагина.
        /// </summary>
        public string VendorName { get; set; }

        /// <summary>
        /// Версия плагина.
        /// </summary>
        public Version Version { get; set; }
        
        /// <summary>
        /// Уверенность ФИРа для понимания фото.
        /// </summary>
        public double Confidence { get; set; }

        /// <summary>
        /// Произвольный тэг.
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// Время создания ФИРа (по серверу).
        /// </summary>
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// Идентификационный номер ФИРа.
        /// </summary>
        public Guid Id { get; set; }
        
        /// <summary>
        /// Событие освобождения объекта.
        /// </summary>
        public event EventHandler OnDispose;

        /// <summary>
        /// Уничтожение объекта.
        /// </summary>
        public void Dispose()
        {
            // Only the event is raised; this class holds no resources of its own to release.
            if (!_disposed)
            {
                if (OnDispose != null)
                {
                    // The event is raised with null EventArgs, so handlers must not rely on the
                    // args.
                    OnDispose(this, null);
                }
                _disposed = true;
            }
        }
    }
}
