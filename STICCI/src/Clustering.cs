using System;
using System.Collections.Generic;
using System.Linq;

namespace STICCI
{
    internal class Clustering
    {

        private List<Cluster> listClusters;
        /// <summary>
        /// Lower-triangular centroid distances, filled the same way as in Cluster.
        /// </summary>
        private List<List<float>> distClusters;
        /// <summary>
        /// Sum of squared distances between centroids of clusters, each pair counted once when a
        /// cluster is created.
        /// </summary>
        private float sumSquaredDistances;
        private bool reOrganizeOnNewEl;
        private float CHIndex;
        private int numTotalElements;

        public Clustering(bool reOrganizeOnNewEl)
        {
            listClusters = new List<Cluster>();
            this.reOrganizeOnNewEl = reOrganizeOnNewEl;
            distClusters = new List<List<float>>();
            sumSquaredDistances = 0;
            numTotalElements = 0;
            // Threshold the Calinski score must exceed to start a new cluster.
            CHIndex = 1;
        }

        public void AddNewElement(Element newEl)
        {
            // Clusters at distance 100 or more are never chosen as closest.
            float minDistanceToCentroid = 100;

            Cluster closestCluster = null;
            // Counted before the check so the denominator includes the new element.
            numTotalElements++;

            foreach (Cluster cl in listClusters)
            {
                float distanceToCentroid = newEl.GetDistance(cl.Centroid);

                if (distanceToCentroid < minDistanceToCentroid)
                {
                    minDistanceToCentroid = distanceToCentroid;
                    closestCluster = cl;
                }
            }

            // With zero or one cluster the element always starts a new cluster.
            if (closestCluster != null && listClusters.Count > 1)
            {

                //Using Calinski-Harabasz index

                //Between cluster dispersion:
                float squaredDistancesBetweenClusters = closestCluster.GetSumSquaredDistancesToElement(newEl);

                //Within cluster dispersion:
                float calinskiScore = (squaredDistancesBetweenClusters / (listClusters.Count - 1)) / (sumSquaredDistances / (numTotalElements - listClusters.Count));

                if (calinskiScore > CHIndex)
                {
                    //No cluster is close enough, so a new cluster is created centered in newEl
                    CreateCluster(newEl);
                    return;
                }
                else
                {
                    //newEl is inside a cluster and belongs to it
                    closestCluster.AddElement(newEl);
                    return;
                }
            }

            CreateCluster(newEl);


        }

        /// <summary>
        /// The given element becomes the only member and so the centroid.
        /// </summary>
        private void CreateCluster(Element centroid)
        {
            Cluster newCl = new Cluster(reOrganizeOnNewEl);
            newCl.AddElement(centroid);
            listClusters.Add(newCl);

            distClusters.Add(new List<float>());
            int indexNewCl = distClusters.Count - 1;

            // Distances use the new centroid against each earlier cluster, excluding itself.
            for (int i = 0; i <= distClusters.Count - 2; i++)
            {
                distClusters[indexNewCl].Add(centroid.GetDistance(listClusters[i].Centroid));
                sumSquaredDistances += (float)Math.Pow(distClusters[indexNewCl][i], 2);
            }
        }

        /// <summary>
        /// Returns a list with the element of the cluster closest to element specified. Or null if no cluster matches. Element should not exist in the Clustering elements.
        /// </summary>
        public List<Element> FindClosestElements(Element el)
        {
            // Returns the first matching cluster in creation order, not the closest one.
            foreach (Cluster cl in listClusters)
            {
                if (cl.ElementBelongsCluster(el))
                    return cl.ListElements;
            }

            return null;
        }



    }
}
