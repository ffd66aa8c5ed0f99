/*
 * Defines a closed set of three kinds of followed entity, each a sealed nested subclass holding
 * one key. The base class records the case in an integer tag fixed at construction. Because the
 * constructors are internal, code outside this assembly builds cases through the static New...
 * factories. Comparison, equality and hashing run in the base class: it checks the tag first and
 * only then calls the case's virtual ...Fields override on the key. Those overrides cast the other
 * object to their own case, which holds because the tags already matched.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.T;

/// <summary>
/// A T entity a view follows: a session, one chat message, or a list of chat messages.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class EntityTarget : IEquatable<EntityTarget>, IStructuralEquatable, IComparable<EntityTarget>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The constants equal the tag each case constructor passes to the base (0, 1, 2) and the
    /// UnionCase index on its factory, so code may switch on Tag with them.
    /// </summary>
    public static class Tags
    {
        public const int MobileUserSession = 0;
        public const int OnlineMessage = 1;
        public const int OnlineMessageList = 2;
    }

    /// <summary>
    /// Set once by the base constructor and never changed; every Is... test, comparison and
    /// equality check reads it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so cases come only from the nested subclasses, each passing its own fixed tag.
    /// </summary>
    [DebuggerNonUserCode]
    internal EntityTarget(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Returns the case as the base type; callers read the key back through a cast to
    /// MobileUserSession or a pattern match.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static EntityTarget NewMobileUserSession(GarteNex.Shared.MobileUserSession.Key item) => new MobileUserSession(item);

    /// <summary>
    /// Reads only the tag, so no cast is needed; the other two Is... properties work the same way
    /// with tags 1 and 2.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMobileUserSession => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static EntityTarget NewOnlineMessage(GarteNex.Shared.OnlineMessage.Key item) => new OnlineMessage(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsOnlineMessage => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static EntityTarget NewOnlineMessageList(global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key item) => new OnlineMessageList(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsOnlineMessageList => _tag == 2;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EntityTarget, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EntityTarget, string>, Unit, string, string, EntityTarget>("%+A")).Invoke(this);

    public int CompareTo(EntityTarget obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The cast throws InvalidCastException for an object of another type. A null argument casts to
    /// null and the result is 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((EntityTarget)obj);

    public int CompareTo(object obj, IComparer comp) => CompareTo((EntityTarget)obj, comp);

    /// <summary>
    /// The case number decides first; the payloads are compared only within the same case.
    /// </summary>
    private int CompareTo(EntityTarget obj, IComparer comp) =>
        obj is null ? 1 : _tag != obj._tag ? _tag - obj._tag : CompareFields(obj, comp);

    /// <summary>
    /// Defaults used only when a case does not override them; each of the three cases here
    /// overrides all four.
    /// </summary>
    internal virtual int CompareFields(EntityTarget obj, IComparer comp) => 0;

    internal virtual int HashFields(IEqualityComparer comp) => 0;

    internal virtual bool EqualsFields(EntityTarget obj, IEqualityComparer comp) => true;

    internal virtual bool EqualsFields(EntityTarget obj) => true;

    /// <summary>
    /// Mixes the tag into the case's field hash. For tag 1 the mix is (1 &lt;&lt; 6) + (1 &gt;&gt;
    /// 2) = 64, so an OnlineMessage hashes to -1640531527 + HashFields(comp) + 64.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => -1640531527 + (HashFields(comp) + ((_tag << 6) + (_tag >> 2)));

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// The tag test comes before EqualsFields, so the override's cast to its own case never meets
    /// another case.
    /// </summary>
    public bool Equals(EntityTarget obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag && EqualsFields(obj, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is EntityTarget other && Equals(other, comp);

    public bool Equals(EntityTarget obj) => obj is not null && _tag == obj._tag && EqualsFields(obj);

    public override bool Equals(object obj) => obj is EntityTarget other && Equals(other);

    /// <summary>
    /// Case 0; its one field is a GarteNex.Shared.MobileUserSession.Key.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class MobileUserSession : EntityTarget
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly GarteNex.Shared.MobileUserSession.Key item;

        [DebuggerNonUserCode]
        internal MobileUserSession(GarteNex.Shared.MobileUserSession.Key item) : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public GarteNex.Shared.MobileUserSession.Key Item => item;

        /// <summary>
        /// The base calls this only after the tags matched, so the cast to MobileUserSession holds
        /// and the key comparison alone gives the result.
        /// </summary>
        internal override int CompareFields(EntityTarget obj, IComparer comp)
        {
            var other = (MobileUserSession)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<GarteNex.Shared.MobileUserSession.Key>(comp, item, other.item);
        }

        /// <summary>
        /// Starts at 0, so the mix term is 0 and the result is -1640531527 plus the key's hash. The
        /// base then adds the constant again and the tag mix, which is 0 for tag 0.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GarteNex.Shared.MobileUserSession.Key>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// Compares the keys with the comparer passed in; the cast holds because the base checked
        /// the tags first.
        /// </summary>
        internal override bool EqualsFields(EntityTarget obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GarteNex.Shared.MobileUserSession.Key>(comp, item, ((MobileUserSession)obj).item);

        internal override bool EqualsFields(EntityTarget obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GarteNex.Shared.MobileUserSession.Key>(item, ((MobileUserSession)obj).item);
    }

    /// <summary>
    /// Case 1; its one field is a GarteNex.Shared.OnlineMessage.Key, and its members follow the
    /// same pattern as case 0.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class OnlineMessage : EntityTarget
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly GarteNex.Shared.OnlineMessage.Key item;

        [DebuggerNonUserCode]
        internal OnlineMessage(GarteNex.Shared.OnlineMessage.Key item) : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public GarteNex.Shared.OnlineMessage.Key Item => item;

        internal override int CompareFields(EntityTarget obj, IComparer comp)
        {
            var other = (OnlineMessage)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<GarteNex.Shared.OnlineMessage.Key>(comp, item, other.item);
        }

        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GarteNex.Shared.OnlineMessage.Key>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(EntityTarget obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GarteNex.Shared.OnlineMessage.Key>(comp, item, ((OnlineMessage)obj).item);

        internal override bool EqualsFields(EntityTarget obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GarteNex.Shared.OnlineMessage.Key>(item, ((OnlineMessage)obj).item);
    }

    /// <summary>
    /// Case 2; unlike the other two cases, its key type comes from this app's T namespace rather
    /// than GarteNex.Shared.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class OnlineMessageList : EntityTarget
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key item;

        [DebuggerNonUserCode]
        internal OnlineMessageList(global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key item) : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key Item => item;

        /// <summary>
        /// Once the base has found both tags equal to 2, two lists are ordered by their keys alone.
        /// </summary>
        internal override int CompareFields(EntityTarget obj, IComparer comp)
        {
            var other = (OnlineMessageList)obj;
            int result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key>(comp, item, other.item);
        }

        /// <summary>
        /// Yields -1640531527 plus the list key's hash. The base then adds the constant again and
        /// the tag mix for 2, (2 &lt;&lt; 6) + (2 &gt;&gt; 2) = 128.
        /// </summary>
        internal override int HashFields(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key>(comp, item) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        internal override bool EqualsFields(EntityTarget obj, IEqualityComparer comp) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key>(comp, item, ((OnlineMessageList)obj).item);

        internal override bool EqualsFields(EntityTarget obj) =>
            LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key>(item, ((OnlineMessageList)obj).item);
    }
}
