/*
 * Maps a set of floor numbers to one floor layout id, normally built through the static factory.
 */
using System.Collections.Generic;

namespace Models.Building.Modular
{
    public sealed class DesiredFloorLayout
    {
        private const int _defaultId = 0;

        public List<int> FloorNumbers { get; set; }
        public int FloorLayoutId { get; set; }

        /// <summary>
        /// Fills floors from `from` to `to` inclusive and replaces a negative id with 0. A negative
        /// bound or from greater than to yields only floor 0. Example: (2, 4, 7) gives floors 2, 3,
        /// 4 with id 7; (5, 3, -1) gives floor 0 with id 0.
        /// </summary>
        public static DesiredFloorLayout GetDesiredFloorLayout(int from, int to, int id)
        {
            var result = new DesiredFloorLayout()
            {
                FloorNumbers = new List<int>(),
                FloorLayoutId = id >= 0 ? id : _defaultId,
            };

            if (from >= 0 && to >= 0 && from <= to)
            {
                for (int i = from; i <= to; i++)
                {
                    result.FloorNumbers.Add(i);
                }
            }
            else
            {
                result.FloorNumbers.Add(_defaultId);
            }

            return result;
        }
    }
}
