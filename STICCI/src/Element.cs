using System;

namespace STICCI
{
    /// <summary>
    /// Element to be clustered.
    /// </summary>
    public class Element
    {

        private Object element;

        /// <summary>
        /// Element object.
        /// </summary>
        public Object ElementData
        {
            get
            {
                return element;
            }
        }

        /// <summary>
        /// Every distance this element computes uses its own function, so elements compared
        /// together should share one.
        /// </summary>
        private MyFunctionDistance functDist;

        internal Element(Object element, MyFunctionDistance functDist)
        {
            this.element = element;
            this.functDist = functDist;
        }

        /// <summary>
        /// Called as functDist(this, el2); nothing here makes the order irrelevant.
        /// </summary>
        internal float GetDistance(Element el2)
        {
            return functDist(this, el2);
        }


    }

    /// <summary>
    /// Distance between two elements.
    /// </summary>
    public delegate float MyFunctionDistance(Element el1, Element el2);
}
