/*
 * Holds the app's sign-in progress as six immutable maps, one per authentication command, each
 * mapping a MobileUserSession.Key to that session's CommandState for the command. A map holds at
 * most one entry per key, so a session has at most one state for each command at a time, but
 * nothing makes the six maps share keys. The fields are readonly and have no setters, so an update
 * has to build a new State through the constructor. Equality, ordering and hashing are structural
 * over all six maps, so two States are equal only when every map holds equal entries.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Collections;

namespace GarteNex.Mobile.App.Shared.Authentication;

/// <summary>
/// The sign-in commands, one map per step, each keyed by the session that sent them.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class State : IEquatable<State>, IStructuralEquatable, IComparable<State>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The field names differ from the constructor parameters and properties; this one backs
    /// AgreeToTermsAndConditionsCommands. Each CommandState is typed by the command's Request,
    /// string and the command's Response.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Response>> addTermsAndConditions;

    /// <summary>
    /// Backs EnterPhoneNumberCommands despite its name. Reading an FSharpMap with its indexer
    /// throws KeyNotFoundException for a missing key, so use TryFind when a session may have no
    /// entry.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Response>> addPhoneNumber;

    /// <summary>
    /// Uses the same MobileUserSession.Key type as every other map, so one key finds a session's
    /// entry in each map that has one.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Response>> clearPhoneNumber;

    /// <summary>
    /// Backs RefreshVerificationTokenCommands; the field and property names differ but they expose
    /// the same map.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Response>> refreshVerificationCode;

    /// <summary>
    /// Per-session state of the command that sends the typed code; its Response carries the session
    /// version the screen waits for.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Response>> verify;

    /// <summary>
    /// The last field in declaration order, so it is compared last and hashed first.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Response>> close;

    /// <summary>
    /// Stores the six maps in parameter order, which matches the Field indices 0 to 5 below.
    /// Nothing here checks the maps or requires them to share keys, so a session may appear in some
    /// maps and not in others.
    /// </summary>
    public State(FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Response>> agreeToTermsAndConditionsCommands, FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Response>> enterPhoneNumberCommands, FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Response>> clearPhoneNumberCommands, FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Response>> refreshVerificationTokenCommands, FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Response>> verifyCommands, FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Response>> closeCommands)
    {
        this.addTermsAndConditions = agreeToTermsAndConditionsCommands;
        this.addPhoneNumber = enterPhoneNumberCommands;
        this.clearPhoneNumber = clearPhoneNumberCommands;
        this.refreshVerificationCode = refreshVerificationTokenCommands;
        this.verify = verifyCommands;
        this.close = closeCommands;
    }

    /// <summary>
    /// The CompilationMapping index gives each property's position in the record, and FSharp.Core
    /// reflection such as FSharpValue.GetRecordFields relies on it. It must stay in step with the
    /// constructor's parameter order.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Response>> AgreeToTermsAndConditionsCommands => addTermsAndConditions;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Response>> EnterPhoneNumberCommands => addPhoneNumber;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Response>> ClearPhoneNumberCommands => clearPhoneNumber;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Response>> RefreshVerificationTokenCommands => refreshVerificationCode;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Response>> VerifyCommands => verify;

    /// <summary>
    /// Index 5 is the last field. A seventh map needs index 6 plus new terms in the constructor,
    /// CompareTo, GetHashCode and both Equals overloads.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Response>> CloseCommands => close;

    /// <summary>
    /// Formats the whole record, all six maps included, with FSharp.Core's structured %+A printer,
    /// so the text grows with the number of sessions in each map.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A")).Invoke(this);

    /// <summary>
    /// Passes LanguagePrimitives.GenericComparer, so sorting States with their default ordering
    /// runs FSharp.Core's generic comparison on each map in turn.
    /// </summary>
    public int CompareTo(State obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A non-State argument throws InvalidCastException at the cast, while null passes the cast and
    /// leads to a result of 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((State)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((State)obj, comp);

    /// <summary>
    /// Fields are compared in declaration order; a later field decides only when all earlier ones
    /// tie.
    /// </summary>
    private int CompareTo(State obj, IComparer comp)
    {
        // A null argument counts as smaller, so this State compares greater.
        if (obj is null)
        {
            return 1;
        }
        int result;
        // Each map is compared with comp, and the first map that differs decides. For example, if
        // the terms maps are equal but the phone-number maps differ, the result comes from the
        // phone-number maps and the later four maps are never compared.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Response>>>(comp, addTermsAndConditions, obj.addTermsAndConditions);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Response>>>(comp, addPhoneNumber, obj.addPhoneNumber);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Response>>>(comp, clearPhoneNumber, obj.clearPhoneNumber);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Response>>>(comp, refreshVerificationCode, obj.refreshVerificationCode);
        if (result != 0)
        {
            return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Response>>>(comp, verify, obj.verify);
        if (result != 0)
        {
            return result;
        }
        // The close maps decide only when the five maps before them tie, and their result is
        // returned as is, so 0 here means the States are equal in all six maps.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Response>>>(comp, close, obj.close);
    }

    /// <summary>
    /// Feeds the maps into the hash in the reverse of declaration order, close first and
    /// terms-and-conditions last, folding each one into the running value.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Each step adds the constant, the map's hash and (hash << 6) + (hash >> 2) of the running
        // value. For a running hash of 8 that last term is 512 + 2 = 514, so the order of the maps
        // changes the result.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Response>>>(comp, close) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Response>>>(comp, verify) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Response>>>(comp, refreshVerificationCode) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Response>>>(comp, clearPhoneNumber) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Response>>>(comp, addPhoneNumber) + ((hash << 6) + (hash >> 2)));
        // The terms map is mixed in last, so its hash reaches the result with no further shifting.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Response>>>(comp, addTermsAndConditions) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Hashes with LanguagePrimitives.GenericEqualityComparer. States that are equal field by field
    /// get the same hash, because the same maps are fed in the same order.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Checks the maps in declaration order with the given comparer and stops at the first pair
    /// that differs; a null argument gives false.
    /// </summary>
    public bool Equals(State obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Response>>>(comp, addTermsAndConditions, obj.addTermsAndConditions)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Response>>>(comp, addPhoneNumber, obj.addPhoneNumber)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Response>>>(comp, clearPhoneNumber, obj.clearPhoneNumber)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Response>>>(comp, refreshVerificationCode, obj.refreshVerificationCode)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Response>>>(comp, verify, obj.verify)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Response>>>(comp, close, obj.close);

    /// <summary>
    /// Anything that is not a State, null included, gives false instead of throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is State other && Equals(other, comp);

    /// <summary>
    /// Uses the equivalence-relation form of FSharp.Core's generic equality, which takes no
    /// comparer, so the result does not depend on one supplied by a caller. It also stops at the
    /// first map that differs.
    /// </summary>
    public bool Equals(State obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Response>>>(addTermsAndConditions, obj.addTermsAndConditions)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Response>>>(addPhoneNumber, obj.addPhoneNumber)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Response>>>(clearPhoneNumber, obj.clearPhoneNumber)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Response>>>(refreshVerificationCode, obj.refreshVerificationCode)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Response>>>(verify, obj.verify)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpMap<GarteNex.Shared.MobileUserSession.Key, CommandState<global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Request, string, global::GarteNex.Mobile.App.Shared.Authentication.CloseCommand.Response>>>(close, obj.close);

    /// <summary>
    /// Delegates to Equals(State) after a type test, so a non-State argument gives false.
    /// </summary>
    public override bool Equals(object obj) => obj is State other && Equals(other);
}
