/*
 * Holds two path settings that start as empty strings and are exposed as public read-write
 * properties with a parameterless constructor.
 */
using System;
using System.Xml.Serialization;

namespace TormeVex
{
    [Serializable()]
    public class Config
    {
        private string gettingStartedPath;
        private string procedureManualPath;

        public Config()
        {
            gettingStartedPath = string.Empty;
            procedureManualPath = string.Empty;
        }

        public string GettingStartedPath
        {
            get { return gettingStartedPath; }
            // Both setters trim surrounding whitespace before storing, and a null value throws.
            set { gettingStartedPath = value.Trim(); }
        }

        public string ProcedureManualPath
        {
            get { return procedureManualPath; }
            set { procedureManualPath = value.Trim(); }
        }
    }
}
