/*
 * Fills an empty preset's Rooms with one constant per distinct room label found in the unit
 * bodies, each given a random color.
 */
using Models.Rules;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Platform.Nemesis.DAL.Models
{
    /// <summary>
    /// Datamodel for creating per project presets
    /// </summary>
    public static class UnitsPresetExtensions
    {
        public static void InitRooms(this IUnitPreset unitsPreset)
        {
            // A non-empty list is kept, so colors set earlier survive repeat calls; an empty
            // result is built again on the next call.
            if (unitsPreset.Rooms == null || unitsPreset.Rooms.Count == 0)
            {
                // init with random values
                var rand = new Random();

                // Units without a Body are skipped, but each Body present must have non-null
                // Rooms. Colors use two upper-case hex digits per byte, e.g. 255, 0 and 16 give
                // #FF0010.
                unitsPreset.Rooms = (unitsPreset.Units ?? new List<UnitDefinition>())
                    .Where(o => o.Body != null)
                    .SelectMany(o => o.Body.Rooms)
                    .Select(o => o.Label)
                    //random color
                    .Distinct().Select(o => new BaseMassingConstant
                    {
                        Type = o,
                        DisplayName = o,
                        Color = string.Format("#{0:X2}{1:X2}{2:X2}", (byte)rand.Next(256), (byte)rand.Next(256), (byte)rand.Next(256))
                    }).ToList();
            }
        }
    }
}
