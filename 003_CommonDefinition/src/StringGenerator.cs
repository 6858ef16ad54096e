/*
 * Builds random strings that hold at least one special character, one uppercase letter, one
 * lowercase letter and one digit, drawing all randomness from RNGCryptoServiceProvider.
 */
using CommonDefinition.Utilities;
using System;
using System.Security.Cryptography;

namespace CommonDefinition
{
    public class StringGenerator
    {
        public static readonly string PatternSpecial = "~!@#$%^&*()_-+=";
        public static readonly string UppercaseLetter = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        public static readonly string LowercaseLetter = "abcdefghijklmnopqrstuvwxyz";
        public static readonly string NumericCharacters = "0123456789";

        /// <summary>
        /// Indexed by rule number: 0 is special characters, 1 uppercase, 2 lowercase and 3 digits.
        /// RULE_NUMBER must match the number of these arrays.
        /// </summary>
        private static readonly char[][] _characters = new char[][]{ PatternSpecial.ToCharArray(), UppercaseLetter.ToCharArray(),
                                                         LowercaseLetter.ToCharArray(), NumericCharacters.ToCharArray() };
        private const int MIN_LENGTH = 6;
        private const int RULE_NUMBER = 4;
        public static string GenerateString(int length = MIN_LENGTH)
        {
            // Lengths below 6 are raised to 6, so GenerateString(3) still returns 6 characters.
            int totalLength = length > MIN_LENGTH ? length : MIN_LENGTH;
            var resultArray = new char[totalLength];

            using (var random = new RNGCryptoServiceProvider())
            {
                // Random pickup
                for (int i = 0; i < totalLength - RULE_NUMBER; i++)
                {
                    resultArray[i] = GetChar(random);
                }
                // The last four positions are reserved for classes still missing, and next_pos
                // advances once per class that has to be added.
                int next_pos = totalLength - RULE_NUMBER;

                // Check rule
                for (uint ruleId = 0; ruleId < RULE_NUMBER; ruleId++)
                {
                    // Despite its name, this flag becomes true when the class already appears
                    // among the random characters. Only a class that does not appear gets a
                    // character appended.
                    bool isNeedReplacement = false;
                    foreach (var item in _characters[ruleId])
                    {
                        for (int i = 0; i < totalLength - RULE_NUMBER; i++)
                        {
                            if (item == resultArray[i])
                            {
                                isNeedReplacement = true;
                                break;
                            }
                        }
                    }

                    // Example for length 6: if the two random characters are "A" and "7", the
                    // special and lowercase classes are missing, so positions 2 and 3 get one of
                    // each and nothing is left to fill. If both random characters come from one
                    // class, three classes are added and position 5 is filled at random.
                    if (!isNeedReplacement)
                        resultArray[next_pos++] = GetChar(random, ruleId);
                }

                // Remaining Fill 
                for (int i = next_pos; i < totalLength; ++i)
                {
                    resultArray[i] = GetChar(random);
                }
            }


            string password = new string(resultArray);
            resultArray.EraseFromMemory();

            return password;
        }

        private static char GetChar(RNGCryptoServiceProvider random, uint? ruleId = null)
        {
            byte[] rvBytes = new byte[8];
            if (ruleId == null)
            {
                random.GetBytes(rvBytes);
                // Without a given class, one is chosen from the first four random bytes modulo 4;
                // only four of the eight bytes are read.
                ruleId = BitConverter.ToUInt32(rvBytes, 0) % RULE_NUMBER;
            }

            int totalLen = _characters[(int)ruleId].Length;

            random.GetBytes(rvBytes);
            uint randomSeedValue = BitConverter.ToUInt32(rvBytes, 0);

            // The index is reduced modulo the chosen class's size, for example 26 for letters.
            int idx = (int)(randomSeedValue % totalLen);

            return _characters[(int)ruleId][idx];
        }

        private static char GetChar(int idx, int ruleId)
        {
            int totalLen = _characters[ruleId].Length;

            return _characters[ruleId][idx % totalLen];
        }
    }
}
