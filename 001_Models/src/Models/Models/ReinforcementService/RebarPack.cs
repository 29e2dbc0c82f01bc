/*
 * Pairs one rebar with a list of two-dimensional double arrays.
 */
using MathNet.Spatial.Euclidean;
using System.Collections.Generic;

namespace Models.ReinforcementService
{
    public sealed class RebarPack
    {
        public Rebar Rebar { get; set; }

        public List<double[,]> Matrixes { get; set; }
    }
}
