/*
 * Models a call with the exchange as a two-case tagged union: Listen carries an OutgoingCall and
 * Distribution carries an IncomingCall. NewListen and NewDistribution each create the matching
 * nested subclass, which passes its fixed tag to the base constructor. Tag, IsListen and
 * IsDistribution read that tag back. Equality, hashing and ordering look at the tag first and only
 * then cast both sides to the matching subclass to compare payloads. This relies on the tag always
 * matching the runtime subclass.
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
    /// A call with the exchange rather than a person: listening in is placed like an outgoing call, a
    /// distributed call is offered like an incoming one.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class SystemCall : IEquatable<SystemCall>, IStructuralEquatable, IComparable<SystemCall>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Names the tag values each case passes to the base constructor; the switches and
        /// comparisons below use the same numbers.
        /// </summary>
        public static class Tags
        {
            public const int Listen = 0;
            public const int Distribution = 1;
        }

        /// <summary>
        /// Fixed at construction by the subclass. It is the single source for Tag and decides which
        /// cast every switch below makes.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// The constructor is internal, so code outside the assembly cannot create a SystemCall
        /// whose tag disagrees with its subclass.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SystemCall))]
        [DebuggerNonUserCode]
        internal SystemCall(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Creates a Listen case, storing item without a null check.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static SystemCall NewListen(OutgoingCall item)
        {
            return new Listen(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsListen
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 0; }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static SystemCall NewDistribution(IncomingCall item)
        {
            return new Distribution(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsDistribution
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 1; }
        }

        /// <summary>
        /// Returns _tag: 0 for Listen and 1 for Distribution.
        /// </summary>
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
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SystemCall, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SystemCall, string>, Unit, string, string, SystemCall>("%+A")).Invoke(this);
        }

        public int CompareTo(SystemCall obj)
        {
            // Goes through the object overload with the default generic comparer, so both entry
            // points order values alike.
            return this.CompareTo((object)obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // A reference cast: null is accepted and sorts first, while another type throws
            // InvalidCastException.
            return this.CompareTo((SystemCall)obj);
        }

        /// <summary>
        /// Different cases are ordered by their tags; the same case by its payload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            SystemCall other = (SystemCall)obj;
            if (this != null)
            {
                if (other != null)
                {
                    // The case decides before the payload: a Listen compared with a Distribution
                    // gives 0 - 1 = -1, whatever calls they hold.
                    if (this._tag != other._tag)
                    {
                        return this._tag - other._tag;
                    }
                    // The tags are equal here, so casting other to the same subclass as this
                    // cannot fail.
                    switch (this.Tag)
                    {
                        case 0:
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<OutgoingCall>(comp, ((Listen)this).item, ((Listen)other).item);
                        default:
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IncomingCall>(comp, ((Distribution)this).item, ((Distribution)other).item);
                    }
                }
                // A non-null value sorts after null.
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
                        // Listen mixes in (0 << 6) + (0 >> 2) = 0, so its hash is the constant
                        // plus the outgoing call's hash.
                        return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<OutgoingCall>(comp, ((Listen)this).item) + ((0 << 6) + (0 >> 2)));
                    default:
                        // Distribution mixes in (1 << 6) + (1 >> 2) = 64 + 0 = 64. This keeps the
                        // two cases apart when their payloads hash to the same value.
                        return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IncomingCall>(comp, ((Distribution)this).item) + ((1 << 6) + (1 >> 2)));
                }
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(SystemCall obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                SystemCall other = obj;
                // Different cases are never equal, and the payloads are not looked at.
                if (other != null && this._tag == other._tag)
                {
                    switch (this.Tag)
                    {
                        case 0:
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<OutgoingCall>(comp, ((Listen)this).item, ((Listen)other).item);
                        default:
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IncomingCall>(comp, ((Distribution)this).item, ((Distribution)other).item);
                    }
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            SystemCall other = obj as SystemCall;
            // as turns null and non-SystemCall objects into null, giving false without an
            // exception.
            return other != null && this.Equals(other, comp);
        }

        public bool Equals(SystemCall obj)
        {
            if (this != null)
            {
                SystemCall other = obj;
                if (other != null && this._tag == other._tag)
                {
                    switch (this.Tag)
                    {
                        case 0:
                            // Equivalence-relation equality on the payload, independent of any
                            // comparer.
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<OutgoingCall>(((Listen)this).item, ((Listen)other).item);
                        default:
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IncomingCall>(((Distribution)this).item, ((Distribution)other).item);
                    }
                }
                return false;
            }
            return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
            SystemCall other = obj as SystemCall;
            return other != null && this.Equals(other);
        }

        /// <summary>
        /// Case 0. It passes tag 0 to the base, so Tag reads 0 and IsListen is true.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Listen : SystemCall
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly OutgoingCall item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SystemCall))]
            [DebuggerNonUserCode]
            internal Listen(OutgoingCall item)
                : base(0)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public OutgoingCall Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Case 1. It passes tag 1 to the base, so Tag reads 1 and IsDistribution is true.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Distribution : SystemCall
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly IncomingCall item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SystemCall))]
            [DebuggerNonUserCode]
            internal Distribution(IncomingCall item)
                : base(1)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public IncomingCall Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }
    }
}
