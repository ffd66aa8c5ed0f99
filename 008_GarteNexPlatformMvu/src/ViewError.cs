/*
 * Models a view failure as a closed set of five cases. Each case is a nested subclass that carries
 * one payload of its own type parameter and an integer tag fixed by its constructor. Callers build
 * cases through the static New factories and test them through the Is properties or the tag.
 * Equality, ordering and hashing use the tag first and then the payload, which the private Payload
 * property extracts by matching the subclass, so two different cases never compare equal even when
 * their payloads do.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// Why a view could not be shown: the entity it needs is absent, its feed failed, the user may not
/// see it, it does not exist, or the request is not supported in the current state.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported> : IEquatable<ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported>>, IStructuralEquatable, IComparable<ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Each constant equals the tag that its case's constructor passes to the base, and the Is
    /// properties test the same literals, so changing one number means changing all three places.
    /// </summary>
    public static class Tags
    {
        public const int Absent = 0;
        public const int Failed = 1;
        public const int Forbidden = 2;
        public const int NotFound = 3;
        public const int NotSupported = 4;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// This constructor is internal, as are the case constructors, so code outside this assembly
    /// can only create errors through the New factories.
    /// </summary>
    [DebuggerNonUserCode]
    internal ViewError(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Each factory returns the base type, so the result is tested through Tag or an Is property,
    /// or matched against the nested case class.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported> NewAbsent(TAbsent item) => new Absent(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAbsent
    {
        // Reads Tag, which returns the stored tag, so a case is recognised by its number rather
        // than by a type test.
        [DebuggerNonUserCode]
        get { return this.Tag == 0; }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported> NewFailed(TFailed item) => new Failed(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFailed
    {
        [DebuggerNonUserCode]
        get { return this.Tag == 1; }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported> NewForbidden(TForbidden item) => new Forbidden(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsForbidden
    {
        [DebuggerNonUserCode]
        get { return this.Tag == 2; }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported> NewNotFound(TNotFound item) => new NotFound(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsNotFound
    {
        [DebuggerNonUserCode]
        get { return this.Tag == 3; }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported> NewNotSupported(TNotSupported item) => new NotSupported(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsNotSupported
    {
        [DebuggerNonUserCode]
        get { return this.Tag == 4; }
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
        Absent @case => @case.item,
        Failed @case => @case.item,
        Forbidden @case => @case.item,
        NotFound @case => @case.item,
        NotSupported @case => @case.item,
        _ => null
    };

    /// <summary>
    /// Boxes the argument and goes to the public comparer-taking overload with FSharp.Core's
    /// generic comparer.
    /// </summary>
    public int CompareTo(ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported> obj) => this.CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => this.CompareTo((ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported>)obj);

    /// <summary>
    /// Cases are ordered by their tags first, then a case by its payload.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // The cast throws InvalidCastException for an object of another type, while a null
        // argument passes the cast and yields 1.
        var other = (ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported>)obj;
        if (other is null)
        {
            return 1;
        }
        if (this._tag != other._tag)
        {
            // The tag difference gives the sign: Absent (0) against NotFound (3) returns -3, so
            // cases order Absent, Failed, Forbidden, NotFound, NotSupported.
            return this._tag - other._tag;
        }
        // Equal tags mean both payloads come from the same case type, so the boxed payloads are
        // compared with the supplied comparer.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.Payload, other.Payload);
    }

    /// <summary>
    /// There is no running fold here; the tag itself is shifted. For NotFound (3) the shifted terms
    /// are 192 and 0, giving the constant plus the payload hash plus 192. For NotSupported (4) they
    /// are 256 and 1, adding 257, while Absent (0) adds nothing.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.Payload) + ((this._tag << 6) + (this._tag >> 2)));

    public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported> obj, IEqualityComparer comp) =>
        obj is not null
        && this._tag == obj._tag
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.Payload, obj.Payload);

    /// <summary>
    /// Uses as, so null or another type becomes null and the typed overload returns false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => this.Equals(obj as ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported>, comp);

    /// <summary>
    /// Uses equivalence-relation equality on the boxed payloads, so a NaN payload equals itself.
    /// </summary>
    public bool Equals(ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported> obj) =>
        obj is not null
        && this._tag == obj._tag
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this.Payload, obj.Payload);

    /// <summary>
    /// Sealed, like GetHashCode, so no case subclass can change how errors are equated or hashed.
    /// </summary>
    public sealed override bool Equals(object obj) => this.Equals(obj as ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported>);

    /// <summary>
    /// Every case class is public but has an internal constructor, and its only state is the
    /// payload kept in item.
    /// </summary>
    [Serializable]
    [SpecialName]
    public class Absent : ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TAbsent item;

        /// <summary>
        /// Passes tag 0 to the base, which must match Tags.Absent and the test in IsAbsent.
        /// </summary>
        [DebuggerNonUserCode]
        internal Absent(TAbsent item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public TAbsent Item
        {
            [DebuggerNonUserCode]
            get { return this.item; }
        }
    }

    [Serializable]
    [SpecialName]
    public class Failed : ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TFailed item;

        /// <summary>
        /// Passes tag 1, matching Tags.Failed and IsFailed.
        /// </summary>
        [DebuggerNonUserCode]
        internal Failed(TFailed item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public TFailed Item
        {
            [DebuggerNonUserCode]
            get { return this.item; }
        }
    }

    [Serializable]
    [SpecialName]
    public class Forbidden : ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TForbidden item;

        /// <summary>
        /// Passes tag 2, matching Tags.Forbidden and IsForbidden.
        /// </summary>
        [DebuggerNonUserCode]
        internal Forbidden(TForbidden item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public TForbidden Item
        {
            [DebuggerNonUserCode]
            get { return this.item; }
        }
    }

    [Serializable]
    [SpecialName]
    public class NotFound : ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TNotFound item;

        /// <summary>
        /// Passes tag 3, matching Tags.NotFound and IsNotFound.
        /// </summary>
        [DebuggerNonUserCode]
        internal NotFound(TNotFound item) : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public TNotFound Item
        {
            [DebuggerNonUserCode]
            get { return this.item; }
        }
    }

    [Serializable]
    [SpecialName]
    public class NotSupported : ViewError<TAbsent, TFailed, TForbidden, TNotFound, TNotSupported>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TNotSupported item;

        /// <summary>
        /// Passes tag 4, matching Tags.NotSupported and IsNotSupported.
        /// </summary>
        [DebuggerNonUserCode]
        internal NotSupported(TNotSupported item) : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public TNotSupported Item
        {
            [DebuggerNonUserCode]
            get { return this.item; }
        }
    }
}
