namespace RecognitionServer.Facade
{
    /// <summary>
    /// Создает DRAREREX-сервера для коммуникации по IP с внешними источниками. Каждый DRAREREX-сервер один раз инициализируется в конструкторе IRecognitionModule.
    /// Жизненный цикл компонента: STARTED->STOP->STARTED->......->STOP. Если достигнут STOP, то больше не запускается.
    /// </summary>
    public interface IFace : DRAREREX.Misc.IErrorReporter
    {
        /// <summary>
        /// Запуск сервера
        /// </summary>
        /// <param name="settings">Настройки</param>
        /// <param name="log">Интерфейс доступа к логу</param>
        void StartServer(RecognitionServerSettings settings, RecognitionServer.Interfaces.ILog log);
        /// <summary>
        /// Выключение сервера
        /// </summary>
        void StopServer(IRecognitionServer server);

        /// <summary>
        /// Cервер запущен
        /// </summary>
        event DRAREREX.Misc.ContainingEventHandler<IRecognitionServer> OnServerStarted;
        /// <summary>
        /// Cервер остановлен
        /// </summary>
        event DRAREREX.Misc.ContainingEventHandler<IRecognitionServer> OnServerStopped;
    }
}
