/*
 * Holds a profile as a list of shapes; DeepCopy copies each shape through its own DeepCopy, and a
 * null list stays null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Models.Shape
{
    public sealed class ProfileGeometry : IDeepCopy<ProfileGeometry>
    {
        public List<ProfileShape> Shapes { get; set; }

        public ProfileGeometry DeepCopy()
        {
            return new ProfileGeometry
            {
                Shapes = Shapes?.Select(o => o.DeepCopy()).ToList()
            };
        }
    }
}
