/*
 * Models the commands a session can receive as a closed set of cases, each a nested subclass that
 * fixes its case number in _tag and holds one payload. EnsureCompletion carries an
 * EnsureCompletionCommand. Comparison, equality and hashing first look at _tag; only for a
 * matching case do they cast both sides to that case's subclass and hand the payloads to
 * FSharp.Core's generic helpers. Every constructor is internal, so outside code builds values
 * through NewEnsureCompletion and NewFoo.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession;

/// <summary>
/// What may be asked of a session. Foo carries a Never, so it can never be built.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Command : IEquatable<Command>, IStructuralEquatable, IComparable<Command>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Tags holds the numbers that Tag returns. Each must stay equal to the number its subclass
    /// passes to the base constructor, since every switch below casts on that match.
    /// </summary>
    public static class Tags
    {
        public const int EnsureCompletion = 0;
        public const int Foo = 1;
    }

    /// <summary>
    /// Set once by a subclass constructor. CompareTo, Equals and GetHashCode choose their casts
    /// from it, so a value that disagreed with the subclass would make those casts throw
    /// InvalidCastException.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command))]
    [DebuggerNonUserCode]
    internal Command(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => _tag;
    }

    /// <summary>
    /// Wraps item in a new EnsureCompletion with tag 0; equal payloads give Equal commands that are
    /// still separate objects.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Command NewEnsureCompletion(EnsureCompletionCommand item) => new EnsureCompletion(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEnsureCompletion
    {
        [DebuggerNonUserCode] get => Tag == 0;
    }

    /// <summary>
    /// Tag 1, so a Foo would sort after every EnsureCompletion.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Command NewFoo(GarteNex.Platform.Domain.Never item) => new Foo(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFoo
    {
        [DebuggerNonUserCode] get => Tag == 1;
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class EnsureCompletion : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly EnsureCompletionCommand item;

        /// <summary>
        /// Passes tag 0 to the base constructor, matching Tags.EnsureCompletion and the
        /// IsEnsureCompletion test.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command))]
        [DebuggerNonUserCode]
        internal EnsureCompletion(EnsureCompletionCommand item)
            : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public EnsureCompletionCommand Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Foo : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly GarteNex.Platform.Domain.Never item;

        /// <summary>
        /// Passes tag 1, matching Tags.Foo and IsFoo.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command))]
        [DebuggerNonUserCode]
        internal Foo(GarteNex.Platform.Domain.Never item)
            : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public GarteNex.Platform.Domain.Never Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, Command>("%+A")).Invoke(this);

    public int CompareTo(Command obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object obj) => CompareTo((Command)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their fields in order. A
    /// null sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (Command)obj;
        if (other is null) return 1;
        // Different cases order by tag alone: an EnsureCompletion (0) against a Foo (1) returns 0
        // - 1 = -1 without looking at either payload. With tags 0 and 1 the subtraction can't
        // overflow.
        if (_tag != other._tag) return _tag - other._tag;
        int num;
        // Reached only when both tags are equal, so both casts in a branch hit the same subclass
        // and can't fail.
        switch (_tag)
        {
            case 0:
            {
                var a = (EnsureCompletion)this;
                var b = (EnsureCompletion)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 1:
            {
                var a = (Foo)this;
                var b = (Foo)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            default:
                return 0;
        }
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        int num;
        switch (_tag)
        {
            case 0:
            {
                var a = (EnsureCompletion)this;
                // With num at 0, an EnsureCompletion hashes to the fixed constant plus its
                // payload's hash.
                num = 0;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 1:
            {
                var a = (Foo)this;
                // Starting at 1 instead adds (1 << 6) + (1 >> 2) = 64, so a Foo and an
                // EnsureCompletion with equal payload hashes still hash 64 apart.
                num = 1;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            default:
                return _tag;
        }
    }

    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(Command obj, IEqualityComparer comp)
    {
        // A tag mismatch returns false before any cast, which keeps the casts in the switch valid.
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((EnsureCompletion)this).item, ((EnsureCompletion)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Foo)this).item, ((Foo)obj).item);
            default:
                return true;
        }
    }

    public bool Equals(object obj, IEqualityComparer comp) => obj is Command other && Equals(other, comp);

    /// <summary>
    /// Takes no comparer: payloads are compared with FSharp.Core's ER equality, and Equals(object)
    /// lands here.
    /// </summary>
    public bool Equals(Command obj)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((EnsureCompletion)this).item, ((EnsureCompletion)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Foo)this).item, ((Foo)obj).item);
            default:
                return true;
        }
    }

    public sealed override bool Equals(object obj) => obj is Command other && Equals(other);
}
