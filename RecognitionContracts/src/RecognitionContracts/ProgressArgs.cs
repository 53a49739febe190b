using System;

namespace RecognitionContracts
{
    /// <summary>
    /// Аргументы информирующие о состоянии сканирования БД ФИРов.
    /// </summary>
    public class ProgressArgs : EventArgs
    {
        /// <summary>
        /// Min состояние.
        /// </summary>
        public const double MIN_PROGRESS = 0.0;

        /// <summary>
        /// Мах состояние.
        /// </summary>
        public const double MAX_PROGRESS = 1.0;

        /// <summary>
        /// Конструктор состояния скана.
        /// </summary>
        /// <param name="progress">Состояние скана.</param>
        public ProgressArgs(double progress)
        {
            // Progress is a fraction from 0.0 to 1.0 inclusive, for example 0.25 for a quarter of
            // the scan; anything outside that range throws.
            if ((progress < MIN_PROGRESS) || (progress > MAX_PROGRESS))
                throw new ArgumentOutOfRangeException("progress");

            Progress = progress;
        }

        /// <summary>
        /// Состояние скана.
        /// </summary>
        public double Progress
        { get; private set; }
    }
}
