/*
 * Pairs rows with a header dictionary in Head, which, unlike TableHeader.Header, is not excluded
 * from JSON. The constructor shares tableHeader's dictionary instance rather than copying it.
 */
using System.Collections.Generic;

namespace Models.Scenarios.ArchitecturalData
{
    public sealed class Table<T> where T : class
    {
        public Table(T rows, TableHeader tableHeader)
        {
            Head = tableHeader.Header;
            Rows = rows;
        }

        public Table()
        {
        }

        public Dictionary<string, string> Head { get; set; }
        public T Rows { get; set; }
    }
}
