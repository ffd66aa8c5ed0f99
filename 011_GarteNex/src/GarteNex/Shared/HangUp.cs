/*
 * Represents a two-way choice as a class with exactly two shared instances, Caller tagged 0 and
 * Receiver tagged 1, reached through static properties. Equality, hashing and ordering are all
 * decided by that tag, so Caller sorts before Receiver and each hashes to its tag. Text comes from
 * FSharp.Core's %A printing.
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
    /// Which side ended a call: the one who placed it or the one who took it.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class HangUp : IEquatable<HangUp>, IStructuralEquatable, IComparable<HangUp>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The two tag numbers. The shared instances, the Is checks and the union case indexes
        /// below must use the same values.
        /// </summary>
        public static class Tags
        {
            public const int Caller = 0;
            public const int Receiver = 1;
        }

        /// <summary>
        /// The single piece of state, fixed at construction and read by every comparison and hash.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Each static case property returns one of these two objects, so no other instances are
        /// created inside this class.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly HangUp _unique_Caller = new HangUp(0);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly HangUp _unique_Receiver = new HangUp(1);

        /// <summary>
        /// Internal, so outside code cannot make instances with other tags. The DynamicDependency
        /// attribute keeps members for reflection such as %A printing.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(HangUp))]
        [DebuggerNonUserCode]
        internal HangUp(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get { return this._tag; }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static HangUp Caller
        {
            // Union case 0 for FSharp.Core reflection. Receiver below is case 1.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get { return _unique_Caller; }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCaller
        {
            // Reads the tag, so IsCaller and IsReceiver can never both be true for one value.
            [DebuggerNonUserCode]
            get { return this.Tag == 0; }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static HangUp Receiver
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get { return _unique_Receiver; }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsReceiver
        {
            [DebuggerNonUserCode]
            get { return this.Tag == 1; }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Supplies the text for the DebuggerDisplay attribute. The nq specifier drops the
            // quotes.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<HangUp, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Prints the case name alone, which is how the resource keys are built from it.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<HangUp, string>, Unit, string, string, HangUp>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Cases are ordered as declared: the difference of the two tags.
        /// </summary>
        public int CompareTo(HangUp obj)
        {
            // Null ranks lowest: Caller.CompareTo(null) returns 1.
            if (this != null)
            {
                if (obj != null)
                {
                    // Receiver (1) against Caller (0) gives 1, and the reverse gives -1, so Caller
                    // sorts first.
                    return this._tag - obj._tag;
                }
                return 1;
            }
            return obj != null ? -1 : 0;
        }

        public int CompareTo(object obj)
        {
            // A non-null object of another type throws InvalidCastException. Null yields 1.
            return this.CompareTo((HangUp)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // The comparer is not consulted.
            return this.CompareTo((HangUp)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Caller hashes to 0 and Receiver to 1, which stays consistent with tag-only equality.
            return this != null ? this._tag : 0;
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(HangUp obj, IEqualityComparer comp)
        {
            return this.Equals(obj);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Null or a foreign type yields false without throwing.
            HangUp other = obj as HangUp;
            return other != null && this.Equals(other);
        }

        public bool Equals(HangUp obj)
        {
            if (this != null)
            {
                // Equal only when both tags match. A null argument is unequal.
                return obj != null && this._tag == obj._tag;
            }
            return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
            HangUp other = obj as HangUp;
            return other != null && this.Equals(other);
        }
    }
}
