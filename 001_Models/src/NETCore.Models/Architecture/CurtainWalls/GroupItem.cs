/*
 * Pairs a group number with a base position; DeepCopy returns a new item with both values copied.
 */
namespace Models.Architecture
{
    public sealed class GroupItem:IDeepCopy<GroupItem>
    {
        public int Group { get; set; }

        public float BasePosition { get; set; }

        public GroupItem DeepCopy()
        {
            return new GroupItem()
            {
                Group=Group,
                BasePosition=BasePosition
            };
        }
    }
}
