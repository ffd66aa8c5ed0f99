/*
 * Wraps one token value as an immutable command whose equality, ordering and hashing all reduce to
 * that single field. The static toEvent in the companion module turns it into a TokenUpdatedEvent
 * by pairing the token with the metadata timestamp.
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
/// The notification token the signed-in app now has.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct UpdateTokenCommand<Token> : IEquatable<UpdateTokenCommand<Token>>, IStructuralEquatable, IComparable<UpdateTokenCommand<Token>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Token _token;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Token token
    {
        [DebuggerNonUserCode] get => _token;
    }

    /// <summary>
    /// The token is stored unchecked; default(UpdateTokenCommand&lt;Token&gt;) carries the token
    /// type's default.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(UpdateTokenCommand<>))]
    public UpdateTokenCommand(Token token)
    {
        this._token = token;
    }

    /// <summary>
    /// F# %+A formatting, printing the field name and the token.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UpdateTokenCommand<Token>, string>, Unit, string, string, UpdateTokenCommand<Token>>("%+A")).Invoke(this);

    /// <summary>
    /// Uses the F# generic comparer, giving the same order as the structural overload with that
    /// comparer.
    /// </summary>
    public int CompareTo(UpdateTokenCommand<Token> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxing throws for null or for a boxed value of another type.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((UpdateTokenCommand<Token>)obj);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (UpdateTokenCommand<Token>)obj;
        int num;
        // With one field, the ordering is just the token's generic comparison under comp.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _token, other._token);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // With num at 0 the shift terms vanish, so a token hash of 5 yields -1640531522.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _token) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(UpdateTokenCommand<Token> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _token, obj._token);

    public bool Equals(object obj, IEqualityComparer comp) => obj is UpdateTokenCommand<Token> other && Equals(other, comp);

    /// <summary>
    /// Equal only when the tokens match under F# equivalence-relation equality.
    /// </summary>
    public bool Equals(UpdateTokenCommand<Token> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_token, obj._token);

    /// <summary>
    /// False for null or another type, where CompareTo(object) would throw.
    /// </summary>
    public override bool Equals(object obj) => obj is UpdateTokenCommand<Token> other && Equals(other);
}
