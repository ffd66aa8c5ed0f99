/*
 * Holds an immutable pair of a token value and the moment it was set, with equality, ordering and
 * hashing over both fields through the F# runtime's generic helpers. The typed and untyped
 * overloads all funnel into the comparer-taking versions, so changing how one field is compared or
 * hashed means changing those three methods together.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.MobileUserSession;

/// <summary>
/// The session's notification token was set to state at attemptDateTime.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct TokenUpdatedEvent<Token> : IEquatable<TokenUpdatedEvent<Token>>, IStructuralEquatable, IComparable<TokenUpdatedEvent<Token>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Token _state;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Token state
    {
        [DebuggerNonUserCode] get => _state;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DateTimeOffset _attemptDateTime;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DateTimeOffset attemptDateTime
    {
        [DebuggerNonUserCode] get => _attemptDateTime;
    }

    /// <summary>
    /// Stores both values as given, with no checks; default(TokenUpdatedEvent&lt;Token&gt;) holds
    /// the token type's default and DateTimeOffset.MinValue.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TokenUpdatedEvent<>))]
    public TokenUpdatedEvent(Token state, DateTimeOffset attemptDateTime)
    {
        this._state = state;
        this._attemptDateTime = attemptDateTime;
    }

    /// <summary>
    /// Uses F#'s %+A structured formatting, which prints each field name next to its value.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TokenUpdatedEvent<Token>, string>, Unit, string, string, TokenUpdatedEvent<Token>>("%+A")).Invoke(this);

    /// <summary>
    /// Passes the F# generic comparer, so this overload orders exactly like the structural one
    /// called with that comparer.
    /// </summary>
    public int CompareTo(TokenUpdatedEvent<Token> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing throws NullReferenceException for a null obj and InvalidCastException for a boxed
    /// value of another type, so mixed collections cannot be sorted with this.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((TokenUpdatedEvent<Token>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (TokenUpdatedEvent<Token>)obj;
        int num;
        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _state, other._state);
        if (num != 0) return num;
        // Reached only on a token tie; DateTimeOffset compares by UTC instant, so 10:00 at +02:00
        // and 08:00 at +00:00 tie here.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _attemptDateTime, other._attemptDateTime);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // Fields are mixed last to first, the reverse of the comparison order; with num starting
        // at 0 the shift terms add nothing, so a time hash h gives -1640531527 + h before the
        // token is folded in.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _attemptDateTime) + ((num << 6) + (num >> 2)));
        // The previous result is shifted left 6 and right 2 and added in, so swapping the two
        // field hashes usually changes the outcome.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _state) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(TokenUpdatedEvent<Token> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _state, obj._state)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _attemptDateTime, obj._attemptDateTime);

    public bool Equals(object obj, IEqualityComparer comp) => obj is TokenUpdatedEvent<Token> other && Equals(other, comp);

    /// <summary>
    /// F# equivalence-relation equality, used when no comparer is supplied; both fields must match,
    /// and times naming the same instant under different offsets count as equal.
    /// </summary>
    public bool Equals(TokenUpdatedEvent<Token> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_state, obj._state)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_attemptDateTime, obj._attemptDateTime);

    /// <summary>
    /// Returns false for null or a value of another type, where CompareTo(object) would throw.
    /// </summary>
    public override bool Equals(object obj) => obj is TokenUpdatedEvent<Token> other && Equals(other);
}
