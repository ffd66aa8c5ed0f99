/*
 * Models the video call view as two cases: Calling, wrapping the progress record kept until the
 * call is answered, and InCall, wrapping the record of the call under way. An integer tag fixed at
 * construction separates them. Values come from NewCalling and NewInCall and are read through Tag,
 * the Is properties and each case's Item. The base class handles null, tag order and hash mixing,
 * and each case handles its payload. Every Calling view therefore sorts before every InCall view,
 * whatever its steps.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.VideoCall;

/// <summary>
/// The video call: the progress until the call is answered, then the call itself.
/// </summary>

[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class View : IEquatable<View>, IStructuralEquatable, IComparable<View>, IComparable, IStructuralComparable
{
    /// <summary>
    /// 0 and 1 must match the base-constructor arguments and the Is checks; since ordering
    /// subtracts tags, swapping them would reverse which case sorts first.
    /// </summary>
    public static class Tags
    {
        public const int Calling = 0;
        public const int InCall = 1;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so only cases in this assembly can exist; values come from the two factories.
    /// </summary>
    [DebuggerNonUserCode]
    internal View(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Wraps the given progress record without inspecting it; each call returns a new instance.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static View NewCalling(global::GarteNex.Mobile.App.Actions.VideoCall.Calling.View item) => new Calling(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCalling => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static View NewInCall(global::GarteNex.Mobile.App.Actions.VideoCall.InCall.View item) => new InCall(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsInCall => _tag == 1;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, View>("%+A")).Invoke(this);

    public int CompareTo(View obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument returns 1 after the cast; a non-View argument throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((View)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((View)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(View obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Fallbacks that make payloads tie; both cases override all four.
    /// </summary>
    internal virtual int CompareFields(View obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(View obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(View obj) => true;

    /// <summary>
    /// The tag term is 0 for Calling and (1&lt;&lt;6)+(1&gt;&gt;2) = 64 for InCall, so equal
    /// payload hashes still differ between the cases.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Tags are checked first so that each case's EqualsFields only sees an argument of its own
    /// case.
    /// </summary>
    public bool Equals(View obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is View other && Equals(other, comp);

    public bool Equals(View obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is View other && Equals(other);

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Calling : View
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.VideoCall.Calling.View item;

        /// <summary>
        /// Passes 0, matching Tags.Calling and IsCalling.
        /// </summary>
        [DebuggerNonUserCode]
        internal Calling(global::GarteNex.Mobile.App.Actions.VideoCall.Calling.View item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Actions.VideoCall.Calling.View Item => item;

        internal override int CompareFields(View obj, IComparer comp)
        {
            // Reached only with matching tags; the progress records then compare past steps first,
            // then current step, future steps and the skip flag.
            var other = (Calling)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.VideoCall.Calling.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // With hash at 0 this is the constant plus the record's hash; the base adds the
            // constant again and tag term 0.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.VideoCall.Calling.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(View obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.VideoCall.Calling.View>(comp, item, ((Calling)obj).item);

        /// <summary>
        /// Comparer-free equality of the two progress records, field by field.
        /// </summary>
        internal override bool EqualsFields(View obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.VideoCall.Calling.View>(item, ((Calling)obj).item);
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class InCall : View
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Actions.VideoCall.InCall.View item;

        /// <summary>
        /// Passes 1, matching Tags.InCall and IsInCall.
        /// </summary>
        [DebuggerNonUserCode]
        internal InCall(global::GarteNex.Mobile.App.Actions.VideoCall.InCall.View item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public global::GarteNex.Mobile.App.Actions.VideoCall.InCall.View Item => item;

        internal override int CompareFields(View obj, IComparer comp)
        {
            var other = (InCall)obj;
            // Two in-call views order by start time, with an unknown start before any known one.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.VideoCall.InCall.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // The in-call record's hash comes from its single start-time field.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.VideoCall.InCall.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(View obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Actions.VideoCall.InCall.View>(comp, item, ((InCall)obj).item);

        /// <summary>
        /// Equal when both start times are equal or both are unknown.
        /// </summary>
        internal override bool EqualsFields(View obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Actions.VideoCall.InCall.View>(item, ((InCall)obj).item);
    }

}
