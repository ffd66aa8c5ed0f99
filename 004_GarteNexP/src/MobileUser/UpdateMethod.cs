/*
 * Models a two-case choice as a small class hierarchy. The base class holds an integer tag,
 * LeaveUnmodified is one shared instance, and the nested Modify subclass adds the item.
 * Comparison, hashing and equality branch on the tag first and cast to Modify only when it is 0,
 * so the tag and the runtime type must agree.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.P.MobileUser;

/// <summary>
/// How an update treats one field of the profile: Modify sets it to the given value (for an
/// optional field, ValueNone removes it), LeaveUnmodified keeps what is stored.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public class UpdateMethod<T> : IEquatable<UpdateMethod<T>>, IStructuralEquatable, IComparable<UpdateMethod<T>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Constants that match the values of Tag for each case.
    /// </summary>
    public static class Tags
    {
        public const int Modify = 0;
        public const int LeaveUnmodified = 1;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Built once per closed T, so every LeaveUnmodified of the same T is the same reference.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly UpdateMethod<T> _unique_LeaveUnmodified = new(1);

    /// <summary>
    /// Internal, so outside code gets instances only through NewModify and LeaveUnmodified. Tag 0
    /// must come with a Modify object, since the methods below cast on it.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(UpdateMethod<>))]
    [DebuggerNonUserCode]
    internal UpdateMethod(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => _tag;
    }

    /// <summary>
    /// Each call returns a new object, but two Modify values with equal items are Equal.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static UpdateMethod<T> NewModify(T item) => new Modify(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsModify => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static UpdateMethod<T> LeaveUnmodified
    {
        [DebuggerNonUserCode] get => _unique_LeaveUnmodified;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLeaveUnmodified => _tag == 1;

    /// <summary>
    /// Passes tag 0 to the base, which is what lets the base methods cast to Modify.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Modify : UpdateMethod<T>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly T item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(UpdateMethod<>))]
        [DebuggerNonUserCode]
        internal Modify(T item)
            : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public T Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UpdateMethod<T>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UpdateMethod<T>, string>, Unit, string, string, UpdateMethod<T>>("%+A")).Invoke(this);

    public int CompareTo(UpdateMethod<T> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The cast throws for another type; a null passes through and reaches the null check below.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((UpdateMethod<T>)obj);

    /// <summary>
    /// Modify sorts before LeaveUnmodified; two Modify values compare their items. A null sorts
    /// before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (UpdateMethod<T>)obj;
        if (other is null) return 1;
        // Different cases compare by tag difference: Modify (0) against LeaveUnmodified (1) gives
        // 0 - 1 = -1.
        if (_tag != other._tag) return _tag - other._tag;
        // With equal tags, two LeaveUnmodified values tie at 0 and two Modify values defer to
        // their items.
        return _tag == 0
            ? LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((Modify)this).item, ((Modify)other).item)
            : 0;
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // LeaveUnmodified hashes to its tag, 1. For Modify num is 0, so the shift terms add
        // nothing and the hash is the constant plus the item's hash.
        int num = _tag;
        return _tag == 0
            ? -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((Modify)this).item) + ((num << 6) + (num >> 2)))
            : _tag;
    }

    /// <summary>
    /// Sealed, so Modify shares this hashing and cannot replace it.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Null or a different tag gives false. With equal tags, LeaveUnmodified is equal at once and
    /// only Modify compares items.
    /// </summary>
    public bool Equals(UpdateMethod<T> obj, IEqualityComparer comp) =>
        obj is not null && _tag == obj._tag
        && (_tag != 0 || LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Modify)this).item, ((Modify)obj).item));

    public bool Equals(object obj, IEqualityComparer comp) => obj is UpdateMethod<T> other && Equals(other, comp);

    public bool Equals(UpdateMethod<T> obj) =>
        obj is not null && _tag == obj._tag
        && (_tag != 0 || LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Modify)this).item, ((Modify)obj).item));

    public sealed override bool Equals(object obj) => obj is UpdateMethod<T> other && Equals(other);
}
