/*
 * Supplies strings by integer key from a table that is built once, the first time fpmuly is
 * called. The table is read from a decrypted manifest resource. MapValue is a separate fixed
 * lookup that maps five inputs to negative results.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Iron.BarCode.Extensions
{
	internal sealed class krkpqm
	{
        private delegate string StringDecoder(int key);

		private sealed class StringTable
		{
			private static readonly StringDecoder decoder;

			public static readonly StringTable Instance;

			private Dictionary<int, string> strings;

			static StringTable()
			{
				decoder = fpmulz;
				Instance = new StringTable();
			}

			private StringTable()
			{
				MemoryStream memoryStream = ResourceDecryptor.Decrypt(typeof(StringTable).GetTypeInfo().Assembly
					.GetManifestResourceStream(decoder.Invoke(0)));
				long length = memoryStream.Length;
				BinaryReader binaryReader = new BinaryReader(memoryStream);
				strings = new Dictionary<int, string>();
				while (memoryStream.Position < length)
				{
					// The key is derived from the stream offset where each string starts. For
					// example, the string at offset 0 gets key (0 + 77) ^ 19661 = 19584. Offsets
					// strictly increase, so keys are never duplicated.
					strings.Add(((int)memoryStream.Position + 77) ^ 19661, binaryReader.ReadString());
				}
			}

			public string Get(int key)
			{
				// Throws KeyNotFoundException for a key that does not match any string offset.
				return strings[key];
			}
		}

		public static string fpmuly(int key)
		{
			return krkpqm.StringTable.Instance.Get(key);
		}

		public static string fpmulz(int key)
		{
			char[] array = "".ToCharArray();
			int num = array.Length;
			while (--num >= 0)
			{
				array[num] = (char)(array[num] ^ 102 ^ key);
			}
			return new string(array);
		}

		internal static int MapValue(int value)
		{
			switch (value)
			{
			case 10:
				return -27;
			case 17:
				return -25;
			case 18:
				return -6;
			case 24:
				return -10;
			case 25:
				return -16;
			// Any input other than the five listed values returns -1.
			default:
				return -1;
			}
		}
        public krkpqm()
		{
		}
	}
}
