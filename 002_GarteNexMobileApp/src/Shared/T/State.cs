/*
 * Holds the app's followed entities as three immutable keyed sets: user sessions, chat messages
 * and message lists. StateModule.reducer builds a new State for each event. It replaces the one
 * set the event touches and passes the other two through unchanged, so an instance is never
 * altered in place. Equality and hashing are structural over the three sets, so two States built
 * from equal sets are equal and hash alike.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.T;

/// <summary>
/// The T entities the app follows: sessions, chat messages and lists of chat messages. Entity sets
/// have no order, so neither has this record.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class State : IEquatable<State>, IStructuralEquatable
{
    /// <summary>
    /// Keyed by session key. Each entry wraps the session state with an Int64Version.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly EntitySet<GarteNex.Shared.MobileUserSession.Key, string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>> mobileUserSession;

    /// <summary>
    /// Keyed by message key. The message state is typed by a phone number, a user address key and
    /// an employee key.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly EntitySet<GarteNex.Shared.OnlineMessage.Key, string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>> onlineMessages;

    /// <summary>
    /// Keyed by OnlineMessageList.Key, so the same initiator with different since values gets
    /// separate entries. Each entry holds a ResultSet.State of message keys rather than whole
    /// messages. It is versioned through DynamicVersion&lt;Int64Version&gt; instead of a plain
    /// Int64Version.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly EntitySet<global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key, string, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>> onlineMessageList;

    /// <summary>
    /// Takes the three sets in field order, and reducer passes the untouched ones straight back in.
    /// </summary>
    public State(EntitySet<GarteNex.Shared.MobileUserSession.Key, string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>> mobileUserSession, EntitySet<GarteNex.Shared.OnlineMessage.Key, string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>> onlineMessages, EntitySet<global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key, string, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>> onlineMessageList)
    {
        this.mobileUserSession = mobileUserSession;
        this.onlineMessages = onlineMessages;
        this.onlineMessageList = onlineMessageList;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public EntitySet<GarteNex.Shared.MobileUserSession.Key, string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>> MobileUserSession => mobileUserSession;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public EntitySet<GarteNex.Shared.OnlineMessage.Key, string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>> OnlineMessages => onlineMessages;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public EntitySet<global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key, string, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>> OnlineMessageList => onlineMessageList;

    /// <summary>
    /// Prints all three sets with the F# structured printer, so the output grows with the number of
    /// entries.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A")).Invoke(this);

    /// <summary>
    /// The fields are mixed in reverse order: lists, then messages, then sessions.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        // Each step is hash = -1640531527 + (fieldHash + (hash << 6) + (hash >> 2)) in unchecked
        // int arithmetic, so overflow wraps instead of throwing. With hash starting at 0, the
        // first step reduces to -1640531527 plus the hash of onlineMessageList.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<EntitySet<global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key, string, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>>(comp, onlineMessageList) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<EntitySet<GarteNex.Shared.OnlineMessage.Key, string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>>(comp, onlineMessages) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<EntitySet<GarteNex.Shared.MobileUserSession.Key, string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>>(comp, mobileUserSession) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Uses the F# generic equality comparer, so this hash agrees with Equals(State, comp) when
    /// that comparer is passed.
    /// </summary>
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Compares sessions, then messages, then lists, and stops at the first unequal set. How much
    /// work each check does depends on the EntitySet's own equality.
    /// </summary>
    public bool Equals(State obj, IEqualityComparer comp) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<EntitySet<GarteNex.Shared.MobileUserSession.Key, string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>>(comp, mobileUserSession, obj.mobileUserSession)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<EntitySet<GarteNex.Shared.OnlineMessage.Key, string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>>(comp, onlineMessages, obj.onlineMessages)
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<EntitySet<global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key, string, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>>(comp, onlineMessageList, obj.onlineMessageList);

    public bool Equals(object obj, IEqualityComparer comp) => obj is State other && Equals(other, comp);

    /// <summary>
    /// Checks the same field order as above, but with the library's equivalence-relation equality
    /// instead of a passed comparer.
    /// </summary>
    public bool Equals(State obj) =>
        obj is not null
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<EntitySet<GarteNex.Shared.MobileUserSession.Key, string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>>(mobileUserSession, obj.mobileUserSession)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<EntitySet<GarteNex.Shared.OnlineMessage.Key, string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>>(onlineMessages, obj.onlineMessages)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<EntitySet<global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key, string, Versioned<DynamicVersion<Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>>(onlineMessageList, obj.onlineMessageList);

    /// <summary>
    /// A non-State argument or null gives false.
    /// </summary>
    public override bool Equals(object obj) => obj is State other && Equals(other);
}
