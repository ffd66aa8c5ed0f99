/*
 * Represents a change to one address as a two-case union: Existing carries an
 * AddressExistingInput, and Removed carries nothing and is handed out as one shared instance. Each
 * case is a nested subclass that fixes its tag, 0 or 1, through the base constructor. The base
 * class routes comparison, hashing and equality through virtual field methods that only Existing
 * overrides. Empty is an Existing holding AddressExistingInput's empty record, and Append merges
 * two Existing values field by field but returns Removed as soon as either side is not Existing, a
 * null argument included.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Mobile.App.Pages.Profile;

/// <summary>
/// What was done to one address in the form: fields entered for it, or its removal.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class AddressInput : IEquatable<AddressInput>, IStructuralEquatable, IComparable<AddressInput>, IComparable, IStructuralComparable, IMonoid<AddressInput>
{
    /// <summary>
    /// These numbers match the _tag each case passes to the base constructor, and CompareTo orders
    /// the cases by them.
    /// </summary>
    public static class Tags
    {
        public const int Existing = 0;
        public const int Removed = 1;
    }

    /// <summary>
    /// Set once by the case constructor; Tag, IsExisting, IsRemoved, comparison, hashing and
    /// equality all read it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so only code in this assembly can derive a case from this class.
    /// </summary>
    [DebuggerNonUserCode]
    internal AddressInput(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Wraps the item without any check; a null item is stored as it is.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static AddressInput NewExisting(global::GarteNex.Mobile.App.Pages.Profile.AddressExistingInput item) => new Existing(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsExisting => _tag == 0;

    /// <summary>
    /// Removed and Append both return this instance for a removal.
    /// </summary>
    internal static readonly AddressInput _unique_Removed = new _Removed();

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static AddressInput Removed => _unique_Removed;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRemoved => _tag == 1;

    /// <summary>
    /// Nothing entered for the address.
    /// </summary>
    public static AddressInput Empty => new Existing(Monoid.Empty<global::GarteNex.Mobile.App.Pages.Profile.AddressExistingInput>());

    /// <summary>
    /// A removal stays a removal; fields entered on both sides are appended field by field.
    /// </summary>
    public static AddressInput Append(AddressInput m1, AddressInput m2) =>
        m1 is Existing existing1 && m2 is Existing existing2
            ? new Existing(global::GarteNex.Mobile.App.Pages.Profile.AddressExistingInput.Append(existing1.item, existing2.item))
            : Removed;

    /// <summary>
    /// Text shown in the debugger, as named by the DebuggerDisplay attributes on this class and its
    /// cases.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AddressInput, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AddressInput, string>, Unit, string, string, AddressInput>("%+A")).Invoke(this);

    /// <summary>
    /// Existing (tag 0) against Removed (tag 1) returns 0 - 1 = -1 from the tag difference, so
    /// entries with fields sort before removals.
    /// </summary>
    public int CompareTo(AddressInput obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((AddressInput)obj);

    /// <summary>
    /// The cast throws for other types; null passes through and compares as 1.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((AddressInput)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(AddressInput obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Defaults for a case with no payload: any two Removed values compare as 0, hash their fields
    /// to 0 and count as equal.
    /// </summary>
    internal virtual int CompareFields(AddressInput obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(AddressInput obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(AddressInput obj) => true;

    /// <summary>
    /// For Removed (tag 1, field hash 0) this gives -1640531527 + 64 = -1640531463; for Existing
    /// both tag terms are 0, leaving -1640531527 plus its field hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Tags are checked before EqualsFields, so the overrides only ever see an argument of their
    /// own case and their cast to Existing succeeds.
    /// </summary>
    public bool Equals(AddressInput obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is AddressInput other && Equals(other, comp);

    /// <summary>
    /// Same tag-then-fields order, through the comparer-free ER path.
    /// </summary>
    public bool Equals(AddressInput obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is AddressInput other && Equals(other);

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Existing : AddressInput
    {
        /// <summary>
        /// The payload, read through Item and by each override below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Pages.Profile.AddressExistingInput item;

        [DebuggerNonUserCode]
        internal Existing(global::GarteNex.Mobile.App.Pages.Profile.AddressExistingInput item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Pages.Profile.AddressExistingInput Item => item;

        /// <summary>
        /// Called only after the tags matched, so obj is also Existing; the order is then
        /// AddressExistingInput's own field-by-field order.
        /// </summary>
        internal override int CompareFields(AddressInput obj, IComparer comp) =>
            LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.AddressExistingInput>(comp, item, ((Existing)obj).item);

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // With hash starting at 0 this is -1640531527 plus the item's hash.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.AddressExistingInput>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(AddressInput obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.AddressExistingInput>(comp, item, ((Existing)obj).item);

        internal override bool EqualsFields(AddressInput obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Pages.Profile.AddressExistingInput>(item, ((Existing)obj).item);
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class _Removed : AddressInput
    {
        /// <summary>
        /// Internal; callers get the shared instance through Removed rather than new ones.
        /// </summary>
        [DebuggerNonUserCode]
        internal _Removed() : base(1)
        {
        }
    }
}
