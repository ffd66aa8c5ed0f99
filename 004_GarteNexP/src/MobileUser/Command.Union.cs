/*
 * Wraps an UpdateCommand as the only case of Command, so Tag is always 0 and equality, ordering
 * and hashing all defer to the wrapped UpdateCommand. Outside the assembly, a Command can be made
 * only through NewUpdate, since the constructor is internal.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.P.MobileUser;

/// <summary>
/// What may be asked of a user's profile: one Update that sets, removes or keeps each field.
/// Command.execute checks it against the profile's state and answers with the events it causes or
/// an ExecutionError.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class Command<Address> : IEquatable<Command<Address>>, IStructuralEquatable, IComparable<Command<Address>>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly UpdateCommand<Address> item;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<>))]
    [DebuggerNonUserCode]
    internal Command(UpdateCommand<Address> item)
    {
        this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Command<Address> NewUpdate(UpdateCommand<Address> item) => new(item);

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public UpdateCommand<Address> Item
    {
        [DebuggerNonUserCode] get => item;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => 0;
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command<Address>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command<Address>, string>, Unit, string, string, Command<Address>>("%+A")).Invoke(this);

    /// <summary>
    /// Goes through the object overload with F#'s generic comparer, which in turn compares the two
    /// UpdateCommand values.
    /// </summary>
    public int CompareTo(Command<Address> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null casts without error and reaches the comparer overload, giving 1; an object of another
    /// type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Command<Address>)obj);

    /// <summary>
    /// A null sorts before any command.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) =>
        obj is Command<Address> other ? item.CompareTo(other.item, comp) : 1;

    /// <summary>
    /// A fixed offset is added to the update's hash, so two commands that are Equal hash alike.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
        -1640531527 + item.GetHashCode(comp);

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// A null command is never equal; otherwise the wrapped updates decide, using the given
    /// comparer.
    /// </summary>
    public bool Equals(Command<Address> obj, IEqualityComparer comp) => obj is not null && item.Equals(obj.item, comp);

    public bool Equals(object obj, IEqualityComparer comp) => obj is Command<Address> other && Equals(other, comp);

    /// <summary>
    /// Same test, through UpdateCommand's own Equals.
    /// </summary>
    public bool Equals(Command<Address> obj) => obj is not null && item.Equals(obj.item);

    public override bool Equals(object obj) => obj is Command<Address> other && Equals(other);
}
