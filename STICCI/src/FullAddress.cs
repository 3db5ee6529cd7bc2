/*
 * Splits a free-text author address into the address proper, a country and a best-guess city. The
 * constructor takes the text after the last comma as the country. It then trims US-style state and
 * postal codes to reach the city segment, and strips university wording and tokens containing
 * digits from it. Address keeps everything before the country comma, so any state or postal code
 * stays there, and GetFullAddressString rejoins it with the country. A value built by the default
 * struct constructor has all three fields null.
 */
using System;
using System.Text.RegularExpressions;

namespace STICCI {
    /// <summary>
    /// Author's full address
    /// </summary>
    public struct FullAddress {

        internal string address;

        internal string city;

        internal string country;

        /// <summary>
        /// The author's address currently available for this file.
        /// </summary>
        public string Address {
            get {
                return address;
            }
        }

        /// <summary>
        /// City of the author.
        /// </summary>
        public string City {
            get {
                return city;
            }
        }

        /// <summary>
        /// Country of the author.
        /// </summary>
        public string Country {
            get {
                return country;
            }
        }

        /// <summary>
        /// Returns full address string.
        /// </summary>
        public string GetFullAddressString() {
            if (country != null && country != "")
                return address + ", " + country;
            else
                return address;
        }

        /// <summary>
        /// Replaces country on this instance.
        /// </summary>
        /// <param name="newCountry">New country.</param>
        public void ReplaceCountry(string newCountry) {
            country = newCountry;
        }

        /// <summary>
        /// Initializes a new instance of the STICCI.FullAddress struct.
        /// </summary>
        public FullAddress(FullAddress original) {
            this.address = original.address;
            this.city = original.city;
            this.country = original.country;
        }

        /// <summary>
        /// Initializes a new instance of the STICCI.FullAddress struct. 
        /// </summary>
        /// <param name="fullAddress">Full address.</param>
        public FullAddress(string fullAddress) {

            string addressWithoutCountry = fullAddress;
            // Without any comma, city and country stay empty and address is the whole input.
            int commaIndex = fullAddress.LastIndexOf(",");
            city = "";
            country = "";

            if (commaIndex != -1) {
                country = fullAddress.Substring(commaIndex + 1).Trim();
                // Only one trailing ';' or '.' is removed.
                if (country.EndsWith(";") || country.EndsWith("."))
                    country = country.Substring(0, country.Length - 1);

                if (country.EndsWith("USA")) {
                    if (country != "USA") {
                        // Moves the split to just before "USA" so the text in front of it returns
                        // to the address, assuming one space after the comma. For "X, NY 10027
                        // USA" the comma is at 1 and the country "NY 10027 USA" has length 12,
                        // giving 11 and the address "X, NY 10027".
                        commaIndex = commaIndex + country.Length - 2;
                        country = "USA";
                    }
                }

                addressWithoutCountry = addressWithoutCountry.Substring(0, commaIndex);
                string addressWithoutCountryCorrectUS = addressWithoutCountry;
                // The corrected copy is used only to find the city, so the state segment is
                // dropped from it but not from address.
                if (country == "United States" || country == "USA") {

                    commaIndex = addressWithoutCountry.LastIndexOf(",");

                    if (commaIndex != -1) {

                        string stateCode = addressWithoutCountry.Substring(commaIndex + 1).Trim();
                        Match matchPostalCode = Regex.Match(stateCode, "[0-9]+");
                        // The first run of digits is removed, e.g. "CA 94720" becomes "CA". That
                        // passes the two-capital check, so "Dept, Berkeley, CA 94720" leaves
                        // "Dept, Berkeley".
                        if (matchPostalCode.Success)
                            stateCode = stateCode.Replace(matchPostalCode.Value, "").Trim();

                        if (stateCode.Length == 2) {

                            if (Regex.Match(stateCode, "[A-Z][A-Z]").Success)
                                addressWithoutCountryCorrectUS = addressWithoutCountry.Substring(0, commaIndex);

                        }
                    }
                }

                commaIndex = addressWithoutCountryCorrectUS.LastIndexOf(",");
                if (commaIndex != -1) {
                    Match postal = Regex.Match(addressWithoutCountryCorrectUS.Substring(commaIndex + 1).Trim(), "[0-9]+");
                    // Drops the last segment only when it consists entirely of digits, e.g. "Inst,
                    // Madrid, 28040" becomes "Inst, Madrid".
                    if (postal.Success && postal.Value == addressWithoutCountryCorrectUS.Substring(commaIndex + 1).Trim()) {
                        addressWithoutCountryCorrectUS = addressWithoutCountryCorrectUS.Substring(0, commaIndex).Trim();
                        commaIndex = addressWithoutCountryCorrectUS.LastIndexOf(",");
                    }
                }

                // When no comma remains, commaIndex is -1 and the whole remaining text becomes the
                // candidate.
                string cand = addressWithoutCountryCorrectUS.Substring(commaIndex + 1).Trim();

                // Let's remove "University of ...": 
                string[] toRemove = new string[] { @"[U|u]niversi\S+\s*[of |de |du ]*", @"[A-Za-z|-]*[0-9][0-9|-]*[A-Za-z|-]* ", @" [A-Za-z|-]*[0-9][0-9|-]*[A-Za-z|-]*" };
                // Each pattern is reapplied until it stops matching, because removing one match
                // can expose another.
                foreach (string s in toRemove) {
                    Match m = Regex.Match(cand, s);
                    while (m.Success) {
                        cand = cand.Replace(m.Value, "").Trim();
                        m = Regex.Match(cand, s);
                    }
                }
                city = cand;
            }

            // Uses the text before the country, not the US-trimmed copy.
            address = addressWithoutCountry;


        }
    }
}
