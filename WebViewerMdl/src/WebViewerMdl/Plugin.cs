/*
 * Provides the setup panel for window settings. OnPanelLoad reads the "settings" parameter,
 * decodes it from Base64 and deserializes the XML into WindowSettings for the panel. OnPanelSave
 * writes the panel's current settings back under the same key. Exceptions are traced, and in that
 * case OnPanelSave returns an empty string.
 */
using System.Drawing;
using System;
using System.Windows.Forms;
using MdlContracts;
using DRAREREX.Misc;
using DRAREREX.Serialization;
using DRAREREX.Misc.UICtrl;
using WebViewerMdl.UI;
using DRAREREX.AppSetting;

namespace WebViewerMdl
{
	/// <summary>
	///  Плагин для работы с модулем
	/// </summary>
	public class Plugin : IMdlPlugin
	{
		private SetupPanel _setupPanel;
		private static readonly Point DEFAULT_LOCATION = new Point(250, 0);

		/// <summary>
		/// Конструктор
		/// </summary>
		public Plugin()
		{
			try
			{
				IntellectRoot.InitRoot();
				Application.EnableVisualStyles();
				_setupPanel = new SetupPanel();
				_setupPanel.Location = DEFAULT_LOCATION;
			}
			catch (Exception ex)
			{
				error(ex);
			}
		}

		#region IMdlPlugin

		/// <summary>
		/// При загрузке плагина
		/// </summary>
		public void OnPanelLoad(String parameters)
		{
			try
			{
				var msg = new Msg(parameters);

				// A missing or malformed settings value throws here and is traced, leaving the
				// panel's settings unchanged.
				var xmlToLoad = StringEncoder.DecodeBase64(msg.GetParam("settings"));
				_setupPanel.WindowSettings = new XmlStringSerializer<WindowSettings>(xmlToLoad).Deserialize();
			}
			catch (Exception ex)
			{
				error(ex);
			}
		}

		/// <summary>
		/// При сохранении
		/// </summary>
		public String OnPanelSave()
		{
			try
			{
				var msg = new Msg("X", "X", "X");
				msg.SetXmlParam("settings", _setupPanel.WindowSettings);
				return msg.ToString();
			}
			catch (Exception ex)
			{
				error(ex);
			}
			return string.Empty;
		}

		public Control GetControl()
		{
			return _setupPanel;
		}

		public void Dispose()
		{
			try
			{
				_setupPanel.Dispose();
				// From here on, GetControl returns null, and the other members fail into the trace
				// handler.
				_setupPanel = null;
			}
			catch (Exception ex)
			{
				error(ex);
			}
		}

		#endregion

		private void error(Exception ex)
		{
			ex.Trace();
		}
	}
	
}
