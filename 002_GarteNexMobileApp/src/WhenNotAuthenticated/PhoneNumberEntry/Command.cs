/*
 * Models the phone number step's two user actions. The first is opening the terms, a shared,
 * payload-free instance of the base class itself. The second is Submit, a subclass carrying the
 * entered text. The base class orders and tests values by case number first and lets Submit's
 * overrides decide between two Submits by their strings, so ShowTermsAndConditions always sorts
 * before any Submit.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry;

/// <summary>
/// Open the terms, or send the local part of the phone number.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public class Command : IEquatable<Command>, IStructuralEquatable, IComparable<Command>, IComparable, IStructuralComparable
{
    /// <summary>
    /// ShowTermsAndConditions is 0 and Submit is 1; these numbers also fix the order between the
    /// cases.
    /// </summary>
    public static class Tags
    {
        public const int ShowTermsAndConditions = 0;
        public const int Submit = 1;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerNonUserCode]
    internal Command(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Built with tag 0 from the base class, so it keeps the base hooks: it equals itself and its
    /// hash is the constant plus 0.
    /// </summary>
    internal static readonly Command _unique_ShowTermsAndConditions = new(0);

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Command ShowTermsAndConditions => _unique_ShowTermsAndConditions;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsShowTermsAndConditions => _tag == 0;

    /// <summary>
    /// The text is stored as given; no trimming, format check or null check happens here.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Command NewSubmit(string item) => new Submit(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSubmit => _tag == 1;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, Command>("%+A")).Invoke(this);

    public int CompareTo(Command obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((Command)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((Command)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(Command obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// These defaults serve ShowTermsAndConditions only; Submit overrides all four.
    /// </summary>
    internal virtual int CompareFields(Command obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(Command obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(Command obj) => true;

    /// <summary>
    /// Submit, with tag 1, adds (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64 to its string's field hash;
    /// ShowTermsAndConditions adds 0 to a field hash of 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(Command obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Command other && Equals(other, comp);

    public bool Equals(Command obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is Command other && Equals(other);

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Submit : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        [DebuggerNonUserCode]
        internal Submit(string item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public string Item => item;

        internal override int CompareFields(Command obj, IComparer comp)
        {
            var other = (Submit)obj;
            // Two Submit values order by their strings, compared with the comparer passed down
            // from CompareTo.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(Command obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string>(comp, item, ((Submit)obj).item);

        /// <summary>
        /// Equals(Command) lands here, so two Submits are equal exactly when their strings are
        /// equal.
        /// </summary>
        internal override bool EqualsFields(Command obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string>(item, ((Submit)obj).item);
    }
}
