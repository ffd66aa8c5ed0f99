/*
 * Location is an immutable value pairing a PageLocation with an optional ActionsLocation, which is
 * ValueNone when there is none. It gives F#-style structural equality, ordering and hashing over
 * those two fields. Page always decides first and Actions only breaks ties, so Location values can
 * be sorted or used as keys. The IComparer and IEqualityComparer overloads pass the given comparer
 * down to both fields; the plain overloads use the F# generic comparer or the fields' own
 * equality.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace GarteNex.Mobile.App.Shared;

/// <summary>
/// Mapped as an F# record, so F# reflection and the %A printer see Page and Actions as its two
/// fields, in that order.
/// </summary>
[Struct]
[SuppressMessage("ReSharper", "PropertyCanBeMadeInitOnly.Local")]
[SuppressMessage("ReSharper", "ConvertToAutoProperty")]
[SuppressMessage("ReSharper", "RedundantCast")]
[SuppressMessage("ReSharper", "StructCanBeMadeReadOnly")]
[SuppressMessage("ReSharper", "RedundantTypeArgumentsOfMethod")]
[SuppressMessage("ReSharper", "SuggestVarOrType_BuiltInTypes")]
[SuppressMessage("ReSharper", "ArrangeTypeMemberModifiers")]
[SuppressMessage("ReSharper", "PartialTypeWithSinglePart")]
[SuppressMessage("ReSharper", "SuggestVarOrType_Elsewhere")]
[SuppressMessage("ReSharper", "SuggestVarOrType_SimpleTypes")]
[SuppressMessage("ReSharper", "SuggestVarOrType_Generic")]
[CompilationMapping(SourceConstructFlags.RecordType)]
[Serializable]
public readonly struct Location : IEquatable<Location>,
                                   IStructuralEquatable,
                                   IComparable<Location>,
                                   IComparable,
                                   IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly PageLocation ctr;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public PageLocation Page
    {
        [DebuggerNonUserCode] get => ctr;
    }

    /// <summary>
    /// ValueNone means the location has no actions part; ValueNone sorts before any ValueSome.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<ActionsLocation> cts;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpValueOption<ActionsLocation> Actions
    {
        [DebuggerNonUserCode] get => cts;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                       DynamicallyAccessedMemberTypes.NonPublicFields |
                       DynamicallyAccessedMemberTypes.PublicProperties |
                       DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Location))]
    public Location(PageLocation page, FSharpValueOption<ActionsLocation> actions)
    {
        this.ctr = page;
        this.cts = actions;
    }

    /// <summary>
    /// %+A prints the record with its field names, for example showing both Page and Actions.
    /// </summary>
    public override string ToString() => PrintFormatToString(new PrintfFormat<FSharpFunc<Location, string>,
                                                                      Unit,
                                                                      string,
                                                                      string,
                                                                      Location>("%+A")).Invoke(this);

    /// <summary>
    /// Compares field by field: the Page result is returned as soon as it is nonzero, and only
    /// equal pages fall through to the Actions comparison.
    /// </summary>
    public int CompareTo(Location obj)
    {
        ref var obj1 = ref obj;

        int num;
        num = ctr.CompareTo(obj1.ctr, GenericComparer);
        if (num < 0)
            return num;

        if (num > 0)
            return num;

        return cts.CompareTo(obj1.cts, GenericComparer);
    }

    /// <summary>
    /// Unboxes without a type check, so an argument that is null or not a Location throws instead
    /// of returning a result.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Location)obj);

    /// <summary>
    /// Same ordering as CompareTo(Location), but the caller's comparer is used for both fields
    /// instead of GenericComparer.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var obj1 = (Location)obj;
        ref var obj2 = ref obj1;

        int num;
        num = ctr.CompareTo(obj2.ctr, comp);
        if (num < 0)
            return num;

        if (num > 0)
            return num;

        return cts.CompareTo(obj2.cts, comp);
    }

    /// <summary>
    /// Folds each field hash as num = constant + hash + (num &lt;&lt; 6) + (num &gt;&gt; 2),
    /// Actions first and Page second, summing in long and truncating to int. On the first step num
    /// is 0, so both shift terms are 0 and num becomes the constant plus the Actions hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        var num = 0;

        num = (int)(-1640531527L + ((long)(
                      ((FSharpValueOption<ActionsLocation>)cts).GetHashCode(comp) +
                      ((long)(num << 6) + (long)(num >> 2))
                  )));

        num = (int)(-1640531527L + ((long)ctr.GetHashCode(comp) + ((long)(num << 6) + (long)(num >> 2))));
        return num;
    }

    /// <summary>
    /// Hashes with GenericEqualityComparer, so the result matches the structural equality of the
    /// comparer-taking Equals.
    /// </summary>
    public override int GetHashCode() => GetHashCode(GenericEqualityComparer);

    /// <summary>
    /// Short-circuits: Actions is compared only when the pages are equal under comp.
    /// </summary>
    public bool Equals(Location obj, IEqualityComparer comp) => ctr.Equals(((Location)obj).ctr, comp) &&
                                                                cts.Equals(((Location)obj).cts, comp);

    /// <summary>
    /// An argument that is null or of another type returns false, unlike CompareTo(object), which
    /// throws.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        object obj2 = obj;
        if (obj2 is Location)
        {
            var obj1 = (Location)obj;
            return Equals(obj1, comp);
        }

        return false;
    }

    /// <summary>
    /// Page uses its own Equals, while Actions goes through the F# equivalence-relation equality
    /// helper.
    /// </summary>
    public bool Equals(Location obj) => ctr.Equals(((Location)obj).ctr) &&
                                        GenericEqualityERIntrinsic(cts, ((Location)obj).cts);

    public override bool Equals(object obj)
    {
        object obj2 = obj;
        if (obj2 is Location)
        {
            var obj1 = (Location)obj;
            return Equals(obj1);
        }

        return false;
    }
}
