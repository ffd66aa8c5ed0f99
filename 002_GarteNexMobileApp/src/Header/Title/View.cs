/*
 * Record holding the page title as a string; ordering, hashing and equality all delegate to F#
 * generic operations on that one string.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Header.Title;

/// <summary>
/// The page title, as the key of its text in the resources ( for none).
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class View : IEquatable<View>, IStructuralEquatable, IComparable<View>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string title;

    /// <summary>
    /// Stores the string as given, without checks.
    /// </summary>
    public View(string title)
    {
        this.title = title;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Title => title;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<View, string>, Unit, string, string, View>("%+A")).Invoke(this);

    /// <summary>
    /// Uses the F# generic comparer for the one field.
    /// </summary>
    public int CompareTo(View obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((View)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((View)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(View obj, IComparer comp)
    {
        // A null view sorts first, so any view compared with null gives 1.
        if (obj is null)
        {
            return 1;
        }
        int result;
        // F# generic comparison orders strings ordinally, not by culture, so title order follows
        // character codes.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string>(comp, title, obj.title);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Starting from 0, the step reduces to -1640531527 plus the title's hash under comp.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string>(comp, title) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(View obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string>(comp, title, obj.title);

    public bool Equals(object obj, IEqualityComparer comp) => obj is View other && Equals(other, comp);

    /// <summary>
    /// Two views are equal exactly when their title strings are equal; a null argument gives false.
    /// </summary>
    public bool Equals(View obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string>(title, obj.title);

    public override bool Equals(object obj) => obj is View other && Equals(other);
}
