/*
 * Data model for a reinforced column, made of an id, a mark, geometry and reinforcement, with deep
 * copies built member by member. Column.DeepCopy calls DeepCopy on Mark and ColumnGeometry, so
 * both must be set or the copy throws. ColumnGeometry also reports the column's length from its
 * analytical points.
 */
using System.Collections.Generic;
using MathNet.Spatial.Euclidean;
using System.Linq;

namespace Models.ReinforcementService
{
    /// <summary>
    /// ColumnRange starts as an empty list, so items can be added at once; ColumnTypes has no
    /// initializer and stays null until assigned.
    /// </summary>
    public sealed class Columns {
        public List<List<int>> ColumnTypes { get; set; }
        public List<Column> ColumnRange { get; set; } = new List<Column>();
    }

    public sealed class Column : IDeepCopy<Column>
    {
        public int Id { get; set; }
        public ColumnMark Mark { get; set; }
        public ColumnGeometry ColumnGeometry { get; set; }
        public Reinforcement Reinforcement { get; set; }

        /// <summary>
        /// Id is copied as a value, and each nested object is copied through its own DeepCopy.
        /// </summary>
        public Column DeepCopy()
        {
            return new Column()
            {
                Id = Id,
                Mark = Mark.DeepCopy(),
                ColumnGeometry = this.ColumnGeometry.DeepCopy(),
                Reinforcement = this.Reinforcement.DeepCopy()
            };
        }
    }

    public sealed class ColumnGeometry : IDeepCopy<ColumnGeometry>
    {
        public List<Point3D> AnalyticalModel { get; set; }
        public List<Point3D> ProfilePoints { get; set; }

        public Point3D YDirection { get; set; }

        public SpatialUtils.Polygon ProfilePolygon { get; set; }

        /// <summary>
        /// The point lists are rebuilt as new lists, so adding or removing points on the copy
        /// leaves the source lists unchanged. The polygon is rebuilt from the same Contour and
        /// Holes values. A null AnalyticalModel, ProfilePoints or ProfilePolygon throws.
        /// </summary>
        public ColumnGeometry DeepCopy()
        {
            return new ColumnGeometry()
            {
                AnalyticalModel = AnalyticalModel.Select(o=>o).ToList(),
                ProfilePoints = ProfilePoints.Select(o=>o).ToList(),
                YDirection = YDirection,
                ProfilePolygon = new SpatialUtils.Polygon(ProfilePolygon.Contour, ProfilePolygon.Holes)
            };
        }

        /// <summary>
        /// Gives the straight distance from the first to the last analytical point and ignores any
        /// points in between; for (0,0,0) and (0,0,3000) the result is 3000. A single point gives
        /// 0, and an empty list throws.
        /// </summary>
        public double GetLength()
        {
            return (AnalyticalModel[AnalyticalModel.Count - 1] - AnalyticalModel[0]).Length;
        }
    }

    public sealed class ColumnMark : IDeepCopy<ColumnMark>
    {
        public int CrossSectionType { get; set; }
        public int LenghtSerialNumber { get; set; }
        public int ReinforcementSerialNumber { get; set; }
        public string TypeVerticalRebars { get; set; }

        /// <summary>
        /// Every member is an int or a string, so copying them field by field gives an independent
        /// mark.
        /// </summary>
        public ColumnMark DeepCopy()
        {
            return new ColumnMark()
            {
                CrossSectionType = CrossSectionType,
                LenghtSerialNumber = LenghtSerialNumber,
                ReinforcementSerialNumber = ReinforcementSerialNumber,
                TypeVerticalRebars = TypeVerticalRebars,
            };
        }
    }

}
