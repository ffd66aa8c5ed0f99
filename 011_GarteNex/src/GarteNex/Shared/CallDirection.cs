/*
 * Closed union telling whether a regular call came in or went out. Incoming wraps an IncomingCall
 * and Outgoing wraps an OutgoingCall. The abstract base stores an integer tag set by each nested
 * case's constructor. Tag, IsIncoming, IsOutgoing and every comparison, hash and equality check
 * switch on that tag, then cast to the matching case to read its item. Outside this assembly,
 * values are built only through NewIncoming and NewOutgoing. Equals and GetHashCode are sealed, so
 * both cases share one definition of equality. In ordering, every Incoming sorts before every
 * Outgoing.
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
    /// A regular call that came in, or one that went out.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class CallDirection : IEquatable<CallDirection>, IStructuralEquatable, IComparable<CallDirection>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Tag numbers of the cases. They equal the values that Incoming (0) and Outgoing (1) pass
        /// to the base constructor and that IsIncoming and IsOutgoing test.
        /// </summary>
        public static class Tags
        {
            public const int Incoming = 0;
            public const int Outgoing = 1;
        }

        /// <summary>
        /// Case discriminator, fixed at construction; every switch below relies on it to pick the
        /// right cast.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CallDirection))]
        [DebuggerNonUserCode]
        internal CallDirection(int _tag)
        {
            this._tag = _tag;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static CallDirection NewIncoming(IncomingCall item)
        {
            return new Incoming(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsIncoming
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 0; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static CallDirection NewOutgoing(OutgoingCall item)
        {
            return new Outgoing(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOutgoing
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 1; }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            // Reads the stored discriminator. Values other than 0 and 1 are not produced by the
            // shown constructors.
            [DebuggerNonUserCode]
            get { return this._tag; }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Backs the DebuggerDisplay attributes on CallDirection and on both cases, which call
            // it by name.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CallDirection, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            // Renders the value with FSharp.Core's structured %+A formatting.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CallDirection, string>, Unit, string, string, CallDirection>("%+A")).Invoke(this);
        }

        public int CompareTo(CallDirection obj)
        {
            // Boxes obj and uses GenericComparer, so typed and structural ordering agree.
            return this.CompareTo((object)obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // A non-CallDirection object makes the cast throw. A null becomes a null
            // CallDirection, and the overload below then returns 1 for it.
            return this.CompareTo((CallDirection)obj);
        }

        /// <summary>
        /// Different cases are ordered by their tags; the same case by its payload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            CallDirection other = (CallDirection)obj;
            // An instance call always has a non-null this, so in practice only other's nullness
            // matters.
            if (this != null)
            {
                if (other != null)
                {
                    if (this._tag != other._tag)
                    {
                        // Example: an Incoming (tag 0) against an Outgoing (tag 1) gives 0 - 1 =
                        // -1, so every incoming call sorts before every outgoing one, whatever
                        // their payloads.
                        return this._tag - other._tag;
                    }
                    switch (this.Tag)
                    {
                        case 0:
                            // Both sides carry tag 0, so both casts succeed; the IncomingCall
                            // values decide under comp.
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IncomingCall>(comp, ((Incoming)this).item, ((Incoming)other).item);
                        default:
                            // Any tag other than 0 lands here and is cast to Outgoing.
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<OutgoingCall>(comp, ((Outgoing)this).item, ((Outgoing)other).item);
                    }
                }
                // A non-null direction sorts after null.
                return 1;
            }
            return other != null ? -1 : 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                switch (this.Tag)
                {
                    case 0:
                        // For tag 0, (0 << 6) + (0 >> 2) is 0, so the hash is -1640531527 plus the
                        // IncomingCall's hash.
                        return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IncomingCall>(comp, ((Incoming)this).item) + ((0 << 6) + (0 >> 2)));
                    default:
                        // For tag 1, (1 << 6) + (1 >> 2) is 64 + 0, so an Outgoing hash sits 64
                        // above an Incoming hash whose item hash is the same.
                        return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<OutgoingCall>(comp, ((Outgoing)this).item) + ((1 << 6) + (1 >> 2)));
                }
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            // Sealed, so neither case can change hashing; it uses FSharp.Core's
            // GenericEqualityComparer.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(CallDirection obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                CallDirection other = obj;
                // Different tags are unequal at once, so an Incoming never equals an Outgoing; a
                // null obj gives false.
                if (other != null && this._tag == other._tag)
                {
                    switch (this.Tag)
                    {
                        case 0:
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IncomingCall>(comp, ((Incoming)this).item, ((Incoming)other).item);
                        default:
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<OutgoingCall>(comp, ((Outgoing)this).item, ((Outgoing)other).item);
                    }
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // as turns a null or non-CallDirection obj into null, which yields false instead of an
            // exception.
            CallDirection other = obj as CallDirection;
            return other != null && this.Equals(other, comp);
        }

        public bool Equals(CallDirection obj)
        {
            if (this != null)
            {
                CallDirection other = obj;
                if (other != null && this._tag == other._tag)
                {
                    switch (this.Tag)
                    {
                        case 0:
                            // Uses FSharp.Core's equivalence-relation equality on the
                            // IncomingCall, with no external comparer.
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IncomingCall>(((Incoming)this).item, ((Incoming)other).item);
                        default:
                            // Same equivalence-relation equality, here on the OutgoingCall
                            // payloads.
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<OutgoingCall>(((Outgoing)this).item, ((Outgoing)other).item);
                    }
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Sealed, like GetHashCode, so equality and hashing stay consistent across both cases.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            CallDirection other = obj as CallDirection;
            return other != null && this.Equals(other);
        }

        /// <summary>
        /// Tag-0 case. Its constructor passes 0 to the base, which IsIncoming and case 0 of every
        /// switch above depend on.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Incoming : CallDirection
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly IncomingCall item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CallDirection))]
            [DebuggerNonUserCode]
            internal Incoming(IncomingCall item)
                : base(0)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public IncomingCall Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Tag-1 case. It passes 1 to the base, and every switch above treats any non-zero tag as
        /// this type.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Outgoing : CallDirection
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly OutgoingCall item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CallDirection))]
            [DebuggerNonUserCode]
            internal Outgoing(OutgoingCall item)
                : base(1)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public OutgoingCall Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }
    }
}
