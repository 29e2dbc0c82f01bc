/*
 * Shared steel-design vocabulary: bolt, concrete and steel grades, design codes, element kinds,
 * section shapes and design status. Some members carry Description texts. Three static classes
 * hold compile-time defaults for anchors, bolts and joints. ISteelServiceInterfaces is a lookup
 * service that builds materials, sections, anchors, bolts, washers and nuts from standard and name
 * strings, with Next methods that take a current item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace Models.SteelService
{
    /// <summary>
    /// Members carry System.ComponentModel Description texts, which are read through reflection.
    /// The texts hold dotted grades such as 10.9, which an identifier cannot contain.
    /// </summary>
    public enum BoltSteelGrade
    {
        [Description("Unknown BoltSteel Grade")]
        Unknown,
        [Description("4.6")]
        BG46,
        [Description("4.8")]
        BG48,
        [Description("5.6")]
        BG56,
        [Description("5.8")]
        BG58,
        [Description("6.8")]
        BG68,
        [Description("8.8")]
        BG88,
        [Description("10.9")]
        BG109
    }
    public enum BoltSteelStandard
    {
        [Description("Unknown")]
        Unknown,
        [Description("EN1993-1-8")]
        EN1993_1_8,
        [Description("EN1993-1-1")]
        EN1993_1_1,

    }
    /// <summary>
    /// Passed to GetDefaultProfileDescription, GetDefaultElementDescription and GetBeamDescription;
    /// Default is zero.
    /// </summary>
    public enum BuildingCodeName
    {
        Default,
        EN1993
    }

    /// <summary>
    /// Internal, so visible only inside this assembly. It has 16 members, from N = 0 to NMbz = 15;
    /// N, T, My and Mz hold the same integers as in ForceIndex.
    /// </summary>
    internal enum CheckIndex
    {
        N,
        Vy,
        Vz,
        T,
        My,
        Mz,
        NMy,
        NMz,
        NMyz,
        Nb,
        Vby,
        Vbz,
        Mby,
        Mbz,
        NMby,
        NMbz
    }

    /// <summary>
    /// Names keep only the first number of each grade, and the full text is in the Description.
    /// Members rise with that number, so C12 &lt; C50 holds as an enum comparison.
    /// </summary>
    public enum ConcreteGrade
    {
        [Description("Unknown Concrete Grade")]
        Unknown,
        [Description("C12/15")]
        C12,
        [Description("C16/20")]
        C16,
        [Description("C20/25")]
        C20,
        [Description("C25/30")]
        C25,
        [Description("C30/37")]
        C30,
        [Description("C35/45")]
        C35,
        [Description("C40/50")]
        C40,
        [Description("C45/55")]
        C45,
        [Description("C50/60")]
        C50,
        [Description("C55/67")]
        C55,
        [Description("C60/75")]
        C60,
        [Description("C70/85")]
        C70,
        [Description("C80/95")]
        C80,
        [Description("C90/105")]
        C90
    }

    /// <summary>
    /// Public const values are copied into every assembly that references them, so a changed value
    /// reaches those assemblies only after they are rebuilt. Several entries differ from
    /// DefaultJointValues: M20 against M24, __extAnchor 0.1 against 0.15, and WithoutSupport
    /// against WithSupportingPlate. Each class therefore has to be edited on its own.
    /// </summary>
    public static class DefaultAnchorValues
    {
        public const Joints.AnchorBoltType __type = Joints.AnchorBoltType.StreightAnchorBolt;
        public const Joints.AnchorType __var = Joints.AnchorType.WithoutSupport;
        public const Double __tPl = 0.02;
        public const double __extAnchor = 0.1;
        public const double __dx = 0.0;
        public const double __dy = 0.0;
        public const Double __dz = 0.1;
        public const String __sizeAnchor = "M20";
        public const String __steelAnchor = "S235";
        public const double __lengthAnchor = 0.6;
        public const double __lengthThreadAnchor = 0.1;
        public const Joints.PlateBinding __binding = Joints.PlateBinding.Bottom;
        public const double __defaultMultiplyThread = 0.8;
    }

    public static class DefaultBoltValues
    {
        public const double __holeGap = 0.003;
        /// <summary>
        /// The part before '|' ends in 8.8, which matches the Description of BoltSteelGrade.BG88.
        /// After '|' come standards joined by '+', and the second matches the Description of
        /// BoltSteelStandard.EN1993_1_8.
        /// </summary>
        public const string __boltDescription = "M20x100-8.8|EN_ISO4014+EN1993-1-8";
        /// <summary>
        /// 0.02 agrees with the M20 in __boltDescription when lengths are in metres, as 100.0 /
        /// 1000.0 in DefaultJointValues also suggests.
        /// </summary>
        public const double __boltDiameter = 0.02;
        public const double __toUpperFlange = 0.05;
        public const double __maxDiameterForBeamToBeamSimpleJoint = 0.03;
    }

    /// <summary>
    /// Defaults for base plate, fin plate, brace and column splice joints: joint kinds and
    /// variants, bolt set types, steel strings, gaps, plate extensions and rounding settings.
    /// </summary>
    public static class DefaultJointValues
    {
        public const int _resultRatioRoudness = 4;
        public const double __koeffB = 2;
        public const double __koeffH = 1.1;
        public const Double __freeBasePlatedimention = 0.15;
        public const Double __tp = 0.04;
        public const double __offset = 0.0;
        public const Double __dBl = 0.05;
        public const Double __dBr = 0.05;
        public const Double __dHb = 0.05;
        public const Double __dHt = 0.05;
        public const Joints.AnchorBoltType __typeAnchor = Joints.AnchorBoltType.StreightAnchorBolt;
        public const Joints.AnchorType __varAnchor = Joints.AnchorType.WithSupportingPlate;
        public const Joints.JointType __defaultColumnBase = Joints.JointType.BasePlate;
        public const Joints.JointType __defaultBeamToBeamSimpleJoint = Joints.JointType.FinPlate;
        public const Joints.JointTypeVariant __defaultBeamToBeamSimpleJointVariant = Joints.JointTypeVariant.Notched;
        public const Joints.JointType __defaultBeamToColumnSimpleJoint = Joints.JointType.FinPlate;
        public const Joints.JointTypeVariant __defaultBeamToColumnSimpleJointVariant = Joints.JointTypeVariant.Simple;
        /// <summary>
        /// The beam, brace and column splice bolt set defaults are all WasherWasherNut; changing
        /// one leaves the others unchanged.
        /// </summary>
        public const Joints.BoltSetType __defaultBeamSimpleJointBoltSetType = Joints.BoltSetType.WasherWasherNut;
        public const Double __b = 0.2;
        public const Double __h = 0.4;
        public const String __steelPlate = "S235|EN1993-1-1";
        public const String __sizeAnchor = "M24";
        public const String __standardAnchor = "EN_ISO4014";
        public const String __steelAnchor = "S235";
        public const double __extAnchor = 0.15;
        public const Double __gapBetweenBeamsFlanges = 0.02;
        public const int __defaultLinearDimentionsRoundness = 4;
        public const int __defaultThicknessRoundness = 3;
        public const Double __gapBetweenGussets = 0.02;
        public const String __steelSimpleJointPlateSteelGrade = "S275";
        public const String __steelSimpleJointBeamSteelGrade = "S275";
        public const String __steelSimpleJointPlateStandard = "EN10025-2";
        public const Joints.JointType __defaultBraceToColumnSimpleJoint = Joints.JointType.SimpleBrace;
        public const Joints.JointTypeVariant __defaultBraceToColumnSimpleJointVariant = Joints.JointTypeVariant.TeePlateToEndPlate;
        public const Joints.BoltSetType __defaultBraceJointBoltSetType = Joints.BoltSetType.WasherWasherNut;
        public const Double __gapBetweenTeePlateAndColumn = 0.02;
        public const Double __gapBetweenTeePlateAndEndPlate = 0.02;
        public const Double __extensionEndPlate = 0.01;
        public const Double __extensionGussetPlate = 0.01;
        public const Double __gapBetweenTeePlateAndBrace = 0.01;
        /// <summary>
        /// A constant expression evaluated at compile time to 0.1, that is, 100 over 1000.
        /// </summary>
        public const Double __defaultTeePlateLengthInBrace = 100.0 / 1000.0;
        public const Double __defaultLinearDimensionMultiplicity = 0.01;
        public const Double __defaultThicknessDimensionMultiplicity = 0.001;

        public const Joints.JointType __defaultColumnSpliceJoint = Joints.JointType.ColumnSplice;
        public const Joints.JointTypeVariant __defaultColumnSpliceJointVariant = Joints.JointTypeVariant.BearingColumnSplice;
        public const Joints.BoltSetType __defaultColumnSpliceBoltSetType = Joints.BoltSetType.WasherWasherNut;
        public const Double __defaultToleranceForPackingPlates = 0.001;
        public const Double __defaultWebSpliceThickness = 0.006;
        public const Double __defaultFlangeSpliceThickness = 0.010;
        /// <summary>
        /// Differs from the ExposedSteelEN10025 default of CheckBoltSpacing, so a call that omits
        /// Type does not use this detail.
        /// </summary>
        public const Joints.PlateJointDetail __defaultSpliceDetail = Joints.PlateJointDetail.NotExposedSteelEN10025;
    }
    /// <summary>
    /// NonDesigned is zero, so an unset status reads as NonDesigned; UpdateStatus on the joint
    /// interfaces takes these values.
    /// </summary>
    public enum DesignStatus
    {
        NonDesigned,
        Designed,
        Failed,
        WrongJointType,
        WrongUpdateConfiguration
    }

    public enum ElementBaseType
    {
        Beam,
        Column,
        Brace
    }

    /// <summary>
    /// Same name as Models.Scenarios.StructuralData.ElementType but with different members;
    /// GetDefaultProfileDescription and GetDefaultElementDescription take this one.
    /// </summary>
    public enum ElementType
    {
        SimpleBrace,
        SimpleSecondBeam,
        SimplePrimeBeam,
        SimpleColumn
    }

    public enum ElementTypeDesign
    {
        Beams,
        Columns,
        Braces
    }

    /// <summary>
    /// Internal; six members from N = 0 to Mz = 5.
    /// </summary>
    internal enum ForceIndex
    {
        N,
        Qy,
        Qz,
        T,
        My,
        Mz
    }
    /// <summary>
    /// CreateMaterial's lastIfnotFound defaults to false, and GetBolt's thickness defaults to 0.
    /// Each Next method takes a current item of the type it returns. IsTheLastSectionByName takes
    /// the same two strings as NextSectionByName.
    /// </summary>
    public interface ISteelServiceInterfaces
    {
        //Materials
        Material CreateMaterial(String Standard, String Name, bool lastIfnotFound = false);
        Material GetNextSteel(Material CurrentSteel);
        Concrete GetConcrete(ConcreteGrade ConcreteGrade);

        //Sections
        ProfileSection GetSectionByDescription(string Description);
        ProfileSection GetSectionByName(System.String Name, System.String StandardSection);
        List<ProfileSection> GetSectionsByStandard(string standard);
        ProfileSection NextSectionByName(System.String Name, System.String StandardSection);
        bool IsTheLastSectionByName(System.String Name, System.String StandardSection);
        ProfileDescription GetDefaultProfileDescription(BuildingCodeName buildingCodeName, ElementType typeElement);

        //Anchors
        String GetAnchorSize(Double _d);
        Joints.AnchorBolt GetAnchorBolt(String Standard, String Diam, String Steel);
        Joints.AnchorBolt NextAnchorBolt(Joints.AnchorBolt CurrentAnchorBolt);

        //Bolts
        Joints.Bolt GetBolt(String Description, Double thickness = 0);
        Joints.Bolt NextBolt(Joints.Bolt CurrentBolt);
        Joints.BoltSet GetBoltSetByDescription(Joints.BoltSetType _Type, String Description, Double PacketThickness);

        //Geometry
        BoltSteel GetBoltSteel(string SteelStandard, String SteelName);
        Joints.WasherGeometry CreateWasherGeometry(String Name, String Standard);
        Joints.Washer CreateWasherByBolt(Joints.AnchorBolt Bolt, Double Offset, Joints.PlateBinding pb);
        /// <summary>
        /// Washer is passed by ref, so an assignment inside the method replaces the caller's
        /// variable.
        /// </summary>
        void UpdateWasherByBolt(Joints.AnchorBolt Bolt, ref Joints.Washer Washer);
        Joints.NutGeometry CreateNutGeometry(String Name, String Standard);
        Joints.Nut CreateNutByBolt(Joints.AnchorBolt Bolt, Double Offset, Joints.PlateBinding PB);
        string NutSteelByBolt(Joints.AnchorBolt Bolt);


        //GET MODULS
        ElementDescription GetDefaultElementDescription(BuildingCodeName buildingCodeName, ElementType typeElement);
        BeamDataForOptimisation GetBeamDescription(BuildingCodeName buildingCodeName);
    }
    public enum ManufactureType
    {
        UNKNOWN,
        ROLLED,
        WELDED,
        HOTFINISHED,
        COLDFORMED
    }

    public enum SectionProfile
    {
        UNKNOWN,
        I,
        RHS,
        SHS,
        CHS,
        BOX,
        CHANNEL,
        ANGLE,
        SOLID

    }

    public enum SourceType
    {
        Unknown,
        UserDefined,
        DataBase
    }

    /// <summary>
    /// Member names equal the grade strings used in the defaults, such as S235 and S275, so
    /// ToString of a member gives that text.
    /// </summary>
    public enum SteelGradeName
    {
        Unknown,
        S235,
        S275,
        S355,
        S420,
        S460
    }
}
