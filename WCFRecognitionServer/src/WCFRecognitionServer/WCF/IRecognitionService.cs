using System.ServiceModel;
using Drarerex.FaceService.Contract.FaceExceptions;
using Recognition.Setting;

namespace WCFRecognitionServer.WCF
{
    /// <summary>
    /// Remote control contract of the recognition module, covering its lifecycle, settings and
    /// video channels.
    /// </summary>
    [ServiceContract]
    public interface IRecognitionService
    {
        /// <summary>
        /// Запуск модуля.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceIsNotReadyFault))]
        void Start();

        /// <summary>
        /// Остановка модуля.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceIsNotReadyFault))]
        void Stop();

        /// <summary>
        /// Задание настроек для модуля
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceIsNotReadyFault))]
        [FaultContract(typeof (InvalidLicenceFault))]
        void Setup(ModuleSetting settings);
        
        /// <summary>
        /// Информация о распознавательном сервере.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceIsNotReadyFault))]
        ServerInfo GetServerInfo();
        
        /// <summary>
        /// Добавление видеоканала без перезапуска модуля
        /// </summary>
        /// <param name="channel">Видеоканал</param>
        [OperationContract]
        [FaultContract(typeof(ServiceIsNotReadyFault))]
        void AddFaceChannel(FaceChannel channel);

        /// <summary>
        /// Удаление видеоканала без перезапуска модуля
        /// </summary>
        /// <param name="id">Идентификатор видеоканала</param>
        [OperationContract]
        [FaultContract(typeof(ServiceIsNotReadyFault))]
        void RemoveFaceChannel(System.Guid id);

        /// <summary>
        /// Удаление всех видеоканалов без перезапуска модуля
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceIsNotReadyFault))]
        void RemoveAllFaceChannels();
    }
}
