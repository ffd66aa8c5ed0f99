/*
 * Single-case union that wraps an optional OnlineMessage, so one reference object stands for
 * either no message yet (ValueNone) or the current message (ValueSome). The constructor is
 * internal, so code outside the assembly gets instances from NewState, and Tag is fixed at 0.
 * Equality, hashing and ordering all delegate to FSharp.Core generic helpers on the wrapped value
 * option. The parameterless overloads supply the default generic comparer or equality comparer.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.OnlineMessage;

/// <summary>
/// A chat message as its events leave it: ValueNone until it is received or sent.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class State<Recipient, Address, Sender> : IEquatable<State<Recipient, Address, Sender>>, IStructuralEquatable, IComparable<State<Recipient, Address, Sender>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The only field; it is set once by the constructor and never changed, so a new state needs a
    /// new instance.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<OnlineMessage<Recipient, Address, Sender>> item;

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public FSharpValueOption<OnlineMessage<Recipient, Address, Sender>> Item
    {
        [DebuggerNonUserCode] get => item;
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(State<,,>))]
    [DebuggerNonUserCode]
    internal State(FSharpValueOption<OnlineMessage<Recipient, Address, Sender>> item)
    {
        this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static State<Recipient, Address, Sender> NewState(FSharpValueOption<OnlineMessage<Recipient, Address, Sender>> item) => new State<Recipient, Address, Sender>(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        // Always 0 because the union has one case, so there is nothing for callers to switch on.
        [DebuggerNonUserCode] get => 0;
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute on the class, rendering the value with F# structured
    /// formatting.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State<Recipient, Address, Sender>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State<Recipient, Address, Sender>, string>, Unit, string, string, State<Recipient, Address, Sender>>("%+A")).Invoke(this);

    public int CompareTo(State<Recipient, Address, Sender> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Casts obj: another type throws InvalidCastException, while null passes the cast and reaches
    /// the null check, which returns 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((State<Recipient, Address, Sender>)obj);

    /// <summary>
    /// Fields are compared in order; a null sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (State<Recipient, Address, Sender>)obj;
        if (other is null) return 1;
        int num;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, other.item);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num = 0;
        // num starts at 0, so the shift term is 0 and the hash is -1640531527 plus the value
        // option's hash under comp.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item) + ((num << 6) + (num >> 2)));
        return num;
    }

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// A null obj gives false before item is read, so comparing with a missing state never
    /// dereferences null.
    /// </summary>
    public bool Equals(State<Recipient, Address, Sender> obj, IEqualityComparer comp) =>
        obj is not null
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, obj.item);

    public bool Equals(object obj, IEqualityComparer comp) => obj is State<Recipient, Address, Sender> other && Equals(other, comp);

    /// <summary>
    /// Unlike the overload above, this uses FSharp.Core's default generic equality rather than a
    /// passed comparer.
    /// </summary>
    public bool Equals(State<Recipient, Address, Sender> obj) =>
        obj is not null
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, obj.item);

    public override bool Equals(object obj) => obj is State<Recipient, Address, Sender> other && Equals(other);
}
