/*
 * Three immutable record structs model the stages a message passes through, each stage wrapping
 * the one before it. A sent status holds a send time. A delivered status holds that sent status
 * plus a delivery time. A read status holds the delivered status plus a read time, so it carries
 * all three times. Equality, hashing and ordering are structural and go through the F# generic
 * comparers, checking the nested earlier stage before the stage's own time. Constructors store
 * their arguments as given, with no check that later stages carry later times.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.T.OnlineMessage
{
    /// <summary>
    /// 标志一条消息已被系统成功发送
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly record struct SentOnlineMessageStatus : IStructuralEquatable, IComparable<SentOnlineMessageStatus>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// 标志一条消息已被系统成功发送的时间
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DateTimeOffset TimeSent { get; }
        
        /// <summary>
        /// The DynamicDependency attribute keeps this type's fields and properties from being
        /// trimmed, so that reflection-based formatting such as %A in ToString can still read them.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SentOnlineMessageStatus))]
        public SentOnlineMessageStatus(DateTimeOffset timeSent)
        {
            this.TimeSent = timeSent;
        }

        public override string ToString()
        {
            // The %+A structured format prints the record with its field names, and the + flag
            // also includes non-public members.
            var format = new PrintfFormat<FSharpFunc<SentOnlineMessageStatus, string>, Unit, string, string, SentOnlineMessageStatus>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SentOnlineMessageStatus, string>>(format).Invoke(this);
        }

        public int CompareTo(SentOnlineMessageStatus other)
        {
            // Ordering rests on TimeSent alone. DateTimeOffset compares by UTC instant, so
            // 12:00+08:00 and 04:00+00:00 compare as 0.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, this.TimeSent, other.TimeSent);
        }

        public int CompareTo(object obj)
        {
            // Unboxing throws for an argument of another type, and for null.
            return this.CompareTo((SentOnlineMessageStatus)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            var other = (SentOnlineMessageStatus)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.TimeSent, other.TimeSent);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The hash is a fixed offset added to the hash of TimeSent taken through the given
            // comparer. Equal instants written with different offsets therefore hash alike, which
            // keeps the hash consistent with Equals.
            return -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.TimeSent);
        }

        public override int GetHashCode()
        {
            // Uses the F# generic equality comparer so that this hash agrees with the structural
            // Equals.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(SentOnlineMessageStatus other, IEqualityComparer comp)
        {
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.TimeSent, other.TimeSent);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Returns false for null or a different type, whereas CompareTo(object) throws in that
            // case.
            return obj is SentOnlineMessageStatus other && this.Equals(other, comp);
        }
    }

    /// <summary>
    /// 标志一条消息已被发送到对方的设备并被对象对方服务端确认
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly record struct DeliveredOnlineMessageStatus : IStructuralEquatable, IComparable<DeliveredOnlineMessageStatus>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// 标志一条消息已被发送到对方的设备并被对象对方服务端确认的前置状态
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SentOnlineMessageStatus Previous { get; }

        /// <summary>
        /// 标志一条消息已被发送到对方的设备并被对象对方服务端确认的时间
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public DateTimeOffset TimeDelivered { get; }

        [System.Diagnostics.CodeAnalysis.DynamicDependency(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DeliveredOnlineMessageStatus))]
        public DeliveredOnlineMessageStatus(SentOnlineMessageStatus previous, DateTimeOffset timeDelivered)
        {
            this.Previous = previous;
            this.TimeDelivered = timeDelivered;
        }

        public override string ToString()
        {
            var format = new PrintfFormat<FSharpFunc<DeliveredOnlineMessageStatus, string>, Unit, string, string, DeliveredOnlineMessageStatus>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DeliveredOnlineMessageStatus, string>>(format).Invoke(this);
        }

        public int CompareTo(DeliveredOnlineMessageStatus other)
        {
            // Ordering is lexicographic, with the send time deciding first. For example, A (sent
            // 10:00, delivered 10:05) sorts before B (sent 10:01, delivered 10:02), even though B
            // was delivered earlier.
            int result = this.Previous.CompareTo((object)other.Previous, LanguagePrimitives.GenericComparer);
            if (result != 0)
            {
                return result;
            }
            // This line is reached only when both sent times are the same instant; the delivery
            // times then break the tie.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, this.TimeDelivered, other.TimeDelivered);
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((DeliveredOnlineMessageStatus)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            var other = (DeliveredOnlineMessageStatus)obj;
            // Same ordering as the typed overload, but the caller's comparer is passed down to the
            // nested status and to the timestamp.
            int result = this.Previous.CompareTo((object)other.Previous, comp);
            if (result != 0)
            {
                return result;
            }
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.TimeDelivered, other.TimeDelivered);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The hash starts from the delivery time alone.
            int hash = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.TimeDelivered);
            // The nested status hash is mixed in with shifted copies of the running value,
            // wrapping on overflow. Because of the shifts, swapping which field holds which time
            // gives a different hash.
            hash = -1640531527 + (this.Previous.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(DeliveredOnlineMessageStatus other, IEqualityComparer comp)
        {
            // The && short-circuits, so the delivery times are compared only when the sent
            // statuses are equal.
            return this.Previous.Equals(other.Previous, comp)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.TimeDelivered, other.TimeDelivered);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is DeliveredOnlineMessageStatus other && this.Equals(other, comp);
        }
    }

    /// <summary>
    /// 标志一条消息已被对半设备接收并显示在屏幕上
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly record struct ReadOnlineMessageStatus : IStructuralEquatable, IComparable<ReadOnlineMessageStatus>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// 标志一条消息被读的前置状态
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DeliveredOnlineMessageStatus Previous { get; }

        /// <summary>
        /// 标志一条消息被读的时间
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public DateTimeOffset TimeRead { get; }

        [System.Diagnostics.CodeAnalysis.DynamicDependency(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReadOnlineMessageStatus))]
        public ReadOnlineMessageStatus(DeliveredOnlineMessageStatus previous, DateTimeOffset timeRead)
        {
            this.Previous = previous;
            this.TimeRead = timeRead;
        }

        public override string ToString()
        {
            var format = new PrintfFormat<FSharpFunc<ReadOnlineMessageStatus, string>, Unit, string, string, ReadOnlineMessageStatus>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ReadOnlineMessageStatus, string>>(format).Invoke(this);
        }

        public int CompareTo(ReadOnlineMessageStatus other)
        {
            // Comparing Previous already orders by send time and then by delivery time, so read
            // statuses sort by all three times in stage order.
            int result = this.Previous.CompareTo((object)other.Previous, LanguagePrimitives.GenericComparer);
            if (result != 0)
            {
                return result;
            }
            // This line is reached only when the send and delivery times both match. For example,
            // two reads of one message delivered at 10:05 are ordered 10:07 before 10:09.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, this.TimeRead, other.TimeRead);
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((ReadOnlineMessageStatus)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            var other = (ReadOnlineMessageStatus)obj;
            // The caller's comparer is passed down through both nested levels, so it applies to
            // every timestamp in the chain.
            int result = this.Previous.CompareTo((object)other.Previous, comp);
            if (result != 0)
            {
                return result;
            }
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.TimeRead, other.TimeRead);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Hashing follows the same two-step mix as the delivered status. The nested hash here
            // already covers the send and delivery times.
            int hash = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.TimeRead);
            hash = -1640531527 + (this.Previous.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(ReadOnlineMessageStatus other, IEqualityComparer comp)
        {
            // Equality holds only when all three instants match, and the nested check runs first.
            return this.Previous.Equals(other.Previous, comp)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.TimeRead, other.TimeRead);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // A boxed status of another stage is not equal, even if it carries the same times.
            return obj is ReadOnlineMessageStatus other && this.Equals(other, comp);
        }
    }
}
