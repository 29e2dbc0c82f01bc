/*
 * Builds a fixed table of default construction unit rates, every one priced in GBP, arranged as
 * two cost category groups, shell and core then communal fit-out, each holding element cost
 * entries. An entry ties an element group type and a display name to a rate per unit, where the
 * unit is a square metre, a metre or a count. It also ties them to the FeasibilityMetricType
 * naming the building quantity the rate is set against. The whole table comes from one field
 * initializer, so each new instance gets its own freshly built list and no instance shares entries
 * with another.
 */
namespace Models.Feasibility.ViewModels
{
    using System.Collections.Generic;
    using Models.Scenarios.ArchitecturalData;
    using Models.Scenarios.Cost;

    /// <summary>
    /// There is no explicit constructor, so creating an instance does nothing beyond running the
    /// CostGroups initializer, which allocates 2 groups holding 36 entries in total (25 and 11).
    /// Because the rates are literals rather than inputs, the table is identical for every
    /// instance, and any change to a default rate means editing the matching literal below.
    /// </summary>
    public sealed class DefaultCostModel
    {
        /// <summary>
        /// Neither MetricType nor element type identifies an entry by itself: GIA is used twice in
        /// the first group, MaxFloorArea twice (Roof at 350 and Drainage at 70), and
        /// GIAwithoutNIAofResiAndAmenity three times in the second group, while
        /// ExternalWallsDoorsWindows is the type of 18 entries. Even the pair of type and metric
        /// repeats, since the two FloorFinishes entries for screed and finish share both and differ
        /// only in name and rate. A lookup into this list can match several entries for the same
        /// key, and list order is the declaration order shown here.
        /// </summary>
        private List<CostCategoryGroups> CostGroups = new List<CostCategoryGroups>()
        {
            new CostCategoryGroups()
            {
                // Shell and core holds 25 entries, of which 13 carry a zero rate: cladding types 3
                // to 10, which also have empty names, external double doors, and the market rent,
                // discount market rent, social or affordable rent and shared ownership balcony
                // entries. The 12 priced entries include two rates on GIA, 10 and 22 per m2, which
                // together come to 32, and two on MaxFloorArea, 350 and 70 per m2, which together
                // come to 420. Of the five balcony tenures only market sale is priced, at 10000
                // per item.
                Group = CostCategoryGroupsEnum.ShellAndCore,
                ElementGroups = new List<ElementCostGroups>()
                {
                    new ElementCostGroups()
                    {
                        // Every entry follows this shape: Type picks the element group, Name is a
                        // display label, UnitCost holds the rate, its currency and the unit one
                        // rate applies to, and MetricType names the quantity. Name does not have
                        // to describe the element; here the substructure line and the first Roof
                        // line are both labelled Gross Internal Area after their metric. The count
                        // entries are so much per item, for example Stairs at 15000 per flight and
                        // lifts at 15000 per lift plus 10000 per stop, all with UnitsEnum.nr.
                        Type = ElementCostGroupsEnum.SubStructure,
                        Name = "Gross Internal Area",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = 10,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.m2
                        },
                        MetricType = FeasibilityMetricType.GIA
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.Roof,
                        Name = "Gross Internal Area",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = 22,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.m2
                        },
                        MetricType = FeasibilityMetricType.GIA
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.Roof,
                        Name = "Max Floorplate",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = 350,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.m2
                        },
                        MetricType = FeasibilityMetricType.MaxFloorArea
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.Stairs,
                        Name = "Number of flights",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = 15000,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.StairFlights
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.ExternalWallsDoorsWindows,
                        Name = "Glazing",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = 650,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.GlazingFacadeArea
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.ExternalWallsDoorsWindows,
                        Name = "Brick",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = 400,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.CladdingType1
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.ExternalWallsDoorsWindows,
                        Name = "Stone",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = 800,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.CladdingType2
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.ExternalWallsDoorsWindows,
                        Name = string.Empty,
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = decimal.Zero,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.CladdingType3
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.ExternalWallsDoorsWindows,
                        Name = string.Empty,
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = decimal.Zero,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.CladdingType4
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.ExternalWallsDoorsWindows,
                        Name = string.Empty,
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = decimal.Zero,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.CladdingType5
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.ExternalWallsDoorsWindows,
                        Name = string.Empty,
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = decimal.Zero,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.CladdingType6
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.ExternalWallsDoorsWindows,
                        Name = string.Empty,
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = decimal.Zero,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.CladdingType7
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.ExternalWallsDoorsWindows,
                        Name = string.Empty,
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = decimal.Zero,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.CladdingType8
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.ExternalWallsDoorsWindows,
                        Name = string.Empty,
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = decimal.Zero,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.CladdingType9
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.ExternalWallsDoorsWindows,
                        Name = string.Empty,
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = decimal.Zero,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.CladdingType10
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.ExternalWallsDoorsWindows,
                        Name = "Single",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = 10000,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.ExternalSingle
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.ExternalWallsDoorsWindows,
                        Name = "Double",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = decimal.Zero,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.ExternalDouble
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.ExternalWallsDoorsWindows,
                        Name = "Market sale",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = 10000,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.MarketSaleBalconies
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.ExternalWallsDoorsWindows,
                        Name = "Market rent",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = decimal.Zero,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.MarketRentBalconies
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.ExternalWallsDoorsWindows,
                        Name = "Discount market rent",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = decimal.Zero,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.DiscountMarketRentBalconies
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.ExternalWallsDoorsWindows,
                        Name = "Social / Affordable Rent",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = decimal.Zero,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.SocialAffordableRentBalconies
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.ExternalWallsDoorsWindows,
                        Name = "Shared Ownership",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = decimal.Zero,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.SharedOwnershipBalconies
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.LiftAndConveyors,
                        Name = "Number of lifts",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = 15000,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.LiftsNumber
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.LiftAndConveyors,
                        Name = "Number of stops",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = 10000,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.LiftStopsNumber
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.Drainage,
                        Name = "Max Floorplate",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = 70,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.m2
                        },
                        MetricType = FeasibilityMetricType.MaxFloorArea
                    },
                }
            },
            new CostCategoryGroups()
            {
                Group = CostCategoryGroupsEnum.CommunalFitOut,
                ElementGroups = new List<ElementCostGroups>()
                {
                    new ElementCostGroups()
                    {
                        // Communal fit-out holds 11 entries. Lengths are priced in metres: party
                        // walls of units and of amenities both at 380 per m, skirting at 8 per m.
                        // GIAwithoutNIAofResiAndAmenity carries three area rates, screed 50, floor
                        // finish 40 and ceiling 45 per m2, 135 in total. Only internal double
                        // doors and the wall lining entry, keyed to SolidFacadeArea, are zero.
                        // Count rates are 700 per riser metal floor, 800 per internal single door
                        // and 250 per access hatch.
                        Type = ElementCostGroupsEnum.FrameAndUpperFloors,
                        Name = "Number of metal floors per block",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = 700,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.RiserMetalFloorsNumber
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.InternalWallsAndPartitions,
                        Name = "Total length of party walls of Units",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = 380,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.m
                        },
                        MetricType = FeasibilityMetricType.TotalLengthOfPartyWallsOfUnits
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.InternalWallsAndPartitions,
                        Name = "Total length of party walls of Amenities",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = 380,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.m
                        },
                        MetricType = FeasibilityMetricType.TotalLengthOfPartyWallsOfAmenities
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.InternalDoors,
                        Name = "Single",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = 800,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.InternalSingle
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.InternalDoors,
                        Name = "Double",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = decimal.Zero,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.InternalDouble
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.WallFinishes,
                        Name = "Wall Lining and Paint Area",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = decimal.Zero,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.m2
                        },
                        MetricType = FeasibilityMetricType.SolidFacadeArea
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.FloorFinishes,
                        Name = "Floor Area - Screed",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = 50,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.m2
                        },
                        MetricType = FeasibilityMetricType.GIAwithoutNIAofResiAndAmenity
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.FloorFinishes,
                        Name = "Floor Area - Finish",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = 40,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.m2
                        },
                        MetricType = FeasibilityMetricType.GIAwithoutNIAofResiAndAmenity
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.FloorFinishes,
                        Name = "Skirting Partly Walls Area",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = 8,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.m
                        },
                        MetricType = FeasibilityMetricType.TotalLengthOfPartyWallsSkirtingArea
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.CeilingFinishes,
                        Name = "Ceiling Area",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = 45,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.m2
                        },
                        MetricType = FeasibilityMetricType.GIAwithoutNIAofResiAndAmenity
                    },
                    new ElementCostGroups()
                    {
                        Type = ElementCostGroupsEnum.CeilingFinishes,
                        Name = "Total number of access hatches",
                        UnitCost = new UnitCost()
                        {
                            CostPerUnit = 250,
                            Cost = MoneyEnum.GBP,
                            Unit = UnitsEnum.nr
                        },
                        MetricType = FeasibilityMetricType.AccessHatchesNumber
                    }
                }
            }
        };
    }
}
