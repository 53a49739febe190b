/*
 * Provides the setup panel for choosing a face recognition web server. OnPanelLoad turns the
 * indexed face_recognition_web entries of the incoming message into combo items and reselects the
 * stored id. OnPanelSave writes the chosen id and name, plus a logon URL, into a new message.
 * Every entry point traces exceptions instead of throwing them.
 */
using DRAREREX.AppSetting;
using MdlContracts;
using System;
using System.Windows.Forms;
using System.Web;
using DRAREREX.Misc;
using System.Drawing;
using WebViewerMdl.UI;
using System.Globalization;

namespace WebViewerMdl
{
	/// <summary>
	///  Плагин для работы с модулем. Показ настроек для просмотра <b> распознавание лиц </b>
	/// </summary>
	public class FaceRecognitionViewerPlugin : IMdlPlugin
	{
		private FaceRecognitionViewerSetupPanel _setupPanel;

		private const string FACE_RECOGNITION_WEB_ID = "face_recognition_web_id";
		private const string FACE_RECOGNITION_WEB = "face_recognition_web";
		private static readonly Point DEFAULT_LOCATION = new Point(250, 0);
		private const string RELATIVE_PATH = "/reports/Face/Home/SearchByPhoto";
		private const string URL =
			"http://{0}:8081/reports/Account/LogOnFromIntellect?name={1}&passwordHash={2}&redirectUrl={3}&lang={4}";

		/// <summary>
		/// Конструктор
		/// </summary>
		public FaceRecognitionViewerPlugin()
		{
			try
			{
				IntellectRoot.InitRoot();
				Application.EnableVisualStyles();
    			_setupPanel = new FaceRecognitionViewerSetupPanel();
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

				var count = msg.GetCount(FACE_RECOGNITION_WEB);
				var recognitionServersArray = new RecognitionServerItem[count];
				for (var i = 0; i < count; i++)
				{
					recognitionServersArray[i] = new RecognitionServerItem
					{
						Id = msg.GetParam(FACE_RECOGNITION_WEB, "id", i),
						Name = msg.GetParam(FACE_RECOGNITION_WEB, "name", i)
					};
				}

				_setupPanel.AvailableServers = recognitionServersArray;
				// Must come after the AvailableServers assignment, because the id is looked up
				// among the items just added.
				_setupPanel.SelectedServerId = msg.GetParam(FACE_RECOGNITION_WEB_ID);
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
				// With nothing selected, the id and caption are left out, but the url is still
				// written.
				if (_setupPanel.SelectedServer != null)
				{
					msg.SetParam(FACE_RECOGNITION_WEB_ID, _setupPanel.SelectedServer.Id);
					msg.SetParam("caption", _setupPanel.SelectedServer.Name);
				}
				var commonDll = CultureInfo.CreateSpecificCulture(IntellectSetting.Get().Culture);
				// "{IP}", "{LOGIN}" and "{PASSWORD}" are passed as arguments, not format items, so
				// their braces survive literally. For example, the result ends
				// "...redirectUrl=%2freports%2fFace%2fHome%2fSearchByPhoto&lang=ru-RU" when the
				// culture setting resolves to ru-RU.
				var url = string.Format(URL, "{IP}", "{LOGIN}", "{PASSWORD}", HttpUtility.UrlEncode(RELATIVE_PATH), HttpUtility.UrlEncode(commonDll.Name));
				msg.SetParam("url", url);
				return msg.ToString();
			}
			catch (Exception ex)
			{
				error(ex);
			}
			// Reached only after a traced exception.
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
