/*
 * Holds the module's XML-serialized settings: the server settings and a match-list similarity
 * value. ServerSettings is created on first read, so it never returns null. FromXml falls back to
 * a new instance when deserialization returns null.
 */
using System;
using RecognitionServer.Facade;

namespace Recognition.Setting
{
	/// <summary>
	/// Настройки модуля
	/// </summary>
	[Serializable]
	public class ModuleSetting
	{
		private RecognitionServerSettings _serverSettings;
		public RecognitionServerSettings ServerSettings
		{
			get
			{
				if (_serverSettings == null) _serverSettings = new RecognitionServerSettings();
				return _serverSettings;
			}
			set
			{
				_serverSettings = value; 
			}
		}

		public double MatchListSimilarity { get; set; }

		public static ModuleSetting FromXml(string xmlParam)
		{
			var serializer = new DRAREREX.Serialization.XmlStringSerializer<ModuleSetting>(xmlParam);
			var result = serializer.Deserialize();
			if (result == null)
			{
				result = new ModuleSetting();
				// Reading ServerSettings here creates the default server settings before Id is
				// set.
				result.ServerSettings.Id = Guid.Empty;
			}
			return result;
		}

	}
}
