/*
 * A three-case discriminated union whose cases, Absence, Failure and Success, are nested
 * subclasses. Each case holds one payload and passes its fixed tag to the base constructor.
 * Callers build values through the New factory methods and tell cases apart by Tag or the Is
 * properties, both read from the stored tag. Ordering, equality and hashing all consider the tag
 * before the payload, which is read through the private Payload switch. Values of different cases
 * therefore never compare equal, even when their payloads do.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// How an entity shows on screen: not there yet, failed, or there with its value.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class EntityView<TAbsence, TFailure, TSuccess> : IEquatable<EntityView<TAbsence, TFailure, TSuccess>>, IStructuralEquatable, IComparable<EntityView<TAbsence, TFailure, TSuccess>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// These constants match the tags the three case constructors pass to the base, and the Is
    /// properties test the same numbers.
    /// </summary>
    public static class Tags
    {
        public const int Absence = 0;
        public const int Failure = 1;
        public const int Success = 2;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so only types in this assembly, here the nested cases, can derive and choose a
    /// tag.
    /// </summary>
    [DebuggerNonUserCode]
    internal EntityView(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Returns the base type, so callers see the union rather than the case class unless they test
    /// or cast it.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static EntityView<TAbsence, TFailure, TSuccess> NewAbsence(TAbsence item) => new Absence(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAbsence
    {
        [DebuggerNonUserCode]
        get { return this.Tag == 0; }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static EntityView<TAbsence, TFailure, TSuccess> NewFailure(TFailure item) => new Failure(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFailure
    {
        [DebuggerNonUserCode]
        get { return this.Tag == 1; }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static EntityView<TAbsence, TFailure, TSuccess> NewSuccess(TSuccess item) => new Success(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSuccess
    {
        [DebuggerNonUserCode]
        get { return this.Tag == 2; }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode]
        get { return this._tag; }
    }

    /// <summary>
    /// The payload of the case as an object, or null for a case without one; equality, ordering
    /// and hashing compare it after the tag.
    /// </summary>
    private object Payload => this switch
    {
        Absence @case => @case.item,
        Failure @case => @case.item,
        Success @case => @case.item,
        _ => null
    };

    public int CompareTo(EntityView<TAbsence, TFailure, TSuccess> obj) => this.CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => this.CompareTo((EntityView<TAbsence, TFailure, TSuccess>)obj);

    /// <summary>
    /// Cases are ordered by their tags first, then a case by its payload.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (EntityView<TAbsence, TFailure, TSuccess>)obj;
        if (other is null)
        {
            return 1;
        }
        if (this._tag != other._tag)
        {
            // Tags run from 0 to 2, so the difference cannot overflow; for example, an Absence
            // against a Success gives 0 - 2 = -2, putting Absence first.
            return this._tag - other._tag;
        }
        // The same tag means the same case class, so both payloads have the same static type
        // before they reach the comparer.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.Payload, other.Payload);
    }

    /// <summary>
    /// The tag is mixed into the payload hash. Equal payloads in different cases, such as Failure
    /// and Success of the same value when both type arguments match, therefore usually hash apart.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.Payload) + ((this._tag << 6) + (this._tag >> 2)));

    public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(EntityView<TAbsence, TFailure, TSuccess> obj, IEqualityComparer comp) =>
        obj is not null
        && this._tag == obj._tag
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.Payload, obj.Payload);

    /// <summary>
    /// The as cast turns null or another type into null, which the typed overload rejects with
    /// false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => this.Equals(obj as EntityView<TAbsence, TFailure, TSuccess>, comp);

    public bool Equals(EntityView<TAbsence, TFailure, TSuccess> obj) =>
        obj is not null
        && this._tag == obj._tag
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.Payload, obj.Payload);

    /// <summary>
    /// Sealed together with GetHashCode, so no case class can override either one.
    /// </summary>
    public sealed override bool Equals(object obj) => this.Equals(obj as EntityView<TAbsence, TFailure, TSuccess>);

    /// <summary>
    /// Case with tag 0; its constructor is internal, so values come only from NewAbsence or other
    /// code in this assembly.
    /// </summary>
    [Serializable]
    [SpecialName]
    public class Absence : EntityView<TAbsence, TFailure, TSuccess>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TAbsence item;

        [DebuggerNonUserCode]
        internal Absence(TAbsence item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public TAbsence Item
        {
            [DebuggerNonUserCode]
            get { return this.item; }
        }
    }

    [Serializable]
    [SpecialName]
    public class Failure : EntityView<TAbsence, TFailure, TSuccess>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TFailure item;

        [DebuggerNonUserCode]
        internal Failure(TFailure item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public TFailure Item
        {
            [DebuggerNonUserCode]
            get { return this.item; }
        }
    }

    [Serializable]
    [SpecialName]
    public class Success : EntityView<TAbsence, TFailure, TSuccess>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TSuccess item;

        [DebuggerNonUserCode]
        internal Success(TSuccess item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public TSuccess Item
        {
            [DebuggerNonUserCode]
            get { return this.item; }
        }
    }
}
