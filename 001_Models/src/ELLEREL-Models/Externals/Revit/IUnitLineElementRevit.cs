/*
 * Line element described by a settable list of Position points.
 */
using Models.Architecture.Common;
using System.Collections.Generic;

namespace Models.Externals.Revit
{
    public interface IUnitLineElementRevit
    {
        List<Position> Path { get; set; }
    }
}
