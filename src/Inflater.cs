/*
 * Decompresses raw deflate data from input into output, leaving input open afterwards.
 */
using System.IO;
using System.IO.Compression;

namespace Iron.BarCode.Extensions
{
	internal static class Inflater
	{
		public static void Inflate(Stream input, Stream output)
		{
			using (DeflateStream deflateStream = new DeflateStream(input, CompressionMode.Decompress, true))
			{
				deflateStream.CopyTo(output);
			}
		}
	}
}
