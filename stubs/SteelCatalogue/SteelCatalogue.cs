// Stand-in for the steel catalogue service that the callers of the steel joints and of SteelStructure hand in
// as ISteelServiceInterfaces. The members the project calls answer from the small tables in CatalogueTables.cs;
// the others throw NotSupportedException. Lengths in metres, strengths in Pa.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Models.SteelService;
using Models.SteelService.Joints;

namespace SteelCatalogue
{
    public sealed class SteelCatalogue : ISteelServiceInterfaces
    {
        private const double MM = 0.001;
        private const double MPA = 1.0e6;

        public Material CreateMaterial(string Standard, string Name, bool lastIfnotFound = false)
        {
            if (MaterialExtensions.USERDEFINED.Equals(Standard?.ToUpper()))
                return MaterialExtensions.CreateMaterial(Standard, Name, null);

            string grade = CatalogueTables.Steels.Keys.FirstOrDefault(g => Name != null && Name.Trim().ToUpper().StartsWith(g));
            if (grade == null)
            {
                if (!lastIfnotFound)
                    return null;
                grade = CatalogueTables.Steels.Keys.Last();
                Name = grade;
            }
            return MaterialExtensions.CreateMaterial(Standard, Name, Resistance(grade));
        }

        public ProfileSection GetSectionByName(string Name, string StandardSection)
        {
            string key = Name?.Replace(" ", string.Empty).ToUpper();
            SectionRow row = CatalogueTables.Sections.FirstOrDefault(s => s.Name.ToUpper() == key)
                ?? throw new ArgumentException("Section not in the catalogue: " + Name);
            double cm2 = 1.0e-4, cm3 = 1.0e-6, cm4 = 1.0e-8;
            string code = row.Family.Split('_').Last();
            return new ProfileSection
            {
                Source = SourceType.DataBase,
                Standard = row.Family,
                Name = row.Name,
                SectionTypeStr = row.TypeStr,
                SectionType = new SectionType(code, row.TypeStr),
                h = row.h * MM,
                b = row.b * MM,
                t = row.TypeStr == "ROLLED-I" ? 0 : row.tw * MM,
                tw = row.tw * MM,
                tf = row.tf * MM,
                r = row.r * MM,
                D = row.d * MM,
                ymin = -row.b * MM / 2,
                ymax = row.b * MM / 2,
                zmin = -row.h * MM / 2,
                zmax = row.h * MM / 2,
                A = row.A * cm2,
                g = row.G,
                U = row.U,
                Iy = row.Iy * cm4,
                Iz = row.Iz * cm4,
                It = row.It * cm4,
                Iw = row.Iw * 1.0e-9,
                ry = Math.Sqrt(row.Iy / row.A) * 0.01,
                rz = Math.Sqrt(row.Iz / row.A) * 0.01,
                Wel_y = row.Wely * cm3,
                Wel_z = row.Welz * cm3,
                Weff_y = row.Wely * cm3,
                Weff_z = row.Welz * cm3,
                Wpl_y = row.Wply * cm3,
                Wpl_z = row.Wplz * cm3,
                S_y = row.Wply * cm3 / 2,
                S_z = row.Wplz * cm3 / 2
            };
        }

        public string GetAnchorSize(double _d)
        {
            BoltRow row = CatalogueTables.Bolts.FirstOrDefault(b => b.d * MM >= _d - 1.0e-9)
                ?? throw new ArgumentOutOfRangeException(nameof(_d), "No anchor size that large: " + _d);
            return row.Size;
        }

        public AnchorBolt GetAnchorBolt(string Standard, string Diam, string Steel)
        {
            BoltRow row = Row(Diam);
            AnchorBolt bolt = new AnchorBolt
            {
                Size = row.Size,
                BoltStandard = Standard,
                Steel = Steel,
                Pa = row.P * MM
            };
            BoltSteel steel = CreateBoltSteel(bolt.SteelStandard, bolt.Steel, row.d * MM);
            bolt.BoltSteel = steel;
            bolt.fub = steel.fub;
            bolt.fyb = steel.fyb;
            return bolt;
        }

        public BoltSet GetBoltSetByDescription(BoltSetType _Type, string Description, double PacketThickness)
        {
            // "M20x100-8.8|EN_ISO4014+EN1993-1-8": size x length - grade | bolt standard + steel standard
            string[] parts = Description.Split(Bolt.SPLITSYMBOL_VL);
            string[] standards = parts[1].Split('+');
            int minus = parts[0].IndexOf('-');
            string grade = parts[0].Substring(minus + 1);
            BoltRow row = Row(parts[0].Substring(0, minus).Split('x')[0]);

            int washers = _Type == BoltSetType.WasherNut ? 1 : 2;
            int nuts = _Type == BoltSetType.WasherWasherNutNut ? 2 : 1;
            if (_Type == BoltSetType.Unknown)
                throw new ArgumentException("Unknown bolt set type");

            // grip + washers + nuts + run-out of two pitches beyond the nut, up to the next ISO 4014 length
            double need = PacketThickness / MM + washers * row.hw + nuts * row.m + 2 * row.P;
            double length = CatalogueTables.BoltLengths.FirstOrDefault(l => l >= need - 1.0e-6);
            if (length == 0)
                throw new ArgumentOutOfRangeException(nameof(PacketThickness), "No bolt that long: " + need + " mm");
            double thread = 2 * row.d + (length <= 125 ? 6 : length <= 200 ? 12 : 25);

            Bolt bolt = new Bolt
            {
                Size = row.Size,
                Length = length * MM,
                ThreadLength = thread * MM,
                k = row.k * MM,
                s = row.s * MM,
                e = row.e * MM,
                Pa = row.P * MM,
                BoltStandard = standards[0],
                BoltSteel = CreateBoltSteel(standards.Last(), grade, row.d * MM)
            };

            // offsets along the bolt from its base point on top of the head
            double offset = row.k * MM;
            BoltSet set = new BoltSet { _Type = _Type, _Bolt = bolt, _BasePoint = new SSPoint3D(), _BasePointOffset = new Offset() };
            if (washers == 2)
            {
                set._Washer2 = CreateWasher(row, offset, bolt.BasePoint, bolt.BasePointOffset);
                offset += row.hw * MM;
            }
            offset += PacketThickness;
            set._Washer1 = CreateWasher(row, offset, bolt.BasePoint, bolt.BasePointOffset);
            offset += row.hw * MM;
            set._Nut1 = CreateNut(row, grade, offset, bolt.BasePoint, bolt.BasePointOffset);
            if (nuts == 2)
                set._Nut2 = CreateNut(row, grade, offset + row.m * MM, bolt.BasePoint, bolt.BasePointOffset);
            return set;
        }

        // Offset: the face the washer or nut bears on; Bottom: it lies below that face (smaller offsets), Top: above it.
        public Washer CreateWasherByBolt(AnchorBolt Bolt, double Offset, PlateBinding pb)
        {
            BoltRow row = Row(Bolt.Size);
            return CreateWasher(row, Place(Offset, row.hw * MM, pb), Bolt.BasePoint, Bolt.Offset);
        }

        public Nut CreateNutByBolt(AnchorBolt Bolt, double Offset, PlateBinding PB)
        {
            BoltRow row = Row(Bolt.Size);
            return CreateNut(row, Bolt.Steel, Place(Offset, row.m * MM, PB), Bolt.BasePoint, Bolt.Offset);
        }

        private static double Place(double offset, double thickness, PlateBinding binding)
            => binding == PlateBinding.Bottom ? offset - thickness : binding == PlateBinding.Middle ? offset - thickness / 2 : offset;

        private static Washer CreateWasher(BoltRow row, double offset, SSPoint3D basePoint, Offset basePointOffset)
            => new Washer
            {
                Size = row.Size,
                Steel = "200HV",
                Standard = "EN_ISO7089",
                Offset = offset,
                BasePoint = basePoint,
                BasePointOffset = basePointOffset,
                Geometry = new WasherGeometry(row.d1 * MM, row.d2 * MM, row.hw * MM)
            };

        // nut property class to ISO 898-2 for the bolt grade; rods of structural steel take class 5
        private static Nut CreateNut(BoltRow row, string boltGrade, double offset, SSPoint3D basePoint, Offset basePointOffset)
            => new Nut
            {
                Size = row.Size,
                Steel = boltGrade == "10.9" ? "10" : boltGrade == "8.8" ? Nut.DEFAULTNUTSTEELCLASS : boltGrade == "6.8" ? "6" : "5",
                Standard = Nut.REGULARNUT,
                Offset = offset,
                BasePoint = basePoint,
                BasePointOffset = basePointOffset,
                Geometry = new NutGeometry(row.m * MM, row.s * MM, row.e * MM, row.d * MM)
            };

        private static BoltSteel CreateBoltSteel(string standard, string grade, double d)
        {
            if (CatalogueTables.BoltGrades.TryGetValue(grade, out double[] bg))
                return new BoltSteel(standard, grade, bg[0] * MPA, bg[1] * MPA);
            string steel = CatalogueTables.Steels.Keys.FirstOrDefault(g => grade.StartsWith(g))
                ?? throw new ArgumentException("Bolt steel not in the catalogue: " + grade);
            SteelGradeResistance res = Resistance(steel);
            return new BoltSteel(standard, grade, res.Fu(d) * MPA, res.Fy(d) * MPA);
        }

        private static SteelGradeResistance Resistance(string grade)
        {
            double[] v = CatalogueTables.Steels[grade];
            return new SteelGradeResistance
            {
                Resistances = CatalogueTables.SteelThicknesses
                    .Select((t, i) => new ResistanceSet { T = t * MM, Fy = v[i], Fu = v[v.Length - 1] }).ToArray(),
                ResistancesUnits = Models.Units.Resistances.MPa,
                DimensionsUnits = Models.Units.Dimensions.m
            };
        }

        private static BoltRow Row(string size)
            => CatalogueTables.Bolts.FirstOrDefault(b => b.Size.Equals(size?.Trim(), StringComparison.OrdinalIgnoreCase))
                ?? throw new ArgumentException("Bolt size not in the catalogue: " + size);

        public Material GetNextSteel(Material CurrentSteel) => throw new NotSupportedException();
        public Concrete GetConcrete(ConcreteGrade ConcreteGrade) => throw new NotSupportedException();
        public ProfileSection GetSectionByDescription(string Description) => throw new NotSupportedException();
        public List<ProfileSection> GetSectionsByStandard(string standard) => throw new NotSupportedException();
        public ProfileSection NextSectionByName(string Name, string StandardSection) => throw new NotSupportedException();
        public bool IsTheLastSectionByName(string Name, string StandardSection) => throw new NotSupportedException();
        public ProfileDescription GetDefaultProfileDescription(BuildingCodeName buildingCodeName, ElementType typeElement) => throw new NotSupportedException();
        public AnchorBolt NextAnchorBolt(AnchorBolt CurrentAnchorBolt) => throw new NotSupportedException();
        public Bolt GetBolt(string Description, double thickness = 0) => throw new NotSupportedException();
        public Bolt NextBolt(Bolt CurrentBolt) => throw new NotSupportedException();
        public BoltSteel GetBoltSteel(string SteelStandard, string SteelName) => throw new NotSupportedException();
        public WasherGeometry CreateWasherGeometry(string Name, string Standard) => throw new NotSupportedException();
        public void UpdateWasherByBolt(AnchorBolt Bolt, ref Washer Washer) => throw new NotSupportedException();
        public NutGeometry CreateNutGeometry(string Name, string Standard) => throw new NotSupportedException();
        public string NutSteelByBolt(AnchorBolt Bolt) => throw new NotSupportedException();
        public ElementDescription GetDefaultElementDescription(BuildingCodeName buildingCodeName, ElementType typeElement) => throw new NotSupportedException();
        public BeamDataForOptimisation GetBeamDescription(BuildingCodeName buildingCodeName) => throw new NotSupportedException();
    }
}
