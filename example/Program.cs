/*
 * Builds a small container by hand and reads it back through ResourceDecryptor.Decrypt, then
 * prints the corners of an unrotated DetectedRegion, checks that a cloned DetectionModel compares
 * equal to its source, and prints the Area extension for a 3 by 4 rectangle. The container bytes
 * follow the same order as the Container helper in ResourceDecryptorTests, so both must change
 * together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using Iron.BarCode.Extensions;
using IronSoftware.DetectionScorer;
using SixLabors.ImageSharp;

namespace Example
{
	internal static class Program
	{
		private static void Main()
		{
			// A compressed, unencrypted container: flags, header length, masked header, mask, payload.
			MemoryStream payload = new MemoryStream();
			// Disposing the DeflateStream flushes the last compressed block into payload, so
			// payload.ToArray() below must come after this block.
			using (DeflateStream deflateStream = new DeflateStream(payload, CompressionMode.Compress))
			{
				deflateStream.Write(Encoding.UTF8.GetBytes("Hello from a compressed container."));
			}
			MemoryStream header = new MemoryStream();
			BinaryWriter headerWriter = new BinaryWriter(header);
			headerWriter.Write("example");
			headerWriter.Write(false);
			// The IV and key fields are 16 bytes each because the tests show Decrypt throws for
			// lengths AES rejects, even when the payload is not encrypted.
			headerWriter.Write((byte)16);
			headerWriter.Write(new byte[16]);
			headerWriter.Write((byte)16);
			headerWriter.Write(new byte[16]);
			byte[] headerBytes = header.ToArray();
			byte[] mask = { 0x21, 0x43, 0x65, 0x87 };
			for (int t = 0; t < headerBytes.Length; t++)
			{
				// Header byte t is XORed with mask[t % 4], so byte 5 uses mask[1].
				headerBytes[t] ^= mask[t % 4];
			}
			MemoryStream container = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(container);
			writer.Write(false);
			// The flags are written encrypted first, then compressed.
			writer.Write(true);
			writer.Write((ushort)headerBytes.Length);
			writer.Write(headerBytes);
			writer.Write(mask);
			writer.Write(payload.ToArray());
			container.Position = 0;
			Console.WriteLine("Decrypted: " + Encoding.UTF8.GetString(ResourceDecryptor.Decrypt(container).ToArray()));

			// Centre (10, 10), size 4 by 2 and angle 0 give corners (12, 9), (12, 11), (8, 11) and
			// (8, 9).
			DetectedRegion region = new DetectedRegion(DetectionLabelKind.Generic, 0.9f, 10f, 10f, 4f, 2f, 0f);
			foreach (PointF corner in region.Corners)
			{
				Console.WriteLine("Corner: ({0}, {1})", corner.X, corner.Y);
			}

			DetectionModel model = new DetectionModel(640, 640, 3, 1, new[] { 640, 640 }, new int[0][][], new[] { 8, 16, 32 }, 0.25f, 0.45f, 0.5f, new[] { "code" }, new List<DetectionLabelKind> { DetectionLabelKind.Generic }, DetectionModelType.V8Normal);
			Console.WriteLine("Clone equals original: " + (model.Clone() == model));

			Console.WriteLine("Area of a 3 x 4 rectangle: " + new RectangleF(0f, 0f, 3f, 4f).Area());
		}
	}
}
