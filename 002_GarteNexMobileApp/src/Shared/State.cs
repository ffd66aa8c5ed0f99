/*
 * Holds the app's whole state as one immutable record of seven parts: T, P, Authentication,
 * MainPage, Chat, Geolocation and Pages. The constructor sets every part once and read-only
 * properties hand them back. A changed state is therefore a new State, built from the old parts
 * with one part replaced. Equality and hashing walk all seven parts through the F# generic
 * helpers, so two States are equal only when each pair of parts is.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared;

/// <summary>
/// Everything the app knows: the entities it follows and the state of the commands it sent. Views
/// read it; only events change it, through TStateEvent.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class State : IEquatable<State>, IStructuralEquatable
{
    /// <summary>
    /// Backing field for T. Like the six fields after it, it is readonly and hidden from the
    /// debugger, so the debugger and callers see the matching public property instead.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Mobile.App.Shared.T.State cte;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Mobile.App.Shared.P.State ctf;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Mobile.App.Shared.Authentication.State ctg;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Mobile.App.Shared.MainPage.State cth;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Mobile.App.Shared.Chat.State cti;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Mobile.App.Shared.Geolocation.State ctj;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Mobile.App.Shared.Pages.State ctk;

    /// <summary>
    /// Takes the seven parts in the order of the field indexes 0 to 6 and stores them as given,
    /// with no checks, so a null part is kept as null.
    /// </summary>
    public State(global::GarteNex.Mobile.App.Shared.T.State t, global::GarteNex.Mobile.App.Shared.P.State p, global::GarteNex.Mobile.App.Shared.Authentication.State authentication, global::GarteNex.Mobile.App.Shared.MainPage.State mainPage, global::GarteNex.Mobile.App.Shared.Chat.State chat, global::GarteNex.Mobile.App.Shared.Geolocation.State geolocation, global::GarteNex.Mobile.App.Shared.Pages.State pages)
    {
        this.cte = t;
        this.ctf = p;
        this.ctg = authentication;
        this.cth = mainPage;
        this.cti = chat;
        this.ctj = geolocation;
        this.ctk = pages;
    }

    /// <summary>
    /// The index in CompilationMapping (0 here, up to 6 for Pages) is the part's position in the
    /// record and matches the constructor's parameter order.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public global::GarteNex.Mobile.App.Shared.T.State T => cte;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public global::GarteNex.Mobile.App.Shared.P.State P => ctf;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public global::GarteNex.Mobile.App.Shared.Authentication.State Authentication => ctg;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public global::GarteNex.Mobile.App.Shared.MainPage.State MainPage => cth;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public global::GarteNex.Mobile.App.Shared.Chat.State Chat => cti;

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public global::GarteNex.Mobile.App.Shared.Geolocation.State Geolocation => ctj;

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public global::GarteNex.Mobile.App.Shared.Pages.State Pages => ctk;

    /// <summary>
    /// Builds the text by applying the F# %+A structured printer to this whole record.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A")).Invoke(this);

    /// <summary>
    /// Folds the seven part hashes into one value. It starts at 0 and takes the parts from last
    /// (Pages) to first (T). Each step adds the constant, the part's hash and a mix of the previous
    /// value, (hash &lt;&lt; 6) + (hash &gt;&gt; 2).
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // While hash is still 0 the mix term is 0, so this first step yields -1640531527 plus the
        // hash of the Pages part. The additions wrap on overflow in C#'s default unchecked
        // context.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.Pages.State>(comp, ctk) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.Geolocation.State>(comp, ctj) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.Chat.State>(comp, cti) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.State>(comp, cth) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.Authentication.State>(comp, ctg) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.P.State>(comp, ctf) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.T.State>(comp, cte) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Hashes with the F# generic equality comparer, so a State used as a dictionary or set key is
    /// hashed through all seven parts.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Returns false for a null argument, then compares the parts from T to Pages with the given
    /// comparer. The &amp;&amp; chain stops at the first unequal pair, so later parts are not
    /// compared.
    /// </summary>
    public bool Equals(State obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.T.State>(comp, cte, obj.cte)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.P.State>(comp, ctf, obj.ctf)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.Authentication.State>(comp, ctg, obj.ctg)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.State>(comp, cth, obj.cth)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.Chat.State>(comp, cti, obj.cti)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.Geolocation.State>(comp, ctj, obj.ctj)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.Pages.State>(comp, ctk, obj.ctk);

    /// <summary>
    /// Any object that is not a State, null included, gives false before the typed overload runs.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is State other && Equals(other, comp);

    /// <summary>
    /// Walks the parts the same way as the comparer overload, but each pair goes through the F# ER
    /// equality helper instead of a caller-supplied comparer.
    /// </summary>
    public bool Equals(State obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.T.State>(cte, obj.cte)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.P.State>(ctf, obj.ctf)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.Authentication.State>(ctg, obj.ctg)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.MainPage.State>(cth, obj.cth)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.Chat.State>(cti, obj.cti)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.Geolocation.State>(ctj, obj.ctj)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.Pages.State>(ctk, obj.ctk);

    /// <summary>
    /// Lets callers holding an object reach the typed Equals; a non-State argument gives false.
    /// </summary>
    public override bool Equals(object obj) => obj is State other && Equals(other);
}
