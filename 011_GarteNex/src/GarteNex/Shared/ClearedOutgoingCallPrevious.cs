/*
 * Represents the step an outgoing call had reached when it was cleared, as three cases, Dialing,
 * Established and Disconnecting, each a nested subclass wrapping that step's call value. The tag
 * each subclass passes to the base constructor decides the Is properties, the sort order of cases,
 * the tag term in the hash and which subclass the switches cast to. Constructors are internal, so
 * code outside the assembly builds values through the New factories. Unlike the incoming step type
 * there is no Received or Answering case, and Dialing holds the lowest tag.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.Shared
{
    /// <summary>
    /// The step an outgoing call was at when it was cleared.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class ClearedOutgoingCallPrevious : IEquatable<ClearedOutgoingCallPrevious>, IStructuralEquatable, IComparable<ClearedOutgoingCallPrevious>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Order here is the sort order for cases, Dialing first; each value must match its
        /// subclass's base(n) and Is property, or the switches cast to the wrong subclass and
        /// throw.
        /// </summary>
        public static class Tags
        {
            public const int Dialing = 0;
            public const int Established = 1;
            public const int Disconnecting = 2;
        }

        /// <summary>
        /// Set once in the base constructor; every switch reads it through Tag.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Internal, so cases cannot be added or mis-tagged from outside this assembly.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ClearedOutgoingCallPrevious))]
        [DebuggerNonUserCode]
        internal ClearedOutgoingCallPrevious(int _tag)
        {
            this._tag = _tag;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static ClearedOutgoingCallPrevious NewDialing(DialingOutgoingCall item)
        {
            return new Dialing(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsDialing
        {
            // Relies on Dialing having passed 0 to the base constructor, not on a type test.
            [DebuggerNonUserCode]
            get { return this.Tag == 0; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static ClearedOutgoingCallPrevious NewEstablished(EstablishedOutgoingCall item)
        {
            return new Established(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsEstablished
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 1; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static ClearedOutgoingCallPrevious NewDisconnecting(DisconnectingOutgoingCall item)
        {
            return new Disconnecting(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsDisconnecting
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 2; }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get { return this._tag; }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Text shown by the DebuggerDisplay attributes, via F# structured printing.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ClearedOutgoingCallPrevious, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ClearedOutgoingCallPrevious, string>, Unit, string, string, ClearedOutgoingCallPrevious>("%+A")).Invoke(this);
        }

        public int CompareTo(ClearedOutgoingCallPrevious obj)
        {
            // Boxes and delegates with the library's default comparer so both overloads order
            // alike.
            return this.CompareTo((object)obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // Another non-null type throws InvalidCastException; null passes the cast and sorts
            // below this value.
            return this.CompareTo((ClearedOutgoingCallPrevious)obj);
        }

        /// <summary>
        /// Different cases are ordered by their tags; the same case by its payload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ClearedOutgoingCallPrevious other = (ClearedOutgoingCallPrevious)obj;
            if (this != null)
            {
                if (other != null)
                {
                    if (this._tag != other._tag)
                    {
                        // Different cases return the raw tag difference, so Dialing (0) against
                        // Disconnecting (2) gives -2; only the sign is meaningful, and with tags 0
                        // to 2 the subtraction cannot overflow.
                        return this._tag - other._tag;
                    }
                    // Tags are equal here, so both casts are to the same subclass; default serves
                    // tag 2, Disconnecting.
                    switch (this.Tag)
                    {
                        case 0:
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DialingOutgoingCall>(comp, ((Dialing)this).item, ((Dialing)other).item);
                        case 1:
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<EstablishedOutgoingCall>(comp, ((Established)this).item, ((Established)other).item);
                        default:
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DisconnectingOutgoingCall>(comp, ((Disconnecting)this).item, ((Disconnecting)other).item);
                    }
                }
                // Null sorts before every case.
                return 1;
            }
            return other != null ? -1 : 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                // The tag term (t << 6) + (t >> 2) is 0 for Dialing, 64 for Established and 128
                // for Disconnecting, because t >> 2 is 0 for tags 0 to 2; it is added with the
                // constant to the item's hash.
                switch (this.Tag)
                {
                    case 0:
                        return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DialingOutgoingCall>(comp, ((Dialing)this).item) + ((0 << 6) + (0 >> 2)));
                    case 1:
                        return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<EstablishedOutgoingCall>(comp, ((Established)this).item) + ((1 << 6) + (1 >> 2)));
                    default:
                        return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DisconnectingOutgoingCall>(comp, ((Disconnecting)this).item) + ((2 << 6) + (2 >> 2)));
                }
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            // Sealed along with Equals(object), keeping hashing and equality defined in one place
            // for every case.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(ClearedOutgoingCallPrevious obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                ClearedOutgoingCallPrevious other = obj;
                // Null or a different case yields false before any cast; matching tags make the
                // casts below valid.
                if (other != null && this._tag == other._tag)
                {
                    switch (this.Tag)
                    {
                        case 0:
                            // The supplied comparer is passed into the item's fields.
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DialingOutgoingCall>(comp, ((Dialing)this).item, ((Dialing)other).item);
                        case 1:
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<EstablishedOutgoingCall>(comp, ((Established)this).item, ((Established)other).item);
                        default:
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DisconnectingOutgoingCall>(comp, ((Disconnecting)this).item, ((Disconnecting)other).item);
                    }
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // The as cast turns null or a foreign object into false rather than an exception.
            ClearedOutgoingCallPrevious other = obj as ClearedOutgoingCallPrevious;
            return other != null && this.Equals(other, comp);
        }

        public bool Equals(ClearedOutgoingCallPrevious obj)
        {
            if (this != null)
            {
                ClearedOutgoingCallPrevious other = obj;
                // As above, but payloads use the library's equivalence-relation equality instead
                // of a passed comparer.
                if (other != null && this._tag == other._tag)
                {
                    switch (this.Tag)
                    {
                        case 0:
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DialingOutgoingCall>(((Dialing)this).item, ((Dialing)other).item);
                        case 1:
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<EstablishedOutgoingCall>(((Established)this).item, ((Established)other).item);
                        default:
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DisconnectingOutgoingCall>(((Disconnecting)this).item, ((Disconnecting)other).item);
                    }
                }
                return false;
            }
            return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
            ClearedOutgoingCallPrevious other = obj as ClearedOutgoingCallPrevious;
            return other != null && this.Equals(other);
        }

        /// <summary>
        /// Case for a call cleared at the Dialing step; Item exposes the wrapped value read-only.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Dialing : ClearedOutgoingCallPrevious
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly DialingOutgoingCall item;

            /// <summary>
            /// Passes tag 0 to match Tags.Dialing and IsDialing; another number would send it into
            /// a different switch branch, where the cast would throw.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ClearedOutgoingCallPrevious))]
            [DebuggerNonUserCode]
            internal Dialing(DialingOutgoingCall item)
                : base(0)
            {
                this.item = item;
            }

            /// <summary>
            /// Case 0, field 0 indices let F# reflection and %A printing find this value.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public DialingOutgoingCall Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Established : ClearedOutgoingCallPrevious
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly EstablishedOutgoingCall item;

            /// <summary>
            /// Tag 1, matching Tags.Established and IsEstablished.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ClearedOutgoingCallPrevious))]
            [DebuggerNonUserCode]
            internal Established(EstablishedOutgoingCall item)
                : base(1)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public EstablishedOutgoingCall Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Last case, reached through the default branches of the switches.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Disconnecting : ClearedOutgoingCallPrevious
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly DisconnectingOutgoingCall item;

            /// <summary>
            /// Tag 2, matching Tags.Disconnecting and IsDisconnecting.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ClearedOutgoingCallPrevious))]
            [DebuggerNonUserCode]
            internal Disconnecting(DisconnectingOutgoingCall item)
                : base(2)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public DisconnectingOutgoingCall Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }
    }
}
