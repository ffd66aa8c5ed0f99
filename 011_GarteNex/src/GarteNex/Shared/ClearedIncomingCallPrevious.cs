/*
 * Represents the step an incoming call had reached when it was cleared, as a closed set of four
 * cases, each a nested subclass holding that step's call value in a read-only item field. An
 * integer tag, fixed by each subclass constructor, drives the rest: the Is properties test it,
 * comparison orders cases by it before looking at payloads, hashing mixes it in, and equality
 * requires it to match before casting both sides to one subclass. Outside this assembly, values
 * are made only through the New factories, since all constructors are internal. Tags, factories,
 * Is properties and base calls must agree on each number.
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
    /// The step an incoming call was at when it was cleared.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class ClearedIncomingCallPrevious : IEquatable<ClearedIncomingCallPrevious>, IStructuralEquatable, IComparable<ClearedIncomingCallPrevious>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// These numbers are also the sort order, so Received sorts lowest and Disconnecting
        /// highest; each must equal the base(n) passed by its subclass and the value tested by its
        /// Is property, or the casts in the switches below fail.
        /// </summary>
        public static class Tags
        {
            public const int Received = 0;
            public const int Answering = 1;
            public const int Established = 2;
            public const int Disconnecting = 3;
        }

        /// <summary>
        /// Written once by the base constructor and read by every switch to pick the subclass to
        /// cast to.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Internal, so no code outside this assembly can derive a new case or pair a tag with the
        /// wrong subclass.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ClearedIncomingCallPrevious))]
        [DebuggerNonUserCode]
        internal ClearedIncomingCallPrevious(int _tag)
        {
            this._tag = _tag;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static ClearedIncomingCallPrevious NewReceived(ReceivedIncomingCall item)
        {
            return new Received(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsReceived
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 0; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static ClearedIncomingCallPrevious NewAnswering(AnsweringIncomingCall item)
        {
            return new Answering(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAnswering
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 1; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static ClearedIncomingCallPrevious NewEstablished(EstablishedIncomingCall item)
        {
            return new Established(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsEstablished
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 2; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static ClearedIncomingCallPrevious NewDisconnecting(DisconnectingIncomingCall item)
        {
            return new Disconnecting(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsDisconnecting
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 3; }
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
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ClearedIncomingCallPrevious, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ClearedIncomingCallPrevious, string>, Unit, string, string, ClearedIncomingCallPrevious>("%+A")).Invoke(this);
        }

        public int CompareTo(ClearedIncomingCallPrevious obj)
        {
            // Boxes and forwards with the library's default comparer, so both overloads share one
            // ordering.
            return this.CompareTo((object)obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // A non-null argument of another type throws InvalidCastException; null casts through
            // and ends up sorting below this value.
            return this.CompareTo((ClearedIncomingCallPrevious)obj);
        }

        /// <summary>
        /// Different cases are ordered by their tags; the same case by its payload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ClearedIncomingCallPrevious other = (ClearedIncomingCallPrevious)obj;
            if (this != null)
            {
                if (other != null)
                {
                    // Different cases never reach their payloads: the tag difference is returned
                    // as is, so Answering (1) against Disconnecting (3) gives -2, not -1. Only the
                    // sign carries meaning, and with tags 0 to 3 the subtraction cannot overflow.
                    if (this._tag != other._tag)
                    {
                        return this._tag - other._tag;
                    }
                    // Tags match here, so casting other to this value's subclass cannot fail; the
                    // default branch serves tag 3, Disconnecting.
                    switch (this.Tag)
                    {
                        case 0:
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ReceivedIncomingCall>(comp, ((Received)this).item, ((Received)other).item);
                        case 1:
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<AnsweringIncomingCall>(comp, ((Answering)this).item, ((Answering)other).item);
                        case 2:
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<EstablishedIncomingCall>(comp, ((Established)this).item, ((Established)other).item);
                        default:
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DisconnectingIncomingCall>(comp, ((Disconnecting)this).item, ((Disconnecting)other).item);
                    }
                }
                // A null argument sorts before every case.
                return 1;
            }
            return other != null ? -1 : 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                // Each case adds the constant, its item's hash and a tag term (t << 6) + (t >> 2):
                // 0 for Received, 64 for Answering, 128 for Established and 192 for Disconnecting,
                // since t >> 2 is 0 for every tag here. Equal item hashes in different cases
                // therefore still give different totals.
                switch (this.Tag)
                {
                    case 0:
                        return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ReceivedIncomingCall>(comp, ((Received)this).item) + ((0 << 6) + (0 >> 2)));
                    case 1:
                        return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<AnsweringIncomingCall>(comp, ((Answering)this).item) + ((1 << 6) + (1 >> 2)));
                    case 2:
                        return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<EstablishedIncomingCall>(comp, ((Established)this).item) + ((2 << 6) + (2 >> 2)));
                    default:
                        return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DisconnectingIncomingCall>(comp, ((Disconnecting)this).item) + ((3 << 6) + (3 >> 2)));
                }
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            // Sealed, like Equals(object), so no case can redefine hashing apart from equality.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(ClearedIncomingCallPrevious obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                ClearedIncomingCallPrevious other = obj;
                // The null check and the tag match come before any cast; a null argument or a
                // different case gives false without touching payloads.
                if (other != null && this._tag == other._tag)
                {
                    switch (this.Tag)
                    {
                        case 0:
                            // Payloads are compared with the supplied comparer, which is passed on
                            // into the item's own fields.
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ReceivedIncomingCall>(comp, ((Received)this).item, ((Received)other).item);
                        case 1:
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<AnsweringIncomingCall>(comp, ((Answering)this).item, ((Answering)other).item);
                        case 2:
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<EstablishedIncomingCall>(comp, ((Established)this).item, ((Established)other).item);
                        default:
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DisconnectingIncomingCall>(comp, ((Disconnecting)this).item, ((Disconnecting)other).item);
                    }
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // The as cast gives null for a null or foreign object, which returns false instead of
            // throwing.
            ClearedIncomingCallPrevious other = obj as ClearedIncomingCallPrevious;
            return other != null && this.Equals(other, comp);
        }

        public bool Equals(ClearedIncomingCallPrevious obj)
        {
            if (this != null)
            {
                ClearedIncomingCallPrevious other = obj;
                // Same shape as the comparer overload, but payloads go through the library's
                // equivalence-relation equality instead of a passed comparer.
                if (other != null && this._tag == other._tag)
                {
                    switch (this.Tag)
                    {
                        case 0:
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ReceivedIncomingCall>(((Received)this).item, ((Received)other).item);
                        case 1:
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<AnsweringIncomingCall>(((Answering)this).item, ((Answering)other).item);
                        case 2:
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<EstablishedIncomingCall>(((Established)this).item, ((Established)other).item);
                        default:
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DisconnectingIncomingCall>(((Disconnecting)this).item, ((Disconnecting)other).item);
                    }
                }
                return false;
            }
            return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
            ClearedIncomingCallPrevious other = obj as ClearedIncomingCallPrevious;
            return other != null && this.Equals(other);
        }

        /// <summary>
        /// Case for a call cleared at the Received step; the wrapped value can be read through Item
        /// but never replaced.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Received : ClearedIncomingCallPrevious
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ReceivedIncomingCall item;

            /// <summary>
            /// Passes tag 0 to match Tags.Received and IsReceived; a different number would route
            /// this case into another branch of every switch, where the cast to that subclass would
            /// throw.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ClearedIncomingCallPrevious))]
            [DebuggerNonUserCode]
            internal Received(ReceivedIncomingCall item)
                : base(0)
            {
                this.item = item;
            }

            /// <summary>
            /// The CompilationMapping indices, case 0 and field 0, let F# reflection and %A
            /// printing locate this value.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public ReceivedIncomingCall Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Answering : ClearedIncomingCallPrevious
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AnsweringIncomingCall item;

            /// <summary>
            /// Tag 1 must match Tags.Answering and IsAnswering.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ClearedIncomingCallPrevious))]
            [DebuggerNonUserCode]
            internal Answering(AnsweringIncomingCall item)
                : base(1)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public AnsweringIncomingCall Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Established : ClearedIncomingCallPrevious
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly EstablishedIncomingCall item;

            /// <summary>
            /// Tag 2 must match Tags.Established and IsEstablished.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ClearedIncomingCallPrevious))]
            [DebuggerNonUserCode]
            internal Established(EstablishedIncomingCall item)
                : base(2)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public EstablishedIncomingCall Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Last case; the switches reach it through their default branches rather than a case 3
        /// label.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Disconnecting : ClearedIncomingCallPrevious
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly DisconnectingIncomingCall item;

            /// <summary>
            /// Tag 3 must match Tags.Disconnecting and IsDisconnecting.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ClearedIncomingCallPrevious))]
            [DebuggerNonUserCode]
            internal Disconnecting(DisconnectingIncomingCall item)
                : base(3)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public DisconnectingIncomingCall Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }
    }
}
