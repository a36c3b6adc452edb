/*
 * Turns a packed stream into bytes: a 4-byte header whose first byte, bit-complemented, holds
 * flags; bit 2 means the rest is DES-encrypted, with its IV and key stored ahead of the
 * ciphertext, and bit 8 means it is then raw-deflated. A(Stream) takes the lock because B writes
 * into two static MemoryStreams shared by every call. When a step is done, its stream is what gets
 * returned, so the result holds the last step that succeeded.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;

namespace A {
    internal class UD {
        // 同步锁
        private static readonly object SyncRoot;
        // 解密输出流的初始大小
        private static readonly int DecryptedCapacity;
        // 解压输出流的初始大小
        private static readonly int InflatedCapacity;
        // 解密输出流
        private static readonly MemoryStream DecryptedStream;
        // 解压输出流
        private static readonly MemoryStream InflatedStream;

        private static readonly byte Reserved;

        static UD() {
            UD.DecryptedCapacity = int.MaxValue;
            UD.InflatedCapacity = 675840;
            UD.DecryptedStream = new MemoryStream(0); // 分配内存空间
            UD.InflatedStream = new MemoryStream(0);
            UD.SyncRoot = new object();
        }

        // 签名相关 ------------------------------

        private static string GetAssemblyName(Assembly assembly) {
            string text = assembly.FullName;
            int index = text.IndexOf(',');
            if (index >= 0) {
                text = text.Substring(0, index);
            }
            return text;
        }

        private static byte[] GetPublicKeyToken(Assembly assembly) {
            try {
                string text = assembly.FullName;
                int index = text.IndexOf("PublicKeyToken=");
                if (index < 0) {
                    index = text.IndexOf("publickeytoken=");
                }
                if (index < 0) {
                    return null;
                }
                // Skips the 15 characters of "PublicKeyToken=", so the index points at the token's
                // first hex digit; a leading 'n' marks "null", meaning the assembly has no token.
                index += 15;
                if (text[index] == 'n' || text[index] == 'N') {
                    return null;
                }
                string token = text.Substring(index, 16);
                long value = long.Parse(token, NumberStyles.HexNumber);
                // Reversing the BitConverter bytes puts them in the order of the hex text on
                // little-endian hosts, so "0102030405060708" yields bytes 01 through 08; fewer
                // than 16 characters left makes Substring throw, and the catch turns that into
                // null.
                byte[] result = BitConverter.GetBytes(value);
                Array.Reverse(result);
                return result;
            } catch {
            }
            return null;
        }

        // 解压相关 ------------------------------
        internal static byte[] A(Stream stream) {
            lock (UD.SyncRoot) {
                return UD.B(97L, stream);
            }
        }

        internal static byte[] A(long length, Stream stream) {
            byte[] result;
            try {
                result = UD.A(stream);
            } catch (HostProtectionException) {
                // The retry calls B directly, outside the lock.
                result = UD.B(97L, stream);
            }
            return result;
        }

        internal static byte[] B(long length, Stream stream) {
            Stream source = stream;
            MemoryStream output = null;
            // The flag byte is complemented: a first byte of 0xF5 becomes 0xFF0A, which sets both
            // bit 2 and bit 8; at end of stream ReadByte gives -1, which complements to 0 and sets
            // no flag.
            ushort flags = (ushort) stream.ReadByte();
            flags = (ushort) ~flags;
            for (int index = 1; index < 4; index++) {
                stream.ReadByte();
            }

            if ((flags & 2) != 0) {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] iv = new byte[8];
                stream.Read(iv, 0, 8);
                des.IV = iv;
                byte[] key = new byte[8];
                stream.Read(key, 0, 8);
                bool emptyKey = true;
                int keyIndex = 0;
                while (keyIndex < key.Length) {
                    if (key[keyIndex] != 0) {
                        emptyKey = false;
                        break;
                    }
                    keyIndex++;
                }
                // When all eight stored key bytes are zero, the key comes from the public key
                // token of the assembly that IG.A() returns.
                if (emptyKey) {
                    key = UD.GetPublicKeyToken(IG.A());
                }
                des.Key = key;

                if (UD.DecryptedStream == null) {
                    if (UD.DecryptedCapacity == int.MaxValue) {
                        UD.DecryptedStream.Capacity = (int) stream.Length;
                    } else {
                        UD.DecryptedStream.Capacity = UD.DecryptedCapacity;
                    }
                }
                UD.DecryptedStream.Position = 0L;

                ICryptoTransform cryptoTransform = des.CreateDecryptor();
                int inputBlockSize = cryptoTransform.InputBlockSize;
                byte[] outputBuffer = new byte[cryptoTransform.OutputBlockSize];
                byte[] inputBuffer = new byte[cryptoTransform.InputBlockSize];
                int position = (int) stream.Position;
                // Full blocks are decrypted while more than one block remains, keeping the last
                // one for TransformFinalBlock, which strips the padding. With 8-byte blocks and
                // ciphertext starting at 20 of a 44-byte stream, the loop handles 20 and 28, and
                // the final 8 bytes at 36 go to TransformFinalBlock.
                while (position + inputBlockSize < stream.Length) {
                    stream.Read(inputBuffer, 0, inputBlockSize);
                    int written = cryptoTransform.TransformBlock(inputBuffer, 0, inputBlockSize, outputBuffer, 0);
                    UD.DecryptedStream.Write(outputBuffer, 0, written);
                    position += inputBlockSize;
                }
                stream.Read(inputBuffer, 0, (int) (stream.Length - position));
                byte[] finalBlock = cryptoTransform.TransformFinalBlock(inputBuffer, 0, (int) (stream.Length - position));
                UD.DecryptedStream.Write(finalBlock, 0, finalBlock.Length);

                // Inflating reads from the decrypted bytes, rewound to their start; if no deflate
                // follows, they are the result.
                source = UD.DecryptedStream;
                source.Position = 0L;
                output = UD.DecryptedStream;
            }

            if ((flags & 8) != 0) {
                try {
                    if (UD.InflatedStream == null) {
                        if (UD.InflatedCapacity == int.MinValue) {
                            UD.InflatedStream.Capacity = (int) source.Length * 2;
                        } else {
                            UD.InflatedStream.Capacity = UD.InflatedCapacity;
                        }
                    }
                    UD.InflatedStream.Position = 0L;
                    DeflateStream deflateStream = new DeflateStream(source, CompressionMode.Decompress);
                    int bufferSize = 1000;
                    byte[] buffer = new byte[bufferSize];
                    int read;
                    do {
                        read = deflateStream.Read(buffer, 0, bufferSize);
                        if (read > 0) {
                            UD.InflatedStream.Write(buffer, 0, read);
                        }
                    } while (read >= bufferSize);
                    output = UD.InflatedStream;
                } catch (Exception) {
                }
            }

            if (output != null) {
                return output.ToArray();
            }

            // With neither flag set, the result is the rest of the input after the 4-byte header.
            byte[] remaining = new byte[(int) (stream.Length - stream.Position)];
            stream.Read(remaining, 0, remaining.Length);
            return remaining;
        }
    }
}
