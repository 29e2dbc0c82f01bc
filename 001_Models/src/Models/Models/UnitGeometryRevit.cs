using Models.Architecture.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Models.Externals.Revit
{
    /// <summary>
    /// Generic Object or Speckle Object or Streaming Object
    /// </summary>
    public sealed class GenericObjectRevit : ICSPosition, IHostObjectRevit, IPatchObjectRevit
    {
        /// <summary>
        /// Compared with case-sensitive Equals in GetMeshKey, unlike the wall type strings.
        /// </summary>
        public const string ConstFamilyInstance = "FamilyInstance";
        public const string ConstGroupType = "GroupType";

        public int Id { get; set; }

        public string Name { get; set; }

        public string FamilyName { get; set; }

        public string Type { get; set; }

        public long ElementId { get; set; }

        /// <summary>
        /// Id like "276831eb-f644-40b8-82d0-319ca46b1a76-0008f950"
        /// </summary>
        public string UniqueId { get; set; }

        public int StructuralType { get; set; }

        /// <summary>
        /// Unit - Position vector
        /// Family Instance or GroupType
        /// A point where Family (pivot) is located
        /// https://apidocs.co/apps/revit-rhythm/2015/de296c11-1c45-c98d-7e89-975d8b1f4c3d.htm
        /// </summary>
        public Position Origin { get; set; }

        /// <summary>
        /// Unit - X Basis vector
        /// </summary>
        public Position AxisX { get; set; }

        /// <summary>
        /// Unit - Z Basis vector
        /// </summary>
        public Position AxisZ { get; set; }

        public Position Flip { get; set; }

        /// <summary>
        /// Contour of the object in global coordinates
        /// </summary>
        public List<Position> Contour { get; set; }

        public bool FacingFlipped { get; set; }

        public Position FacingOrientation { get; set; }

        public bool HandFlipped { get; set; }

        public Position HandOrientation { get; set; }

        public bool Mirrored { get; set; }

        public List<SpeckleParameterRevit> Properties { get; set; }

        //Flip Condition
        [JsonIgnore] public bool IsFlipX => (Flip != null && Flip.X > 0);

        [JsonIgnore] public bool IsFlipY => (Flip != null && Flip.Y > 0);

        #region IPatchObjectRevit

        /// <summary>
        /// Identification number used on client side for change patch operations
        /// </summary>
        public long ObjectId { get; set; }

        #endregion IPatchObjectRevit

        #region IHostObjectRevit

        /// <summary>
        /// HASH of object
        /// </summary>
        public string HashCode { get; set; }

        #endregion IHostObjectRevit

        #region IHostedObjectRevit

        /// <summary>
        /// Work Plane
        /// </summary>
        public bool? IsWorkPlaneFlipped { get; set; }

        /// <summary>
        /// Host Face
        /// </summary>
        public RefPlaneRevit HostFace { get; set; }

        /// <summary>
        /// Hosted object that created that RefPlane
        /// </summary>
        public long? RefObject { get; set; }

        /// <summary>
        /// Object that is hosting this object
        /// </summary>
        public long? HostObject { get; set; }

        /// <summary>
        /// Transform
        /// </summary>
        public SymedorTransform Transform { get; set; }

        #endregion IHostedObjectRevit

        /// <summary>
        /// Id is shared on split operations
        /// https://apidocs.co/apps/revit-rhythm/2015/de296c11-1c45-c98d-7e89-975d8b1f4c3d.htm
        /// </summary>
        public string GetMeshKey()
        {
            // Family instances combine ElementId and HashCode, so ElementId 123 with hash "ab"
            // gives "123_ab". Their key changes whenever the hash changes, while other types key
            // on ElementId alone.
            if (ConstFamilyInstance.Equals(this.Type))
            {
                return this.ElementId + "_" + this.HashCode;
            }

            return this.ElementId.ToString();
        }
    }

    /// <summary>
    /// Input Output Preserve data in Storage
    /// </summary>
    public sealed class SymedorTransform
    {
        public Position AxisX { get; set; }

        public Position AxisY { get; set; }

        public Position AxisZ { get; set; }

        public Position Origin { get; set; }

        public bool HasReflection { get; set; }

        /// <summary>
        /// Left at 0 when not set.
        /// </summary>
        public double Scale { get; set; }
    }
}
