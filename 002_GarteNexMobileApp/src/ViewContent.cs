/*
 * Holds everything one screen renders: a header, a result that is either an authenticated identity
 * paired with the normal screen (OkView) or an error screen (ErrorView), an optional actions
 * panel, and a pending-request flag. It is the content half of the identity pair that View wraps.
 * The record is immutable and gets structural equality, hashing and ordering across its four
 * fields. Comparison and equality walk the fields in declaration order, while the hash folds them
 * in reverse.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Mobile.App;

/// <summary>
/// What the screen shows: the header, the signed-in screen or the one shown before it, the panel
/// open over it, and whether to show that a request is pending.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ViewContent : IEquatable<ViewContent>, IStructuralEquatable, IComparable<ViewContent>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Compared first, so two screens with different headers are ordered by header alone.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly global::GarteNex.Mobile.App.Header.View header;

    /// <summary>
    /// Ok carries the signed-in screen tagged with its authenticated identity, and Error carries
    /// the error screen; comparison reaches this field only after the headers tie.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpResult<Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView> content;

    /// <summary>
    /// ValueNone when no panel is open over the screen.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<global::GarteNex.Mobile.App.Actions.View> actions;

    /// <summary>
    /// Last in comparison order, so it only separates screens whose other three fields match.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool isPending;

    /// <summary>
    /// Stores all four arguments as given; nothing is validated or defaulted.
    /// </summary>
    public ViewContent(global::GarteNex.Mobile.App.Header.View header, FSharpResult<Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView> content, FSharpValueOption<global::GarteNex.Mobile.App.Actions.View> actions, bool isPending)
    {
        this.header = header;
        this.content = content;
        this.actions = actions;
        this.isPending = isPending;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public global::GarteNex.Mobile.App.Header.View Header => header;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpResult<Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView> Content => content;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpValueOption<global::GarteNex.Mobile.App.Actions.View> Actions => actions;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public bool IsPending => isPending;

    /// <summary>
    /// Prints all four fields by name in %+A form.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ViewContent, string>, Unit, string, string, ViewContent>("%+A")).Invoke(this);

    public int CompareTo(ViewContent obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Throws InvalidCastException for a non-ViewContent argument; null compares as less than this
    /// instance.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ViewContent)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((ViewContent)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(ViewContent obj, IComparer comp)
    {
        // Any instance sorts after null.
        if (obj is null)
        {
            return 1;
        }
        int result;
        // A difference in the header ends the comparison before the content is examined.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Header.View>(comp, header, obj.header);
        if (result != 0)
        {
            return result;
        }
        // Compared only when the headers tie; F#'s ordering of the result type decides between Ok
        // and Error.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpResult<Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>>(comp, content, obj.content);
        if (result != 0)
        {
            return result;
        }
        // Reached only when header and content tie; the optional panels are compared next.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpValueOption<global::GarteNex.Mobile.App.Actions.View>>(comp, actions, obj.actions);
        if (result != 0)
        {
            return result;
        }
        // Reached only when header, content and actions all tie.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<bool>(comp, isPending, obj.isPending);
    }

    /// <summary>
    /// Folds the fields in reverse declaration order, isPending first and header last.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // From hash 0 this gives -1640531527 plus isPending's hash; each later step shifts and
        // mixes the running value into the next field's hash.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<bool>(comp, isPending) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpValueOption<global::GarteNex.Mobile.App.Actions.View>>(comp, actions) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpResult<Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>>(comp, content) + ((hash << 6) + (hash >> 2)));
        // Header is folded in last, so it has the least mixing applied, but the result still
        // depends on every field.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Header.View>(comp, header) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Checks the fields left to right in declaration order with the supplied comparer and stops at
    /// the first mismatch.
    /// </summary>
    public bool Equals(ViewContent obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Header.View>(comp, header, obj.header)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpResult<Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>>(comp, content, obj.content)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpValueOption<global::GarteNex.Mobile.App.Actions.View>>(comp, actions, obj.actions)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<bool>(comp, isPending, obj.isPending);

    public bool Equals(object obj, IEqualityComparer comp) => obj is ViewContent other && Equals(other, comp);

    /// <summary>
    /// Uses the same field order with equivalence-relation equality, so every value equals itself.
    /// </summary>
    public bool Equals(ViewContent obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Header.View>(header, obj.header)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpResult<Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>>(content, obj.content)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpValueOption<global::GarteNex.Mobile.App.Actions.View>>(actions, obj.actions)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<bool>(isPending, obj.isPending);

    /// <summary>
    /// Returns false for null or any non-ViewContent.
    /// </summary>
    public override bool Equals(object obj) => obj is ViewContent other && Equals(other);
}
