/*
 * Server settings persisted with XmlSerializer. XmlIgnore members exist only at runtime, and the
 * clean interval is stored as DBCleanTimeTicks. Plugin settings are stored as Base64 text of their
 * XML. SetPluginSettings writes that text. GetPluginSettings loads the matching settings assembly
 * from PluginsPath to learn the concrete type, then reads the text back.
 */
using DRAREREX.Misc;
using RecognitionContracts;
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace RecognitionServer.Facade
{
	public class RecognitionServerSettings
    {
		private const int DEFAULT_DAYS = 10000;

		public Guid Id;

		[XmlIgnore]
		public ISynchronizeInvoke Invoker;
		
		public string PluginDll;

        [XmlIgnore]
        public string PluginsPath;

		[XmlIgnore]
		public string DBConnectionString;
		[XmlIgnore]
		public string DBName;
		[XmlIgnore]
		public TimeSpan DBCleanTime;
        public bool WriteProtocolsAfterCompletion;

		public long DBCleanTimeTicks
		{
			get { return DBCleanTime.Ticks; }
			set { DBCleanTime = new TimeSpan( value ); }
		}

		/// <summary>
		/// Derives the settings assembly file name: for example, "Engine.dll" gives
		/// "EngineSettings.dll". Any directory part is dropped, and an empty PluginDll gives null.
		/// </summary>
		private string settingsDll
		{
			get {
				if ( !string.IsNullOrEmpty( PluginDll ) )
				return Path.GetFileNameWithoutExtension( PluginDll ) + "Settings" + Path.GetExtension( PluginDll ); 
				return null;
			}
		}		

		public IPluginSettings GetPluginSettings()
		{
			try
			{
                var loader = new PluginLoader(PluginsPath, true);
				var settings = loader.GetPluginInstances<IPluginSettings>(settingsDll);
				if (settings.Count > 0)
				{
					string xml = StringEncoder.DecodeBase64(SerializedPluginSettings);

					if ( xml != null  )
					{
						var ser = new XmlSerializer(settings[0].GetType());
						using ( var reader = new StringReader( xml ) )
							return ser.Deserialize( reader ) as IPluginSettings;
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure is traced and ends in a null result, the same as finding no
				// settings.
				ex.Trace();
			}
			return null;
		}

		public void SetPluginSettings(IPluginSettings plugin)
		{
			// Cleared first, so a null plugin or a failed serialization leaves no stale value
			// behind.
			SerializedPluginSettings = null;
			if (plugin != null)
			{
				try
				{
					var ser = new XmlSerializer(plugin.GetType());

					using (var w = new StringWriter())
					{
						ser.Serialize(w, plugin);
						SerializedPluginSettings = StringEncoder.EncodeBase64(w.ToString());
					}
				}
				catch (Exception ex)
				{
					ex.Trace();
				}
			}
		}

		public string SerializedPluginSettings { get; set; }
		
		public int ProtocolsDaysToKeep = DEFAULT_DAYS;
    }
}
