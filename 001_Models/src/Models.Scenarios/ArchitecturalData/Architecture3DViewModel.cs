/*
 * Declares the data shapes for the 3D architecture view, the quarter-level view, analytics and
 * reports, with no behaviour of their own. Architecture3DViewModel holds one Building, one
 * category set and one assembly store. ArchitectureQuarter3DViewModel instead holds lists of
 * Building and ArchitecturalCategories values. Both start Version at 1, and every other reference
 * property starts null.
 */
using System.Collections.Generic;

namespace Models.Scenarios.ArchitecturalData
{
    public sealed class Architecture3DViewModel
    {
        public int Version { get; set; } = 1;

        public Building Ids { get; set; }

        public ArchitecturalFilter Filter { get; set; }

        public Properties Properties { get; set; }

        public AssemblyStore Assemblies { get; set; }

        public ArchitecturalCategories Categories { get; set; }

        public SiteAnalytic DesignAnalytics { get; set; }
    }

    public sealed class ArchitectureQuarter3DViewModel
    {
        public int Version { get; set; } = 1;

        public List<Building> Ids { get; set; }

        public List<ArchitecturalCategories> Categories { get; set; }

        public Properties Properties { get; set; }

        public List<SpaceCategory> Units { get; set; }
    }

    /// <summary>
    /// Fields maps a string key to a double cell; the chart members stay null until filled.
    /// </summary>
    public sealed class ArchitectureAnalytic
    {
        public Dictionary<string, Cell<double>> Fields { get; set; }

        public List<Chart> DoughnutChartsChart { get; set; }

        public List<Chart> ColumnCharts { get; set; }

        public Chart NumberOfFloors { get; set; }

        public List<Chart> ApartmentsType { get; set; }
    }

    public sealed class ArchitectureAssembly
    {
        public string identity { get; set; }

        public bool Used { get; set; }

        public bool Freeze { get; set; }

        public int BaseLayerIndex { get; set; }

        public List<Layer> Layers { get; set; }
    }

    public sealed class ArchitectureReportsViewModel
    {
        public int Version { get; set; } = 1;

        public ArchitecturalReports Reports { get; set; }
    }

    /// <summary>
    /// Groups assemblies by where they apply: external walls, internal walls, floors, and a default
    /// list.
    /// </summary>
    public sealed class AssemblyStore
    {
        public List<ArchitectureAssembly> ExternalWalls { get; set; }

        public List<ArchitectureAssembly> InternalWalls { get; set; }

        public List<ArchitectureAssembly> Floors { get; set; }

        public List<ArchitectureAssembly> Default { get; set; }
    }

    public sealed class Building
    {
        public List<Section> sections { get; set; }
    }
}
