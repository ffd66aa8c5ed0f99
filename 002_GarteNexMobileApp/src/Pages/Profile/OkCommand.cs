/*
 * Defines a one-case union, Submit, whose payload is an UpdateMobileUserCommandRequest. Each
 * instance carries an integer tag that is fixed when it is built. Equality, ordering and hashing
 * read the tag first and then hand the payload to the case's overrides of CompareFields,
 * EqualsFields and HashFields. Those overrides call the F# library's generic comparison, equality
 * and hashing on the request. Outside code builds values only through NewSubmit, because both
 * constructors are internal, and text forms come from F# %A printing.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Profile;

/// <summary>
/// What the form sends: the update of the profile.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class OkCommand : IEquatable<OkCommand>, IStructuralEquatable, IComparable<OkCommand>, IComparable, IStructuralComparable
{
    public static class Tags
    {
        /// <summary>
        /// Submit's constructor passes the literal 0 and IsSubmit tests the literal 0, so changing
        /// this constant alone would leave Tags.Submit out of step with both.
        /// </summary>
        public const int Submit = 0;
    }

    /// <summary>
    /// Case number set once by the case's constructor; ordering, equality and hashing all read it
    /// before any payload is looked at.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerNonUserCode]
    internal OkCommand(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static OkCommand NewSubmit(global::GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest item) => new Submit(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSubmit => _tag == 0;

    /// <summary>
    /// Text the debugger shows through the DebuggerDisplay attribute, produced by F#'s %A
    /// structured printing.
    /// </summary>
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<OkCommand, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<OkCommand, string>, Unit, string, string, OkCommand>("%+A")).Invoke(this);

    /// <summary>
    /// Plain comparison uses the library's generic comparer; the structural overloads below let a
    /// caller supply another comparer.
    /// </summary>
    public int CompareTo(OkCommand obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// An argument that is not an OkCommand makes the cast throw InvalidCastException, while null
    /// casts to a null OkCommand and compares as 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((OkCommand)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((OkCommand)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(OkCommand obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Defaults for a case with no payload: a tie compares as 0, the hash adds 0 and equality
    /// holds; Submit overrides all four members to look at its request.
    /// </summary>
    internal virtual int CompareFields(OkCommand obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(OkCommand obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(OkCommand obj) => true;

    /// <summary>
    /// Mixes the tag into the payload hash with two shifts and a fixed constant; for Submit the tag
    /// is 0, so (0 &lt;&lt; 6) + (0 &gt;&gt; 2) is 0 and the result is the constant plus
    /// HashFields.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The tag check comes before EqualsFields, so the override only ever receives an object of the
    /// same case and its cast holds.
    /// </summary>
    public bool Equals(OkCommand obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is OkCommand other && Equals(other, comp);

    /// <summary>
    /// Same checks without a comparer; the payload test uses the library's equivalence-relation
    /// equality instead.
    /// </summary>
    public bool Equals(OkCommand obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is OkCommand other && Equals(other);

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Submit : OkCommand
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest item;

        [DebuggerNonUserCode]
        internal Submit(global::GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public global::GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest Item => item;

        internal override int CompareFields(OkCommand obj, IComparer comp)
        {
            // The cast holds because the private CompareTo calls this only after both tags
            // matched.
            var other = (Submit)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            // The hash starts at 0, so the shift terms vanish and this is the constant plus the
            // request's hash; GetHashCode in the base then adds the constant once more, giving
            // constant + (constant + request hash).
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(OkCommand obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest>(comp, item, ((Submit)obj).item);

        /// <summary>
        /// Uses the equivalence-relation form so that it matches Equals(OkCommand), which has
        /// already checked the tags.
        /// </summary>
        internal override bool EqualsFields(OkCommand obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.Pages.UpdateMobileUserCommandRequest>(item, ((Submit)obj).item);
    }
}
