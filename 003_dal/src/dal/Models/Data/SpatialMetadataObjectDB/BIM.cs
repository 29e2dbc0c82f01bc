/*
 * Declares placement contracts, where ILocalCS holds position, rotation and flip, and buildings
 * add a list of blocks.
 */
using System.Collections.Generic;
using Platform.Nemesis.DAL.Abstraction;

namespace Platform.Nemesis.DAL.Models
{
    public interface ILocalCS
    {
        Point3DDB Position { get; set; }
        Rotation3DDB Rotation { get; set; }
        FlipObject Flip { get; set; }
    }

    /// <summary>
    /// Any building is also a local coordinate system, so blocks are placed relative to it.
    /// </summary>
    public interface IBaseBuilding : ILocalCS
    {
        List<Block> Blocks { get; set; }
    }
}
