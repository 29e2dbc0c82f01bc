/*
 * Radiator with its size, 2D location, elevation and length direction. The constructor also
 * derives the Input and Output points on the side of Location that LengthVector points away from.
 */
using System;
using MathNet.Spatial.Euclidean;

namespace Models.HeatingService
{
    public sealed class Radiator
    {
        public double Length { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public Point2D Location { get; set; }
        public double Elevation { get; set; }
        public Vector2D LengthVector { get; set; }
        public Point2D Input { get; set; }
        public Point2D Output { get; set; }

        public Radiator(
            double Length,
            double Width,
            double Height,
            Point2D Location,
            Vector2D LengthVector,
            double Elevation)
        {
            this.Length = Length;
            this.Width = Width;
            this.Height = Height;
            this.Location = Location;
            this.LengthVector = LengthVector;
            this.Elevation = Elevation;
            // Output lies Length/2−80 from Location and Input lies Length/2−30, against the
            // normalized LengthVector. For example, with Length 1000, Location (0,0) and
            // LengthVector (1,0), Output is (−420,0) and Input is (−470,0).
            this.Output = this.Location + this.LengthVector.Normalize().Negate().ScaleBy((this.Length / 2) - 80);
            this.Input = this.Location + this.LengthVector.Normalize().Negate().ScaleBy((this.Length / 2) - 30);
        }
    }
}
