/*
 * Defines two immutable value types for online messages. SentOnlineMessage<Recipient> records a
 * recipient, a SentBody and an OnlineMessageStatus. State<Recipient, Address> is a single-case
 * union that wraps an optional OnlineMessage, with ValueNone meaning there is no message. Both
 * types compare, hash and test equality field by field in declaration order. Because the generic
 * Recipient has no known compare or equality members, it goes through the F# generic intrinsics,
 * which dispatch on the runtime value. The object and IComparer overloads unbox and then delegate
 * to the typed versions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using GarteNex.T.OnlineMessage;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace GarteNex.Mobile.App.Shared.OldOnlineMessage;

/// <summary>
/// F# record mapped with fields To, Body and Status at positions 0, 1 and 2; that position order is
/// also the order of comparison.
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
public readonly struct SentOnlineMessage<Recipient> : IEquatable<SentOnlineMessage<Recipient>>,
                                                      IStructuralEquatable,
                                                      IComparable<SentOnlineMessage<Recipient>>,
                                                      IComparable,
                                                      IStructuralComparable
{
    /// <summary>
    /// Stored as the generic Recipient, so comparing and hashing it use the F# generic helpers
    /// rather than a method of its own.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Recipient cto;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Recipient To
    {
        [DebuggerNonUserCode] get => cto;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly SentBody ctp;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public SentBody Body
    {
        [DebuggerNonUserCode] get => ctp;
    }

    /// <summary>
    /// Status is compared last, so it only decides the order of messages with equal recipient and
    /// body.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly OnlineMessageStatus ctq;
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public OnlineMessageStatus Status
    {
        [DebuggerNonUserCode] get => ctq;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                       DynamicallyAccessedMemberTypes.NonPublicFields |
                       DynamicallyAccessedMemberTypes.PublicProperties |
                       DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SentOnlineMessage<>))]
    public SentOnlineMessage(Recipient to, SentBody body, OnlineMessageStatus status)
    {
        this.cto = to;
        this.ctp = body;
        this.ctq = status;
    }

    public override string ToString() => PrintFormatToString(new PrintfFormat<FSharpFunc<SentOnlineMessage<Recipient>, string>,
                                                                              Unit,
                                                                              string,
                                                                              string,
                                                                              SentOnlineMessage<Recipient>>("%+A")).Invoke(this);

    /// <summary>
    /// Lexicographic: the recipient decides first; if it ties, the body decides; if that ties too,
    /// the status decides. Any nonzero intermediate result is returned at once.
    /// </summary>
    public int CompareTo(SentOnlineMessage<Recipient> obj)
    {
        ref var obj1 = ref obj;

        int num;
        num = GenericComparisonWithComparerIntrinsic<Recipient>(GenericComparer, cto, obj1.cto);
        if (num < 0)
            return num;

        if (num > 0)
            return num;

        num = ctp.CompareTo(obj1.ctp, GenericComparer);
        if (num < 0)
            return num;

        if (num > 0)
            return num;

        return ctq.CompareTo(obj1.ctq, GenericComparer);
    }

    /// <summary>
    /// Unboxes directly, so a null or an argument of another type throws rather than comparing.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((SentOnlineMessage<Recipient>)obj);

    /// <summary>
    /// Same three-step order as the typed CompareTo, but every step uses comp, including the
    /// generic Recipient comparison.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var obj1 = (SentOnlineMessage<Recipient>)obj;
        ref var obj2 = ref obj1;

        int num;
        num = GenericComparisonWithComparerIntrinsic<Recipient>(comp, cto, obj2.cto);
        if (num < 0)
            return num;

        if (num > 0)
            return num;

        num = ctp.CompareTo(obj2.ctp, comp);
        if (num < 0)
            return num;

        if (num > 0)
            return num;

        return ctq.CompareTo(obj2.ctq, comp);
    }

    /// <summary>
    /// Folds the three field hashes as num = constant + hash + (num &lt;&lt; 6) + (num &gt;&gt; 2),
    /// Status first, then Body, then To, with long arithmetic truncated to int. On the first step
    /// num is 0, so num becomes the constant plus the Status hash; Body and To then mix into that
    /// running value.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        var num = 0;
        num = (int)(-1640531527L + ((long)ctq.GetHashCode(comp) + ((long)(num << 6) + (long)(num >> 2))));
        num = (int)(-1640531527L + ((long)ctp.GetHashCode(comp) + ((long)(num << 6) + (long)(num >> 2))));
        num = (int)(-1640531527L + ((long)GenericHashWithComparerIntrinsic<Recipient>(comp, cto) + ((long)(num << 6) + (long)(num >> 2))));
        return num;
    }

    public override int GetHashCode() => GetHashCode(GenericEqualityComparer);

    /// <summary>
    /// Short-circuits in field order, so Body and Status are not compared once the recipients
    /// differ under comp.
    /// </summary>
    public bool Equals(SentOnlineMessage<Recipient> obj, IEqualityComparer comp) =>
        GenericEqualityWithComparerIntrinsic<Recipient>(comp, cto, ((SentOnlineMessage<Recipient>)obj).cto) &&
        ctp.Equals(((SentOnlineMessage<Recipient>)obj).ctp, comp) &&
        ctq.Equals(((SentOnlineMessage<Recipient>)obj).ctq, comp);

    /// <summary>
    /// Returns false instead of throwing when the argument is null or is not this exact closed
    /// generic type.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        object obj2 = obj;
        if (obj2 is SentOnlineMessage<Recipient>)
        {
            var obj1 = (SentOnlineMessage<Recipient>)obj;
            return Equals(obj1, comp);
        }

        return false;
    }

    /// <summary>
    /// Recipient uses the F# equivalence-relation equality helper, while Body and Status use their
    /// own Equals.
    /// </summary>
    public bool Equals(SentOnlineMessage<Recipient> obj) =>
        GenericEqualityERIntrinsic<Recipient>(cto, ((SentOnlineMessage<Recipient>)obj).cto) &&
        ctp.Equals(((SentOnlineMessage<Recipient>)obj).ctp) &&
        ctq.Equals(((SentOnlineMessage<Recipient>)obj).ctq);

    public override bool Equals(object obj)
    {
        object obj2 = obj;
        if (obj2 is SentOnlineMessage<Recipient>)
        {
            var obj1 = (SentOnlineMessage<Recipient>)obj;
            return Equals(obj1);
        }

        return false;
    }
}

/// <summary>
/// Single-case F# union: it always holds exactly one Item, and Tag is 0. RequireQualifiedAccess
/// means F# code must write State.State to name the case.
/// </summary>
[Struct]
[RequireQualifiedAccess]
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
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
[Serializable]
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
public readonly struct State<Recipient, Address> : IEquatable<State<Recipient, Address>>,
                                                   IStructuralEquatable,
                                                   IComparable<State<Recipient, Address>>,
                                                   IComparable,
                                                   IStructuralComparable
{
    /// <summary>
    /// Private, so values are built through NewState, the union-case factory.
    /// </summary>
    private State(FSharpValueOption<OnlineMessage<Recipient, Address>> item)
    {
        this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static State<Recipient, Address> NewState(FSharpValueOption<OnlineMessage<Recipient, Address>> item) => new(item);

    /// <summary>
    /// Feeds the DebuggerDisplay attribute; the %+0.8A format keeps the debugger text short, and
    /// the string is returned as object.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() => PrintFormatToString(new PrintfFormat<FSharpFunc<State<Recipient, Address>, string>,
                                                                     Unit,
                                                                     string,
                                                                     string,
                                                                     string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// ValueNone here means the state holds no online message; ValueNone orders before any
    /// ValueSome.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<OnlineMessage<Recipient, Address>> item;
    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public FSharpValueOption<OnlineMessage<Recipient, Address>> Item
    {
        [DebuggerNonUserCode] get => item;
    }

    /// <summary>
    /// Constant 0, because the union has only one case; F# pattern matching reads it to pick the
    /// case.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => 0;
    }

    public override string ToString() => PrintFormatToString(new PrintfFormat<FSharpFunc<State<Recipient, Address>, string>,
                                                                      Unit,
                                                                      string,
                                                                      string,
                                                                      State<Recipient, Address>>("%+A")).Invoke(this);

    /// <summary>
    /// There is only the one field, so the result is simply the comparison of the optional messages
    /// under GenericComparer.
    /// </summary>
    public int CompareTo(State<Recipient, Address> obj)
    {
        ref var obj1 = ref obj;
        return item.CompareTo(obj1.item, GenericComparer);
    }

    /// <summary>
    /// Unboxes directly, so an argument that is null or of another type throws.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((State<Recipient, Address>)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var obj1 = (State<Recipient, Address>)obj;
        ref var obj2 = ref obj1;

        return item.CompareTo(obj2.item, comp);
    }

    /// <summary>
    /// Uses the same mixing step as the record types with num starting at 0, so the result is the
    /// constant plus the Item hash, truncated to int.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        var num = 0;

        num = (int)(-1640531527L + ((long)(
                      ((FSharpValueOption<OnlineMessage<Recipient, Address>>)item).GetHashCode(comp) +
                      ((long)(num << 6) + (long)(num >> 2))
                  )));

        return num;
    }

    public override int GetHashCode() => GetHashCode(GenericEqualityComparer);

    /// <summary>
    /// Equality is simply equality of the wrapped optional messages under comp.
    /// </summary>
    public bool Equals(State<Recipient, Address> obj, IEqualityComparer comp)
    {
        ref var obj1 = ref obj;
        return item.Equals(obj1.item, comp);
    }

    /// <summary>
    /// An argument that is null or of another type yields false, not an exception.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        object obj2 = obj;
        if (obj2 is State<Recipient, Address>)
        {
            var obj1 = (State<Recipient, Address>)obj;
            return Equals(obj1, comp);
        }

        return false;
    }

    /// <summary>
    /// Goes through the F# equivalence-relation equality helper on the optional message rather than
    /// a custom comparer.
    /// </summary>
    public bool Equals(State<Recipient, Address> obj)
    {
        ref var obj1 = ref obj;
        return GenericEqualityERIntrinsic(item, obj1.item);
    }

    public override bool Equals(object obj)
    {
        object obj2 = obj;
        if (obj2 is State<Recipient, Address>)
        {
            var obj1 = (State<Recipient, Address>)obj;
            return Equals(obj1);
        }

        return false;
    }
}
