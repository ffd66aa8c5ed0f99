/*
 * Wraps one optional EarlyMarriage value in an immutable F# record struct. Equality, hashing,
 * comparison and text formatting all defer to that single field through FSharp.Core helpers.
 * Overloads that take a comparer pass it down to the option, and the parameterless ones use the
 * library's generic comparers.
 */
namespace GarteNex.Mobile.App.Pages.Recommendations.EarlyMarriage;

using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct View :
    IEquatable<View>,
    IStructuralEquatable,
    IComparable<View>,
    IComparable,
    IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<EarlyMarriage> earlyMarriageOption;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<EarlyMarriage> EarlyMarriageOption
    {
        [DebuggerNonUserCode]
        get { return earlyMarriageOption; }
    }

    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields
        | DynamicallyAccessedMemberTypes.NonPublicFields
        | DynamicallyAccessedMemberTypes.PublicProperties
        | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(View))]
    public View(FSharpValueOption<EarlyMarriage> earlyMarriageOption)
    {
        this.earlyMarriageOption = earlyMarriageOption;
    }

    public override string ToString()
    {
        // "%+A" prints the struct in structured form, with field names.
        return ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, View>("%+A")).Invoke(this);
    }

    public int CompareTo(View obj)
    {
        IComparer comp = LanguagePrimitives.GenericComparer;
        return earlyMarriageOption.CompareTo((object)obj.earlyMarriageOption, comp);
    }

    public int CompareTo(object obj)
    {
        // A non-View argument makes this cast throw instead of returning a result.
        return CompareTo((View)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        View other = (View)obj;
        return earlyMarriageOption.CompareTo((object)other.earlyMarriageOption, comp);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Because hash starts at 0, the shift term adds nothing, so the result is the option's
        // hash plus the constant. For example, an option hash of 5 gives -1640531522.
        hash = -1640531527 + (earlyMarriageOption.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(View obj, IEqualityComparer comp)
    {
        return earlyMarriageOption.Equals((object)obj.earlyMarriageOption, comp);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is View)
        {
            View other = (View)obj;
            return Equals(other, comp);
        }

        // Both null and other types count as unequal.
        return false;
    }

    public bool Equals(View obj)
    {
        // Uses equivalence-relation equality, so NaN values inside compare equal, which keeps this
        // consistent with GetHashCode for use as a dictionary key.
        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(earlyMarriageOption, obj.earlyMarriageOption);
    }

    public override bool Equals(object obj)
    {
        if (obj is View)
        {
            View other = (View)obj;
            return Equals(other);
        }

        return false;
    }
}
