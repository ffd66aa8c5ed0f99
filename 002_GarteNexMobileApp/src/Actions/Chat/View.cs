/*
 * Wraps the chat content together with the signed-in identity it is shown for, as a single-case
 * union. Its only field is an Identified pair of AuthenticatedIdentity and ViewContent.
 * Comparison, hashing and equality all defer to that pair through F# generic comparison, hashing
 * and equality.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Chat;

/// <summary>
/// The chat, with the signed-in user it is shown for.
/// </summary>

[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class View : IEquatable<View>, IStructuralEquatable, IComparable<View>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Set only by the constructor and exposed read-only through Item.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Platform.Domain.Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, ViewContent> item;

    [DebuggerNonUserCode]
    internal View(global::GarteNex.Platform.Domain.Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, ViewContent> item)
    {
        this.item = item;
    }

    /// <summary>
    /// The way to build a View from outside the assembly, since the constructor is internal.
    /// ViewModule.info calls it once the history and input steps have both succeeded.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static View NewView(global::GarteNex.Platform.Domain.Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, ViewContent> item) => new(item);

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public global::GarteNex.Platform.Domain.Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, ViewContent> Item => item;

    /// <summary>
    /// Always 0, because the union has one case.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => 0;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, View>("%+A")).Invoke(this);

    public int CompareTo(View obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((View)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((View)obj, comp);

    /// <summary>
    /// A null argument gives 1. Otherwise the result is the F# generic comparison of the two pairs.
    /// </summary>
    private int CompareTo(View obj, IComparer comp) => obj is null ? 1 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, ViewContent>>(comp, item, obj.item);

    /// <summary>
    /// No tag mix is added, since there is only one case: the hash is -1640531527 plus the pair's
    /// hash under the given comparer.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, ViewContent>>(comp, item);

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(View obj, IEqualityComparer comp) => obj is not null && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, ViewContent>>(comp, item, obj.item);

    public bool Equals(object obj, IEqualityComparer comp) => obj is View other && Equals(other, comp);

    /// <summary>
    /// Comparer-free overload. It applies F# ER equality to the pair, while the overload above
    /// defers to the supplied comparer.
    /// </summary>
    public bool Equals(View obj) => obj is not null && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, ViewContent>>(item, obj.item);

    public override bool Equals(object obj) => obj is View other && Equals(other);
}
