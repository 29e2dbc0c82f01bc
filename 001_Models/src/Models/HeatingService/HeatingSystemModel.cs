/*
 * Heating system result: radiators, connectors and one ManyFold. The constructor stores the
 * references it is given, so the lists passed in are the same lists held here.
 */
using System.Collections.Generic;

namespace Models.HeatingService
{
    public sealed class HeatingSystemModel
    {
        public List<Radiator> Radiators { get; set; }
        public List<Connector> Connectors { get; set; }
        public ManyFold ManyFold { get; set; }

        public HeatingSystemModel(List<Radiator> Radiators, List<Connector> Connectors, ManyFold ManyFold)
        {
            this.Radiators = Radiators;
            this.Connectors = Connectors;
            this.ManyFold = ManyFold;
        }
    }
}
