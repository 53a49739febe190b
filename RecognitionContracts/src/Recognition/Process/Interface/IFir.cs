using System;
using System.Drawing;

namespace Recognition.Process.Interface
{
    /// <summary>
    /// Интерфейс ФИРa.
    /// </summary>
    public interface IFir : IVersion, IGuidable, IDisposable
    {
        /// <summary>
        /// ФИР в формате плагина.
        /// </summary>
        byte[] Data { get; }   

        /// <summary>
        /// Уверенность ФИРа для понимания фото.
        /// </summary>
        double Confidence { get; }  

        /// <summary>
        /// Произвольный тэг.
        /// </summary>
        string Tag { get; }   

        /// <summary>
        /// Координаты левого глаза человека на фотографии.
        /// </summary>
        PointF EyeLeft { get; }

        /// <summary>
        /// Координаты правого глаза человека на фотографии.
        /// </summary>
        PointF EyeRight { get; }

        /// <summary>
        /// Время создания ФИРа (по серверу).
        /// </summary>
        DateTime TimeStamp { get; }

        /// <summary>
        /// Событие освобождение объекта. Применяется для ФИРов, хранимых на сервере.
        /// </summary>
        event EventHandler OnDispose;
    }
}
