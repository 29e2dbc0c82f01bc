/*
 * Defines snapping, multiplier, global-radius and source-toggle settings as Mongo-stored groups
 * whose values are each wrapped in Holder<T>. Every DeepCopy builds a new group in which each
 * holder is recreated through Holder.DeepCopy, and a null holder stays null, so copies share no
 * holder instances with the original.
 */
using MongoDB.Bson.Serialization.Attributes;

namespace Platform.Nemesis.DAL.Models
{
    [BsonIgnoreExtraElements]
    public sealed class SnapAngleData : SnapData, IDeepCopy<SnapAngleData>
    {
        public Holder<decimal> AngleRange { get; set; }

        /// <summary>
        /// Copies the inherited IsEnabled holder along with AngleRange.
        /// </summary>
        public SnapAngleData DeepCopy()
        {
            return new SnapAngleData()
            {
                IsEnabled = IsEnabled?.DeepCopy(),
                AngleRange = AngleRange?.DeepCopy()
            };
        }
    }


    [BsonIgnoreExtraElements]
    public sealed class SnapAngleData2 : SnapData, IDeepCopy<SnapAngleData2>
    {
        public Holder<decimal> DefaultAngles { get; set; }
        public Holder<decimal> AngleRange { get; set; }

        /// <summary>
        /// Like SnapAngleData's copy but with the additional DefaultAngles holder.
        /// </summary>
        public SnapAngleData2 DeepCopy()
        {
            return new SnapAngleData2()
            {
                IsEnabled = IsEnabled?.DeepCopy(),
                DefaultAngles = DefaultAngles?.DeepCopy(),
                AngleRange = AngleRange?.DeepCopy(),
            };
        }
    }

    [BsonIgnoreExtraElements]
    public sealed class MultiplierData : IDeepCopy<MultiplierData>
    {
        public Holder<decimal> Default { get; set; }
        public Holder<decimal> Layout { get; set; }

        public MultiplierData DeepCopy()
        {
            return new MultiplierData()
            {
                Default = Default?.DeepCopy(),
                Layout = Layout?.DeepCopy()
            };
        }
    }

    [BsonIgnoreExtraElements]
    public sealed class GlobalData : IDeepCopy<GlobalData>
    {
        public Holder<decimal> ClosestBuilringsR { get; set; }
        public Holder<decimal> ClosestLinesR { get; set; }

        public GlobalData DeepCopy()
        {
            return new GlobalData()
            {
                ClosestBuilringsR = ClosestBuilringsR?.DeepCopy(),
                ClosestLinesR = ClosestLinesR?.DeepCopy()
            };
        }
    }

    [BsonIgnoreExtraElements]
    public sealed class SourceData : IDeepCopy<SourceData>
    {
        public Holder<bool> IsMassingEnabled { get; set; }
        public Holder<bool> IsContextEnabled { get; set; }
        public Holder<bool> IsSiteEnabled { get; set; }

        public SourceData DeepCopy()
        {
            return new SourceData()
            {
                IsMassingEnabled = IsMassingEnabled?.DeepCopy(),
                IsContextEnabled = IsContextEnabled?.DeepCopy(),
                IsSiteEnabled = IsSiteEnabled?.DeepCopy()
            };
        }
    }

    /// <summary>
    /// A wrapper that records a value, where a null holder and a holder with a null Value can mean
    /// different things.
    /// </summary>
    public sealed class Holder<T> : IDeepCopy<Holder<T>>
    {
        public T Value { get; set; }
        /// <summary>
        /// For non-nullable value types such as decimal or bool, Value is never null, so IsValue is
        /// always true. For example, Holder&lt;decimal&gt;.Create() holds 0 and still reports
        /// IsValue true. Only reference or nullable T can make it false.
        /// </summary>
        public bool IsValue { get { return Value != null; } }

        /// <summary>
        /// With no argument the value is default(T): 0 for decimal, false for bool and null for
        /// reference types.
        /// </summary>
        public static Holder<T> Create(T value = default)
        {
            return new Holder<T> { Value = value };
        }

        /// <summary>
        /// The new holder receives Value by assignment, so a reference-type value is shared with
        /// the original.
        /// </summary>
        public Holder<T> DeepCopy()
        {
            return Create(Value);
        }
    }
}
