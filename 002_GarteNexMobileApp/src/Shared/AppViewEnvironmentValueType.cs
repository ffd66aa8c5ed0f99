/*
 * Carries a view's environment as an immutable struct of four values, set once in the constructor
 * and read through matching properties. The four values are the language, the video call flag, the
 * notification token and a value of type T. Equality, hashing and ordering are structural: each
 * walks all four fields with the F# LanguagePrimitives generic helpers, so T's own equality, hash
 * and comparison take part. Ordering and equality visit the fields in declaration order, while
 * hashing visits them in reverse.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared;

/// <summary>
/// What a view reads from the host besides the state: the chosen language, whether video calls can
/// be made, the device's notification token, and a value each view can narrow to what it needs (see
/// AppViewEnvironmentValueModule.map).
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct AppViewEnvironmentValue<T> : IEquatable<AppViewEnvironmentValue<T>>, IStructuralEquatable, IComparable<AppViewEnvironmentValue<T>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Holds the language argument; ValueNone when none was given, and the first key in ordering
    /// and equality.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<Language> ctv;

    /// <summary>
    /// Holds canMakeVideoCall; the second key, where false sorts before true.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool ctw;

    /// <summary>
    /// Holds the notification token, ValueNone when absent; the third key.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<GarteNex.Shared.MobileUserSession.Token> ctx;

    /// <summary>
    /// Holds the view's own value; compared last, so it decides order only when the other three
    /// fields tie.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly T cty;

    /// <summary>
    /// Stores the four arguments as given; as a struct, default(AppViewEnvironmentValue&lt;T&gt;)
    /// skips this constructor and leaves every field at its default.
    /// </summary>
    public AppViewEnvironmentValue(FSharpValueOption<Language> language, bool canMakeVideoCall, FSharpValueOption<GarteNex.Shared.MobileUserSession.Token> notificationToken, T value)
    {
        this.ctv = language;
        this.ctw = canMakeVideoCall;
        this.ctx = notificationToken;
        this.cty = value;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<Language> Language => ctv;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public bool CanMakeVideoCall => ctw;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpValueOption<GarteNex.Shared.MobileUserSession.Token> NotificationToken => ctx;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public T Value => cty;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AppViewEnvironmentValue<T>, string>, Unit, string, string, AppViewEnvironmentValue<T>>("%+A")).Invoke(this);

    /// <summary>
    /// Uses the F# generic comparer for every field, so this overload and the structural one given
    /// GenericComparer give the same result.
    /// </summary>
    public int CompareTo(AppViewEnvironmentValue<T> obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Unboxes obj, so a null or a box of another type throws instead of returning a number.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((AppViewEnvironmentValue<T>)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((AppViewEnvironmentValue<T>)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(AppViewEnvironmentValue<T> obj, IComparer comp)
    {
        int result;
        // Example: two values with the same language give 0 here; if one can make video calls and
        // the other cannot, the next step returns a positive number for the one with true.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpValueOption<Language>>(comp, ctv, obj.ctv);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<bool>(comp, ctw, obj.ctw);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpValueOption<GarteNex.Shared.MobileUserSession.Token>>(comp, ctx, obj.ctx);
        if (result != 0)
        {
            return result;
        }
        // Reached only when language, flag and token all tie.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T>(comp, cty, obj.cty);
    }

    /// <summary>
    /// Starts from 0 and folds the fields from Value back to Language; each step adds a fixed
    /// constant, the field's hash and (hash &lt;&lt; 6) + (hash &gt;&gt; 2). From 0 the first step
    /// reduces to -1640531527 plus the hash of Value, and the sums wrap on overflow in the default
    /// unchecked context.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<T>(comp, cty) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpValueOption<GarteNex.Shared.MobileUserSession.Token>>(comp, ctx) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<bool>(comp, ctw) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpValueOption<Language>>(comp, ctv) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Hashes all four fields with the F# generic equality comparer.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Checks language, flag, token and then value, stopping at the first field that differs.
    /// </summary>
    public bool Equals(AppViewEnvironmentValue<T> obj, IEqualityComparer comp) =>
        LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpValueOption<Language>>(comp, ctv, obj.ctv)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<bool>(comp, ctw, obj.ctw)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpValueOption<GarteNex.Shared.MobileUserSession.Token>>(comp, ctx, obj.ctx)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<T>(comp, cty, obj.cty);

    public bool Equals(object obj, IEqualityComparer comp) => obj is AppViewEnvironmentValue<T> other && Equals(other, comp);

    /// <summary>
    /// Same field order without a comparer, using the F# ER equality helpers; IEquatable and
    /// Equals(object) both come here.
    /// </summary>
    public bool Equals(AppViewEnvironmentValue<T> obj) =>
        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<Language>>(ctv, obj.ctv)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<bool>(ctw, obj.ctw)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<GarteNex.Shared.MobileUserSession.Token>>(ctx, obj.ctx)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<T>(cty, obj.cty);

    /// <summary>
    /// A null or another type gives false; a matching box is unboxed into a copy and compared field
    /// by field.
    /// </summary>
    public override bool Equals(object obj) => obj is AppViewEnvironmentValue<T> other && Equals(other);
}
