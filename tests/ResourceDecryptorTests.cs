/*
 * Builds containers with every combination of the encrypted and compressed flags and checks that
 * ResourceDecryptor.Decrypt returns the original payload, rewound to its start. Container writes
 * the XOR-masked header first, then the mask, then the payload, so Decrypt must read the flags,
 * length, header and mask before it reaches the payload data.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using Iron.BarCode.Extensions;
using Xunit;

namespace Extensions.Tests
{
    public class ResourceDecryptorTests
    {
        private static readonly byte[] Mask = { 0x5A, 0x17, 0xC3, 0x81 };

        /// <summary>
        /// The payload is compressed before it is encrypted, so a decoder has to decrypt first and
        /// inflate second.
        /// </summary>
        private static MemoryStream Container(bool encrypted, bool compressed, byte[] iv, byte[] key, byte[] payload)
        {
            MemoryStream header = new MemoryStream();
            BinaryWriter headerWriter = new BinaryWriter(header);
            headerWriter.Write("resource");
            headerWriter.Write(true);
            // Each length is written as one byte ahead of its bytes, so the IV and key can each be
            // at most 255 bytes long.
            headerWriter.Write((byte)iv.Length);
            headerWriter.Write(iv);
            headerWriter.Write((byte)key.Length);
            headerWriter.Write(key);
            byte[] headerBytes = header.ToArray();
            for (int t = 0; t < headerBytes.Length; t++)
            {
                // Byte t of the header is XORed with Mask[t % 4], so byte 6 uses Mask[2].
                headerBytes[t] ^= Mask[t % 4];
            }
            if (compressed)
            {
                MemoryStream packed = new MemoryStream();
                using (DeflateStream deflate = new DeflateStream(packed, CompressionMode.Compress))
                {
                    deflate.Write(payload);
                }
                payload = packed.ToArray();
            }
            if (encrypted)
            {
                using (Aes aes = Aes.Create())
                {
                    aes.Key = key;
                    // EncryptCbc uses PKCS7 padding by default, so the ciphertext length is
                    // rounded up to a multiple of 16.
                    payload = aes.EncryptCbc(payload, iv);
                }
            }
            MemoryStream container = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(container);
            writer.Write(encrypted);
            writer.Write(compressed);
            // The header length is written as a ushort, so headers longer than 65535 bytes would
            // be cut short.
            writer.Write((ushort)headerBytes.Length);
            writer.Write(headerBytes);
            writer.Write(Mask);
            writer.Write(payload);
            container.Position = 0;
            return container;
        }

        private static byte[] Bytes(int length, int seed)
        {
            byte[] bytes = new byte[length];
            for (int i = 0; i < length; i++)
            {
                // Each value is i * 7 + seed truncated to a byte, so index 40 with seed 3 gives
                // 283, stored as 27.
                bytes[i] = (byte)(i * 7 + seed);
            }
            return bytes;
        }

        [Theory]
        [InlineData(false, false)]
        [InlineData(false, true)]
        [InlineData(true, false)]
        [InlineData(true, true)]
        public void Decrypt_ReturnsThePayloadOfEachBranchFromItsStart(bool encrypted, bool compressed)
        {
            // Longer than the 4096-byte copy buffer, so the copy has to loop.
            byte[] payload = Bytes(5000, 3);

            MemoryStream result = ResourceDecryptor.Decrypt(Container(encrypted, compressed, Bytes(16, 1), Bytes(32, 2), payload));

            // Decrypt must return the stream rewound to position 0, not left at its end.
            Assert.Equal(0, result.Position);
            Assert.Equal(payload, result.ToArray());
        }

        [Theory]
        [InlineData(15, 16)]
        [InlineData(16, 15)]
        public void Decrypt_RefusesAnIvOrKeyLengthAesRejectsEvenForAPlainPayload(int ivLength, int keyLength)
        {
            // The payload is plain, yet the 15-byte IV or key still has to make Decrypt throw.
            MemoryStream container = Container(false, false, Bytes(ivLength, 1), Bytes(keyLength, 2), Bytes(10, 3));

            // ThrowsAny also accepts subclasses of CryptographicException.
            Assert.ThrowsAny<CryptographicException>(() => ResourceDecryptor.Decrypt(container));
        }
    }
}
