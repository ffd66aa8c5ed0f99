/*
 * Carries one flag telling the action buttons whether a video call can be made, as an immutable
 * value whose equality, ordering and hashing all look at that single flag through FSharp.Core's
 * generic helpers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Main.Actions;

/// <summary>
/// The action buttons; the video call button shows only where a video call can be made.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class View : IEquatable<View>, IStructuralEquatable, IComparable<View>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool canMakeVideoCall;

    /// <summary>
    /// The flag is fixed here, and the type offers no way to change it later.
    /// </summary>
    public View(bool canMakeVideoCall)
    {
        this.canMakeVideoCall = canMakeVideoCall;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public bool CanMakeVideoCall => canMakeVideoCall;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, View>("%+A")).Invoke(this);

    /// <summary>
    /// Under the generic comparer false sorts before true, so a view that cannot make a video call
    /// ranks below one that can.
    /// </summary>
    public int CompareTo(View obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Casts first, so an argument that is not a View throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((View)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((View)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(View obj, IComparer comp)
    {
        // Any instance sorts after null.
        if (obj is null)
        {
            return 1;
        }
        int result;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<bool>(comp, canMakeVideoCall, obj.canMakeVideoCall);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Starting from 0 the shift terms vanish, so the hash is -1640531527 plus the flag's hash,
        // and the two possible flags give two fixed hashes.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<bool>(comp, canMakeVideoCall) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(View obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<bool>(comp, canMakeVideoCall, obj.canMakeVideoCall);

    public bool Equals(object obj, IEqualityComparer comp) => obj is View other && Equals(other, comp);

    /// <summary>
    /// A null argument is unequal; otherwise the flags alone decide.
    /// </summary>
    public bool Equals(View obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<bool>(canMakeVideoCall, obj.canMakeVideoCall);

    public override bool Equals(object obj) => obj is View other && Equals(other);
}
