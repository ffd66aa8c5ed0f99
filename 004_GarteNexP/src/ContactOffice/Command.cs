/*
 * Models the eight requests on a contact office's record as one closed set. An abstract base holds
 * an integer tag, with one nested subclass per request, each built through a static New… factory
 * and told apart by Tag or an Is… property. Every case but RemoveName wraps one command record as
 * Item; RemoveName has no payload, and its factory returns one shared instance. Equality, hashing
 * and ordering read the tag first and the matching case's payload second. Each switch must
 * therefore list the same cases as the constructors.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.P.ContactOffice;

/// <summary>
/// What a back office asks of a contact office's record. CommandModule.execute checks each against
/// the office's state and answers with the one event it causes or an ExecutionError.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class Command : IEquatable<Command>, IStructuralEquatable, IComparable<Command>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Case numbers as passed to each subclass's base constructor and tested by the Is… properties.
    /// They also set the order in which cases sort, so renumbering one changes both sorting and
    /// hashes.
    /// </summary>
    public static class Tags
    {
        public const int UpdateName = 0;
        public const int RemoveName = 1;
        public const int AddTag = 2;
        public const int RemoveTag = 3;
        public const int AddPrivatePhoneNumber = 4;
        public const int RemovePrivatePhoneNumber = 5;
        public const int AddPublicPhoneNumber = 6;
        public const int RemovePublicPhoneNumber = 7;
    }

    /// <summary>
    /// Set once by the case subclass; every switch in this class dispatches on it, and a value
    /// outside 0–7 would fall to the default branches.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal so code outside the assembly cannot invent a tag; DynamicDependency keeps the
    /// nested case types and their members for trimmed builds.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command))]
    [DebuggerNonUserCode]
    internal Command(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Hidden from the debugger but public, so callers can switch on it against the Tags constants.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode] get => _tag;
    }

    /// <summary>
    /// Makes a new UpdateName on each call; the UnionCase index 0 must equal the tag that
    /// constructor passes.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Command NewUpdateName(UpdateNameCommand item) => new UpdateName(item);

    /// <summary>
    /// Tests the stored tag, not the runtime type, so it always agrees with the switches below.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsUpdateName => _tag == 0;

    /// <summary>
    /// Created once when the type initialises and returned by both accessors, so every RemoveName
    /// obtained through them is the same reference.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Command _unique_RemoveName = new RemoveName();

    /// <summary>
    /// Allocates nothing; equality for this case never reaches a payload check, since there is
    /// none.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Command NewRemoveName() => _unique_RemoveName;

    // F# reflection, and so the JSON converter, reads a case without fields through get_<Case>.
    public static Command get_RemoveName() => _unique_RemoveName;

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRemoveName => _tag == 1;

    /// <summary>
    /// Each call allocates a new AddTag; two of them are equal by value when their tag strings are.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Command NewAddTag(AddTagCommand item) => new AddTag(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAddTag => _tag == 2;

    /// <summary>
    /// Index 3 pairs with RemoveTag's base(3); the two numbers must move together if cases are
    /// reordered.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static Command NewRemoveTag(RemoveTagCommand item) => new RemoveTag(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRemoveTag => _tag == 3;

    /// <summary>
    /// Wraps the private-number request in a new case object with tag 4.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static Command NewAddPrivatePhoneNumber(AddPrivatePhoneNumberCommand item) => new AddPrivatePhoneNumber(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAddPrivatePhoneNumber => _tag == 4;

    /// <summary>
    /// Tag 5; removal requests for private numbers compare only with each other once tags match.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static Command NewRemovePrivatePhoneNumber(RemovePrivatePhoneNumberCommand item) => new RemovePrivatePhoneNumber(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRemovePrivatePhoneNumber => _tag == 5;

    /// <summary>
    /// Wraps a public-number request as case 6.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static Command NewAddPublicPhoneNumber(AddPublicPhoneNumberCommand item) => new AddPublicPhoneNumber(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAddPublicPhoneNumber => _tag == 6;

    /// <summary>
    /// Last case, 7; its tag is the largest, so these commands sort after all others.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static Command NewRemovePublicPhoneNumber(RemovePublicPhoneNumberCommand item) => new RemovePublicPhoneNumber(item);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRemovePublicPhoneNumber => _tag == 7;

    /// <summary>
    /// Case 0. The base class's switches cast this to UpdateName whenever the tag is 0, so that tag
    /// must mean exactly this subclass.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class UpdateName : Command
    {
        /// <summary>
        /// Read directly by the base class's Equals, CompareTo and GetHashCode; Item only exposes
        /// it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly UpdateNameCommand item;

        /// <summary>
        /// Fixes tag 0; code outside the assembly goes through NewUpdateName.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command))]
        [DebuggerNonUserCode]
        internal UpdateName(UpdateNameCommand item)
            : base(0)
        {
            this.item = item;
        }

        /// <summary>
        /// Field 0 of case 0, which lets F# reflection find this property as the case's only field.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public UpdateNameCommand Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 1 has no payload, so every switch omits it: equality falls to default true, comparison
    /// to 0 and the hash to the tag 1 itself.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RemoveName : Command
    {
        /// <summary>
        /// Internal; NewRemoveName and get_RemoveName return the shared instance instead of calling
        /// this.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command))]
        [DebuggerNonUserCode]
        internal RemoveName()
            : base(1)
        {
        }
    }

    /// <summary>
    /// Case 2; its payload orders by AddTagCommand.CompareTo, an ordinal string comparison.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AddTag : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AddTagCommand item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command))]
        [DebuggerNonUserCode]
        internal AddTag(AddTagCommand item)
            : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public AddTagCommand Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 3. It has the same shape as AddTag but a different tag, so an AddTag and a RemoveTag
    /// for one string are never equal.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RemoveTag : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly RemoveTagCommand item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command))]
        [DebuggerNonUserCode]
        internal RemoveTag(RemoveTagCommand item)
            : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public RemoveTagCommand Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 4; its payload orders through Comparer&lt;PhoneNumber&gt;.Default, as
    /// AddPrivatePhoneNumberCommand.CompareTo does.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AddPrivatePhoneNumber : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AddPrivatePhoneNumberCommand item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command))]
        [DebuggerNonUserCode]
        internal AddPrivatePhoneNumber(AddPrivatePhoneNumberCommand item)
            : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public AddPrivatePhoneNumberCommand Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 5, tag 5; holds the private number to take away.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RemovePrivatePhoneNumber : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly RemovePrivatePhoneNumberCommand item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command))]
        [DebuggerNonUserCode]
        internal RemovePrivatePhoneNumber(RemovePrivatePhoneNumberCommand item)
            : base(5)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public RemovePrivatePhoneNumberCommand Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 6, the public counterpart of AddPrivatePhoneNumber; the differing tag keeps the two
    /// apart in equality and order.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AddPublicPhoneNumber : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AddPublicPhoneNumberCommand item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command))]
        [DebuggerNonUserCode]
        internal AddPublicPhoneNumber(AddPublicPhoneNumberCommand item)
            : base(6)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public AddPublicPhoneNumberCommand Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 7, tag 7; holds the public number to take away.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RemovePublicPhoneNumber : Command
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly RemovePublicPhoneNumberCommand item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Command))]
        [DebuggerNonUserCode]
        internal RemovePublicPhoneNumber(RemovePublicPhoneNumberCommand item)
            : base(7)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public RemovePublicPhoneNumberCommand Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute on the base and every case class, so the debugger shows
    /// F# %A text instead of a type name.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Prints the case name and its payload with F# %+A formatting; nothing here parses it back.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Command, string>, Unit, string, string, Command>("%+A")).Invoke(this);

    /// <summary>
    /// Supplies F#'s generic comparer for the payloads, then defers to the three-argument overload.
    /// </summary>
    public int CompareTo(Command obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// A null argument passes the cast and reaches the null check, so it returns 1; an object of
    /// another type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((Command)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their payloads. A null
    /// sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // Throws for an object of another type; null carries on to the next check.
        var other = (Command)obj;
        if (other is null) return 1;
        // Plain subtraction is enough because tags lie in 0–7: AddTag (2) against RemoveName (1)
        // gives 1, so AddTag sorts after.
        if (_tag != other._tag) return _tag - other._tag;
        // With equal tags both sides are the same subclass, so each cast below succeeds.
        switch (_tag)
        {
            case 0:
                // UpdateName payloads are compared through comp, the comparer passed in.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((UpdateName)this).item, ((UpdateName)other).item);
            case 2:
                // Ordinal string order, so a tag "B" sorts before "a" because 66 is less than 97.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((AddTag)this).item, ((AddTag)other).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((RemoveTag)this).item, ((RemoveTag)other).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((AddPrivatePhoneNumber)this).item, ((AddPrivatePhoneNumber)other).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((RemovePrivatePhoneNumber)this).item, ((RemovePrivatePhoneNumber)other).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((AddPublicPhoneNumber)this).item, ((AddPublicPhoneNumber)other).item);
            case 7:
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ((RemovePublicPhoneNumber)this).item, ((RemovePublicPhoneNumber)other).item);
            // Reached for RemoveName, which has nothing to compare, so any two of them sort as
            // equal.
            default:
                return 0;
        }
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Seeds the mix with the tag, so one payload under two cases hashes differently: the tag
        // term (t << 6) + (t >> 2) is 128 for AddTag and 192 for RemoveTag.
        int num = _tag;
        switch (_tag)
        {
            case 0:
                // For tag 0 the tag term is 0, so the result is just -1640531527 plus the
                // payload's hash.
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((UpdateName)this).item) + ((num << 6) + (num >> 2)));
            case 2:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((AddTag)this).item) + ((num << 6) + (num >> 2)));
            case 3:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((RemoveTag)this).item) + ((num << 6) + (num >> 2)));
            case 4:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((AddPrivatePhoneNumber)this).item) + ((num << 6) + (num >> 2)));
            case 5:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((RemovePrivatePhoneNumber)this).item) + ((num << 6) + (num >> 2)));
            case 6:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((AddPublicPhoneNumber)this).item) + ((num << 6) + (num >> 2)));
            case 7:
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ((RemovePublicPhoneNumber)this).item) + ((num << 6) + (num >> 2)));
            default:
                // RemoveName hashes to its tag, 1, in line with the equality that treats every
                // RemoveName as equal.
                return _tag;
        }
    }

    /// <summary>
    /// Sealed so no case subclass can return a hash that disagrees with Equals.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(Command obj, IEqualityComparer comp)
    {
        // Different cases are never equal, even with matching payloads; a null argument returns
        // false.
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((UpdateName)this).item, ((UpdateName)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((AddTag)this).item, ((AddTag)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((RemoveTag)this).item, ((RemoveTag)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((AddPrivatePhoneNumber)this).item, ((AddPrivatePhoneNumber)obj).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((RemovePrivatePhoneNumber)this).item, ((RemovePrivatePhoneNumber)obj).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((AddPublicPhoneNumber)this).item, ((AddPublicPhoneNumber)obj).item);
            case 7:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((RemovePublicPhoneNumber)this).item, ((RemovePublicPhoneNumber)obj).item);
            default:
                // RemoveName has no payload, so any two values of that case are equal whatever
                // their references.
                return true;
        }
    }

    /// <summary>
    /// False for null or a non-Command object, without throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is Command other && Equals(other, comp);

    /// <summary>
    /// Like the comparer overload above, but each payload uses F#'s equivalence-relation equality
    /// instead of a supplied comparer.
    /// </summary>
    public bool Equals(Command obj)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((UpdateName)this).item, ((UpdateName)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((AddTag)this).item, ((AddTag)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((RemoveTag)this).item, ((RemoveTag)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((AddPrivatePhoneNumber)this).item, ((AddPrivatePhoneNumber)obj).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((RemovePrivatePhoneNumber)this).item, ((RemovePrivatePhoneNumber)obj).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((AddPublicPhoneNumber)this).item, ((AddPublicPhoneNumber)obj).item);
            case 7:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((RemovePublicPhoneNumber)this).item, ((RemovePublicPhoneNumber)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Sealed so object equality follows the tag-then-payload rule for every case.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is Command other && Equals(other);
}
