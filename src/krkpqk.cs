using SixLabors.ImageSharp;

namespace Iron.BarCode.Extensions
{
	internal static class krkpqk
	{
		public static float cesugu(this RectangleF area)
		{
			return area.Width * area.Height;
		}
	}
}
