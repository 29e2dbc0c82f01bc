/*
 * Unit tests for the steel design model, each [Fact] building its own inputs and asserting on the
 * values the model reads back. The tests cover several areas: building a SteelStructure from a
 * construction section with its connections and analysis results, element centre-line geometry and
 * Offset transforms, plate outlines and element definitions, bolt sets, design-ratio containers,
 * material and profile creation, force extremes, and the default preliminary rules. The shared
 * Catalogue and the Beam() fixture come from SteelFrame through the static using. No test depends
 * on another's state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models.Architecture.Common;
using Models.Connectivity;
using Models.Shape;
using Models.SteelService;
using Models.SteelService.Joints;
using Xunit;
using static Enterprise.Tests.Steel.SteelFrame;
using C = Models.Construction;
using LoadType = Models.Loads.Case.LoadType;
using Units = Models.Units;

namespace Enterprise.Tests.Steel
{
    public class SteelModelTests
    {
        /// <summary>
        /// Builds any rod subtype with the given id, node indices into the section's node list,
        /// section string and local y direction; a null section string leaves the choice of profile
        /// to the model.
        /// </summary>
        private static T Rod<T>(int id, int start, int end, string sortament, C.Point yDir) where T : C.Rod, new()
            => new T { Id = id, Segment = new C.Segment { StartPoint = start, EndPoint = end }, SortamentElement = sortament, YDirection = yDir };

        [Fact]
        public void SteelStructureSortsBeamsAndReadsSections()
        {
            // columns at the corners of a 6 x 5 m bay, prime beams on y = 0 and y = 5, a secondary beam between their mid-points
            var xy = new[] { (0, 0), (6, 0), (0, 5), (6, 5) };
            // Nodes 0–3 are the column bases at z = 0 and nodes 4–7 are the same corners at z = 4,
            // so column i runs from node i to node i + 4.
            var nodes = xy.Select(p => new C.Point(p.Item1, p.Item2, 0)).Concat(xy.Select(p => new C.Point(p.Item1, p.Item2, 4))).ToList();
            // Node 8 is the mid-point of the y = 0 edge and node 9 the mid-point of the y = 5
            // edge; beam 22 spans between them, giving the 5 m length checked below.
            nodes.Add(new C.Point(3, 0, 4));
            nodes.Add(new C.Point(3, 5, 4));
            // Section strings take the form material in brackets followed by profile in brackets;
            // the column assertions below expect HEA300 and S355 to be read back from it.
            const string hea = "[S355|EN10025-2]:[HEA300|HEA_EN10365]";
            var level = new C.Level
            {
                Elevation = 4,
                Columns = Enumerable.Range(0, 4).Select(i => Rod<C.Column>(10 + i, i, i + 4, hea, new C.Point(1, 0, 0))).ToList(),
                Beams = new List<C.Beam> { Rod<C.Beam>(20, 4, 5, null, new C.Point(0, 1, 0)), Rod<C.Beam>(21, 6, 7, null, new C.Point(0, 1, 0)), Rod<C.Beam>(22, 8, 9, null, new C.Point(1, 0, 0)) },
                Braces = new List<C.Brace> { Rod<C.Brace>(30, 0, 8, null, new C.Point(0, 1, 0)) }
            };
            // One connection entry is made per node, and its ID equals the node index. Only nodes
            // 8 and 9 name a host beam, on beams 20 and 21. The test expects this to make those
            // two beams prime beams and beam 22 a secondary beam.
            var links = new Connections();
            links.beamsConnections = nodes.Select((p, i) => new BeamsConnection { ID = i, HostBeamId = i == 8 ? 20 : i == 9 ? 21 : -1 }).ToList();
            // Only beam 20 gets a result, a single RSN at location 0.5 whose fifth force component
            // is the My of 75e3 read back below.
            var forces = new Results
            {
                Beams = new List<ResultsElement> { new ResultsElement(20, new RSNForces(1, new InternalForces(0.5, 0, 0, 40e3, 0, 75e3, 0))) },
                Columns = new List<ResultsElement>(),
                Braces = new List<ResultsElement>()
            };

            // A single level yields a single Floor. Beams keep their list order in floor.Beams, so
            // index 0 is beam 20 and index 2 is beam 22.
            var structure = new SteelStructure(new C.Section { Nodes = nodes, Levels = new List<C.Level> { level } }, links, forces, Catalogue);

            Floor floor = Assert.Single(structure.Floors);
            Assert.Equal(new[] { ElementType.SimplePrimeBeam, ElementType.SimplePrimeBeam, ElementType.SimpleSecondBeam }, floor.Beams.Select(b => b.TypeElement));
            Assert.Equal(new[] { 0.5, 1, 0 }, floor.Beams.Select(b => b.muY));
            // No beam was given a section string, so all three are expected to fall back to
            // UB457x191x67.
            Assert.All(floor.Beams, b => Assert.Equal("UB457x191x67", b.Sec.Name));
            Assert.Equal(75e3, floor.Beams[0].MemberRSN[0].MemberForces[0].My);
            Assert.Equal(5.0, floor.Beams[2].Length, 6);
            Element column = floor.Columns[0];
            Assert.Equal(("HEA300", "S355", 4.0), (column.Sec.Name, column.Mat.Grade, column.NodeCoords[1].Z));
            // At a thickness of 0.014 m the HEA300 column in S355 is expected to give the full 355
            // MPa, returned in Pa.
            Assert.Equal(355e6, column.Mat.Fy(0.014), 0);
            Element brace = Assert.Single(floor.Braces);
            // The brace was also given no section and is expected to default to RHS150x100x5 in
            // grade "S235 H" with muZ 1.
            Assert.Equal(("RHS150x100x5", "S235 H", 1.0), (brace.Sec.Name, brace.Mat.Grade, brace.muZ));
        }

        [Fact]
        public void ElementLinesFollowBindingAndEccentricities()
        {
            Element beam = Beam();
            // Each entry of dX shifts one end along the member axis. The start moves in by 0.1 and
            // the end by −0.2, so the actual line runs from 0.1 to 5.8.
            beam.dX = new[] { 0.1, -0.2 };

            // The analytical line sits at z = 3.85 while the node level is 4, and that 0.15 gap
            // shows up as dZ = −0.15 in the end offset below.
            Assert.Equal(new SSPoint3D(0, 0, 3.85), beam.GetAnalyticalCenterLine()[0]);
            Assert.Equal(new[] { new SSPoint3D(0.1, 0, 3.85), new SSPoint3D(5.8, 0, 3.85) }, beam.GetActualCenterLine());
            Assert.Equal(beam.GetActualCenterLine(), beam.GetMemberCenterLine());
            // Constructive length is the length of the actual line: 5.8 − 0.1 = 5.7.
            Assert.Equal(5.7, beam.ConstructivLength, 6);
            // The offset at end 1 carries that end's dX of −0.2. Its rotation matrix has the local
            // x axis along global Y.
            var offset = new Offset(beam, 1);
            Assert.Equal((0.0, 1.0, 0.0), (offset.rotXYZ[0, 0], offset.rotXYZ[1, 0], offset.rotXYZ[2, 0]));
            Assert.Equal((-0.2, 0.0, -0.15), (Math.Round(offset.dX, 6), offset.dY, Math.Round(offset.dZ, 6)));

            // Both ends of the centre line can be overwritten by index; any index other than 0 or
            // 1 throws InvalidOperationException.
            beam.SetCenterLineCoord(1, new SSPoint3D(6, 1, 4));
            beam.SetCenterLineCoord(0, new SSPoint3D(0, 1, 4));
            Assert.Equal(new SSPoint3D(0, 1, 4), beam.GetCenterLine()[0]);
            Assert.Throws<InvalidOperationException>(() => beam.SetCenterLineCoord(2, new SSPoint3D()));

            var p = new SSPoint3D(1, 0, 0);
            // Rotating 90° about z turns (1, 0, 0) into (0, 1, 0), and the translation of (1, 0,
            // 0) then gives the expected (1, 1, 0). Translating first would give (0, 2, 0)
            // instead, so the rotation is applied before the translation.
            p.Transform(new Offset(1, 0, 0, 0, 0, 90));
            Assert.Equal(new SSPoint3D(1, 1, 0), p);
            // Each HashSet must collapse its two items into one, so equality and hashing for
            // points and offsets have to absorb the rounding in 0.1 + 0.2 versus 0.3.
            Assert.Single(new HashSet<SSPoint3D> { new SSPoint3D(0.1 + 0.2, 0, 0), new SSPoint3D(0.3, 0, 0) });
            Assert.Single(new HashSet<SSPoint2D> { new SSPoint2D(0.1 + 0.2, 0), new SSPoint2D(0.3, 0) });
            Assert.Single(new HashSet<Offset> { new Offset(0.1 + 0.2, 0, 0), new Offset(0.3, 0, 0) });
            Assert.Equal(new SSPoint3D(0, 0, 1), SSPoint3D.CrossProduct(new SSPoint3D(1, 0, 0), new SSPoint3D(0, 1, 0)));
            // The angle is measured about the given normal (0, 0, 1), so turning from +x to −y
            // counts as 270° rather than 90°.
            Assert.Equal(270, SSPoint3D.AngleBetweenVectors(new SSPoint3D(1, 0, 0), new SSPoint3D(0, -1, 0), new SSPoint3D(0, 0, 1)), 6);
        }

        [Fact]
        public void PlateExportsCornersOutlineAndHoles()
        {
            // The 90° rotation about z maps the local corners (0,0), (0.1,0), (0.1,0.2), (0,0.2)
            // to (0,0), (0,0.1), (−0.2,0.1), (−0.2,0). Adding the base point and the 0.01
            // thickness in z gives the four expected geometry points.
            var plate = new FinPlate(0.1, 0.2, 0.01, 0, "S275|EN10025-2") { BasePoint = new SSPoint3D(1, 2, 3), BasePointOffset = new Offset(0, 0, 0, 0, 0, 90) };
            // Two holes of diameter 0.022 are created, and each becomes a hole loop of radius
            // 0.011 in the exported shape.
            plate.CreateHoles(2, 0.022, 0.05, 0.1, 0.05);
            Assert.Equal(new[] { new SSPoint3D(1, 2, 3.01), new SSPoint3D(1, 2.1, 3.01), new SSPoint3D(0.8, 2.1, 3.01), new SSPoint3D(0.8, 2, 3.01) }, plate.GetGeometry());

            // A corner with one size becomes an arc. The corner on the next line, with two sizes,
            // becomes a straight cut. Together they turn the four-edge outline into six segments,
            // and only the third segment is an arc.
            plate.Corners[2] = new Corner(new SSPoint2D(0.1, 0.2), 0.02);
            plate.Corners[3] = new Corner(new SSPoint2D(0, 0.2), 0.03, 0.03);
            // The definition takes its Id from the second argument and its location from the
            // DefinitionLocation.
            var definition = plate.GenerateSteelElementDefinition(new DefinitionLocation { Block = 1, Level = 2 }, 7);

            Assert.Equal((7, 2), (definition.Id, definition.Location.Level));
            Assert.Equal((1f, 2f, 3f), (definition.StartPosition.X, definition.StartPosition.Y, definition.StartPosition.Z));
            Assert.Equal(3.01f, definition.EndPosition.Z, 5);
            Assert.Equal(1f, definition.YDirection.Y);
            ProfileShape shape = Assert.Single(definition.Section.Shapes);
            Assert.Equal(new[] { false, false, true, false, false, false }, shape.Outer.Segments.Select(s => s is SegmentArc));
            Assert.Equal(2, shape.Holes.Count);
            Assert.Equal(0.011, ((SegmentArc)shape.Holes[0].Segments[0]).Radius, 6);
            // A plate whose Corners list is null throws ArgumentNullException from
            // GenerateSteelElementDefinition, even when the location is null as well.
            Assert.Throws<ArgumentNullException>(() => new FinPlate { Corners = null }.GenerateSteelElementDefinition(null, 0));
        }

        [Fact]
        public void BoltSetCarriesItsPartsAndDescription()
        {
            var bolt = new Bolt { Size = "M24", Length = 0.0854, Pa = 0.003, BoltStandard = "EN_ISO4014", BoltSteel = new BoltSteel("EN1993-1-8", "10.9", 1000e6, 900e6) };
            // The description rounds the 0.0854 m length to 85 mm and joins size, length and
            // grade, then the bolt standard after "|" and the steel standard after "+".
            Assert.Equal("M24x85-10.9|EN_ISO4014+EN1993-1-8", bolt.GetDescription());
            Assert.Equal(352.5e-6, bolt.As, 7);

            var set = new BoltSet();
            var at = new SSPoint3D(1, 2, 3);
            // The position is set before any hardware is attached; the successful UpdateMetalWare
            // below passes this same point instance on to the bolt.
            set.UpdatePosition(at, new Offset(0.1, 0, 0));
            // WasherWasherNut needs a second washer, and with null passed there the call returns
            // false. WasherNut needs only one washer and one nut.
            Assert.False(set.UpdateMetalWare(BoltSetType.WasherWasherNut, bolt, null, new Washer(), new Nut(), null));
            Assert.True(set.UpdateMetalWare(BoltSetType.WasherNut, bolt, null, new Washer(), new Nut(), null));
            Assert.Same(at, bolt.BasePoint);
            var moved = new Offset(0, 0, 0.5);
            // After the hardware is attached, UpdatePosition hands its Offset instance directly to
            // the nut, and the second washer stays null for a WasherNut set.
            set.UpdatePosition(new SSPoint3D(), moved);
            Assert.Same(moved, set._Nut1.BasePointOffset);
            Assert.Null(set._Washer2);
        }

        [Fact]
        public void DesignResultsCheckRatios()
        {
            // The design code passed to the constructor is kept, and ResultRoudness is expected to
            // be 3.
            var plate = new PlateDesignResults(CheckedDesignCode.DNV_ST_N001_2012) { Shear = 0.5, Bending = 0.8, LTBuckling = 0.3, StructInteg = 0.2 };
            Assert.Equal((CheckedDesignCode.DNV_ST_N001_2012, 3), (plate.DesignCode, plate.ResultRoudness));
            // isOk holds while every ratio is at most 1. GetMax returns the largest ratio, here
            // the Bending value of 0.8.
            Assert.True(plate.isOk());
            Assert.Equal(0.8, plate.GetMax());
            // The shallow copy has its own ratio values, so changing Bending on the copy leaves
            // the original at 0.8.
            PlateDesignResults copy = plate.ShallowCopy();
            copy.Bending = 1.2;
            Assert.False(copy.isOk());
            Assert.Equal(0.8, plate.Bending);

            var bolts = new BoltDesignResults { Shear = 0.6, Bear = 0.7, Tension = 0.42 };
            // The expected 1.0 matches the larger of Shear and Bear, 0.7, plus Tension over 1.4,
            // 0.3. With Tension at 0.56 that sum reaches 1.1 and fails, while the tension check
            // alone still passes.
            Assert.Equal(1.0, bolts.Combo, 9);
            bolts.Tension = 0.56;
            Assert.False(bolts.isOk());
            Assert.True(bolts.isTensionOk());
            // A negative ratio also makes isOk false.
            Assert.False(new StubDesignResults { BearZ = -0.1 }.isOk());
            // The nested ratio objects in the composite result types exist from construction,
            // default to DNV_ST_N001_2012 and start at zero, so they pass their checks.
            Assert.Equal(CheckedDesignCode.DNV_ST_N001_2012, new ColumnSpliceDesignResults().WebPlateDesignRatio.DesignCode);
            Assert.True(new FinPlateDesignResult().SupportDesignRatio.isOk());
            Assert.Equal(0, new BraceDesignResults().GussetPlateDesignRatio.GetMax());
            Assert.True(new ShearBasePlateDesignResult().QmaxRatio.isOk() && new SpliceDesignResult().TeePlateDesignRatio.isOk());
        }

        [Fact]
        public void SteelGradesGiveStrengthByThickness()
        {
            var s275 = new SteelGradeResistance
            {
                Resistances = new[] { new ResistanceSet { T = 16, Fy = 275, Fu = 410 }, new ResistanceSet { T = 40, Fy = 265, Fu = 410 } },
                ResistancesUnits = Units.Resistances.MPa,
                DimensionsUnits = Units.Dimensions.mm
            };
            // The limits 16 and 40 were given in mm and become 0.016 and 0.04 m. At 0.02 m the 40
            // band applies, and at 0.08 m, beyond every limit, the last band still applies.
            s275.ConvertThicknesses(Units.Dimensions.m);
            Assert.Equal(265, s275.Fy(0.02));
            Assert.Equal(265, s275.Fy(0.08));

            Material steel = MaterialExtensions.CreateMaterial("EN10025-2", "S275", s275);
            // CreateMaterial converts the MPa table to Pa: 0.01 m falls in the first band, which
            // gives 275e6.
            Assert.Equal((SourceType.DataBase, 275e6, 410e6), (steel.Source, steel.Fy(0.01), steel.Fu(0.03)));
            // A "fy=…;fu=…" string makes a USER material whose strengths, also in MPa, are the
            // same at any thickness.
            Material user = MaterialExtensions.CreateMaterial("fy=420;fu=520");
            Assert.Equal(("USER", 420e6, 520e6), (user.Standard, user.Fy(0.5), user.Fu()));
            user.Grade = "S420";
            // MinSteel returns the lower grade of the two materials, S275.
            Assert.Equal(SteelGradeName.S275, MaterialExtensions.MinSteel(user, steel));
            Assert.True(MaterialExtensions.IsEqual(steel, steel.DeepCopy()));
            Assert.False(MaterialExtensions.IsEqual(steel, user));
            Assert.Throws<ArgumentNullException>(() => MaterialExtensions.CreateMaterial("EN10025-2", "S275", null));
        }

        [Fact]
        public void ProfilesComeFromCatalogueOrWeldedDescription()
        {
            ProfileSection welded = ProfileSection.CreateProfileSection("USER", "Ix300x150x10x6", Catalogue);
            Assert.Equal((ManufactureType.WELDED, SectionProfile.I), (welded.SectionType.Type, welded.SectionType.Profile));
            Assert.Equal(4.68e-3, welded.A, 9);
            Assert.Equal(7.4076e-5, welded.Iy, 9);
            Assert.Equal(5.63004e-6, welded.Iz, 11);
            Assert.Equal(1.2016e-7, welded.It, 11);
            Assert.Equal(4.9384e-4, welded.Wel_y, 8);
            Assert.Equal(2.763e-4, welded.S_y, 9);
            Assert.Equal(12, welded.Corners.Count);

            // Rolled profiles are looked up by standard and name in the Catalogue rather than
            // computed from a description.
            ProfileSection ub = ProfileSection.CreateProfileSection("UB_EN10365", "UB457x191x67", Catalogue);
            Assert.Equal(("ROLLED-I", ManufactureType.ROLLED, 29400e-8), (ub.SectionTypeStr, ub.SectionType.Type, ub.Iy));
            ProfileSection rhs = ProfileSection.CreateProfileSection("RHS_EN10219", "RHS150x100x5", Catalogue);
            Assert.Equal(("COLDFORMED-RHS", SectionProfile.RHS, 4), (rhs.SectionTypeStr, rhs.SectionType.Profile, rhs.Corners.Count));

            // An unknown shape letter throws ArgumentException, and a null catalogue throws
            // ArgumentNullException even for a welded description.
            Assert.Throws<ArgumentException>(() => ProfileSection.CreateProfileSection("USER", "Zx300x150x10x6", Catalogue));
            Assert.Throws<ArgumentNullException>(() => ProfileSection.CreateProfileSection("USER", "Ix300x150x10x6", null));
        }

        [Fact]
        public void ForcesAndResultsGiveExtremes()
        {
            // The first argument of InternalForces is the location along the member and the rest
            // are force components; component 0 holds −120e3, 80e3 and 30e3.
            var rsn = new RSNForces(4, new List<InternalForces>
            {
                new InternalForces(0, -120e3, 0, 10e3, 0, 0, 0),
                new InternalForces(0.5, 80e3, 0, 0, 0, 60e3, 0),
                new InternalForces(1.2, 30e3, 0, -25e3, 0, -90e3, 0)
            });
            // MaxAbsForce returns the signed value with the largest magnitude, while MaxForce
            // returns the largest signed value; each has a matching location query.
            Assert.Equal((-120e3, 0.0), (rsn.MaxAbsForce(0), rsn.MaxAbsForceLocation(0)));
            Assert.Equal((80e3, 0.5), (rsn.MaxForce(0), rsn.MaxForceLocation(0)));
            // With index −4 the test expects −90e3, the component-4 value at location 1.2.
            Assert.Equal(-90e3, rsn.MaxAbsForce(-4));
            // Limiting the range to 0–0.9 leaves out the sample at 1.2, so the largest My found is
            // 60e3 at 0.5.
            Assert.Equal(60e3, rsn.MaxAbsInternalForce(4, 0, 0.9).My);
            // No sample lies between 0.6 and 1, and the result is expected at location 1.0, the
            // end of the range.
            Assert.Equal(1.0, rsn.MaxInternalForce(2, 0.6, 1).Location);

            var member = new MemberResults();
            // With every ratio at 0.5 except n_Nb at 1.2, strength passes while the buckling and
            // brace checks both fail.
            member.SetAll(0.5);
            member.n_Nb = 1.2;
            Assert.True(MemberResults.isOKStrength(member));
            Assert.False(MemberResults.isOKBuckling(member) || MemberResults.isBraceOK(member));
            Assert.Throws<ArgumentException>(() => member.ValueByIndex(16));

            var extremes = new ExtremeMemberResults
            {
                n_N_max = new List<ExtremeRsnResults> { new ExtremeRsnResults { RsnID = 1, Location = 0.2, Result = 0.7 } },
                n_M_y_max = new List<ExtremeRsnResults> { new ExtremeRsnResults { RsnID = 2, Location = 0.5, Result = 0.95 } }
            };
            // The return value is the location of the largest strength ratio and out max is that
            // ratio: 0.95 at 0.5 from n_M_y_max. Limiting the range to 0–0.3 leaves only n_N_max,
            // at location 0.2.
            Assert.Equal(0.5, ExtremeMemberResults.StrengthMaxUtilisation(extremes, out double max));
            Assert.Equal(0.95, max);
            Assert.Equal(0.2, ExtremeMemberResults.StrengthMaxUtilisation(extremes, out max, 0, 0.3));
            Assert.True(ExtremeMemberResults.isOk(extremes));
            extremes.n_Nb_max = new List<ExtremeRsnResults> { new ExtremeRsnResults { Result = 1.1 } };
            // The shallow copy keeps the n_Nb_max list, so its ratio of 1.1 fails the check.
            Assert.False(ExtremeMemberResults.isOk(extremes.ShallowCopy()));
        }

        [Fact]
        public void BoltSteelAndConcreteReadTheirGrades()
        {
            // The grade parsed depends on the standard: EN1993-1-8 gives a bolt grade, EN1993-1-1
            // gives a structural steel grade, and ISO898-1 gives null.
            Assert.Equal(BoltSteelGrade.BG88, new BoltSteel("EN1993-1-8", "8.8", 800e6, 640e6).GetGrade());
            Assert.IsType<SteelGradeName>(new BoltSteel("EN1993-1-1", "S355", 470e6, 355e6).GetGrade());
            Assert.Null(new BoltSteel("ISO898-1", "8.8", 800e6, 640e6).GetGrade());
            // fck is given in Pa, and ConcreteGrade.Unknown gives zero.
            Assert.Equal(("C30/37", 30e6), (new Concrete(2500, ConcreteGrade.C30).Name, new Concrete(2500, ConcreteGrade.C30).fck));
            Assert.Equal(0, new Concrete(2500, ConcreteGrade.Unknown).fck);
        }

        [Fact]
        public void PreliminaryRulesDefaultToEurocodeProfiles()
        {
            PreliminaryRules rules = PreliminaryRules.CreateDefault();

            Assert.Equal(BuildingCodeName.EN1993, rules.Name);
            // The defaults hold four element entries in this order, and exactly one of them is a
            // secondary beam.
            Assert.Equal(new[] { "UC152x152x23", "UB127x76x13", "UB127x76x13", "CHS21.3x2.3" }, rules.ElementData.Select(e => e.Profile.SecName));
            ElementDescription second = rules.ElementData.Single(e => e.Type == ElementType.SimpleSecondBeam);
            Assert.Equal((7.0, 12.0, 1.8, 3.6, 0.2), (second.SpanLimits.LMin, second.SpanLimits.LMax, second.StepLimits.BMin, second.StepLimits.BMax, second.StepLimits.DB));
            Assert.Equal(80.0, rules.ElementData[0].Profile.LambdaLim);
            Assert.Equal((LoadType.Life, 5000.0), (rules.LoadData[0].Type, rules.LoadData[0].QEd));
            // Each default profile must resolve in the Catalogue under its own name.
            Assert.All(rules.ElementData, e => Assert.Equal(e.Profile.SecName,
                ProfileSection.CreateProfileSection(e.Profile.SecStandard, e.Profile.SecName, Catalogue).Name));
        }
    }
}
