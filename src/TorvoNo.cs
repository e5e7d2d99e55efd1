/*
 * Unpacks a resource stream into a new MemoryStream rewound to position zero. A short prefix gives
 * two flags and a masked header holding the AES IV and key. The rest of the stream is then
 * AES-decrypted, inflated through Inflater.Inflate, or both, or copied as it is. Besides the
 * decryptor, the code declares a two-int struct, two enums and several attribute classes. Two of
 * those classes have static methods that map an int to one of a fixed set of constant results.
 */
namespace Iron.BarCode.Extensions
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    #nullable disable
    internal class ResourceDecryptor
    {
        /// <summary>
        /// The input must begin with two bools (encrypted, then compressed), a UInt16 header
        /// length, that many header bytes and a 4-byte XOR mask. Whatever follows is the payload.
        /// The BinaryReader and the later CryptoStream read the same stream, so the payload is read
        /// from where the mask ends.
        /// </summary>
        public static MemoryStream Decrypt(Stream input)
        {
            MemoryStream output;
            MemoryStream decompressed;
            var reader = new BinaryReader(input);
            Aes aes = Aes.Create();
            var encrypted = reader.ReadBoolean();
            var compressed = reader.ReadBoolean();
            var headerLength = reader.ReadUInt16();
            var header = new byte[headerLength];
            reader.Read(header, 0, headerLength);
            var mask = new byte[4];
            reader.Read(mask, 0, 4);
            // The four mask bytes repeat across the header. For example, header byte 6 is XORed
            // with mask[6 % 4] = mask[2].
            for (var t = 0; t < headerLength; t++)
            {
                header[t] = (byte)(header[t] ^ mask[t % 4]);
            }
            var headerReader = new BinaryReader(new MemoryStream(header, false));
            // The leading string and bool of the header are read only to move past them; their
            // values are discarded.
            headerReader.ReadString();
            headerReader.ReadBoolean();
            // The IV and the key each have a one-byte length prefix, so neither can be longer than
            // 255 bytes. Aes throws when it is given an IV or key of a length it does not support.
            var ivLength = (int)headerReader.ReadByte();
            var iv = new byte[ivLength];
            headerReader.Read(iv, 0, ivLength);
            aes.IV = iv;
            var keyLength = (int)headerReader.ReadByte();
            var key = new byte[keyLength];
            headerReader.Read(key, 0, keyLength);
            aes.Key = key;
            output = new MemoryStream();
            if (encrypted)
            {
                // Disposing this CryptoStream, made without leaveOpen, also disposes the input
                // stream.
                using (var crypto = new CryptoStream(input, aes.CreateDecryptor(), CryptoStreamMode.Read))
                {
                    ResourceDecryptor.CopyStream(crypto, output);
                }
                // When both flags are set, decryption comes first. The decrypted buffer is rewound
                // so Inflate reads it from the start, and output is then replaced by the inflated
                // stream.
                if (compressed)
                {
                    output.Position = 0L;
                    decompressed = new MemoryStream();
                    Inflater.Inflate(output, decompressed);
                    output = decompressed;
                }
            }
            else if (compressed)
            {
                // Compressed but not encrypted: the payload is inflated straight from input, and
                // the key and IV read above go unused.
                Inflater.Inflate(input, output);
            }
            else
            {
                ResourceDecryptor.CopyStream(input, output);
            }
            // Every branch leaves output positioned at its end, so it is rewound here for the
            // caller.
            output.Position = 0L;
            return output;
        }
        /// <summary>
        /// Copies in 4096-byte chunks until Read returns zero or less, so an empty source writes
        /// nothing. Neither stream is closed or rewound here.
        /// </summary>
        private static void CopyStream(Stream source, Stream destination)
        {
            var buffer = new byte[4096];
            while (true)
            {
                var count = source.Read(buffer, 0, buffer.Length);
                if (count <= 0)
                {
                    return;
                }
                destination.Write(buffer, 0, count);
            }
        }
    }
    #nullable restore
    internal struct ValuePair
    {
        public int First;
        public int Second;
    }
}
namespace IronSoftware.DetectionScorer
{
    internal enum DetectionLabelKind
    {
        Generic
    }
    internal enum DetectionModelType
    {
        V5Normal,
        V5OBB,
        V8Normal
    }
}
namespace System.Runtime.CompilerServices
{
    #nullable disable
    internal sealed class IsReadOnlyAttribute : Attribute
    {
        public IsReadOnlyAttribute()
        {
        }
        /// <summary>
        /// A fixed offset is subtracted from value and the difference chooses one of nine constant
        /// results. Any other difference falls to the default constant, so the result depends only
        /// on the argument.
        /// </summary>
        internal static int MapValue(int value)
        {
            int result;
            switch (value - ((-1995741504 >> 5 ^ -62366858) >> 3))
            {
                case 5:
                    result = unchecked(-((~-327356927 ^ 327356910) >> 1));
                    break;
                case 12:
                    result = ~(~-534348311 ^ 534348318);
                    break;
                case 7:
                    result = ~(unchecked(-(658507214 >> 1) - -517767706) ^ 188514093);
                    break;
                case 0:
                    result = (unchecked(-261361905 - 183732979) ^ 531294312) << 1 ^ 173729544;
                    break;
                case 3:
                    result = ~unchecked(437865841 + -437865813);
                    break;
                case 8:
                    result = unchecked((-391328155 ^ 61613406) - -352261287);
                    break;
                case 1:
                    result = unchecked((-138265588 ^ 567858774) - -702879054) >> 3;
                    break;
                case 11:
                    result = ~(unchecked(687631758 + -691593612) << 7 ^ -507117309);
                    break;
                case 6:
                    result = unchecked((-215397837 - -318173479 ^ 374824933) - 276260034);
                    break;
                default:
                    result = unchecked(632168166 - -29971795) ^ -662139962;
                    break;
            }
            return result;
        }
    }
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.GenericParameter | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        public readonly byte[] NullableFlags;
        /// <summary>
        /// The single-byte overload wraps the flag in a one-element array, so NullableFlags is an
        /// array under both constructors.
        /// </summary>
        public NullableAttribute(byte flag)
        {
            this.NullableFlags = new byte[] { flag };
        }
        public NullableAttribute(byte[] flags)
        {
            // Keeps the given array reference as it is, so a null argument leaves NullableFlags
            // null.
            this.NullableFlags = flags;
        }
    }
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Delegate | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableContextAttribute : Attribute
    {
        public readonly byte Flag;
        public NullableContextAttribute(byte flag)
        {
            this.Flag = flag;
        }
    }
    #nullable restore
}
namespace Microsoft.CodeAnalysis
{
    #nullable disable
    internal sealed class EmbeddedAttribute : System.Attribute
    {
        public EmbeddedAttribute()
        {
        }
    }
    #nullable restore
}
namespace System.Runtime.CompilerServices
{
    #nullable disable
    [AttributeUsage(AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
    internal sealed class RefSafetyRulesAttribute : Attribute
    {
        public readonly int Version;
        public RefSafetyRulesAttribute(int version)
        {
            this.Version = version;
        }
        /// <summary>
        /// Value is compared with two constant expressions in turn, and the first match picks its
        /// constant. Any other value gets the final constant.
        /// </summary>
        internal static int MapFlag(int value)
        {
            int result;
            if (value == ~(unchecked(-597421573 + 27163519 - -570256678) >> 5))
            {
                result = unchecked(-(820479275 - 573807937 ^ -335923670) + -448147025);
            }
            else if (value == unchecked(-(-52356584 + 52356534)))
            {
                result = unchecked(~695223556 + 695223533);
            }
            else
            {
                result = unchecked(-((-369858370 ^ -48950702) + -350321387));
            }
            return result;
        }
    }
    #nullable restore
}
