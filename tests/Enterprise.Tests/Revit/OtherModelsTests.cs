/*
 * Pins the outputs of smaller model helpers: building a scene view model from a Scene, deriving a
 * drawing scale from PDF recognition data, mapping report unit strings, and computing the mass of
 * a bar type. Rounding is part of what is checked.
 */
using System.Collections.Generic;
using Models.Norratec;
using Models.Scenarios.ArchitecturalData;
using Models.Scenarios.StructuralData;
using Models.Scene;
using Xunit;

namespace Enterprise.Tests.Revit
{
    public class OtherModelsTests
    {
        [Fact]
        public void SceneViewModelRoundsPointsAndCopiesIndexes()
        {
            var scene = Scene.GetInstance();
            scene.ObjectWithIndixes3Ds.Add(new ObjectWithIndixes3D
            {
                Id = 7,
                Material = "Concrete",
                Points = new[] { new Point3D(1.23456f, 2f, 3.0004f) },
                Indexes = new[] { 0, 0, 0 },
            });

            var vm = SceneVM.GetFromScene(scene);

            var obj = Assert.Single(vm.ObjectWithIndixes3Ds);
            Assert.Equal(7, obj.Id);
            Assert.Equal("Concrete", obj.Material);
            // Point coordinates are rounded to three decimals, so 1.23456 becomes 1.235 and 3.0004
            // becomes 3, while the id, material and index array come through unchanged.
            Assert.Equal(1.235f, obj.Points[0].X, 5);
            Assert.Equal(3f, obj.Points[0].Z, 5);
            Assert.Equal(new[] { 0, 0, 0 }, obj.Indexes);
        }

        [Fact]
        public void PdfScaleComesFromPaperSizeOrFromScaleAlone()
        {
            var a3 = new PdfRecognitionResponseData { paper_size = "A3", scale = "100", pdf_height = 0.84, pdf_width = 0.594 };
            // The page here is twice the ISO A3 sheet (0.297 by 0.42) in each direction, and the
            // stated scale of 100 comes out as 50. With the paper size "Custom" the scale figure
            // is used as it is.
            Assert.Equal(50.0, a3.GetActualScale(), 4);

            var custom = new PdfRecognitionResponseData { paper_size = "Custom", scale = "250" };
            Assert.Equal(250.0, custom.GetActualScale(), 6);

            var a0 = new PdfRecognitionResponseData { paper_size = "A0", scale = "n/a", pdf_height = 1.189, pdf_width = 0.841 };
            Assert.Equal(1.0, a0.GetActualScale(), 6); // ISO A0, and a scale that cannot be read counts as 1
            // With no paper size set, the scale string is parsed directly, fractions included.
            Assert.Equal(0.5, new PdfRecognitionResponseData { scale = "0.5" }.GetActualScale(), 6);
        }

        [Fact]
        public void ReportUnitsAndBarTypeMass()
        {
            Assert.Equal(UnitsEnum.m2, ArchitectureUnits.GetUnitsEnum("m²"));
            // A unit string that is not recognised maps to UnitsEnum.empty instead of throwing.
            Assert.Equal(UnitsEnum.empty, ArchitectureUnits.GetUnitsEnum("furlong"));
            Assert.Equal("kg/m", ArchitectureUnits.GetValueUnit(UnitsEnum.kg_div_m));

            var bar = new BarType(12, 100000.4);

            // A 12 bar weighs 0.888 per unit length. The length 100000.4 is held as 100000.0, and
            // the total mass of 0.888 × 100000 / 1000 = 88.8 is rounded to 89.0.
            Assert.Equal(0.888, bar.Mass, 6);
            Assert.Equal(100000.0, bar.TotalLength, 6);
            Assert.Equal(89.0, bar.TotalMass, 6);
            Assert.Equal("Mass, kg/m", bar.Header["mass"]);
        }
    }
}
