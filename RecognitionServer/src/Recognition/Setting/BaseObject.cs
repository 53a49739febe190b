/*
 * A serializable database object identified by a Guid. XmlInclude lets XmlSerializer handle
 * FaceCaptureBaseObject wherever BaseObject is declared.
 */
using System;
using System.Xml.Serialization;

namespace Recognition.Setting
{
	/// <summary>
	/// Объект Базы Данных
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(FaceCaptureBaseObject))]
	public class BaseObject
	{
		public Guid Id {
			get;
			set;
		}
	}

	/// <summary>
	/// Объект FaceCapture
	/// </summary>
	[Serializable]
	public class FaceCaptureBaseObject : BaseObject
	{
		public String ObjectName {
			get;
			set;
		}

		public String ObjectId {
			get;
			set;
		}

		public override string ToString()
		{
			// Name first, then the id in brackets: "Cam" and "7" give "Cam[7]".
			return String.Format("{1}[{0}]", ObjectId, ObjectName);
		}
	}
}
