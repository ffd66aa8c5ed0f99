/*
 * Models a received message body as a closed set of five cases: text, address, location, call
 * location and SOS signal. Each case is a nested subclass that wraps one payload object and passes
 * its fixed case number to the base constructor. The constructors are internal, so callers build
 * values only through the static New methods and branch on Tag or on the subclass type. Ordering,
 * hashing and equality all switch on that stored number, cast both values to the matching subclass
 * and then defer to the F# generic comparison, hash or equality of the payload. Two values
 * therefore agree only when both their case and their payload agree.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using GarteNex.T.OnlineMessage;

namespace GarteNex.T.OnlineMessageOld;

/// <summary>
/// What an old-format message from the user carries; call locations were not yet told apart by
/// audio and video.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class ReceivedBody<TBody> : IEquatable<ReceivedBody<TBody>>, IStructuralEquatable, IComparable<ReceivedBody<TBody>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Each constant equals the number its case passes to the base constructor and to its UnionCase
    /// mapping, so code can switch on Tag against these names. Changing one without the others
    /// would make Tag disagree with the subclass and would reorder comparisons.
    /// </summary>
    public static class Tags
    {
        public const int Text = 0;
        public const int Address = 1;
        public const int Location = 2;
        public const int CallLocation = 3;
        public const int SosSignal = 4;
    }

    /// <summary>
    /// Set once at construction and never changed. Every comparison, hash and equality below reads
    /// it to choose the subclass to cast to, so it must match the runtime subclass or those casts
    /// throw.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// DynamicDependency tells the .NET trimmer to keep the fields, properties and nested case
    /// types of the generic definition, so members reached only through reflection, such as by the
    /// %A printer, survive trimming. The constructor is internal, so only the nested case classes,
    /// which pass 0 to 4, set the tag.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReceivedBody<>))]
    [DebuggerNonUserCode]
    internal ReceivedBody(int _tag)
    {
        this._tag = _tag;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        // Returns the stored case number, 0 to 4 for the shown cases, matching the Tags constants.
        [DebuggerNonUserCode] get => _tag;
    }

    /// <summary>
    /// Each factory returns the base type, so the caller sees only ReceivedBody and must test Tag
    /// or the subclass before reading Item. No factory checks its argument for null.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ReceivedBody<TBody> NewText(TextBody item) => new Text(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static ReceivedBody<TBody> NewAddress(AddressBody<TBody> item) => new Address(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static ReceivedBody<TBody> NewLocation(LocationBody item) => new Location(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static ReceivedBody<TBody> NewCallLocation(CallLocationBody item) => new CallLocation(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static ReceivedBody<TBody> NewSosSignal(SosSignalBody item) => new SosSignal(item);

    /// <summary>
    /// Case 0. Its payload is stored once in a readonly field and read back through Item, with no
    /// way to replace it afterward.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Text : ReceivedBody<TBody>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TextBody item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReceivedBody<>))]
        [DebuggerNonUserCode]
        internal Text(TextBody item)
            : base(0)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public TextBody Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 1 is the only case whose payload is generic in TBody, so TBody reaches this type solely
    /// through AddressBody.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Address : ReceivedBody<TBody>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AddressBody<TBody> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReceivedBody<>))]
        [DebuggerNonUserCode]
        internal Address(AddressBody<TBody> item)
            : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public AddressBody<TBody> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 2, holding a LocationBody.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Location : ReceivedBody<TBody>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly LocationBody item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReceivedBody<>))]
        [DebuggerNonUserCode]
        internal Location(LocationBody item)
            : base(2)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public LocationBody Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 3, holding a single CallLocationBody.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class CallLocation : ReceivedBody<TBody>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CallLocationBody item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReceivedBody<>))]
        [DebuggerNonUserCode]
        internal CallLocation(CallLocationBody item)
            : base(3)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public CallLocationBody Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Case 4, holding an SosSignalBody.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class SosSignal : ReceivedBody<TBody>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly SosSignalBody item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReceivedBody<>))]
        [DebuggerNonUserCode]
        internal SosSignal(SosSignalBody item)
            : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public SosSignalBody Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute on the class and on each case. It renders this value
    /// with the F# %A structured printer, so the debugger shows the case name and payload rather
    /// than the type name.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ReceivedBody<TBody>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Uses the same F# %A printer as the debugger view, producing the case name followed by its
    /// payload. How the payload appears depends on how its own type prints.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ReceivedBody<TBody>, string>, Unit, string, string, ReceivedBody<TBody>>("%+A")).Invoke(this);

    /// <summary>
    /// Routes through the comparer overload with F#'s generic comparer, so typed and untyped
    /// CompareTo share one ordering.
    /// </summary>
    public int CompareTo(ReceivedBody<TBody> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// The cast throws InvalidCastException when obj is of another type. A null obj passes both
    /// casts on this path and reaches the null rule in the comparer overload.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ReceivedBody<TBody>)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their fields in order. A
    /// null sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        // A cast rather than a type test, so a foreign type throws instead of yielding an order.
        var other = (ReceivedBody<TBody>)obj;
        if (other is null) return 1;
        // For example, a Text (0) against an SosSignal (4) returns 0 - 4 = -4. Only the sign
        // carries meaning, and the payloads are not examined when tags differ.
        if (_tag != other._tag) return _tag - other._tag;
        int num;
        switch (_tag)
        {
            case 0:
            {
                // With equal tags, both casts are known to succeed. The payloads are then ordered
                // by comp, so the order within one case is whatever the payload type defines.
                var a = (Text)this;
                var b = (Text)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 1:
            {
                var a = (Address)this;
                var b = (Address)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 2:
            {
                var a = (Location)this;
                var b = (Location)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 3:
            {
                var a = (CallLocation)this;
                var b = (CallLocation)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 4:
            {
                var a = (SosSignal)this;
                var b = (SosSignal)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            // Reached only for a tag outside 0 to 4, which none of the shown case constructors
            // pass; such values compare as equal.
            default:
                return 0;
        }
    }

    /// <summary>
    /// Seeds num with the case number before mixing in the payload hash, so equal-hashing payloads
    /// in different cases still get different results. The sum wraps rather than throwing in the
    /// default unchecked context.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int num;
        switch (_tag)
        {
            case 0:
            {
                var a = (Text)this;
                // With num = 0, both shift terms are 0, so a Text hashes to -1640531527 plus its
                // payload hash.
                num = 0;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 1:
            {
                var a = (Address)this;
                // For tag 1, (1 << 6) + (1 >> 2) = 64 + 0 = 64, so the result is -1640531527 +
                // payloadHash + 64.
                num = 1;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 2:
            {
                var a = (Location)this;
                // For tag 2, (2 << 6) + (2 >> 2) = 128 + 0 = 128 is added to the payload hash.
                num = 2;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 3:
            {
                var a = (CallLocation)this;
                num = 3;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 4:
            {
                var a = (SosSignal)this;
                num = 4;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            default:
                // Matches CompareTo and Equals for unknown tags by hashing to the tag alone.
                return _tag;
        }
    }

    /// <summary>
    /// Sealed, like Equals(object), so no case class can change hashing without equality and break
    /// hash-based collections. It supplies F#'s generic equality comparer to the overload above.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Uses the caller's comparer for the payload, as IStructuralEquatable requires. A null obj or
    /// a different case is unequal before any payload is looked at.
    /// </summary>
    public bool Equals(ReceivedBody<TBody> obj, IEqualityComparer comp)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Text)this).item, ((Text)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Address)this).item, ((Address)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((Location)this).item, ((Location)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((CallLocation)this).item, ((CallLocation)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((SosSignal)this).item, ((SosSignal)obj).item);
            default:
                // Unknown tags count as equal once the tags match, in step with CompareTo
                // returning 0.
                return true;
        }
    }

    /// <summary>
    /// The type test turns null or any other type into false rather than throwing, unlike
    /// CompareTo(object).
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is ReceivedBody<TBody> other && Equals(other, comp);

    /// <summary>
    /// Uses the same case dispatch as the comparer overload, but payloads go through F#'s
    /// equivalence-relation equality. Under that equality a floating-point NaN anywhere inside a
    /// payload equals itself, which keeps Equals reflexive for dictionary keys.
    /// </summary>
    public bool Equals(ReceivedBody<TBody> obj)
    {
        if (obj is null || _tag != obj._tag) return false;
        switch (_tag)
        {
            case 0:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Text)this).item, ((Text)obj).item);
            case 1:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Address)this).item, ((Address)obj).item);
            case 2:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Location)this).item, ((Location)obj).item);
            case 3:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((CallLocation)this).item, ((CallLocation)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((SosSignal)this).item, ((SosSignal)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Sealed together with GetHashCode so that every case shares one equality and hash pair.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is ReceivedBody<TBody> other && Equals(other);
}
