/*
 * Hashes a string's UTF-8 bytes with SHA3-512 from BouncyCastle and returns the digest as
 * uppercase hex with no separators.
 */
using System;
using System.Text;
using Org.BouncyCastle.Crypto.Digests;

namespace Zenrira.Nav.Managers
{
    public class SHA3Util
    {
        public static string calcsha3_512(string stringinput)
        {
            // A 512-bit digest: 64 bytes, shown as 128 hex characters.
            var hashObj = new Sha3Digest(512);
            // A null input throws ArgumentNullException here, while an empty string still hashes
            // to a fixed 128-character value.
            var inputbytes = Encoding.UTF8.GetBytes(stringinput);

            hashObj.BlockUpdate(inputbytes, 0, inputbytes.Length);
            var resultBytes = new byte[64];
            hashObj.DoFinal(resultBytes, 0);

            string hashVal = BitConverter.ToString(resultBytes);
            // "AB-CD-..." becomes "ABCD...".
            hashVal = hashVal.Replace("-", "").ToUpperInvariant();

            return (hashVal);
        }
    }


}
