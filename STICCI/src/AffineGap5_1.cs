/*
 * Costs 5 to open a gap plus 1 for each further position: start 2 and end 5 cost 5 + 5 - 1 - 2 =
 * 7. An empty or reversed range costs 0.
 */
using System;

namespace STICCI
{
    class AffineGap5_1
    {
        public float getCost(String stringToGap, int stringIndexStartGap, int stringIndexEndGap)
        {
            if (stringIndexStartGap >= stringIndexEndGap)
                return 0;

            return 5 + stringIndexEndGap - 1 - stringIndexStartGap;
        }

        public float getMaxCost()
        {
            return 5;
        }

        public float getMinCost()
        {
            return 0;
        }


    }
}
