/*
 * Declares a units preset contract holding unit definitions and room massing constants.
 */
using Models;
using Models.Rules;
using System.Collections.Generic;
using Platform.Nemesis.DAL.Abstraction;

namespace Platform.Nemesis.DAL.Models
{
    public interface IUnitPreset
    {
        List<UnitDefinition> Units { get; set; }
        List<BaseMassingConstant> Rooms { get; set; }
    }
}
