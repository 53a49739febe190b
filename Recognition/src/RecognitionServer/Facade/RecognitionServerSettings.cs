/*
 * Server settings whose XML form holds Id, PluginDll, DBCleanTimeTicks, SerializedPluginSettings,
 * WriteProtocolsAfterCompletion and ProtocolsDaysToKeep. The fields marked XmlIgnore are not
 * serialized. Plugin settings are kept as Base64-encoded XML of the plugin's concrete type.
 * Reading them back loads an instance from the companion settings DLL only to learn that type.
 * Both conversion methods trace exceptions instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Xml.Serialization;
using DRAREREX.Misc;
using RecognitionContracts;

namespace RecognitionServer.Facade
{
	public class RecognitionServerSettings
	{
		const int DEFAULT_DAYS = 10000;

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

		/// <summary>
		/// DBCleanTime is ignored by XML serialization, so it travels as a tick count through this
		/// property.
		/// </summary>
		public long DBCleanTimeTicks
		{
			get { return DBCleanTime.Ticks; }
			set { DBCleanTime = new TimeSpan(value); }
		}

		/// <summary>
		/// For example, "Face.dll" becomes "FaceSettings.dll". The result is null when PluginDll is
		/// empty.
		/// </summary>
		string settingsDll
		{
			get
			{
				if (!string.IsNullOrEmpty(PluginDll))
					return Path.GetFileNameWithoutExtension(PluginDll) + "Settings" + Path.GetExtension(PluginDll);
				return null;
			}
		}


		public IPluginSettings GetPluginSettings()
		{
			try
			{
				List<IPluginSettings> plugins = new PluginLoader(PluginsPath, true).GetPluginInstances<IPluginSettings>(settingsDll);
				if (plugins.Count > 0)
				{
					// Only the first instance is used, and only for its runtime type.
					IPluginSettings plugin = plugins[0];
					string xml = StringEncoder.DecodeBase64(SerializedPluginSettings);
					if (xml != null)
					{
						XmlSerializer serializer = new XmlSerializer(plugin.GetType());
						using (StringReader rdr = new StringReader(xml))
						{
							// The `as` cast gives null if the stored XML deserializes to a type
							// that does not implement IPluginSettings.
							return serializer.Deserialize(rdr) as IPluginSettings;
						}
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionHelper.Trace(ex);
			}
			return null;
		}
		
		public void SetPluginSettings(IPluginSettings plugin)
		{
			// The value is cleared first, so a null plugin or a failed serialization leaves null
			// instead of the old data.
			SerializedPluginSettings = null;
			if (plugin != null)
			{
				try
				{
					XmlSerializer serializer = new XmlSerializer(plugin.GetType());
					using (StringWriter sw = new StringWriter())
					{
						serializer.Serialize(sw, plugin);
						SerializedPluginSettings = StringEncoder.EncodeBase64(sw.ToString());
					}
				}
				catch (Exception ex)
				{
					ExceptionHelper.Trace(ex);
				}
			}
		}
		public string SerializedPluginSettings { get; set; }
		public bool WriteProtocolsAfterCompletion;
		/// <summary>
		/// The default equals the numericDays maximum in DBSettingsControl.
		/// </summary>
		public int ProtocolsDaysToKeep = DEFAULT_DAYS;
	}
}
