/*
 * Models the sign-in screen as a closed set of four cases, each a sealed nested subclass carrying
 * one payload of that step's own view type. The base class stores only an integer tag, which each
 * case's constructor sets. Equality, hashing and ordering check that tag first and only then call
 * the virtual *Fields members, which each case overrides to handle its payload through
 * FSharp.Core's generic helpers. From outside the assembly, values are built through the static
 * New* factories because every constructor is internal. They are read back by testing Tag or an
 * Is* property, then casting to the case class to reach Item.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.WhenNotAuthenticated;

/// <summary>
/// The sign-in step on screen: the terms to agree to, the phone number form, the code form, or a
/// closed session.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class View : IEquatable<View>, IStructuralEquatable, IComparable<View>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Each constant equals the number a case passes to the base constructor and the number its Is*
    /// property tests. Renumbering one without the others breaks those checks, and it also changes
    /// the sort order, since CompareTo subtracts tags.
    /// </summary>
    public static class Tags
    {
        public const int Agreement = 0;
        public const int PhoneNumberEntry = 1;
        public const int VerificationCodeEntry = 2;
        public const int Closed = 3;
    }

    /// <summary>
    /// Set once in the constructor and never changed; the base equality and ordering logic reads
    /// only this and leaves payloads to the case overrides.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so code outside the assembly cannot add cases; each nested case passes its fixed
    /// tag here.
    /// </summary>
    [DebuggerNonUserCode]
    internal View(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Wraps a step view in its case; ViewModule passes these factories as the converters that lift
    /// each step's view into this type.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static View NewAgreement(global::GarteNex.Mobile.App.WhenNotAuthenticated.Agreement.View item) => new Agreement(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAgreement => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static View NewPhoneNumberEntry(global::GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry.View item) => new PhoneNumberEntry(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPhoneNumberEntry => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static View NewVerificationCodeEntry(global::GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry.View item) => new VerificationCodeEntry(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsVerificationCodeEntry => _tag == 2;

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static View NewClosed(global::GarteNex.Mobile.App.WhenNotAuthenticated.Closed.View item) => new Closed(item);

    /// <summary>
    /// Tests the tag, not the runtime type, so it agrees with Tags.Closed and with the tag Closed
    /// passes to the base constructor.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsClosed => _tag == 3;

    /// <summary>
    /// Backs the DebuggerDisplay attribute on this class and its cases, formatting through
    /// FSharp.Core's %A structured printing with extra format flags; ToString below uses plain %+A.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, View>("%+A")).Invoke(this);

    /// <summary>
    /// Orders with the library's default generic comparer; the private overload below ranks cases
    /// before payloads.
    /// </summary>
    public int CompareTo(View obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The cast throws InvalidCastException when obj is some other type; a null obj casts to null
    /// and the result is 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((View)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((View)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(View obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Defaults that treat payloads as equal. Every case in this file overrides all four, so these
    /// defaults are not reached for any of the four cases.
    /// </summary>
    internal virtual int CompareFields(View obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(View obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(View obj) => true;

    /// <summary>
    /// Mixes the tag into the payload hash. For Closed, tag 3 gives (3 &lt;&lt; 6) + (3 &gt;&gt; 2)
    /// = 192 + 0 = 192, so the result is the constant plus Closed's HashFields plus 192. Equal
    /// values share a tag and a payload hash, so they hash equally.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The tag check must come first: EqualsFields casts obj to the receiver's case class and would
    /// throw on a different case.
    /// </summary>
    public bool Equals(View obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is View other && Equals(other, comp);

    /// <summary>
    /// Uses the comparer-free EqualsFields overload, which each case routes to the library's ER
    /// equality helper instead of a supplied comparer.
    /// </summary>
    public bool Equals(View obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is View other && Equals(other);

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Agreement : View
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.WhenNotAuthenticated.Agreement.View item;

        [DebuggerNonUserCode]
        internal Agreement(global::GarteNex.Mobile.App.WhenNotAuthenticated.Agreement.View item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.WhenNotAuthenticated.Agreement.View Item => item;

        /// <summary>
        /// Called only after CompareTo found equal tags, so this cast to Agreement cannot fail; the
        /// payload's generic comparison gives the result.
        /// </summary>
        internal override int CompareFields(View obj, IComparer comp)
        {
            var other = (Agreement)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.Agreement.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            // hash starts at 0, so (hash << 6) + (hash >> 2) adds nothing and the result is the
            // constant plus the payload hash. The other three cases repeat this pattern.
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.Agreement.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(View obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.Agreement.View>(comp, item, ((Agreement)obj).item);

        internal override bool EqualsFields(View obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.Agreement.View>(item, ((Agreement)obj).item);
    }

    /// <summary>
    /// Same shape as Agreement, with tag 1; it sorts after Agreement and before the other two
    /// cases.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class PhoneNumberEntry : View
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry.View item;

        [DebuggerNonUserCode]
        internal PhoneNumberEntry(global::GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry.View item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public global::GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry.View Item => item;

        internal override int CompareFields(View obj, IComparer comp)
        {
            var other = (PhoneNumberEntry)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(View obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry.View>(comp, item, ((PhoneNumberEntry)obj).item);

        internal override bool EqualsFields(View obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry.View>(item, ((PhoneNumberEntry)obj).item);
    }

    /// <summary>
    /// Tag 2; ViewModule builds this case from a code form view made for a given phone number.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class VerificationCodeEntry : View
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry.View item;

        [DebuggerNonUserCode]
        internal VerificationCodeEntry(global::GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry.View item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public global::GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry.View Item => item;

        internal override int CompareFields(View obj, IComparer comp)
        {
            var other = (VerificationCodeEntry)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(View obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry.View>(comp, item, ((VerificationCodeEntry)obj).item);

        internal override bool EqualsFields(View obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry.View>(item, ((VerificationCodeEntry)obj).item);
    }

    /// <summary>
    /// Tag 3 sorts last; ViewModule.infoWhenClosed builds this case around a new Closed.View with
    /// an empty output.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Closed : View
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.WhenNotAuthenticated.Closed.View item;

        [DebuggerNonUserCode]
        internal Closed(global::GarteNex.Mobile.App.WhenNotAuthenticated.Closed.View item) : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public global::GarteNex.Mobile.App.WhenNotAuthenticated.Closed.View Item => item;

        internal override int CompareFields(View obj, IComparer comp)
        {
            var other = (Closed)obj;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.Closed.View>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.Closed.View>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(View obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.Closed.View>(comp, item, ((Closed)obj).item);

        internal override bool EqualsFields(View obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.WhenNotAuthenticated.Closed.View>(item, ((Closed)obj).item);
    }
}
