/*
 * Holds a window's visibility, move permission and bounds. The bounds are serialized only as
 * percentages of the primary monitor size, because WindowPosition is excluded from XML.
 */
using System.Drawing;
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DRAREREX.Misc.UICtrl
{
#region WINDOW SETTINGS
	public class WindowSettings
	{
		private const int PERCENTS = 100;

		public bool Visible;
		public bool AllowedMove;

		[XmlIgnore()]
		public Rectangle WindowPosition;

		/// <summary>
		/// Example on a 1920-wide screen: Left 480 becomes 25 and converts back to 480. Width 1000
		/// becomes 52 and comes back as 998, so a round trip can shift pixels.
		/// </summary>
		public Rectangle RelativePosition
		{
			get
			{
				Size screen = SystemInformation.PrimaryMonitorSize;
				return new Rectangle(toRelative(WindowPosition.Left, screen.Width),
									 toRelative(WindowPosition.Top, screen.Height),
									 toRelative(WindowPosition.Width, screen.Width),
									 toRelative(WindowPosition.Height, screen.Height));
			}
			set
			{
				Size screen = SystemInformation.PrimaryMonitorSize;
				WindowPosition = new Rectangle(toAbsolute(screen.Width, value.Left),
											   toAbsolute(screen.Height, value.Top),
											   toAbsolute(screen.Width, value.Width),
											   toAbsolute(screen.Height, value.Height));
			}
		}

		private int toRelative(int coordinate, int screenSize)
		{
			return Convert.ToInt32((coordinate * 100.0) / screenSize);
		}

		/// <summary>
		/// Arguments arrive as (screen size, percent); because the multiplication is symmetric, the
		/// order does not change the result.
		/// </summary>
		private int toAbsolute(int coordinate, int screenSize)
		{
			return Convert.ToInt32(((double)coordinate * screenSize) / 100);
		}
	}
	#endregion

}
