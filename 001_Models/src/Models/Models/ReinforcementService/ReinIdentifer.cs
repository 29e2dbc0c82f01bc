/*
 * Finds the largest id used in a section and builds new rebar-set ids from a base number.
 * GetLastId collects every rebar-set id and element id from the columns, slabs, stair flights and
 * walls on each level, then from the foundation slab and pile caps. It returns the maximum, or 0
 * when nothing is found. SetIdsOnRebarsSets returns a new Reinforcement whose sets keep their
 * rebars, spacing and material but get ids computed from the element id, a type number and each
 * set's position.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Models.ReinforcementService
{
    public static class ReinIdentifer
    {
        public static int GetLastId(Section section)
        {
            var ids = new List<int>();
            var levels = section?.Levels;
            // A null section or null Levels returns 0 here, so the foundation slab and pile caps
            // are then not checked.
            if (levels == null)
            {
                return 0;
            }
            // Each element adds its rebar-set ids and then its own Id. Levels whose list is null
            // are filtered out.
            var columnRebarsId = levels?.Where(l => l?.Columns != null).SelectMany(l => l.Columns.SelectMany(o =>
            {
                var objectIds = new List<int>();
                var rebarSets = o?.Reinforcement?.Rebars?.Select(s => s.RebarSetId)?.ToList();
                if (rebarSets != null)
                {
                    objectIds.AddRange(rebarSets);
                }
                objectIds.Add(o.Id);
                return objectIds;
            }))?.ToList();
            if (columnRebarsId != null)
            {
                ids.AddRange(columnRebarsId);
            }

            var slabsRebarsIds = levels?.Where(l => l?.Slabs != null).SelectMany(l => l.Slabs.SelectMany(o =>
            {
                var objectIds = new List<int>();
                var rebarSets = o?.Reinforcement?.Rebars?.Select(s => s.RebarSetId)?.ToList();
                if (rebarSets != null)
                {
                    objectIds.AddRange(rebarSets);
                }
                objectIds.Add(o.Id);
                return objectIds;
            }))?.ToList();
            if (slabsRebarsIds != null)
            {
                ids.AddRange(slabsRebarsIds);
            }

            var stairRebarsIds = levels?.Where(l => l?.StairFlights != null).SelectMany(l => l.StairFlights.SelectMany(o =>
            {
                var objectIds = new List<int>();
                var rebarSets = o?.Reinforcement?.Rebars?.Select(s => s.RebarSetId)?.ToList();
                if (rebarSets != null)
                {
                    objectIds.AddRange(rebarSets);
                }
                objectIds.Add(o.Id);
                return objectIds;
            }))?.ToList();
            if (stairRebarsIds != null)
            {
                ids.AddRange(stairRebarsIds);
            }

            var wallsRebarsIds = levels?.Where(l => l?.Walls != null).SelectMany(l => l.Walls.SelectMany(o =>
            {
                var objectIds = new List<int>();
                var rebarSets = o?.Reinforcement?.Rebars?.Select(s => s.RebarSetId)?.ToList();
                if(rebarSets != null)
                {
                    objectIds.AddRange(rebarSets);
                }
                objectIds.Add(o.Id);
                return objectIds;
            }))?.ToList();
            if (wallsRebarsIds != null)
            {
                ids.AddRange(wallsRebarsIds);
            }

            // RebarSetId is an int, so rebarSets here is null only when the set itself is null.
            // The slab's own Id is added once per set.
            var slabIds = section?.FoundationSlab?.Reinforcement?.Rebars.SelectMany(o =>
            {
                var objectIds = new List<int>();
                var rebarSets = o?.RebarSetId;
                if (rebarSets != null)
                {
                    objectIds.Add(rebarSets.Value);
                }
                objectIds.Add(section.FoundationSlab.Id);
                return objectIds;
            })?.ToList();
            if (slabIds != null)
            {
                ids.AddRange(slabIds);
            }

            var pileCapsIds = section?.PileCaps?.SelectMany(o =>
            {
                var objectIds = new List<int>();
                var rebarSets = o?.Reinforcement?.Rebars?.Select(s => s.RebarSetId)?.ToList();
                if (rebarSets != null)
                {
                    objectIds.AddRange(rebarSets);
                }
                objectIds.Add(o.Id);
                return objectIds;
            })?.ToList();
            if (pileCapsIds != null)
            {
                ids.AddRange(pileCapsIds);
            }

            // An empty collection gives 0 instead of letting Max throw.
            return ids.Count <= 0 ? 0 : ids.Max(l => l);
        }

        public static Reinforcement SetIdsOnRebarsSets(Reinforcement reinforcement, int objId, int type)
        {
            // Example: type 1 and objId 5 give 1044480 + 1048576 + 5 = 2093061 as the base.
            var previousId = 1044480 + type * 1048576 + objId;
            return new Reinforcement(reinforcement.Rebars.Select((s, index) => { return SetIdsRebarSet(s, previousId, index); }).ToList());
        }

        private static RebarSet SetIdsRebarSet(RebarSet rebarSet, int previousId, int offset)
        {
            // previousId is passed by value, so each set is offset from the same base and the
            // offsets do not add up. With base 2093061, index 0 gives 2093062 and index 1 gives
            // 2158598.
            previousId += offset * 65536 + 1;
            // The new set shares its rebar list with the input set.
            return new RebarSet(rebarSet.Rebars, previousId, rebarSet.Space, rebarSet.Material);
        }
    }
}
