/*
 * Models a closed choice of five commands as one abstract class that keeps the case number in a
 * field. Four cases are nested subclasses holding one payload each, created through the New
 * factories. Close has no payload and is a single shared instance per closed generic type.
 * Equality, hashing and ordering first test the case number, then cast both sides to the matching
 * subclass and hand the payloads to the F# core library's generic helpers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.S.MessagingSession;

/// <summary>
/// What may be asked of a messaging conversation. TCommandExecutionStateEvent.Execute checks each
/// against the State and answers with the events it causes or an ExecutionError.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Command<Direction, Operator> : IEquatable<Command<Direction, Operator>>, IStructuralEquatable, IComparable<Command<Direction, Operator>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// These case numbers are the same values each case class passes to the base constructor and
    /// the Is properties test, so callers can switch on Tag with them.
    /// </summary>
    public static class Tags
    {
        public const int OpenAndAssign = 0;
        public const int Open = 1;
        public const int AssignOperator = 2;
        public const int RevokeOperator = 3;
        public const int Close = 4;
    }

    /// <summary>
    /// Each case class hard-codes its own number, so the tag alone tells which subclass an instance
    /// is, and the casts in the methods below depend on that.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,>))]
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
    /// Every call allocates a new case object, so two commands built from equal payloads are equal
    /// by value but are not the same reference.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Command<Direction, Operator> NewOpenAndAssign(OpenAndAssignCommand<Operator> item) => new OpenAndAssign(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsOpenAndAssign => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Command<Direction, Operator> NewOpen(OpenCommand item) => new Open(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsOpen => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Command<Direction, Operator> NewAssignOperator(AssignOperatorCommand<Operator> item) => new AssignOperator(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAssignOperator => _tag == 2;

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Command<Direction, Operator> NewRevokeOperator(RevokeOperatorCommand<Direction, Operator> item) => new RevokeOperator(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRevokeOperator => _tag == 3;

    /// <summary>
    /// Because Close carries nothing, one instance created with the type serves every request for
    /// Close. Each generic instantiation gets its own instance.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Command<Direction, Operator> _unique_Close = new _Close();

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Command<Direction, Operator> Close
    {
        // Always returns the same object, so a reference check also works for Close.
        [DebuggerNonUserCode] get => _unique_Close;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsClose => _tag == 4;

    /// <summary>
    /// The case classes are public so that callers can test them with type patterns and read Item.
    /// Their constructors are internal, which leaves the matching New factory as the only way to
    /// build one.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class OpenAndAssign : Command<Direction, Operator>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly OpenAndAssignCommand<Operator> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,>))]
        [DebuggerNonUserCode]
        internal OpenAndAssign(OpenAndAssignCommand<Operator> item)
            : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public OpenAndAssignCommand<Operator> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Open : Command<Direction, Operator>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly OpenCommand item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,>))]
        [DebuggerNonUserCode]
        internal Open(OpenCommand item)
            : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public OpenCommand Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AssignOperator : Command<Direction, Operator>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AssignOperatorCommand<Operator> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,>))]
        [DebuggerNonUserCode]
        internal AssignOperator(AssignOperatorCommand<Operator> item)
            : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public AssignOperatorCommand<Operator> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RevokeOperator : Command<Direction, Operator>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly RevokeOperatorCommand<Direction, Operator> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,>))]
        [DebuggerNonUserCode]
        internal RevokeOperator(RevokeOperatorCommand<Direction, Operator> item)
            : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public RevokeOperatorCommand<Direction, Operator> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Internal and without fields, this class exists only to carry tag 4 for the shared Close
    /// instance.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _Close : Command<Direction, Operator>
    {
        [DebuggerNonUserCode]
        internal _Close()
            : base(4)
        {
        }
    }

    /// <summary>
    /// The debugger shows this text, through the DebuggerDisplay attribute on the class and on each
    /// case, using the "%+0.8A" format instead of ToString's.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command<Direction, Operator>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Prints the case name together with its payload in the F# "%+A" structured format.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command<Direction, Operator>, string>, Unit, string, string, Command<Direction, Operator>>("%+A")).Invoke(this);

    public int CompareTo(Command<Direction, Operator> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null obj casts to null and is handled by the overload below, while an object of another
    /// type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Command<Direction, Operator>)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their payloads. A null
    /// sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (Command<Direction, Operator>)obj;
        // Any value sorts after null.
        if (other is null) return 1;
        // Different cases order by case number alone. For example, Open (1) against RevokeOperator
        // (3) returns -2, so Open comes first. Tags run only from 0 to 4, so the subtraction
        // cannot overflow.
        if (_tag != other._tag) return _tag - other._tag;
        switch (_tag)
        {
            case 0:
                // Within the same case, the payloads decide the order through comp.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((OpenAndAssign)this).item, ((OpenAndAssign)other).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((Open)this).item, ((Open)other).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((AssignOperator)this).item, ((AssignOperator)other).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((RevokeOperator)this).item, ((RevokeOperator)other).item);
            default:
                // Only Close reaches this branch, and since it has no payload, two Close values
                // tie.
                return 0;
        }
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Seeding with the tag keeps equal payloads in different cases apart. For AssignOperator,
        // tag 2 adds (2<<6)+(2>>2) = 128 to the constant plus the item's hash, whereas
        // OpenAndAssign, with tag 0, adds nothing.
        int num = _tag;
        switch (_tag)
        {
            case 0:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((OpenAndAssign)this).item) + ((num << 6) + (num >> 2)));
            case 1:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((Open)this).item) + ((num << 6) + (num >> 2)));
            case 2:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((AssignOperator)this).item) + ((num << 6) + (num >> 2)));
            case 3:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((RevokeOperator)this).item) + ((num << 6) + (num >> 2)));
            default:
                // Close hashes to its tag, 4, which matches the shared instance's constant
                // equality.
                return _tag;
        }
    }

    /// <summary>
    /// Being sealed means the case classes cannot replace this method, so every case hashes through
    /// the switch above.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(Command<Direction, Operator> obj, IEqualityComparer comp)
    {
        // Null or a different case is rejected before any cast, and the casts below hold because
        // the two tags match.
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((OpenAndAssign)this).item, ((OpenAndAssign)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Open)this).item, ((Open)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((AssignOperator)this).item, ((AssignOperator)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((RevokeOperator)this).item, ((RevokeOperator)obj).item);
            default:
                // Two Close values are always equal.
                return true;
        }
    }

    public bool Equals(object obj, IEqualityComparer comp) => obj is Command<Direction, Operator> other && Equals(other, comp);

    /// <summary>
    /// Uses equivalence-relation equality on the payloads, under which a floating NaN equals
    /// itself, unlike a comparer that follows IEEE rules.
    /// </summary>
    public bool Equals(Command<Direction, Operator> obj)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((OpenAndAssign)this).item, ((OpenAndAssign)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Open)this).item, ((Open)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((AssignOperator)this).item, ((AssignOperator)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((RevokeOperator)this).item, ((RevokeOperator)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Returns false, without throwing, for null or for any type other than Command.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is Command<Direction, Operator> other && Equals(other);
}
