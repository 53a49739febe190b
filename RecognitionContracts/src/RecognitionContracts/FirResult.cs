using System;
using System.Drawing;

namespace RecognitionContracts
{
    /// <summary>
    /// Результат выполнения метода <see cref="IRecognitionPlugin.CompleteCreateFir"/>.
    /// </summary>
    public class FirResult : IDisposable
    {
        /// <summary>
        /// Инициализация нового экземпляра класса <see cref="RecognitionContracts.FirResult"/>
        /// </summary>
        /// <param name="fir">ФИР.</param>
        /// <param name="img">Фотография в формате JPEG.</param>
        public FirResult(Recognition.Process.Interface.IFir fir, byte[] img)
        {
            Fir = fir;
            Image = img;
        }

        /// <summary>
        /// ФИР.
        /// </summary>
        public Recognition.Process.Interface.IFir Fir { get; protected set; }

        /// <summary>
        /// Фотография.
        /// </summary>
        public byte[] Image { get; protected set; }

        /// <summary>
        /// Освободить занимаемую память.
        /// </summary>
        public void Dispose()
        {
            // Only the FIR is disposed; the image bytes stay reachable through Image.
            if (Fir != null)
            {
                Fir.Dispose();
                // Cleared so a repeated Dispose does not dispose the FIR again.
                Fir = null;
            }
        }
    }
}
