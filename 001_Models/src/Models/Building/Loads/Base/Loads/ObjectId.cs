/*
 * Identity subtype that adds nothing, marking ids that refer to objects.
 */
namespace Models.Loads
{
    public sealed class ObjectId : Identity
    {
    }
}
