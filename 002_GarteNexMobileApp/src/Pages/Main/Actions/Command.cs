/*
 * Models the four action-button presses as a closed set of cases, each one shared instance picked
 * out by its tag number. No case carries data, so equality, hashing and ordering all reduce to the
 * integer tag, and each Is property tests it. The constructor is internal, so callers outside the
 * assembly can only use the four shared instances.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Main.Actions;

/// <summary>
/// The action button pressed: call, chat, SOS or video call.
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class Command : IEquatable<Command>, IStructuralEquatable, IComparable<Command>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Case numbers; they match the tags given to the shared instances and fix the order CompareTo
    /// uses.
    /// </summary>
    public static class Tags
    {
        public const int Call = 0;
        public const int Chat = 1;
        public const int Sos = 2;
        public const int MakeVideoCall = 3;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DebuggerNonUserCode]
    internal Command(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Each case is created once during static initialisation, so commands obtained through these
    /// properties are also equal by reference.
    /// </summary>
    internal static readonly Command _unique_Call = new(0);

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Command Call => _unique_Call;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsCall => _tag == 0;

    internal static readonly Command _unique_Chat = new(1);

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Command Chat => _unique_Chat;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsChat => _tag == 1;

    internal static readonly Command _unique_Sos = new(2);

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Command Sos => _unique_Sos;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSos => _tag == 2;

    internal static readonly Command _unique_MakeVideoCall = new(3);

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Command MakeVideoCall => _unique_MakeVideoCall;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMakeVideoCall => _tag == 3;

    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, Command>("%+A")).Invoke(this);

    /// <summary>
    /// Cases order by their number; a null sorts before any case.
    /// </summary>
    public int CompareTo(Command obj) => obj is null ? 1 : _tag - obj._tag;

    /// <summary>
    /// Casts first: null yields 1 from the typed overload, and an object of another type throws
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Command)obj);

    /// <summary>
    /// The comparer is not consulted because the tag is the whole value; for example Chat against
    /// Sos gives 1 - 2 = -1.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((Command)obj);

    /// <summary>
    /// The hash is the tag itself, so Call hashes to 0 and MakeVideoCall to 3.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => _tag;

    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(Command obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag;

    public bool Equals(object obj, IEqualityComparer comp) => obj is Command other && Equals(other, comp);

    public bool Equals(Command obj) => obj is not null && _tag == obj._tag;

    /// <summary>
    /// Null, or an object of any other type, is never equal.
    /// </summary>
    public override bool Equals(object obj) => obj is Command other && Equals(other);
}
