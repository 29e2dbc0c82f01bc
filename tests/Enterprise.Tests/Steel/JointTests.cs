/*
 * Checks the steel joint builders. It covers base plates with anchors, fin-plate beam-to-column
 * and beam-to-beam joints, gusset joints for braces at columns, beam ends, mid-spans and other
 * braces, and bearing column splices with the splitting of their forces. It also covers members
 * that end with WrongJointType or throw. Members, the catalogue and the bolts design come from
 * SteelFrame. Each test builds a joint, checks its status and derived sizes, and some tests then
 * call an update or re-creation path and check the resized parts.
 */
using System;
using System.Linq;
using Models.Architecture.Common;
using Models.SteelService;
using Models.SteelService.Joints;
using Xunit;
using static Enterprise.Tests.Steel.SteelFrame;

namespace Enterprise.Tests.Steel
{
    public class JointTests
    {
        // the larger of the loads on the two edges of a gusset held on both, as AdvBraceToColumnSimpleJoint gives it
        private static double TwoEdgeNEdMax(double NEd, double K, double tetta, double alfa0, double betta)
        {
            // The load is split into two components by the angle tetta, which is given in degrees.
            double ny = NEd * Math.Cos(tetta * Math.PI / 180), nz = NEd * Math.Sin(tetta * Math.PI / 180);
            // r divides the load between the edges in the ratio alfa0 to 2·betta; with alfa0 =
            // betta, r = 1/3.
            double r = alfa0 / (alfa0 + 2 * betta);
            // Each edge's resultant is divided by its length, with one component reduced by K.
            // Example: NEd 100e3 at tetta 90, alfa0 = betta = 0.1, K 1.5. The first term is (66667
            // / 1.5) / 0.2 ≈ 222222 and the second is 33333 / 0.1 ≈ 333333, so the result is
            // 333333.
            return Math.Max(Math.Sqrt(Math.Pow(nz * (1 - r), 2) / K / K + Math.Pow(ny * (1 - r), 2)) / (2 * betta),
                Math.Sqrt(Math.Pow(ny * r, 2) / K / K + Math.Pow(nz * r, 2)) / alfa0);
        }

        /// <summary>
        /// An M16 bolt, 45 mm long, grade 8.8, with strengths of 800 and 640 MPa; used to check
        /// resizing by bolt.
        /// </summary>
        private static Bolt M16()
            => new Bolt { Size = "M16", Length = 0.045, BoltStandard = "EN_ISO4014", BoltSteel = new BoltSteel("EN1993-1-8", "8.8", 800e6, 640e6) };

        [Fact]
        public void BasePlateCarriesAnchorsWithWashersAndNuts()
        {
            // Four M20 anchors on a 0.6 by 0.59 plate. Each hole is 0.022, the bolt diameter plus
            // 2 mm.
            var joint = new AdvBasePlateJoint(Catalogue, 1, Column(), 0, BoltsDesign);

            Assert.Equal(DesignStatus.NonDesigned, joint.Status);
            Assert.Equal(0.6, joint.BasePlate.B, 6);
            Assert.Equal(0.59, joint.BasePlate.H, 6);
            Assert.Equal("M20", joint.AnchorDesc.AnchorSize);
            Assert.Equal(4, joint.Anchors.Count);
            Assert.All(joint.BasePlate.Holes, h => Assert.Equal(0.022, h.d, 6));
            Anchor anchor = joint.Anchors[0];
            Assert.Equal(0.59, anchor.AnchorBolt.Length, 6);
            Assert.Equal(225e6, anchor.AnchorBolt.fyb, 0);
            Assert.Equal(0.13, anchor.AnchorWasher1.Offset, 6);
            Assert.Equal(0.21, anchor.AnchorNut3.Offset, 6);
            Assert.Equal(0.228, anchor.AnchorBolt.ThreadLength, 6);
            // A description that cannot be read leaves an empty size and a zero base point, but
            // Offset is still set.
            var unreadable = new AnchorBolt("MAx600-S235");
            Assert.Equal((string.Empty, 0.0), (unreadable.Size, unreadable.BasePoint.X));
            Assert.NotNull(unreadable.Offset);

            AnchorDescription m24 = joint.AnchorDesc;
            m24.AnchorSize = "M24";
            // Recreating the anchors with three per row and the M24 description gives six anchors
            // and 0.026 holes (24 + 2 mm).
            joint.CreateAnchors(3, 0.06, 0.24, 0.06, 0.2, m24);
            Assert.Equal(6, joint.Anchors.Count);
            Assert.All(joint.BasePlate.Holes, h => Assert.Equal(0.026, h.d, 6));
            Assert.Equal(0.044, joint.Anchors[5].AnchorWasher2.Geometry.d2, 6);
            // UpdateBasePlate rejects null with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => joint.UpdateBasePlate(null));
        }

        [Fact]
        public void FinPlateJoinsBeamToColumnWeb()
        {
            Element beam = Beam();
            var joint = new AdvBeamToColumnSimpleJoint(Catalogue, 1, beam, Column(), 0, BoltsDesign);

            Assert.Equal(DesignStatus.NonDesigned, joint.Status);
            // The beam lands on the column web and gets three bolt rows in one column.
            Assert.True(joint.connectToWeb);
            Assert.Equal((3, 1), (joint.n1, joint.n2));
            Assert.Equal((0.1, 0.22, 0.01), (joint.FinPlate.b, joint.FinPlate.h, joint.FinPlate.Tp));
            // The holes sit at 0.04, 0.11 and 0.18: a 0.04 edge distance and 0.07 pitch, with 0.04
            // + 2·0.07 + 0.04 = 0.22, the plate height. Bolt positions are the same rows centred
            // at -0.07, 0 and 0.07.
            Assert.Equal(new[] { 0.04, 0.11, 0.18 }, joint.FinPlate.Holes.Select(h => Math.Round(h.Center.Y, 6)));
            Assert.Equal(new[] { -0.07, 0.0, 0.07 }, joint.GetBoltPositions().Select(b => Math.Round(b.lp.Y, 6)));
            Assert.Equal(3, joint.Bolts.Count);
            Assert.Equal("M20x50-8.8|EN_ISO4014+EN1993-1-8", joint.Bolts[0]._Bolt.GetDescription());
            Assert.Equal(3.95, joint.FinPlate.GetGeometry().Max(p => p.Z), 6);
            Assert.Equal(0.007, joint.s, 6); // weld to an S275 plate: 0.5 tp / 0.7

            // Changing the bolt resizes the holes to 0.018 (16 + 2 mm) and changes every bolt's
            // description, down to the last one.
            joint.UpdateAllByBolt(M16());
            Assert.Equal(0.018, joint.FinPlate.Holes[0].d, 6);
            Assert.Equal("M16x45-8.8|EN_ISO4014+EN1993-1-8", joint.Bolts[2]._Bolt.GetDescription());
        }

        [Fact]
        public void FinPlateJoinsSecondaryBeamToPrimaryBeam()
        {
            // Both beams have their top at z 4 and cross at right angles, which gives the Notched
            // variant.
            Element prim = Member(3, ElementType.SimplePrimeBeam, "IPE400", "IPE_EN10365", "S275", 4, new SSPoint3D(0, -3, 4), 5, new SSPoint3D(0, 3, 4), new SSPoint3D(1, 0, 0));
            Element sec = Member(4, ElementType.SimpleSecondBeam, "IPE300", "IPE_EN10365", "S275", 6, new SSPoint3D(0, 0, 4), 7, new SSPoint3D(6, 0, 4), new SSPoint3D(0, 1, 0));
            var joint = new AdvBeamToBeamSimpleJoint(Catalogue, 1, sec, prim, 0, BoltsDesign);

            Assert.Equal(DesignStatus.NonDesigned, joint.Status);
            Assert.Equal(JointTypeVariant.Notched, joint.Var);
            Assert.Equal(0.0957, joint.ln, 6);
            Assert.Equal((3, 0.22), (joint.n1, joint.hp));
            Assert.Equal(0.007, joint.s, 6);

            // Adding one row gives four bolts and a plate height of 0.22 + 0.07 = 0.29.
            var more = new AdvBeamToBeamSimpleJoint(joint, sec, prim, ReCreationType.IncN1ByOne);
            Assert.Equal(DesignStatus.NonDesigned, more.Status);
            Assert.Equal((4, 0.29), (more.n1, more.hp));
            Assert.Equal(0.0, more.he, 6); // the added row takes one pitch of the height left below the bolts
            Assert.Equal(4, more.Bolts.Count);

            // Adding a second column gives a 0.06 gauge and a 0.16 plate width, with bolts at
            // ±0.03, half the gauge either side.
            var twoColumns = new AdvBeamToBeamSimpleJoint(joint, sec, prim, ReCreationType.IncN2ToTwo);
            Assert.Equal((2, 0.06, 0.16), (twoColumns.n2, twoColumns.p2, twoColumns.bp));
            Assert.Equal(new[] { -0.03, 0.03 }, twoColumns.GetBoltPositions().Select(b => Math.Round(b.lp.X, 6)).Distinct());
        }

        [Fact]
        public void BraceJoinsColumnFlangeThroughGusset()
        {
            // The brace rises 4 over 4 in the Y-Z plane, so tetta is 45 degrees and it meets the
            // column flange rather than the web.
            Element brace = Brace(5, 2, new SSPoint3D(0, 0, 4), 8, new SSPoint3D(0, 4, 0));
            var joint = new AdvBraceToColumnSimpleJoint(Catalogue, 1, brace, Column(), 0, BoltsDesign);

            Assert.Equal(DesignStatus.NonDesigned, joint.Status);
            Assert.False(joint.connectToWeb);
            Assert.Equal(45, joint.tetta, 6);
            Assert.Equal(2, joint.Bolts.Count);
            Assert.Equal(new[] { -0.035, 0.035 }, joint.GetBoltPositions().Select(b => Math.Round(b.lp.X, 6)));
            // After the joint is built, the brace's dX[0] reads 0.43.
            Assert.Equal(0.43, brace.dX[0], 6);
            Assert.Equal(3, joint.PlatesExport().Count);
            // The weld sizes are stored as magnitudes, so -0.004 becomes 0.004.
            joint.UpdateWeldings(-0.004, 0.005, 0.006);
            Assert.Equal((0.004, 0.005, 0.006), (joint.sep, joint.stp, joint.sgp));
        }

        [Fact]
        public void BraceJoinsBeamEndAtItsColumnJoint()
        {
            Element beam = Beam(), column = Column();
            // The beam's column joint is added first; an end-beam brace joint on a beam without
            // one throws, as the last assertion shows.
            beam.Joints.Add(new AdvBeamToColumnSimpleJoint(Catalogue, 1, beam, column, 0, BoltsDesign));
            Element brace = Brace(5, 2, new SSPoint3D(0, 0, 4), 8, new SSPoint3D(4, 0, 0));
            var joint = new AdvBraceToEndBeamSimpleJoint(Catalogue, 2, brace, beam, column, 0, BoltsDesign);

            Assert.Equal(DesignStatus.NonDesigned, joint.Status);
            Assert.Equal(new[] { 5, 2, 1 }, new[] { joint.MasterID }.Concat(joint.ConnectedID));
            Assert.Equal(2, joint.Bolts.Count);
            Assert.Equal(0.33, joint.l1, 6);

            // A steeper brace, ending at x 2, gives support on both gusset edges, and its maximum
            // load matches TwoEdgeNEdMax.
            var steep = new AdvBraceToEndBeamSimpleJoint(Catalogue, 4, Brace(5, 2, new SSPoint3D(0, 0, 4), 8, new SSPoint3D(2, 0, 0)), beam, column, 0, BoltsDesign);
            Assert.False(steep.oneEdgeSupport);
            Assert.Equal(TwoEdgeNEdMax(100e3, 1.5, steep.tetta, steep.alfa0, steep.betta), steep.CalculateNEdMax(100e3, 1.5), 6);

            Element loose = Beam();
            Assert.Throws<ArgumentNullException>(() => new AdvBraceToEndBeamSimpleJoint(Catalogue, 3, brace, loose, column, 0, BoltsDesign));
        }

        [Fact]
        public void BraceJoinsMidSpanOfBeam()
        {
            Element brace = Brace(6, 9, new SSPoint3D(3, 0, 4), 10, new SSPoint3D(6, 0, 0));
            // The brace meets the beam away from its ends, and the gusset gets five corners.
            var joint = new AdvBraceToMidBeamSimpleJoint(Catalogue, 1, brace, Beam(), 0, BoltsDesign);

            Assert.Equal(DesignStatus.NonDesigned, joint.Status);
            Assert.Equal(2, joint.Bolts.Count);
            Assert.Equal(0.28, joint.l1, 6);
            Assert.Equal(5, joint.GussetPlate.Corners.Count);
            Assert.False(joint.oneEdgeSupport);
            Assert.Equal(TwoEdgeNEdMax(100e3, 1.5, joint.tetta, joint.alfa0, joint.betta), joint.CalculateNEdMax(100e3, 1.5), 6);
        }

        [Fact]
        public void BraceJoinsAnotherBrace()
        {
            Element baseBrace = Brace(5, 2, new SSPoint3D(0, 0, 4), 8, new SSPoint3D(4, 0, 0));
            Element brace = Brace(7, 11, new SSPoint3D(2, 0, 2), 12, new SSPoint3D(4, 0, 4));
            // The second brace crosses the base brace between its ends.
            var joint = new AdvBraceToMidBraceSimpleJoint(Catalogue, 1, brace, baseBrace, 0, BoltsDesign);

            Assert.Equal(DesignStatus.NonDesigned, joint.Status);
            Assert.Equal(2, joint.Bolts.Count);
            Assert.Equal(0.1, joint.l1, 6);
        }

        [Fact]
        public void ColumnSpliceSizesPlatesAndBolts()
        {
            // The top column comes from SteelFrame with different arguments. Both columns share
            // the default section, so no end plate is needed.
            Element bot = Column(), top = Column(9, 2, 13, 4);
            var joint = new AdvColumnSpliceBearingJoint(Catalogue, 1, bot, top, 1, BoltsDesign);

            Assert.Equal(DesignStatus.NonDesigned, joint.Status);
            Assert.False(joint.UsingEndPlate);
            Assert.Equal(16, joint.FlangeBoltSets.Count);
            Assert.Equal(4, joint.WebBoltSets.Count);
            // The flange cover plates are 0.4 long and 0.01 thick, and the web plate is 0.16 wide.
            // Flange bolts (M20x55) are 5 mm longer than web bolts (M20x50).
            Assert.Equal((0.4, 0.01), (joint.flangePl_h, joint.flangePl_t));
            Assert.Equal(0.16, joint.webPl_b, 6);
            Assert.Equal("M20x55-8.8|EN_ISO4014+EN1993-1-8", joint.FlangeBoltSets[0]._Bolt.GetDescription());
            Assert.Equal("M20x50-8.8|EN_ISO4014+EN1993-1-8", joint.WebBoltSets[0]._Bolt.GetDescription());

            // UpdateBothSpliceBolts replaces the flange and web bolts alike, so every set becomes
            // M16.
            joint.UpdateSpliceBolts(bot, top, M16(), ReCreationType.UpdateBothSpliceBolts);
            Assert.All(joint.BoltSets, b => Assert.Equal("M16", b._Bolt.Size));
            joint.UpdatePlatesFlangeSplices(0.012);
            Assert.All(joint.FlangeSplices, p => Assert.Equal(0.012, p.Tp, 6));
            joint.UpdateFlangeSpliceBoltsConfiguration(bot, top, 2);
            Assert.Equal(2, joint.fl_n1);

            // without a bolts design the spacing is unbounded, not clamped to zero
            var unbounded = new AdvColumnSpliceBearingJoint(Catalogue, 2, bot, top, 1, null);
            Assert.Equal(DesignStatus.NonDesigned, unbounded.Status);
            Assert.True(unbounded.web_e1 > 0 && unbounded.fl_p1 > 0);

            // columns of one depth whose flanges differ take external plates, still bolted
            var welded = new AdvColumnSpliceBearingJoint(Catalogue, 3, Column(section: "Ix290x300x10x8", standard: "USER"), top, 1, BoltsDesign);
            Assert.True(welded.UsingEndPlate);
            Assert.NotEmpty(welded.FlangeBoltSets);
        }

        [Fact]
        public void SpliceOfDeeperBottomColumnTakesEndPlateAndPackings()
        {
            // The bottom column is a deeper UC section than the top column, which forces an end
            // plate.
            Element bot = Column(section: "UC305x305x118", standard: "UC_EN10365"), top = Column(9, 2, 13, 4);
            var joint = new AdvColumnSpliceBearingJoint(Catalogue, 1, bot, top, 1, BoltsDesign);

            Assert.Equal(DesignStatus.NonDesigned, joint.Status);
            Assert.True(joint.UsingEndPlate);
            // The end plate is 0.019 thick, and the bottom column's end offset dX[1] is -0.019,
            // the same amount.
            Assert.Equal((0.019, -0.019), (joint.endPl_t, bot.dX[1]));
            Assert.True(joint.UsingFlangePackings);
            Assert.Equal(2, joint.FlangePackingPlates.Count);

            // each plate is exported from the face GetGeometry gives, through its thickness, and not beyond it
            Assert.All(joint.PlatesExport(), p =>
            {
                // The start-to-end vector of each definition must have length Tp, and every
                // geometry point must lie in the plane through EndPosition normal to that vector.
                var def = p.GenerateSteelElementDefinition(new DefinitionLocation(), 1);
                double nx = def.EndPosition.X - def.StartPosition.X, ny = def.EndPosition.Y - def.StartPosition.Y, nz = def.EndPosition.Z - def.StartPosition.Z;
                Assert.Equal(p.Tp, Math.Sqrt(nx * nx + ny * ny + nz * nz), 5);
                Assert.All(p.GetGeometry(), g => Assert.Equal(0, ((g.X - def.EndPosition.X) * nx + (g.Y - def.EndPosition.Y) * ny + (g.Z - def.EndPosition.Z) * nz) / p.Tp, 4));
            });
            var endPlate = joint.EndPlates[0].GenerateSteelElementDefinition(new DefinitionLocation(), 1);
            // The end plate spans z 3.981 to 4.0: its 0.019 thickness lies below the 4.0 end.
            Assert.Equal((3.981, 4.0), (Math.Round(endPlate.StartPosition.Z, 4), Math.Round(endPlate.EndPosition.Z, 4)));
        }

        [Fact]
        public void SpliceForcesSplitIntoFlangesAndWeb()
        {
            // The split results list one entry per force case: the tension case first, then the Qz
            // case.
            var forces = new SpliceJointDesignForces
            {
                maxNTension = new InternalForces(0, 100e3, 10e3, 0, 0, 20e3, 0),
                maxQz = new InternalForces(0, 0, 0, 30e3, 0, 0, 0)
            };
            // With lever arm 0.2, N is halved and the moment adds or subtracts M / 0.2: 50e3 -
            // 20e3 / 0.2 = -50e3 at the bottom and 50e3 + 100e3 = 150e3 at the top. The flange
            // shear is 10e3 / 2 = 5e3, and the web takes the 30e3 Qz.
            forces.CalculateSpliceForces(0.2);

            Assert.Equal(new[] { -50e3, 0 }, forces.botSplices.Select(f => f.N));
            Assert.Equal(new[] { 150e3, 0 }, forces.topSplices.Select(f => f.N));
            Assert.Equal(5e3, forces.topSplices[0].Qy);
            Assert.Equal(new[] { 0, 30e3 }, forces.webSplices.Select(f => f.Qz));
        }

        [Fact]
        public void JointsThatCannotFitEndAsWrongJointType()
        {
            Element beam = Beam(), column = Column();
            Element slenderWeb = Column(section: "Ix600x200x10x4", standard: "USER");
            // A column with a web too slender and a beam too shallow for a fin plate both end with
            // WrongJointType. So does a brace that would land on the column web.
            Assert.Equal(DesignStatus.WrongJointType, new AdvBeamToColumnSimpleJoint(Catalogue, 1, beam, slenderWeb, 0, BoltsDesign).Status);
            Element shallow = Beam(section: "Ix150x100x8x5", standard: "USER");
            Assert.Equal(DesignStatus.WrongJointType, new AdvBeamToColumnSimpleJoint(Catalogue, 2, shallow, column, 0, BoltsDesign).Status);
            Element braceAtWeb = Brace(5, 2, new SSPoint3D(0, 0, 4), 8, new SSPoint3D(4, 0, 0));
            Assert.Equal(DesignStatus.WrongJointType, new AdvBraceToColumnSimpleJoint(Catalogue, 3, braceAtWeb, column, 0, BoltsDesign).Status);

            // A beam given where a column is expected, or a beam given where a brace is expected,
            // throws ArgumentNullException instead of returning a status.
            Assert.Throws<ArgumentNullException>(() => new AdvBeamToColumnSimpleJoint(Catalogue, 5, beam, Beam(), 0, BoltsDesign));
            Assert.Throws<ArgumentNullException>(() => new AdvBraceToColumnSimpleJoint(Catalogue, 6, beam, column, 0, BoltsDesign));
        }
    }
}
