/*
 * Tests how a placed object's position, Euler rotation and optional flip become a coordinate
 * system, plus the defaults of small value types and helpers for ids, wall edge types, contour
 * loops and an uppercase Guid JSON converter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Spatial.Euclidean;
using Newtonsoft.Json;
using Platform.Nemesis.DAL.Models;
using Xunit;

namespace Enterprise.Tests.Dal
{
    public class PlacementTests
    {
        /// <summary>
        /// Builds a placed object with no flip set.
        /// </summary>
        private static LocaCSObject Placed(double x, double y, double z, Rotation3DDB rotation)
        {
            return new LocaCSObject { Position = new Point3DDB { X = x, Y = y, Z = z }, Rotation = rotation };
        }

        [Fact]
        public void CoordinateSystemIsMovedAndTurnedAboutZ()
        {
            // A quarter turn about Z at (1, 2, 3) sends the X axis to (0, 1, 0) and the Y axis to
            // (-1, 0, 0).
            var cs = Placed(1, 2, 3, Rotation3DDB.GetDefaultWithZRotation(Math.PI / 2)).GetCoordinateSystem();

            Assert.Equal(0.0, cs.XAxis.X, 6);
            Assert.Equal(1.0, cs.XAxis.Y, 6);
            Assert.Equal(-1.0, cs.YAxis.X, 6);
            // The local point (1, 0, 0) turns to (0, 1, 0) and is shifted by (1, 2, 3), giving (1,
            // 3, 3).
            var p = cs.Transform(new Point3D(1, 0, 0));
            Assert.Equal(1.0, p.X, 6);
            Assert.Equal(3.0, p.Y, 6);
            Assert.Equal(3.0, p.Z, 6);
        }

        [Fact]
        public void CoordinateSystemHandlesTiltUpsideDownFlipAndMissingData()
        {
            // A quarter turn about Y sends the X axis to (0, 0, -1) and the Z axis to (1, 0, 0).
            var tilted = Placed(0, 0, 0, new Rotation3DDB { Order = "XYZ", Y = Math.PI / 2 }).GetCoordinateSystem();
            Assert.Equal(-1.0, tilted.XAxis.Z, 6);
            Assert.Equal(1.0, tilted.ZAxis.X, 6);

            // A half turn about X reverses both the Y and Z axes.
            var upsideDown = Placed(0, 0, 0, new Rotation3DDB { Order = "XYZ", X = Math.PI }).GetCoordinateSystem();
            Assert.Equal(-1.0, upsideDown.ZAxis.Z, 6);
            Assert.Equal(-1.0, upsideDown.YAxis.Y, 6);

            var flipped = Placed(0, 0, 0, Rotation3DDB.GetDefaultWithZRotation(0));
            // Flipping X reverses only the X axis.
            flipped.Flip = new FlipObject { X = true };
            var cs = flipped.GetCoordinateSystem();
            Assert.Equal(-1.0, cs.XAxis.X, 6);
            Assert.Equal(1.0, cs.YAxis.Y, 6);

            // With no rotation, or with no object at all, the result is null rather than an
            // exception.
            Assert.Null(new LocaCSObject { Position = new Point3DDB() }.GetCoordinateSystem());
            Assert.Null(((ILocalCS)null).GetCoordinateSystem());
        }

        [Fact]
        public void DefaultsAreFilled()
        {
            // Create with a value sets IsValue; Create without one leaves it false.
            var holder = Holder<decimal>.Create(0.5m);
            Assert.True(holder.IsValue);
            Assert.Equal(0.5m, holder.DeepCopy().Value);
            Assert.False(Holder<string>.Create().IsValue);

            var config = UserConfig.CreateDefault();
            Assert.True(config.IsImperial);
            // HotKeyPreset defaults to an empty string, not null, and keeps that through DeepCopy.
            Assert.Equal(string.Empty, config.DeepCopy().HotKeyPreset);

            var rotation = Rotation3DDB.GetDefaultWithZRotation(1.5);
            Assert.Equal("XYZ", rotation.Order);
            Assert.Equal(1.5, rotation.Z);
            Assert.Equal(0.0, rotation.X);
        }

        [Fact]
        public void PlacementHelpersComputeIdsEdgesAndLoops()
        {
            var id = Guid.Parse("0A1B2C3D-4E5F-6A7B-8C9D-0E1F2A3B4C5D");
            // GetId writes the Guid in lowercase hyphenated form.
            Assert.Equal("0a1b2c3d-4e5f-6a7b-8c9d-0e1f2a3b4c5d", Helper.GetId(id));

            var own = new UnitPositionObject { Uuid = id };
            Assert.Equal(id, own.GetUnitId());
            // Converting a PositionObject keeps its Uuid as the unit id but gives the new object a
            // different Uuid.
            UnitPositionObject fromPosition = new PositionObject { Uuid = id };
            Assert.Equal(id, fromPosition.GetUnitId());
            Assert.NotEqual(id, fromPosition.Uuid);

            // Only these three spellings are checked: "ExternalEdge" is external, "externalEdge"
            // is not internal and "internalEdge" is internal.
            Assert.True(new UnitWallDef { Type = "ExternalEdge" }.IsExtEdge());
            Assert.False(new UnitWallDef { Type = "externalEdge" }.IsIntEdge());
            Assert.True(new UnitWallDef { Type = "internalEdge" }.IsIntEdge());

            var contour = Documents.Rectangle(0, 0, 4, 3);
            contour.Holes.Add(Documents.Rectangle(1, 1, 2, 2).Contour);
            // The outer loop comes first and then each hole, with each point as an [x, y] list:
            // corner 2 of the 4 × 3 rectangle is (4, 3), and corner 1 of the hole is (2, 1).
            var loops = contour.ConvertToList();
            Assert.Equal(2, loops.Count);
            Assert.Equal(new List<double> { 4, 3 }, loops[0][2]);
            Assert.Equal(new List<double> { 2, 1 }, loops[1][1]);
        }

        [Fact]
        public void UpperCaseGuidConverterWritesOnly()
        {
            var converter = new UpperCaseGuidConverter();
            var id = Guid.Parse("0a1b2c3d-4e5f-6a7b-8c9d-0e1f2a3b4c5d");

            // The converter writes the Guid as an uppercase quoted string, cannot read, does not
            // claim nullable Guids and throws if ReadJson is called.
            Assert.Equal("\"0A1B2C3D-4E5F-6A7B-8C9D-0E1F2A3B4C5D\"", JsonConvert.SerializeObject(id, converter));
            Assert.False(converter.CanRead);
            Assert.False(converter.CanConvert(typeof(Guid?)));
            Assert.Throws<NotImplementedException>(() => converter.ReadJson(null, typeof(Guid), null, null));
        }
    }
}
