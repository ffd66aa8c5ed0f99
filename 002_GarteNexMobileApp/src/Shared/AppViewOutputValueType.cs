/*
 * Collects what a view hands back to the app as seven immutable fields, each of a type with its
 * own Empty and Append. The fields are a pending flag, a tab choice, header output, an optional
 * action, an optional session token update, a set of message keys and a list of toasts. Empty
 * builds the neutral value by asking Monoid.Empty for each field, and Append merges two outputs by
 * calling each field type's Append, so the outputs of several steps of a view can be folded into
 * one through the IMonoid interface. Equality, hashing and ordering are structural over all seven
 * fields.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Mobile.App.Shared;

/// <summary>
/// What a view asks of the app besides its view: whether a request is pending, the tab to mark, the
/// header's back link and title, the panel to show, a notification token to send to the session,
/// the chat messages shown unread (to be marked read) and toasts. Outputs of the steps of a view
/// are appended.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class AppViewOutputValue<TAction, TToast> : IEquatable<AppViewOutputValue<TAction, TToast>>, IStructuralEquatable, IComparable<AppViewOutputValue<TAction, TToast>>, IComparable, IStructuralComparable, IMonoid<AppViewOutputValue<TAction, TToast>>
{
    /// <summary>
    /// Holds the pending flag, passed as the constructor's mutableSet and read as IsPending; the
    /// first key in ordering and equality.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly OrBool ctz;

    /// <summary>
    /// The tab to mark, passed as navigationItem.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly MVOption<TabBar.NavigationItem> cua;

    /// <summary>
    /// The header output, passed as headerOutput; merged by Header.Output.Append rather than by an
    /// option rule.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Header.Output cub;

    /// <summary>
    /// Passed as webViewContainerJsMessageOption and read as Actions; only the name differs between
    /// parameter and property.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly MVOption<TAction> cuc;

    /// <summary>
    /// Passed as updatedMobileUserSession and read as NotificationTokenUpdate; an Identified value
    /// over the session Key and Token types.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly MVOption<Identified<GarteNex.Shared.MobileUserSession.Key, GarteNex.Shared.MobileUserSession.Token>> cud;

    /// <summary>
    /// Passed as updatedOnlineMessages and read as UnreadOnlineMessages.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly MSet<GarteNex.Shared.OnlineMessage.Key> cue;

    /// <summary>
    /// Passed as pushedToasts and read as Toasts; the last key in ordering and equality.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly MList<TToast> cuf;

    /// <summary>
    /// Positional: arguments must follow field order, since the parameter names differ from the
    /// property names for five of the seven fields.
    /// </summary>
    public AppViewOutputValue(OrBool mutableSet, MVOption<TabBar.NavigationItem> navigationItem, Header.Output headerOutput, MVOption<TAction> webViewContainerJsMessageOption, MVOption<Identified<GarteNex.Shared.MobileUserSession.Key, GarteNex.Shared.MobileUserSession.Token>> updatedMobileUserSession, MSet<GarteNex.Shared.OnlineMessage.Key> updatedOnlineMessages, MList<TToast> pushedToasts)
    {
        this.ctz = mutableSet;
        this.cua = navigationItem;
        this.cub = headerOutput;
        this.cuc = webViewContainerJsMessageOption;
        this.cud = updatedMobileUserSession;
        this.cue = updatedOnlineMessages;
        this.cuf = pushedToasts;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public OrBool IsPending => ctz;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public MVOption<TabBar.NavigationItem> NavigationItem => cua;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public Header.Output HeaderOutput => cub;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public MVOption<TAction> Actions => cuc;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public MVOption<Identified<GarteNex.Shared.MobileUserSession.Key, GarteNex.Shared.MobileUserSession.Token>> NotificationTokenUpdate => cud;

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public MSet<GarteNex.Shared.OnlineMessage.Key> UnreadOnlineMessages => cue;

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public MList<TToast> Toasts => cuf;

    /// <summary>
    /// A computed property, so every read builds a new instance from each field type's
    /// Monoid.Empty; two reads are equal under Equals but are not the same object, so test for it
    /// with Equals.
    /// </summary>
    public static AppViewOutputValue<TAction, TToast> Empty =>
        new AppViewOutputValue<TAction, TToast>(Monoid.Empty<OrBool>(), Monoid.Empty<MVOption<TabBar.NavigationItem>>(), Monoid.Empty<Header.Output>(), Monoid.Empty<MVOption<TAction>>(),
            Monoid.Empty<MVOption<Identified<GarteNex.Shared.MobileUserSession.Key, GarteNex.Shared.MobileUserSession.Token>>>(), Monoid.Empty<MSet<GarteNex.Shared.OnlineMessage.Key>>(), Monoid.Empty<MList<TToast>>());

    /// <summary>
    /// Appends field by field, each by its own monoid: the flag is or-ed, the options keep the
    /// later value that is set, the unread messages are joined and the toasts are kept in order.
    /// </summary>
    public static AppViewOutputValue<TAction, TToast> Append(AppViewOutputValue<TAction, TToast> m1, AppViewOutputValue<TAction, TToast> m2) =>
        new AppViewOutputValue<TAction, TToast>(OrBool.Append(m1.ctz, m2.ctz), MVOption<TabBar.NavigationItem>.Append(m1.cua, m2.cua), Header.Output.Append(m1.cub, m2.cub), MVOption<TAction>.Append(m1.cuc, m2.cuc),
            MVOption<Identified<GarteNex.Shared.MobileUserSession.Key, GarteNex.Shared.MobileUserSession.Token>>.Append(m1.cud, m2.cud), MSet<GarteNex.Shared.OnlineMessage.Key>.Append(m1.cue, m2.cue), MList<TToast>.Append(m1.cuf, m2.cuf));

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AppViewOutputValue<TAction, TToast>, string>, Unit, string, string, AppViewOutputValue<TAction, TToast>>("%+A")).Invoke(this);

    /// <summary>
    /// Uses the F# generic comparer for all seven fields.
    /// </summary>
    public int CompareTo(AppViewOutputValue<TAction, TToast> obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Casts obj, so a value of another type throws InvalidCastException, while a null passes the
    /// cast and gives 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((AppViewOutputValue<TAction, TToast>)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((AppViewOutputValue<TAction, TToast>)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(AppViewOutputValue<TAction, TToast> obj, IComparer comp)
    {
        // Any instance sorts after null.
        if (obj is null)
        {
            return 1;
        }
        int result;
        // The pending flag is the first key; a difference here settles the order and no later
        // field is read.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<OrBool>(comp, ctz, obj.ctz);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<MVOption<TabBar.NavigationItem>>(comp, cua, obj.cua);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Header.Output>(comp, cub, obj.cub);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<MVOption<TAction>>(comp, cuc, obj.cuc);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<MVOption<Identified<GarteNex.Shared.MobileUserSession.Key, GarteNex.Shared.MobileUserSession.Token>>>(comp, cud, obj.cud);
        if (result != 0)
        {
            return result;
        }
        // The message keys are compared only when flag, tab, header, action and token update all
        // tie.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<MSet<GarteNex.Shared.OnlineMessage.Key>>(comp, cue, obj.cue);
        if (result != 0)
        {
            return result;
        }
        // Toasts decide only when all six earlier fields tie.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<MList<TToast>>(comp, cuf, obj.cuf);
    }

    /// <summary>
    /// Hashes the fields from Toasts back to IsPending; each step adds a fixed constant, the
    /// field's hash and (hash &lt;&lt; 6) + (hash &gt;&gt; 2). From 0 the first step reduces to
    /// -1640531527 plus the hash of Toasts, and the sums wrap on overflow.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<MList<TToast>>(comp, cuf) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<MSet<GarteNex.Shared.OnlineMessage.Key>>(comp, cue) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<MVOption<Identified<GarteNex.Shared.MobileUserSession.Key, GarteNex.Shared.MobileUserSession.Token>>>(comp, cud) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<MVOption<TAction>>(comp, cuc) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Header.Output>(comp, cub) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<MVOption<TabBar.NavigationItem>>(comp, cua) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<OrBool>(comp, ctz) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Hashes with the F# generic equality comparer.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// False for null; otherwise checks the fields in declaration order and stops at the first
    /// mismatch, so the set and list, checked last, are walked only when the five earlier fields
    /// match.
    /// </summary>
    public bool Equals(AppViewOutputValue<TAction, TToast> obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<OrBool>(comp, ctz, obj.ctz)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<MVOption<TabBar.NavigationItem>>(comp, cua, obj.cua)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Header.Output>(comp, cub, obj.cub)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<MVOption<TAction>>(comp, cuc, obj.cuc)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<MVOption<Identified<GarteNex.Shared.MobileUserSession.Key, GarteNex.Shared.MobileUserSession.Token>>>(comp, cud, obj.cud)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<MSet<GarteNex.Shared.OnlineMessage.Key>>(comp, cue, obj.cue)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<MList<TToast>>(comp, cuf, obj.cuf);

    /// <summary>
    /// A null or another type fails the type pattern and gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is AppViewOutputValue<TAction, TToast> other && Equals(other, comp);

    /// <summary>
    /// Same checks without a comparer, using the F# ER equality helpers; IEquatable and
    /// Equals(object) come here.
    /// </summary>
    public bool Equals(AppViewOutputValue<TAction, TToast> obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<OrBool>(ctz, obj.ctz)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<MVOption<TabBar.NavigationItem>>(cua, obj.cua)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Header.Output>(cub, obj.cub)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<MVOption<TAction>>(cuc, obj.cuc)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<MVOption<Identified<GarteNex.Shared.MobileUserSession.Key, GarteNex.Shared.MobileUserSession.Token>>>(cud, obj.cud)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<MSet<GarteNex.Shared.OnlineMessage.Key>>(cue, obj.cue)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<MList<TToast>>(cuf, obj.cuf);

    /// <summary>
    /// A null or another type gives false.
    /// </summary>
    public override bool Equals(object obj) => obj is AppViewOutputValue<TAction, TToast> other && Equals(other);
}
