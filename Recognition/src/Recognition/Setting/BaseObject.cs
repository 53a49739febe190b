using System;

namespace Recognition.Setting
{
	/// <summary>
	/// Данные о объекте
	/// </summary>
	[Serializable]
	[System.Xml.Serialization.XmlInclude(typeof(FaceCaptureBaseObject))]
	public class BaseObject
	{
		public Guid Id { get; set; }
	}

	/// <summary>
	/// Объекты захвата лиц из списка доступных
	/// </summary>
	[Serializable]
	public class FaceCaptureBaseObject : BaseObject
	{
		public string ObjectName { get; set; }
		public string ObjectId { get; set; }

		public override string ToString()
		{
			return string.Format("{1}[{0}]", ObjectId, ObjectName);
		}
	}
}
