using System.IO;
using System.IO.Compression;

namespace Iron.BarCode.Extensions
{
	internal static class krkpqu
	{
		public static void fpmuna(Stream input, Stream output)
		{
			using (DeflateStream deflateStream = new DeflateStream(input, CompressionMode.Decompress, true))
			{
				deflateStream.CopyTo(output);
			}
		}
	}
}
