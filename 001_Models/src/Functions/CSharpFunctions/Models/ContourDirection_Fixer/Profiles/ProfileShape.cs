/*
 * A profile shape made of an outer contour and hole contours. Invalid is read-only and can be true
 * only through CreateInvalidProfileShape, which uses the private constructor. DeepCopy keeps the
 * flag and copies the outer contour and the holes, leaving nulls as null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Models.Shape
{
    public sealed class ProfileShape : IDeepCopy<ProfileShape>
    {
        public ShapeContour Outer { get; set; }
        public List<ShapeContour> Holes { get; set; }

        public bool Invalid { get; }

        public ProfileShape() { }

        private ProfileShape(bool invalid)
        {
            Invalid = invalid;
        }

        public static ProfileShape CreateInvalidProfileShape()
        {
            return new ProfileShape(true);
        }

        public ProfileShape DeepCopy()
        {
            ProfileShape instance = new ProfileShape(Invalid)
            {
                Outer = Outer?.DeepCopy(),
                Holes = Holes?.Select(o => o.DeepCopy()).ToList()
            };
            return instance;
        }
    }
}
