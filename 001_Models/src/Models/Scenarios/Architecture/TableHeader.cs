/*
 * Base for report tables: a column-title dictionary excluded from JSON, whose keys MakeString
 * derives.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Models.Scenarios.ArchitecturalData
{
    public abstract class TableHeader
    {
        /// <summary>
        /// Lowers the first character using the current culture, e.g. "ElementID" becomes
        /// "elementID"; an empty string throws ArgumentOutOfRangeException.
        /// </summary>
        public string MakeString(string name) => name.Substring(0, 1).ToLower() + (name.Length > 1 ? name.Substring(1) : "");

        [JsonIgnore]
        public Dictionary<string, string> Header { get; protected set; }
    }
}
