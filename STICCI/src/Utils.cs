using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using STICCI;

namespace MiscellaneousUtilities
{
    /// <summary>
    /// Helpers shared by the library's classes.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Deep copy of a [Serializable] object, made by serializing and reading it back.
        /// </summary>
        public static T Copy<T>(T original)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, original);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// True when both lists hold the same authors in the same order, or both are null.
        /// </summary>
        public static bool EqualLists(List<AuthorInfo> list1, List<AuthorInfo> list2)
        {
            if (list1 == null || list2 == null)
                return list1 == list2;
            if (list1.Count != list2.Count)
                return false;
            for (int i = 0; i < list1.Count; i++)
            {
                if (list1[i] != list2[i])
                    return false;
            }
            return true;
        }
    }
}
