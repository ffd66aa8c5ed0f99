/*
 * Immutable record holding the text of one typed chat message. Ordering, equality and hashing use
 * only that string, through the library's generic operations on string. The public overloads
 * delegate to the private CompareTo, GetHashCode(IEqualityComparer) or the typed Equals.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.Chat;

/// <summary>
/// A chat message typed by the user.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class SendMessageCommandRequest : IEquatable<SendMessageCommandRequest>, IStructuralEquatable, IComparable<SendMessageCommandRequest>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The message text. It is readonly, set only by the constructor and read through Body.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string cpc;

    /// <summary>
    /// Stores the text as given. Nothing here checks for empty or whitespace text.
    /// </summary>
    public SendMessageCommandRequest(string body)
    {
        this.cpc = body;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Body => cpc;

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SendMessageCommandRequest, string>, Unit, string, string, SendMessageCommandRequest>("%+A")).Invoke(this);

    /// <summary>
    /// Requests order as their bodies do under the generic string comparison. A null argument sorts
    /// before this value.
    /// </summary>
    public int CompareTo(SendMessageCommandRequest obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A cast, so a non-request argument throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((SendMessageCommandRequest)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((SendMessageCommandRequest)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(SendMessageCommandRequest obj, IComparer comp)
    {
        if (obj is null)
        {
            return 1;
        }
        int result;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string>(comp, cpc, obj.cpc);
    }

    /// <summary>
    /// hash starts at 0, so the result is the body's hash plus the fixed offset. Requests with the
    /// same text hash the same.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string>(comp, cpc) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Null gives false. Otherwise the bodies are compared with comp.
    /// </summary>
    public bool Equals(SendMessageCommandRequest obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string>(comp, cpc, obj.cpc);

    public bool Equals(object obj, IEqualityComparer comp) => obj is SendMessageCommandRequest other && Equals(other, comp);

    /// <summary>
    /// The comparer-free form compares the bodies with ER equality.
    /// </summary>
    public bool Equals(SendMessageCommandRequest obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string>(cpc, obj.cpc);

    public override bool Equals(object obj) => obj is SendMessageCommandRequest other && Equals(other);
}
