/*
 * Builds a BlockCurtainWall for one block from floor heights, wall paths and levels, horizontal
 * mullion levels and design data, handing back the next free id alongside it so ids can be chained
 * across calls.
 */
using System.Collections.Generic;
using Models.Architecture.Common;
using Models.Architecture.CurtainWalls;

namespace Models.Architecture.Abstractions
{
    public interface ICurtainWall
    {
        (BlockCurtainWall curtainWall, int nextFreeId) GenerateBlockCurtainWall(
            int nextFreeId, int blockId, List<float> floors, CurtainWallPathsAndLevels curtainWall,
            List<MullionLevel> horizontalMullionlevels, CurtainWallDesignData curtainWallDesignData);
    }
}
