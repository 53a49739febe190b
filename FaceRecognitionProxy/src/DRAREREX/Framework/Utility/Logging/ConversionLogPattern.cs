/*
 * Holds one log layout pattern per log4net level name ("DEBUG", "INFO", "WARN", "ERROR", "FATAL")
 * and falls back to a shared Default when a level has none. The level properties read through
 * GetConversionPattern and write through SetConversionPattern. The setter rejects null or empty
 * values, so once a level is set it cannot be cleared back to the default through its property.
 */
using System;
using System.Collections.Generic;

namespace DRAREREX.Framework.Utility.Logging
{
    class ConversionLogPattern
    {
        public string Default;
        public string Debug
        {
            get { return this.GetConversionPattern("DEBUG"); }
            set { this.SetConversionPattern("DEBUG", value); }
        }
        public string Info
        {
            get { return this.GetConversionPattern("INFO"); }
            set { this.SetConversionPattern("INFO", value); }
        }
        public string Warning
        {
            get { return this.GetConversionPattern("WARN"); }
            set { this.SetConversionPattern("WARN", value); }
        }
        public string Error
        {
            get { return this.GetConversionPattern("ERROR"); }
            set { this.SetConversionPattern("ERROR", value); }
        }
        public string Fatal
        {
            get { return this.GetConversionPattern("FATAL"); }
            set { this.SetConversionPattern("FATAL", value); }
        }

        private Dictionary<string, string> ConversionPattern = new Dictionary<string, string>();

        public ConversionLogPattern(string DefaultConversion)
        {
            this.Default = DefaultConversion;
        }

        /// <summary>
        /// With Default "[%t %d] %m" and only DEBUG set, Info returns the default and Debug returns
        /// its own pattern. An empty stored value would also fall back to the default, though the
        /// setter never stores one.
        /// </summary>
        private string GetConversionPattern(string pattern)
        {
            string result = this.Default;
            if (this.ConversionPattern.ContainsKey(pattern) && !String.IsNullOrEmpty(this.ConversionPattern[pattern]))
            {
                return this.ConversionPattern[pattern];
            }
            return result;
        }

        private void SetConversionPattern(string pattern, string value)
        {
            if (String.IsNullOrEmpty(value))
            {
                throw new System.ArgumentException();
            }
            this.ConversionPattern[pattern] = value;
        }

    }
}
