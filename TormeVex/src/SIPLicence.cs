using System;
using Talratix.Business;

namespace TormeVex
{
    public class SIPLicence
    {
        //<summary>
        //License tier values.
        //</summary>
        private enum LicenceTypes : int
        {
            sip978101 =1,
            sip435105 =5,
            sip902010=10,
            sip103520=20,
            sip752800 =1000,
            NoValue=1001,
        }
        #region private members
        private string libConnectString;
        private string licenceCode;
        private int licenceLevel;
        private LibraryOptions options;
        #endregion
        #region constructors
        /// <summary>
        /// Default constructor. Initializes this class for retrieval and use
        /// of SIP2 license code.
        /// </summary>
        /// <param name="libConnectString">Database connection string</param>
        public SIPLicence(string libConnectString)
        {
            this.libConnectString = libConnectString;
            licenceLevel = 0;
            licenceCode = string.Empty;
            options = new LibraryOptions();
            options.ConnectionString = libConnectString;
        }
        #endregion
        #region public members
        /// <summary>
        /// Retrieves the license level as a string.
        /// </summary>
        public string LicenceLevel
        {
            get 
            {
                // The 1000 tier is the only value above 20, so it is the one reported as
                // unlimited.
                if (licenceLevel > 20)
                {
                    return "Unlimited";
                }
                else
                {
                    return licenceLevel.ToString();
                }
            }
        }
        /// <summary>
        /// Retrieves the actual license code.
        /// </summary>
        public string LicenceCode
        {
            get { return licenceCode; }
        }
        /// <summary>
        /// This function checks to see if the current license level supports operation
        /// with the specified number of listeners.  Will allow unlimited listeners
        /// when level is greater than 20.
        /// </summary>
        /// <param name="listenerCount">The number of listeners in operation</param>
        /// <returns>True when license allows operation with specified number of listeners.</returns>
        public bool CheckLicence(int listenerCount)
        {
            bool canRun = false;
            if (licenceLevel > 20)
            {
                // if level is greater than 20, you can run unlimited servers
                canRun = true;
            }
            else
            {
                // otherwise the number of servers must be less than the license level
                if (listenerCount<licenceLevel)
                {
                    canRun = true;
                }
            }
            return canRun;
        }
        /// <summary>
        /// Retrieves the current license code from the database.
        /// </summary>
        public bool GetLicence()
        {
            // Until this or WriteLicence runs, the level stays 0 and CheckLicence always returns
            // false.
            licenceCode = options.GetStringParameter(LibraryOptions.OtherParameterType.SIP2LicenceKey);
            return GetLicenceLevel(licenceCode);
        }
        /// <summary>
        /// Internal function that converts a license code to a level of support.
        /// The allowed license values are those listed in the LicenceTypes enumeration
        /// indicating the number of unique concurrent sessions.
        /// </summary>
        /// <param name="code">A license code</param>
        public bool GetLicenceLevel(string code)
        {
            licenceLevel = 0;
            // Only codes beginning with "sip" reach the parse, so NoValue can never be chosen as a
            // level.
            if (!code.Equals(string.Empty) && code.StartsWith("sip"))
            {
                try
                {
                    // Enum.Parse matches the code against the member names, so "sip435105" gives
                    // level 5 and "sip752800" gives 1000. An unknown name makes it throw, which
                    // the catch turns into level 0.
                    LicenceTypes type = (LicenceTypes)Enum.Parse(typeof(LicenceTypes), code);
                    licenceLevel = (int)type;
                }
                catch
                {
                    licenceLevel = 0;
                }
            }
            // True only when the code named a real tier. Level 0 means no licence, and
            // CheckLicence then refuses every listener count.
            return !(licenceLevel==0);
        }
        /// <summary>
        /// Writes a new license code to the database.
        /// </summary>
        /// <param name="code">The new license code</param>
        public void WriteLicence(string code)
        {
            // An empty licenceCode is taken to mean no stored record was loaded, so a new row is
            // added. Otherwise the current options record is overwritten.
            if (licenceCode.Equals(string.Empty))
            {
                options.Clear();
                options.AddNew();
            }
            options.Value = code;
            options.LocationCode = "DEFAULT";
            options.Code = LibraryOptions.OtherParameterType.SIP2LicenceKey.ToString();
            options.Save();
            options.Commit();
            licenceCode = code;
            // This refreshes the level for the saved code. Its result is ignored, so an
            // unrecognised code is still saved but leaves the level at 0.
            GetLicenceLevel(licenceCode);
        }
        #endregion
    }
}
