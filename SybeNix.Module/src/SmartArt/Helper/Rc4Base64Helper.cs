/*
 * Converts a string to Base64 text and back using an RC4 stream cipher keyed by a password over
 * UTF-8 bytes. RC4 XORs the data with a key stream, so one routine serves both directions, and
 * Decrypt performs Encrypt's steps in reverse order.
 */
using System;
using System.Text;

namespace SybeNix.Module.SmartArt.Helper
{
    class Rc4Base64Helper
    {
        internal static string Encrypt(string password, string plainText)
        {
            var data = Encoding.UTF8.GetBytes(plainText);
            var pwd = Encoding.UTF8.GetBytes(password);
            var rc4Bytes = RC4Encrypt(pwd, data);
            var base64Str = Convert.ToBase64String(rc4Bytes);
            return base64Str;
        }

        internal static string Decrypt(string password, string base64EncodedData)
        {
            var data = Convert.FromBase64String(base64EncodedData);
            var pwd = Encoding.UTF8.GetBytes(password);
            var rc4Bytes = RC4Encrypt(pwd, data);
            string result = Encoding.UTF8.GetString(rc4Bytes);
            return result;
        }

        /// <summary>
        /// s_pos repeats the password bytes over 256 slots and t_pos starts as the identity
        /// permutation. The first loop shuffles t_pos by the key, and the second produces one
        /// key-stream byte for each data byte, so the output is always as long as the input.
        /// </summary>
        static byte[] RC4Encrypt(byte[] pwd, byte[] data)
        {
            int a, i, j, k, t;
            int[] s_pos = new int[256];
            int[] t_pos = new int[256];
            byte[] cipher = new byte[data.Length];
            for (i = 0; i < 256; i++)
            {
                s_pos[i] = pwd[i % pwd.Length];
                t_pos[i] = i;
            }
            j = i = 0;
            for (; i < 256; i++)
            {
                j = (j + t_pos[i] + s_pos[i]) % 256;
                k = t_pos[i];
                t_pos[i] = t_pos[j];
                t_pos[j] = k;
            }
            a = i = j = 0;
            for (; a < data.Length; a++)
            {
                i++;
                i %= 256;
                j += t_pos[i];
                j %= 256;
                k = t_pos[i];
                t_pos[i] = t_pos[j];
                t_pos[j] = k;
                t = t_pos[(t_pos[i] + t_pos[j]) % 256];
                cipher[a] = (byte)(data[a] ^ t);
            }
            return cipher;
        }
    }
}
