using System;

namespace STICCI
{
    /// <summary>
    /// Author information.
    /// </summary>
    [Serializable]
    public struct AuthorInfo
    {
        internal string firstName;
        internal string familyName;

        /// <summary>
        /// Author's first name.
        /// </summary>
        public string FirstName
        {
            get
            {
                return firstName;
            }
        }

        /// <summary>
        /// Author's family name.
        /// </summary>
        public string FamilyName
        {
            get
            {
                return familyName;
            }
        }

        /// <summary>
        /// Author's initials (first name initials).
        /// </summary>
        public string Initials
        {
            get
            {
                string initials = "";
                // Only uppercase letters count, e.g. "John Ronald" gives "J.R."; throws when
                // firstName is null, as in a default struct.
                foreach (char c in firstName)
                {
                    if (Char.IsUpper(c))
                        initials += c.ToString() + ".";
                }

                return initials;

            }
        }

        /// <summary>
        /// Name to show: Family name + First Name. E.g. "de la Rosa AB".
        /// </summary>
        public string NameToShow
        {
            get
            {
                // firstName is appended as stored, not reduced to initials.
                return familyName + " " + firstName;
            }
        }

        /// <summary>
        /// Tests if two authors are identical.
        /// </summary>
        public static bool operator ==(AuthorInfo x, AuthorInfo y)
        {
            return x.Equals(y);
        }

        /// <summary>
        /// Tests if two authors are different.
        /// </summary>
        public static bool operator !=(AuthorInfo x, AuthorInfo y)
        {
            return !x.Equals(y);
        }

        /// <summary>
        /// Tests for whether another object is an instance of the class Author and its First name and Family name are the same as the current instance.
        /// </summary>
        /// <param name="obj">The object to evaluate.</param>
        public override bool Equals(object obj)
        {

            // Casting a non-AuthorInfo or null throws rather than returning false.
            return (this.FamilyName == ((AuthorInfo)obj).FamilyName && this.FirstName == ((AuthorInfo)obj).FirstName);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // Gives the value-type hash from the fields, while Equals compares the properties.
            return base.GetHashCode();
        }
    }
}
