/*
 * Plain settings types that make up ModularPackConfig and the per-environment defaults. Several of
 * them keep metric and imperial variants side by side, each value paired with its unit string.
 * DefaultUserVariables<T> holds one T for each of Prod, Staging and Test. The view model class
 * inherits the environment preset and project lists and copies its other members from a pack in
 * its constructor.
 */
using System.Collections.Generic;

namespace Models.Rules
{
    public sealed class CheckingBlockContours
    {
        public double GapForSeparation { get; set; }
        public double ToleranceForIntersection { get; set; }
    }

    /// <summary>
    /// Min, Max, Step, Default and Unit are stored exactly as given; nothing in this type relates
    /// them to each other.
    /// </summary>
    public sealed class ValueRange
    {
        public double Min { get; set; }
        public double Max { get; set; }
        public double Step { get; set; }
        public double Default { get; set; }
        public string Unit { get; set; }
    }

    /// <summary>
    /// Holds the same range twice, once in metric and once in imperial units, each with its own
    /// Unit string.
    /// </summary>
    public sealed class CorridorWidth
    {
        public ValueRange Metric { get; set; }
        public ValueRange Imperial { get; set; }
    }

    public sealed class ApartmentsToBlock
    {
        public CorridorWidth CorridorWidth { get; set; }
        public List<int> CorridorAngles { get; set; }
    }

    /// <summary>
    /// Every limit is a double, the edge counts included.
    /// </summary>
    public sealed class DistrictProperties
    {
        public double AngleMin { get; set; }
        public double AreaMax { get; set; }
        public double AreaMin { get; set; }
        public double EdgesMax { get; set; }
        public double EdgesMin { get; set; }
        public double GridStep { get; set; }
        public double LengthMin { get; set; }
        public double Offset { get; set; }
        public double Rotation { get; set; }
        public double Shape { get; set; }
    }

    public sealed class DefaultBuilding
    {
        public double TargetSiteArea { get; set; }
        public double SiteOffset { get; set; }
        public double BlockOffset { get; set; }
    }

    public sealed class ConstructionSiteConstance
    {        
        public DistrictProperties DistrictProperties { get; set; }
        public bool SiteDecomposer { get; set; }
        public DefaultBuilding DefaultBuilding { get; set; }
    }

    public sealed class ModularConstance
    {
        public DefaultApartmentPercentage DefaultApartmentPercentage { get; set; }
        public DefaultHeight DefaultHeight { get; set; }
        public GraphData Graph { get; set; }
    }
    /// <summary>
    /// Like CorridorWidth, one value per measurement system, each with its own unit.
    /// </summary>
    public sealed class DefaultHeight
    {
        public ValueWithUnit Metric { get; set; }
        public ValueWithUnit Imperial { get; set; }
    }
    
    public sealed class ValueWithUnit
    {
        public double Value { get; set; }
        public string Unit { get; set; }
    }

    public sealed class GraphData
    {
        public BlockWidth BlockWidth { get; set; }
    }

    public sealed class BlockWidth
    {
        public double Min { get; set; }
        public double Max { get; set; }
        public double Default { get; set; }
    }

    /// <summary>
    /// Three independent doubles; nothing here ties them to a total.
    /// </summary>
    public sealed class DefaultApartmentPercentage
    {
        public double OneBedApartment { get; set; }
        public double TwoBedApartment { get; set; }
        public double ThreeBedApartment { get; set; }
    }

    /// <summary>
    /// The class constraint means T must be a reference type, so an environment without settings
    /// can be null.
    /// </summary>
    public sealed class DefaultUserVariables<T> where T : class
    {
        public T Prod { get; set; }
        public T Staging { get; set; }
        public T Test { get; set; }
    }
    public sealed class DefaultConceptVariables
    {
        public string DefaultPreset { get; set; }
        public string MainApiUser { get; set; }
        public bool IsSwitchOff { get; set; }
    }
    public class DefaultEnvironmentalVariables
    {
        public List<string> DemoPresets { get; set; }
        public List<string> DefaultPresets { get; set; }
        public List<string> DemoProjects { get; set; }
        public List<string> ModularDemoProjects { get; set; }
    }

    /// <summary>
    /// The properties added here are get-only and set only in the constructor. The inherited preset
    /// and project lists are not set by it and stay null until assigned.
    /// </summary>
    public sealed class DefaultEnvironmentalVariablesViewModel : DefaultEnvironmentalVariables
    {
        public ModularConstance ModularConstance { get; }
        public ConstructionSiteConstance ConstructionSiteConstance { get; }
        public ApartmentsToBlock ApartmentsToBlock { get; }
        public string DemoVideo { get; }
        public string Prefix { get; }
        public double DefaultRotationStep { get; }
        public double MaxSiteBoundaryOffset { get; }
        public CheckingBlockContours CheckingBlockContours { get; }

        /// <summary>
        /// A null pack throws. The nested settings objects are assigned by reference, so they are
        /// shared with the pack.
        /// </summary>
        public DefaultEnvironmentalVariablesViewModel(ModularPackConfig pack)
        {  
            ModularConstance = pack.ModularConstance;
            ConstructionSiteConstance = pack.ConstructionSiteConstance;
            ApartmentsToBlock = pack.ApartmentsToBlock;
            DemoVideo = pack.DemoVideo;
            Prefix = pack.Prefix;
            DefaultRotationStep = pack.DefaultRotationStep;
            MaxSiteBoundaryOffset = pack.MaxSiteBoundaryOffset;
            CheckingBlockContours = pack.CheckingBlockContours;
        }
    }
}
