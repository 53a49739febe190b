using System;

namespace Recognition.Process.Interface
{
    /// <summary>
    /// Интерфейс версии.
    /// </summary>
    public interface IVersion
    {
        /// <summary>
        /// Производитель продукта (вендор).
        /// </summary>
        string VendorName { get;  }

        /// <summary>
        /// Версия продукта.
        /// </summary>
        Version Version {get;  }
    }

}
