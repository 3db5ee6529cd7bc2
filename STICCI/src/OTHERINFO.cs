using System;

namespace STICCI
{
    /// <summary>
    /// A field of a record that has no place of its own, kept to be written back.
    /// </summary>
    [Serializable]
    public struct OTHERINFO
    {
        public string key;
        public string value;
    }
}
