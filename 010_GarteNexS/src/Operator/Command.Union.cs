/*
 * Represents a closed set of six operator commands as one abstract base with a nested subclass per
 * case, each holding a single payload of its matching command type. The integer _tag is fixed by
 * each case constructor. Every Is… property and every switch in CompareTo, GetHashCode and Equals
 * reads it, and those switches cast to the case class the tag names, so tag and subclass must
 * always agree. The constructors are internal, so code outside this assembly builds values through
 * the static New… factories. Comparison, equality and hashing work on the tag and then on the
 * payloads, through FSharp.Core generic helpers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.S.Operator;

/// <summary>
/// What may be asked of an operator's directions, centres and groups. Command.execute checks each
/// against the State and answers with the events it causes or an ExecutionError.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Command<Direction, Centre, Group> : IEquatable<Command<Direction, Centre, Group>>, IStructuralEquatable, IComparable<Command<Direction, Centre, Group>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Numbers naming each case. Each must equal the base(n) value its case class passes and the
    /// literal the matching Is… property tests. CompareTo also sorts by these numbers and
    /// GetHashCode mixes them in, so renumbering a case changes sort order and hash values.
    /// </summary>
    public static class Tags
    {
        public const int AddDirection = 0;
        public const int EnableDirection = 1;
        public const int DisableDirection = 2;
        public const int RemoveDirection = 3;
        public const int AddCentre = 4;
        public const int RemoveGroup = 5;
    }

    /// <summary>
    /// Case number, set once by the base constructor. The casts in CompareTo, GetHashCode and both
    /// Equals methods trust it to name the runtime subclass; a mismatch would throw
    /// InvalidCastException there.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Asks the .NET trimmer to keep the listed member kinds of Command&lt;,,&gt; whenever this
    /// constructor is kept, so reflection-based code such as the %A printing below can still reach
    /// the case classes and their fields.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,,>))]
    [DebuggerNonUserCode]
    internal Command(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Read-only view of _tag; its values match the constants in Tags.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => _tag;
    }

    /// <summary>
    /// Builds case 0 and stores item as given, with no check; the UnionCase number here matches the
    /// base(0) that AddDirection passes.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Command<Direction, Centre, Group> NewAddDirection(AddDirectionCommand<Direction> item) => new AddDirection(item);

    /// <summary>
    /// Among the case classes here only AddDirection passes 0 to the base constructor, so this
    /// answers the same as a type test.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAddDirection => _tag == 0;

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Command<Direction, Centre, Group> NewEnableDirection(EnableDirectionCommand<Direction> item) => new EnableDirection(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsEnableDirection => _tag == 1;

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Command<Direction, Centre, Group> NewDisableDirection(DisableDirectionCommand<Direction> item) => new DisableDirection(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDisableDirection => _tag == 2;

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Command<Direction, Centre, Group> NewRemoveDirection(RemoveDirectionCommand<Direction> item) => new RemoveDirection(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRemoveDirection => _tag == 3;

    /// <summary>
    /// Unlike the four direction cases, this one takes a command over the Centre type parameter.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Command<Direction, Centre, Group> NewAddCentre(AddCentreCommand<Centre> item) => new AddCentre(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAddCentre => _tag == 4;

    /// <summary>
    /// Case 5 is the only one over the Group type parameter; having the highest number, it sorts
    /// after all other cases.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static Command<Direction, Centre, Group> NewRemoveGroup(RemoveGroupCommand<Group> item) => new RemoveGroup(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRemoveGroup => _tag == 5;

    /// <summary>
    /// Case 0. Its single payload is fixed at construction; comparison, equality and hashing in the
    /// base class read the field directly rather than through Item.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AddDirection : Command<Direction, Centre, Group>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AddDirectionCommand<Direction> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,,>))]
        [DebuggerNonUserCode]
        internal AddDirection(AddDirectionCommand<Direction> item)
            : base(0)
        {
            this.item = item;
        }

        /// <summary>
        /// Marks Item as field 0 of union case 0 in the FSharp.Core mapping metadata.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public AddDirectionCommand<Direction> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 1, the same shape as AddDirection but carrying an EnableDirectionCommand.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class EnableDirection : Command<Direction, Centre, Group>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly EnableDirectionCommand<Direction> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,,>))]
        [DebuggerNonUserCode]
        internal EnableDirection(EnableDirectionCommand<Direction> item)
            : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public EnableDirectionCommand<Direction> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 2, carrying a DisableDirectionCommand.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class DisableDirection : Command<Direction, Centre, Group>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DisableDirectionCommand<Direction> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,,>))]
        [DebuggerNonUserCode]
        internal DisableDirection(DisableDirectionCommand<Direction> item)
            : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public DisableDirectionCommand<Direction> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 3, carrying a RemoveDirectionCommand.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RemoveDirection : Command<Direction, Centre, Group>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly RemoveDirectionCommand<Direction> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,,>))]
        [DebuggerNonUserCode]
        internal RemoveDirection(RemoveDirectionCommand<Direction> item)
            : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public RemoveDirectionCommand<Direction> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 4, the one case whose payload uses Centre.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AddCentre : Command<Direction, Centre, Group>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AddCentreCommand<Centre> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,,>))]
        [DebuggerNonUserCode]
        internal AddCentre(AddCentreCommand<Centre> item)
            : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public AddCentreCommand<Centre> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 5, whose payload uses Group.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RemoveGroup : Command<Direction, Centre, Group>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly RemoveGroupCommand<Group> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command<,,>))]
        [DebuggerNonUserCode]
        internal RemoveGroup(RemoveGroupCommand<Group> item)
            : base(5)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public RemoveGroupCommand<Group> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute on the base and on each case class; it formats with
    /// "%+0.8A", where ToString uses "%+A".
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command<Direction, Centre, Group>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Renders the case and its payload through FSharp.Core structured %A formatting, building a
    /// new format object on each call.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command<Direction, Centre, Group>, string>, Unit, string, string, Command<Direction, Centre, Group>>("%+A")).Invoke(this);

    /// <summary>
    /// Delegates with FSharp.Core's GenericComparer; a null obj reaches the null check there and
    /// yields 1.
    /// </summary>
    public int CompareTo(Command<Direction, Centre, Group> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// An obj of any other type throws InvalidCastException at this cast; null passes through and
    /// yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Command<Direction, Centre, Group>)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their payloads. A null
    /// sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // Same cast rule as the one-argument overload: an obj that is not a Command throws
        // InvalidCastException.
        var other = (Command<Direction, Centre, Group>)obj;
        if (other is null) return 1;
        // Tags run from 0 to 5, so the difference stays within -5..5. AddDirection (0) against
        // RemoveGroup (5) gives -5, so every AddDirection sorts first whatever its payload.
        if (_tag != other._tag) return _tag - other._tag;
        // The tags match here, so each pair of casts below names one case class for both this and
        // other, and the payloads compare with the comparer passed in.
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((AddDirection)this).item, ((AddDirection)other).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((EnableDirection)this).item, ((EnableDirection)other).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((DisableDirection)this).item, ((DisableDirection)other).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((RemoveDirection)this).item, ((RemoveDirection)other).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((AddCentre)this).item, ((AddCentre)other).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((RemoveGroup)this).item, ((RemoveGroup)other).item);
            default:
                return 0;
        }
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // The tag enters as (num << 6) + (num >> 2) before the fixed constant is added. For tag 4
        // that puts 256 + 1 = 257 on top of the payload hash, for tag 1 it adds 64 + 0 = 64, and
        // for tag 0 nothing, so an AddDirection hashes as the constant plus its payload hash.
        int num = _tag;
        // Only the payload of the current case is hashed, through the comparer passed in.
        switch (_tag)
        {
            case 0:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((AddDirection)this).item) + ((num << 6) + (num >> 2)));
            case 1:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((EnableDirection)this).item) + ((num << 6) + (num >> 2)));
            case 2:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((DisableDirection)this).item) + ((num << 6) + (num >> 2)));
            case 3:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((RemoveDirection)this).item) + ((num << 6) + (num >> 2)));
            case 4:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((AddCentre)this).item) + ((num << 6) + (num >> 2)));
            case 5:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((RemoveGroup)this).item) + ((num << 6) + (num >> 2)));
            default:
                return _tag;
        }
    }

    /// <summary>
    /// Sealed, so no case class can replace it; payload hashes come from FSharp.Core's
    /// GenericEqualityComparer.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(Command<Direction, Centre, Group> obj, IEqualityComparer comp)
    {
        // Values of different cases are never equal, and a null obj is unequal; in both of these
        // cases no payload is looked at.
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((AddDirection)this).item, ((AddDirection)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((EnableDirection)this).item, ((EnableDirection)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((DisableDirection)this).item, ((DisableDirection)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((RemoveDirection)this).item, ((RemoveDirection)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((AddCentre)this).item, ((AddCentre)obj).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((RemoveGroup)this).item, ((RemoveGroup)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Anything that is not a Command, null included, is unequal without the typed overload being
    /// called.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is Command<Direction, Centre, Group> other && Equals(other, comp);

    /// <summary>
    /// Same shape as the comparer overload, but payloads go through FSharp.Core's ER generic
    /// equality and no comparer is passed in.
    /// </summary>
    public bool Equals(Command<Direction, Centre, Group> obj)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((AddDirection)this).item, ((AddDirection)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((EnableDirection)this).item, ((EnableDirection)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((DisableDirection)this).item, ((DisableDirection)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((RemoveDirection)this).item, ((RemoveDirection)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((AddCentre)this).item, ((AddCentre)obj).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((RemoveGroup)this).item, ((RemoveGroup)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Sealed like GetHashCode(), so every case class uses this equality; an obj that is null or
    /// not a Command returns false.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is Command<Direction, Centre, Group> other && Equals(other);
}
