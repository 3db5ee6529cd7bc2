/*
 * Groups elements around a centroid chosen from among the members. Each AddElement appends the
 * element and stores its distances to all earlier members as a new row of a lower-triangular
 * matrix. It also adds their squares to a running total. When reorganization is enabled it then
 * picks as centroid the member with the smallest sum of distances to the others.
 * ElementBelongsCluster uses that running total to test whether an outside element lies near
 * enough to the centroid, and GetDistanceClusters compares two clusters by their centroids.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace STICCI
{
    /// <summary>
    /// STICCI Cluster.
    /// </summary>
    public class Cluster
    {
        /// <summary>
        /// ListElements returns this list itself, so callers see and can change the same list.
        /// </summary>
        private List<Element> listElements;

        /// <summary>
        /// Index into listElements; it is -1 until the first element is added.
        /// </summary>
        private int centroid;

        /// <summary>
        /// A list with the elments included in the cluster.
        /// </summary>
        public List<Element> ListElements
        {
            get
            {
                return listElements;
            }
        }

        /// <summary>
        /// Element acting as cluster centroid.
        /// </summary>
        public Element Centroid
        {
            get
            {
                if (centroid == -1)
                    return null;

                return listElements[centroid];
            }
        }

        private bool reOrganizeOnNewEl;

        /// <summary>
        /// Row i holds the distances from element i to elements 0..i-1, so distMatrix[i][j] exists
        /// only for j &lt; i. For example, row 2 is [d(2,0), d(2,1)].
        /// </summary>
        private List<List<float>> distMatrix;

        /// <summary>
        /// Sum of squared distances over every unordered pair of members, with each pair counted
        /// once.
        /// </summary>
        private float sumSquaredDistances;

        internal Cluster(bool reOrganizeOnNewEl)
        {
            listElements = new List<Element>();
            distMatrix = new List<List<float>>();
            centroid = -1;
            this.reOrganizeOnNewEl = reOrganizeOnNewEl;
            sumSquaredDistances = 0;
        }

        internal void AddElement(Element newEl)
        {
            int newIndex = listElements.Count;
            listElements.Add(newEl);
            distMatrix.Add(new List<float>());
            for (int i = 0; i <= listElements.Count - 2; i++)
            {
                distMatrix[newIndex].Add(newEl.GetDistance(listElements[i]));
                sumSquaredDistances += (float)Math.Pow(distMatrix[newIndex][i], 2);
            }


            // The first element becomes the centroid; without reorganization the centroid stays at
            // index 0 for all later additions.
            if (listElements.Count == 1)
            {
                centroid = 0;
                return;
            }


            if (reOrganizeOnNewEl)
            {
                //Re-organizes cluster by selecting optimum centroid
                int indexMinSumDistCentroid = 0;
                float minSumDist = 10000;
                for (int i = 0; i < listElements.Count; i++)
                {
                    float res = 0;
                    for (int j = 0; j < listElements.Count; j++)
                    {

                        // Because the matrix is triangular, pair (i, j) is read from the row of
                        // the larger index.
                        if (i == j)//diagonal null
                        {
                        }
                        else if (i < j)
                            res += distMatrix[j][i];
                        else
                            res += distMatrix[i][j];
                    }
                    // The strict comparison keeps the lowest index on ties, and if no sum falls
                    // below 10000, index 0 is chosen.
                    if (res < minSumDist)
                    {
                        minSumDist = res;
                        indexMinSumDistCentroid = i;
                    }
                }
                centroid = indexMinSumDistCentroid;
            }

        }

        internal float GetSumSquaredDistancesToElement(Element el)
        {
            float distance = 0;
            foreach (Element auxEl in listElements)
            {
                distance += (float)Math.Pow(el.GetDistance(auxEl), 2);
            }

            return distance;
        }

        internal bool ElementBelongsCluster(Element el)
        {
            //Based on doi:10.1016/j.knosys.2008.05.001

            if (ListElements.Count == 0)
                return false;
            float centroidDist = el.GetDistance(Centroid);

            // Compares the squared centroid distance with the pair total divided by the member
            // count. With one member the total is 0, so only an element at distance 0 belongs.
            if (Math.Pow(centroidDist, 2) <= sumSquaredDistances / ListElements.Count)
                return true;

            return false;
        }

        internal static float GetDistanceClusters(Cluster c1, Cluster c2)
        {
            return c1.Centroid.GetDistance(c2.Centroid);
        }
    }
}
