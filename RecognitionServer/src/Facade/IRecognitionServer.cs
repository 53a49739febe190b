using Drarerex.FaceRecognition.Common.Facade;
using DRAREREX.Misc;
using RecognitionServer.Facade;

namespace RecognitionServer.Facade
{
	/// <summary>
	/// Фасад доступа к функциям распознавания образов
	/// </summary>
	public interface IRecognitionServer : IErrorReporter
	{
		/// <summary>
		/// Конфигурация сервера
		/// </summary>
		RecognitionServerSettings Settings { get; }
		/// <summary>
		/// Менеджер профилей матчлиста
		/// </summary>
		IManager GetMatchListManager();
		/// <summary>
		/// Менеджер протоколов
		/// </summary>
		IProtocolManager GetProtocolManager(double similarity);
		/// <summary>
		/// Менеджер запросов
		/// </summary>
		IProtocolManager GetRequestManager(double similarity, IGetCriteria criteria);
		/// <summary>
		/// Справочная информация о сервере
		/// </summary>
        RecognitionServerInfo ServerInfo { get; }
	}
}
