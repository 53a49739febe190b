/*
 * Detector records for XML serialization; XmlInclude lets BaseObject serialization carry the
 * derived type. ToString shows the name, then the bracketed object id, as Door[7].
 */
using System;
using System.Xml.Serialization;

namespace Recognition.Setting
{
	[Serializable]
	[XmlInclude (typeof (FaceCaptureBaseObject))]
	public class BaseObject

	{
		public Guid Id { get; set; }
	}

	[Serializable]
	public class FaceCaptureBaseObject : BaseObject
	{
		public string ObjectName { get; set; }
		public string ObjectId { get; set; }

		public override string ToString ()
		{
			return string.Format ("{1}[{0}]", ObjectId, ObjectName);
		}
	}
}
