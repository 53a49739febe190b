/*
 * Hosts MdlSetupPanel for editing face-recognition module settings and exchanges its state with
 * the host as Msg strings. The constructor must set up the root and assembly probing before the
 * panel is created. OnPanelLoad turns indexed camera records, the saved list of selected ObjectIds
 * and Base64 XML settings into the panel's available and selected lists plus a ModuleSetting.
 * OnPanelSave writes the settings and the selected ObjectIds back in the same keys. Every public
 * member catches exceptions and traces them with a module prefix, so the host gets null or an
 * empty string instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Recognition.Setting;
using DRAREREX.Misc;
using System.Windows.Forms;
using Recognition.UI;
using MdlContracts;
using System.Linq;
using System.Diagnostics;
using DRAREREX.AppSetting;
using DRAREREX.Serialization;

namespace Recognition.Modules
{
	public class FaceMdlPlugin : IMdlPlugin, IDisposable
	{
		#region Constants
		const string MODULE_NAME = "SetupMdlPlugin";
		
		const string CURRENT_SETTING_MSG_PARAM = "setting";
		
		//FaceCaptureObject count in recognition object
		const string COUNT_FACE_CAM_MSG_PARAM = "cam_facecapture_count";
		
		//FaceCaptureObject name in recognition object
		const string CAM_FACECAPTURE_OBJECT_NAME_MSG_PARAM = "cam_facecapture_name";
		
		//FaceCaptureObject Object id in recognition object
		const string CAM_FACECAPTURE_OBJECT_ID_MSG_PARAM = "cam_facecapture_object_id";
		
		//FaceCaptureObject Id in recognition object
		const string CAM_FACECAPTURE_ID_MSG_PARAM = "cam_facecapture_id";
		
		//FaceCaptureObjects for recognition 
		const string CAM_FACECAPTURE = "FACECAPTURE.facecapture_id";

		static readonly Point DEFAULT_LOCATION = new Point(0, 100);
		
		#endregion
		
		/// <summary>
		/// This stays null if the constructor fails. OnPanelSave then returns an empty string, and
		/// Dispose only traces the resulting exception.
		/// </summary>
		readonly MdlSetupPanel _mdlPanelUI;

		public FaceMdlPlugin()
		{
			try
			{
				// InitRoot must run first so that Modules is probed before InitPaths adds its
				// folder and before the panel's types load.
				IntellectRoot.InitRoot();
				InitPaths();
				Application.EnableVisualStyles();
				_mdlPanelUI = new MdlSetupPanel();
				_mdlPanelUI.Location = DEFAULT_LOCATION;
			}
			catch (Exception e)
			{
				onError(e);
			}
		}
		
		private void InitPaths()
		{
			// This adds the FaceRecognition subfolder of IntellectSetting's ModulesPath after the
			// Modules folder registered by InitRoot, so it is probed second.
			AssemblyResolver.AddAssemblyPath(Path.Combine(DRAREREX.AppSetting.IntellectSetting.Get().ModulesPath, "FaceRecognition"));
		}

		public Control GetControl()
		{
			try
			{
				return _mdlPanelUI;
			}
			catch (Exception e)
			{
				onError(e);
			}
			return null;
		}

		public void OnPanelLoad(string parameters)
		{
			// Indexed keys look like "cam_facecapture_id_0" and "cam_facecapture_name_1".
			const string pattern = "{0}_{1}";
			
			try
			{
				Msg msg = new Msg(parameters);

				var availableFaceCam = new List<FaceCaptureBaseObject>();
				var count = msg.GetParamAsInt32(COUNT_FACE_CAM_MSG_PARAM);

				//collect record of face capture 
				for (int i = 0; i < count; i++)
				{
					// A value that is not a GUID throws here. The whole load then aborts and the
					// panel is not configured.
					FaceCaptureBaseObject fcBaseObj = new FaceCaptureBaseObject
					{
						Id = new Guid(msg.GetParam(string.Format(pattern, CAM_FACECAPTURE_ID_MSG_PARAM, i))),
						ObjectId = msg.GetParam(string.Format(pattern, CAM_FACECAPTURE_OBJECT_ID_MSG_PARAM, i)),
						ObjectName = msg.GetParam(string.Format(pattern, CAM_FACECAPTURE_OBJECT_NAME_MSG_PARAM, i))
					};

					availableFaceCam.Add(fcBaseObj);
				}
				List<string> selectedFacecam = MsgHelper.GetList<string>(msg, CAM_FACECAPTURE, (o) => msg.GetParam(o));

				// Joining on ObjectId drops any saved id that no longer matches a camera and
				// repeats a camera whose id is listed twice. For example, with available A, B and
				// C and saved "B", the selected list is [B] and the available list becomes [A, C].
				var selectedRetCam = availableFaceCam.Join(selectedFacecam,
															cam => cam.ObjectId,
															facecamId => facecamId,
															(cam, facecamId) => cam).ToList();

				// Remove finds the joined items by reference, because the join returns the same
				// objects and FaceCaptureBaseObject does not override Equals.
				selectedRetCam.ForEach(o => availableFaceCam.Remove(o));

				// If deserialization yields null, FromXml substitutes default settings.
				string currentSettingsInXmlFormat = StringEncoder.DecodeBase64(msg.GetParam(CURRENT_SETTING_MSG_PARAM));
				_mdlPanelUI.Configure(availableFaceCam, selectedRetCam, ModuleSetting.FromXml(currentSettingsInXmlFormat));
			}
			catch (Exception e)
			{
				onError(e);
			}
		}

		public string OnPanelSave()
		{
			Msg msg;

			try
			{
				msg = new Msg("X", "X", "X");

				if (_mdlPanelUI == null) return string.Empty;

				var ser = new XmlStringSerializer<ModuleSetting>();
				ser.OnError += ser_OnError;

				// If serialization fails, ser_OnError traces the error and the message still
				// carries the camera list without settings.
				if (ser.Serialize(_mdlPanelUI.Settings)) msg.SetParam(CURRENT_SETTING_MSG_PARAM, StringEncoder.EncodeBase64(ser.XML));

				//choosen FaceCaptureObjects
				List<string> ids = new List<string>();
				// Only ObjectId is stored, because it is the key OnPanelLoad joins on.
				_mdlPanelUI.SelectedDetectors.ForEach(o => ids.Add(o.ObjectId));
				MsgHelper.SetList(msg, CAM_FACECAPTURE, ids);

				return msg.ToString();
			}
			catch (Exception e)
			{
				onError(e);
			}

			return string.Empty;
		}

		void ser_OnError(object sender, ContainingEventArgs<Exception> e)
		{
			onError(e.Data);
		}

		public void Dispose()
		{
			try
			{
				_mdlPanelUI.Dispose();
			}
			catch (Exception e)
			{
				onError(e);
			}
		}


		private void onError(Exception ex)
		{
			// This produces text such as "SetupMdlPlugin:<message>\r\n".
			string str = string.Format("{0}:{1}\r\n", MODULE_NAME, ex.Message);
			Trace.WriteLine(str);
		}
	}
}
