/*
 * Adds an Area extension to RectangleF that returns width times height.
 */
using SixLabors.ImageSharp;

namespace Iron.BarCode.Extensions
{
	internal static class RectangleExtensions
	{
		public static float Area(this RectangleF rectangle)
		{
			return rectangle.Width * rectangle.Height;
		}
	}
}
