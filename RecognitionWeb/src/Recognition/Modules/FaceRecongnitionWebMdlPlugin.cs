/*
 * Implements a module plugin whose setup panel lets the user pick face recognition detectors. The
 * constructor prepares the product root, resolver paths and the panel. The host then calls
 * OnPanelLoad with a message listing detectors and the saved choice, and OnPanelSave to turn the
 * chosen object ids back into a message. Each entry point catches exceptions and writes them to
 * trace, so failures yield null, an empty string or an unchanged panel instead of throwing.
 */
using MdlContracts;
using System;
using System.Windows.Forms;

using System.Diagnostics;
using System.Collections.Generic;

using DRAREREX.Misc;
using System.Linq;
using System.Drawing;
using Recognition.Setting;
using Recognition.UI;

namespace Recognition.Modules
{
	public class FaceRecongnitionWebMdlPlugin : IMdlPlugin

	{
		private const string MODULE_NAME = "FaceRecongnitionWebMdlPlugin";
		private const string COUNT_PARAM = "face_recognition_count";
		private const string OBJECT_NAME_MSG_PARAM = "face_recognition_name";
		private const string OBJECT_ID_MSG_PARAM = "face_recognition_object_id";
		private const string ID_MSG_PARAM = "face_recognition_id";
		private const string FACERECOGNITION = "FACERECOGNITION." + "facerecognition_id";
		private readonly MdlSetupPanel _mdlPanelUI;
		private static readonly Point DEFAULT_LOCATION = new Point (0, 100);

		public FaceRecongnitionWebMdlPlugin ()
		{
			try
			{
				DRAREREX.AppSetting.IntellectRoot.InitRoot ();
				initPaths ();
				Application.EnableVisualStyles ();
				
				_mdlPanelUI = new MdlSetupPanel () { Location = DEFAULT_LOCATION };
			}
			catch (Exception ex)
			{
				// If this fails, _mdlPanelUI stays null, and later calls fail inside their own try
				// blocks and are only logged.
				onError (ex);
			}
		}

		private void initPaths ()
		{
			AssemblyResolver.AddAssemblyPath (DRAREREX.AppSetting.IntellectSetting.Get ().ModulesPath);
		}

		public Control GetControl ()
		{
			try
			{
				return _mdlPanelUI;
			}
			catch (Exception ex)
			{
				onError (ex);
			}

			return null;
		}

		public void OnPanelLoad (string parameters)
		{
			Msg msg = new Msg (parameters);
			try
			{
				List<FaceCaptureBaseObject> availableFaceCam = new List<FaceCaptureBaseObject> ();
				
				// Detectors arrive as indexed params: count 2 gives face_recognition_id_0 and
				// face_recognition_id_1, with matching object id and name keys.
				int count = msg.GetParamAsInt32 (COUNT_PARAM);
				for (int i = 0; i < count; i++)
				{
					FaceCaptureBaseObject detector = new FaceCaptureBaseObject
					{
						Id = MsgHelper.GetGuid (msg, paramName (ID_MSG_PARAM, i)),
						ObjectId = msg.GetParam (paramName (OBJECT_ID_MSG_PARAM, i)),
						ObjectName = msg.GetParam (paramName (OBJECT_NAME_MSG_PARAM, i))
					};
					
					availableFaceCam.Add (detector);
				}
				
				var chooseId = MsgHelper.GetList <string> (msg, FACERECOGNITION, o => msg.GetParam (o));
				
				// Saved choices match on ObjectId, not Id. Matched detectors are then removed from
				// the available list, so each one shows in one list only.
				var chooseDetectors = availableFaceCam.Where (t => chooseId.Contains (t.ObjectId)).ToList ();
				
				chooseDetectors.ForEach (o => availableFaceCam.Remove (o));
				_mdlPanelUI.Configure (availableFaceCam, chooseDetectors);
			}
			catch (Exception ex)
			{
				onError (ex);
			}
		}

		private string paramName (string pattern, int index)
		{
			return string.Format ("{0}_{1}", pattern, index);
		}

		public string OnPanelSave ()
		{
			try
			{
				var detectors = _mdlPanelUI.SelectedDetectors.Select (o => o.ObjectId).ToList ();
				
				Msg msg = new Msg ("X", "X", "X");
				MsgHelper.SetList (msg, FACERECOGNITION, detectors);
				
				return msg.ToString ();
			}
			catch (Exception ex)
			{
				onError (ex);
			}

			return string.Empty;
		}

		public void Dispose ()
		{
			try
			{
				_mdlPanelUI.Dispose ();
			}
			catch (Exception ex)
			{
				onError (ex);
			}
		}

		private void onError (Exception ex)
		{
			string errorInfo = string.Format ("{0}:{1}", MODULE_NAME, ex.Message);
			Trace.WriteLine (errorInfo);
		}
	}
}
