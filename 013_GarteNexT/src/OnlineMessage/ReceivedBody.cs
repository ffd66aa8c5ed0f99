/*
 * Models the content of an incoming message as a closed seven-case union that is generic over the
 * address type. The abstract base keeps an integer tag, and each nested subclass holds one payload
 * and passes its fixed tag to the base constructor. Values are built through the New factories,
 * told apart by Tag, and unpacked by casting to the subclass and reading Item. CallLocation,
 * AudioCallLocation and VideoCallLocation carry the same CallLocationBody type, so only the tag
 * separates them. Equality, hashing and ordering switch on the tag first, then compare payloads of
 * the same case with F#'s generic LanguagePrimitives helpers.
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
/// What a message from the user carries: text, one of their addresses, where they are, where they
/// are calling from, or an SOS.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class ReceivedBody<TAddress> : IEquatable<ReceivedBody<TAddress>>, IStructuralEquatable, IComparable<ReceivedBody<TAddress>>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Tag numbers for switching on Tag. Each must equal the value its subclass constructor passes
    /// to base, and their order is the order CompareTo puts cases in, so renumbering them changes
    /// sort results.
    /// </summary>
    public static class Tags
    {
        public const int Text = 0;
        public const int Address = 1;
        public const int Location = 2;
        public const int CallLocation = 3;
        public const int AudioCallLocation = 4;
        public const int VideoCallLocation = 5;
        public const int SosSignal = 6;
    }

    /// <summary>
    /// Fixed by the subclass constructor; it alone identifies the case, which is why the casts in
    /// the switches below are exact.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so other assemblies can neither construct cases directly nor add new ones; they
    /// must go through the New factories.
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
        [DebuggerNonUserCode] get => _tag;
    }

    /// <summary>
    /// Tag 0, the lowest, so Text values sort before every other case; callers outside the assembly
    /// have no other way to build one.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ReceivedBody<TAddress> NewText(TextBody item) => new Text(item);

    /// <summary>
    /// TAddress reaches a payload only through this case; the other six payload types do not depend
    /// on it.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static ReceivedBody<TAddress> NewAddress(AddressBody<TAddress> item) => new Address(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static ReceivedBody<TAddress> NewLocation(LocationBody item) => new Location(item);

    /// <summary>
    /// This factory and the next two take the same payload type; the tag they set (3, 4 or 5) is
    /// the only record of which kind of call location was sent.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static ReceivedBody<TAddress> NewCallLocation(CallLocationBody item) => new CallLocation(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static ReceivedBody<TAddress> NewAudioCallLocation(CallLocationBody item) => new AudioCallLocation(item);

    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static ReceivedBody<TAddress> NewVideoCallLocation(CallLocationBody item) => new VideoCallLocation(item);

    /// <summary>
    /// Tag 6, the highest, so SosSignal values sort after every other case.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static ReceivedBody<TAddress> NewSosSignal(SosSignalBody item) => new SosSignal(item);

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Text : ReceivedBody<TAddress>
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

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Address : ReceivedBody<TAddress>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AddressBody<TAddress> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReceivedBody<>))]
        [DebuggerNonUserCode]
        internal Address(AddressBody<TAddress> item)
            : base(1)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public AddressBody<TAddress> Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Location : ReceivedBody<TAddress>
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

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class CallLocation : ReceivedBody<TAddress>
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
    /// Holds the same payload type as CallLocation, yet a CallLocation and an AudioCallLocation
    /// with equal payloads are still unequal because their tags differ.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AudioCallLocation : ReceivedBody<TAddress>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CallLocationBody item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReceivedBody<>))]
        [DebuggerNonUserCode]
        internal AudioCallLocation(CallLocationBody item)
            : base(4)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public CallLocationBody Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class VideoCallLocation : ReceivedBody<TAddress>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CallLocationBody item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReceivedBody<>))]
        [DebuggerNonUserCode]
        internal VideoCallLocation(CallLocationBody item)
            : base(5)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public CallLocationBody Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    [Serializable]
    [SpecialName]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class SosSignal : ReceivedBody<TAddress>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly SosSignalBody item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReceivedBody<>))]
        [DebuggerNonUserCode]
        internal SosSignal(SosSignalBody item)
            : base(6)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public SosSignalBody Item
        {
            [DebuggerNonUserCode] get => item;
        }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute on the base and on every case, formatting through F#'s
    /// %A structured printer.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ReceivedBody<TAddress>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Formats the case name and payload with F#'s %A structured printer.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ReceivedBody<TAddress>, string>, Unit, string, string, ReceivedBody<TAddress>>("%+A")).Invoke(this);

    /// <summary>
    /// Boxes the argument and uses the F# generic comparer for payloads; a null argument yields 1
    /// below.
    /// </summary>
    public int CompareTo(ReceivedBody<TAddress> obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);

    /// <summary>
    /// Casts obj, so another type throws InvalidCastException, while a null reaches the null check
    /// below and yields 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ReceivedBody<TAddress>)obj);

    /// <summary>
    /// Cases order by their number first; two values of one case compare their fields in order. A
    /// null sorts before any value.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (ReceivedBody<TAddress>)obj;
        if (other is null) return 1;
        // Cases sort by tag alone, regardless of payload, so a Text always sorts before a
        // SosSignal. The result is the raw difference (0 - 6 = -6 here), so use only its sign.
        if (_tag != other._tag) return _tag - other._tag;
        int num;
        switch (_tag)
        {
            case 0:
            {
                // Equal tags guarantee that other is also a Text, so this cast cannot fail.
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
                var a = (AudioCallLocation)this;
                var b = (AudioCallLocation)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 5:
            {
                var a = (VideoCallLocation)this;
                var b = (VideoCallLocation)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            case 6:
            {
                var a = (SosSignal)this;
                var b = (SosSignal)other;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.item, b.item);
            }
            // Only reached for a tag outside 0 to 6, which none of the constructors here set.
            default:
                return 0;
        }
    }

    /// <summary>
    /// Seeds num with the tag and returns -1640531527 + payload hash + (num &lt;&lt; 6) + (num
    /// &gt;&gt; 2), so each case shifts the payload hash by its own offset.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int num;
        switch (_tag)
        {
            case 0:
            {
                var a = (Text)this;
                num = 0;
                // Tag 0: both shift terms are 0, so the result is h - 1640531527 for payload hash
                // h.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 1:
            {
                var a = (Address)this;
                num = 1;
                // Tag 1: (1 << 6) + (1 >> 2) = 64 + 0, giving h - 1640531527 + 64.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 2:
            {
                var a = (Location)this;
                num = 2;
                // Tag 2: (2 << 6) + (2 >> 2) = 128 + 0 = 128 is added.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 3:
            {
                var a = (CallLocation)this;
                num = 3;
                // Tag 3: 192 + 0 = 192. Together with tags 4 and 5 below, this keeps the three
                // CallLocationBody cases apart: equal payloads land at offsets 192, 257 and 321.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 4:
            {
                var a = (AudioCallLocation)this;
                num = 4;
                // Tag 4: (4 << 6) + (4 >> 2) = 256 + 1 = 257.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 5:
            {
                var a = (VideoCallLocation)this;
                num = 5;
                // Tag 5: 320 + 1 = 321.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            case 6:
            {
                var a = (SosSignal)this;
                num = 6;
                // Tag 6: 384 + 1 = 385, the largest offset.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a.item) + ((num << 6) + (num >> 2)));
                return num;
            }
            default:
                // Not reached for the tags the constructors set; the tag itself would serve as the
                // hash.
                return _tag;
        }
    }

    /// <summary>
    /// Sealed, so every case hashes through the switch above using the F# generic equality
    /// comparer.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(ReceivedBody<TAddress> obj, IEqualityComparer comp)
    {
        // A null or a different case is unequal before payloads are looked at; this also
        // guarantees that both casts in each branch match.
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
                // A CallLocation payload is compared only with another CallLocation's payload; an
                // AudioCallLocation with the same payload has already failed the tag test.
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((CallLocation)this).item, ((CallLocation)obj).item);
            case 4:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((AudioCallLocation)this).item, ((AudioCallLocation)obj).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((VideoCallLocation)this).item, ((VideoCallLocation)obj).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ((SosSignal)this).item, ((SosSignal)obj).item);
            default:
                // Not reached for constructed cases; any other tag would count as equal on the tag
                // match alone.
                return true;
        }
    }

    /// <summary>
    /// Returns false, not an exception, for null or an object of another type, including a
    /// ReceivedBody with a different TAddress.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => obj is ReceivedBody<TAddress> other && Equals(other, comp);

    /// <summary>
    /// Uses equivalence-relation equality on payloads, so a NaN inside one equals itself and this
    /// stays consistent with GetHashCode; the overload above leaves that choice to comp.
    /// </summary>
    public bool Equals(ReceivedBody<TAddress> obj)
    {
        // Uses the same tag test as the comparer overload, so the two overloads agree on which
        // cases can match at all.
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
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((AudioCallLocation)this).item, ((AudioCallLocation)obj).item);
            case 5:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((VideoCallLocation)this).item, ((VideoCallLocation)obj).item);
            case 6:
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((SosSignal)this).item, ((SosSignal)obj).item);
            default:
                return true;
        }
    }

    /// <summary>
    /// Sealed, so every case uses this type test followed by the tag-then-payload comparison.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is ReceivedBody<TAddress> other && Equals(other);
}
