/*
 * Holds one key string and one value string, both set by the constructor.
 */
using System.Security.Cryptography;
using PackageArchives;

namespace App.Markup.Pairs
{
    internal class NamePair
    {
        internal string Key;
        internal string Value;

        public NamePair(string key, string value)
        {
            Key = key;
            Value = value;
        }
    }
}
