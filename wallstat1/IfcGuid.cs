/*
 * Encodes a Guid as a 22-character string: its 16 bytes, put back into printed hex order, become
 * one 8-bit and five 24-bit blocks, and convert writes each as fixed-width base-64 digits,
 * advancing a shared position.
 */
using System;

namespace wallstat1
{
    public static class IfcGuid
    {
        public static string NewGuid()
        {
            return ToIfcGuid(Guid.NewGuid());
        }

        public static string ToIfcGuid(Guid guid)
        {
            byte[] data = guid.ToByteArray();
            // Taking bytes 3,2,1,0,5,4,7,6 and then 8 to 15 undoes ToByteArray's little-endian
            // storage of the first three Guid fields, so the blocks follow the Guid's printed hex
            // order.
            UInt64[] block = new [] {
                data[3],
                (UInt64)(data[2] << 16 | data[1] << 8 | data[0]),
                (UInt64)(data[5] << 16 | data[4] << 8 | data[7]),
                (UInt64)(data[6] << 16 | data[8] << 8 | data[9]),
                (UInt64)(data[10] << 16 | data[11] << 8 | data[12]),
                (UInt64)(data[13] << 16 | data[14] << 8 | data[15])
            };

            // Block digit counts 2+4+4+4+4+4 fill exactly 22 characters.
            char[] result = new char[22];
            int pos = 0;
            convert(block[0], 2, ref result, ref pos);
            convert(block[1], 4, ref result, ref pos);
            convert(block[2], 4, ref result, ref pos);
            convert(block[3], 4, ref result, ref pos);
            convert(block[4], 4, ref result, ref pos);
            convert(block[5], 4, ref result, ref pos);
            return new string(result);
        }

        private static readonly char[] base64Chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz_$".ToCharArray();

        private static void convert(UInt64 value, int length, ref char[] result, ref int pos)
        {
            for (int i = 0; i < length; ++i)
            {
                // Fills from the right end, so the most significant digit comes first: value 65
                // with length 2 writes '1' twice, since 65 is 1*64+1.
                result[pos + length - 1 - i] = base64Chars[value % 64];
                value /= 64;
            }
            pos += length;
        }
    }
}
