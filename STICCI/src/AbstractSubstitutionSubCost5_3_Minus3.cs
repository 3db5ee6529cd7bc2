/*
 * Scores how well one character of one string substitutes for one character of another. Identical
 * characters score 5, and characters whose lowercase codes fall in the same one of seven groups
 * score 3. Anything else scores -3, including an out-of-range index. The group table is a static
 * array filled by the constructor, so an instance must be created before getCost is called.
 * getMaxCost and getMinCost report the bounds 5 and -3.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace STICCI
{
    class AbstractSubstitutionSubCost5_3_Minus3
    {
        /// <summary>
        /// Static, so every instance shares it and each construction rebuilds all seven lists; each
        /// list holds integer character codes treated as interchangeable.
        /// </summary>
        private static List<int>[] approx = new List<int>[7];
        public AbstractSubstitutionSubCost5_3_Minus3()
        {
            approx[0] = new List<int>();
            approx[0].Add(100);
            approx[0].Add(116);
            approx[1] = new List<int>();
            approx[1].Add(103);
            approx[1].Add(106);
            approx[2] = new List<int>();
            approx[2].Add(108);
            approx[2].Add(114);
            approx[3] = new List<int>();
            approx[3].Add(109);
            approx[3].Add(110);
            approx[4] = new List<int>();
            approx[4].Add(98);
            approx[4].Add(112);
            approx[4].Add(118);
            approx[5] = new List<int>();
            approx[5].Add(97);
            approx[5].Add(101);
            approx[5].Add(105);
            approx[5].Add(111);
            approx[5].Add(117);
            approx[6] = new List<int>();
            approx[6].Add(44);
            approx[6].Add(46);
           
        }

        public float getCost(String str1, int string1Index, String str2, int string2Index)
        {

            // An index of -1 or past the end, e.g. index 3 on a three-character string, falls
            // straight to the minimum score.
            if (str1.Length <= string1Index || string1Index < 0)
                return -3;
            if (str2.Length <= string2Index || string2Index < 0)
                return -3;

            // The comparison is exact and case-sensitive, so a difference in case only earns
            // credit through the groups below.
            if (str1[string1Index] == str2[string2Index])
                return 5;

            // Lowercases through a one-character string and keeps its first character, giving the
            // code to look up in the groups.
            Char str1C = str1[string1Index].ToString().ToLower()[0];
            Char str2C = str2[string2Index].ToString().ToLower()[0];

            foreach (List<int> group in approx)
            {
                // Both codes must sit in the same group; being in two different groups earns
                // nothing.
                if (group.Contains((int)str1C) && group.Contains((int)str2C))
                    return 3; //Substitution of 3
            }

            return -3;
        }

        public float getMaxCost()
        {
            return 5;
        }

        public float getMinCost()
        {
            return -3;
        }

    }
}
