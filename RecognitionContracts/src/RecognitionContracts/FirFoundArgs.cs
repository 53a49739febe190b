using System;
namespace RecognitionContracts
{
    /// <summary>
    /// Данные о ФИРе который нашелся при поиске.
    /// </summary>
    public class FirFoundArgs : EventArgs
    {
        /// <summary>
        /// Конструктор с указанием Id и коэффициент схожести.
        /// </summary>
        /// <param name="id">ID найденной персоны.</param>
        /// <param name="similarity">Коэффициент схожести</param>
        public FirFoundArgs(Guid id, double similarity)
        {
            Id = id;
            // Stored as given; its scale is set by the plugin that produced the match.
            Similarity = similarity;
        }
        /// <summary>
        /// ID персоны.
        /// </summary>
        public Guid Id { get; private set; }

        /// <summary>
        /// Коэффициент схожести.
        /// </summary>
        public double Similarity { get; private set; }
    }
}
