/*
 * Describes a unit by its Guid, its type string and an optional body and polygon. The file also
 * defines a unit reference and a preset of default asset identities for slab, external wall and
 * internal wall.
 */
using System;
using System.Collections.Generic;
using Models.Architecture.Common;

namespace Models.Externals.Revit
{
    public sealed class UnitItem
    {
        private const string Circulation = "Circulation";

        public Guid Uuid { get; set; }

        public string Type { get; set; }

        public UnitBodyDefRevit Definition { get; set; }

        public List<Position> Polygon { get; set; }

        public bool HasBody()
        {
            // A unit has a body exactly when Definition is set.
            return Definition != null;
        }

        public bool IsCirculation()
        {
            // Makes a case-insensitive ordinal match: "circulation" or "CIRCULATION" gives true,
            // and a null Type gives false.
            return Circulation.Equals(Type, StringComparison.OrdinalIgnoreCase);
        }
    }

    public sealed class UnitRef : IDeepCopy<UnitRef>
    {
        public Guid Uuid { get; set; }

        public GenericObjectRevit Origin { get; set; }

        public UnitRef DeepCopy()
        {
            return new UnitRef
            {
                Uuid = Uuid,
                Origin = Origin
            };
        }
    }

    public sealed class UnitsPresetDefinition
    {
        public AssetIdentities DefaultAssets { get; set; }
    }

    public sealed class AssetIdentities
    {
        public string Slab { get; set; }

        public string WallExternal { get; set; }

        public string WallInternal { get; set; }
    }
}
