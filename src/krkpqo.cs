/*
 * Registers a single AppDomain.ResourceResolve handler that serves resource requests from an
 * assembly embedded in this one. The assembly is loaded lazily, under a lock, when the first
 * request arrives. Requests whose name matches one of the embedded names, ignoring case, get that
 * assembly. All other requests get null.
 */
using System;
using System.IO;
using System.Reflection;

namespace Iron.BarCode.Extensions
{
	internal class krkpqo
	{
		private delegate string NameDecoder(int key);

		private static volatile int isRegistered;

		private static object syncRoot;

		private static Assembly embeddedAssembly;

		private static volatile string[] resourceNames;

		private static NameDecoder decodeName;

		static krkpqo()
		{
			syncRoot = new object();
			decodeName = fpmumd;
		}

		public static void fpmumc()
		{
			// Checks the volatile flag before locking and again inside the lock, so the handler is
			// attached at most once even when several threads call at the same time.
			if (isRegistered != 0)
			{
				return;
			}
			lock (syncRoot)
			{
				if (isRegistered == 0)
				{
					AppDomain.CurrentDomain.ResourceResolve += fpmume;
					isRegistered = 1;
				}
			}
		}

		public static string fpmumd(int key)
		{
			char[] array = "zxMp".ToCharArray();
			int num = array.Length;
			// Loops while num stays non-negative, since the shift of a non-negative index below
			// 2^29 is zero. When num reaches -1 the arithmetic shift gives -1 and the loop ends;
			// for a four-character literal the indices visited are 3, 2, 1, 0.
			while (--num >> 29 == 0)
			{
				array[num] = (char)(array[num] ^ 107 ^ key);
			}
			return new string(array);
		}

		public static Assembly fpmume(object sender, ResolveEventArgs args)
		{
			return ResolveResource(args.Name);
		}

		private static Assembly ResolveResource(string name)
		{
			if (resourceNames == null)
			{
				lock (syncRoot)
				{
					// Any exception during loading is swallowed and leaves resourceNames null. A
					// missing resource also leaves it null, so a later request tries again.
					try
					{
						if (resourceNames == null)
						{
							Stream manifestResourceStream = typeof(krkpqo).Assembly.GetManifestResourceStream(decodeName(0x55));
							if (manifestResourceStream != null)
							{
								embeddedAssembly = LoadEmbeddedAssembly(manifestResourceStream);
							}
						}
					}
					catch
					{
					}
				}
			}
			if (resourceNames != null)
			{
				string[] array = resourceNames;
				for (int num = 0; num < array.Length; num++)
				{
					// Compares ordinally and ignores case, so only an exact match apart from case
					// resolves.
					if (string.Equals(name, array[num], StringComparison.OrdinalIgnoreCase))
					{
						return embeddedAssembly;
					}
				}
			}
			return null;
		}

		private static Assembly LoadEmbeddedAssembly(Stream stream)
		{
			BinaryReader binaryReader = new BinaryReader(ResourceDecryptor.Decrypt(stream));
			// Reads the name count first, then each name with every character XORed by 4043, then
			// a byte length and that many bytes of assembly image.
			int count = binaryReader.ReadInt32() ^ 345983527;
			string[] names = new string[count];
			for (int index = 0; index < count; index++)
			{
				string text = binaryReader.ReadString();
				char[] array = new char[text.Length];
				for (int position = 0; position < array.Length; position++)
				{
					array[position] = (char)(text[position] ^ 4043);
				}
				names[index] = new string(array);
			}
			int length = binaryReader.ReadInt32() ^ 2073056808;
			byte[] bytes = new byte[length];
			binaryReader.Read(bytes, 0, length);
			embeddedAssembly = Assembly.Load(bytes);
			// Assigned only after the assembly has loaded. A thread that sees non-null names
			// through the volatile read also sees the loaded assembly.
			resourceNames = names;
			return embeddedAssembly;
		}
	}
}
