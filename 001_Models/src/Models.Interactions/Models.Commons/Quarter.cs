/*
 * A quarter of buildings of reference type T, with an id and a Version starting at 1.
 */
using System.Collections.Generic;
using Models.Aggregate;

namespace Models.Building
{
    public class Quarter<T> where T : class
    {
        public List<T> Buildings { get; set; }

        public int QuarterId { get; set; }

        public int Version { get; private set; } = 1;
    }
}
