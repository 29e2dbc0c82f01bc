using Models.Scenarios.Cost;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;

namespace Models.Feasibility.ViewModels
{
    /// <summary>
    /// Block costs form
    /// </summary>
    public sealed class BlockCostsForm
    {
        /// <summary>
        /// Cost groups
        /// </summary>
        private List<CostCategoryGroups> CostGroups { get; set; }

        /// <summary>
        /// Number of flights
        /// </summary>
        public int FlightNumber { get; set; }

        /// <summary>
        /// Wall area separation by category
        /// </summary>
        public WallAreaSeparationViewModel WallAreaSeparation { get; set; }

        /// <summary>
        /// Cladding types ad it's sqaure separating by appartment category
        /// </summary>
        public List<WallTypeViewModel> WallTypes { get; set; }

        /// <summary>
        /// External doors types ad it's count separating by appartment category
        /// </summary>
        public List<ExternalDoorTypeViewModel> Doors { get; set; }

        /// <summary>
        /// Ballconies types ad it's count separating by appartment category 
        /// </summary>
        public List<BalconiesByCategoryViewModel> Balconies { get; set; }

        /// <summary>
        /// Number of lifts
        /// </summary>
        public int LiftsNumber { get; set; }

        /// <summary>
        /// Number of lift stops
        /// </summary>
        public int LiftStopsNumber { get; set; }

        /// <summary>
        /// Number of containners for risers
        /// </summary>
        public int RisersNumber { get; set; }

        /// <summary>
        /// Length of party walls
        /// </summary>
        public float SkirtedPartlyWalls { get; set; }

        /// <summary>
        /// Number of hatches to access to plane for risers
        /// </summary>
        public int AccessHatchesNumber { get; set; }

        ///<summary>
        ///For serialize in/out models
        ///</summary>
        public int Version { get; set; } = 1;
    }  
}
