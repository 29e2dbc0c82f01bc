/*
 * Describes a stair flight as an id, a location, geometry, info and reinforcement, where the
 * geometry is one run with a landing at its bottom and one at its top. The run carries its axis
 * segment plus width, thickness, riser height and tread depth, and each landing carries a segment,
 * width and thickness. DeepCopy cascades through every nested part and leaves null parts null.
 */
using System.Linq;
using Models.Architecture.Common;
namespace Models.MixuseBuilding
{
    public sealed class StairFlightDefinition
        :IDeepCopy<StairFlightDefinition>
    {
        public int Id { get; set; }
        public DefinitionLocation Location { get; set; }
        public StaitGeometry Geometry { get; set; }
        public StairInfo Info { get; set; }
        public Reinforcement Reinforcement { get; set; }
        /// <summary>
        /// Each reference part is copied through its own DeepCopy, so edits to the copy's run,
        /// landings, info or rebars do not reach the source.
        /// </summary>
        public StairFlightDefinition DeepCopy()
        {
            return new StairFlightDefinition()
            {
                Id = Id,
                Location = Location?.DeepCopy(),
                Geometry = Geometry?.DeepCopy(),
                Info = Info?.DeepCopy(),
                Reinforcement = Reinforcement?.DeepCopy()
            };
        }
    }
    public sealed class StairInfo
        :IDeepCopy<StairInfo>
    {
        public string Mark { get; set; }
        public Material StructuralMaterial { get; set; }
        public int AnalyticalModelId { get; set; }
        public int Group { get; set; }

        public Texture Texture { get; set; }

        /// <summary>
        /// Texture is assigned directly instead of through a DeepCopy call, while the structural
        /// material gets a new instance.
        /// </summary>
        public StairInfo DeepCopy()
        {
            return new StairInfo()
            {
                Mark = Mark,
                StructuralMaterial = StructuralMaterial?.DeepCopy(),
                AnalyticalModelId = AnalyticalModelId,
                Texture = Texture,
                Group = Group
            };
        }
    }
    /// <summary>
    /// Either landing may be null, and the copy then keeps that landing null.
    /// </summary>
    public sealed class StaitGeometry
        :IDeepCopy<StaitGeometry>
    {
        public Run Run { get; set; }
        public Landing BottomLanding { get; set; }
        public Landing TopLanding { get; set; }
        public StaitGeometry DeepCopy()
        {
            return new StaitGeometry()
            {
                Run = Run?.DeepCopy(),
                BottomLanding = BottomLanding?.DeepCopy(),
                TopLanding = TopLanding?.DeepCopy(),
            };
        }
    }
    public sealed class Run
        :IDeepCopy<Run>
    {
        //path along axis of stair from bottm up to top
        public Segment RunSegment { get; set; }
        //stair width
        public float Width { get; set; }
        //stair thickness
        public float Thickness { get; set; }
        //height of riser
        public float RiserHeight { get; set; }
        //depth of tread
        public float TreadDepth { get; set; }

        /// <summary>
        /// The dimensions are float values copied as they are, so only the run segment is rebuilt
        /// through DeepCopy.
        /// </summary>
        public Run DeepCopy()
        {
            return new Run()
            {
                RunSegment = RunSegment?.DeepCopy(),
                Width = Width,
                Thickness = Thickness,
                RiserHeight = RiserHeight,
                TreadDepth = TreadDepth,
            };
        }
    }
    public sealed class Landing
        :IDeepCopy<Landing>
    {
        //landing segemnt
        public Segment LandingSegment { get; set; }
        //lanidng width
        public float Width { get; set; }
        //thickness
        public float Thickness { get; set; }

        /// <summary>
        /// Width and thickness are floats copied as they are, and only the landing segment is
        /// rebuilt through DeepCopy.
        /// </summary>
        public Landing DeepCopy()
        {
            return new Landing()
            {
                LandingSegment = LandingSegment?.DeepCopy(),
                Width = Width,
                Thickness = Thickness,
            };
        }
    }


}
