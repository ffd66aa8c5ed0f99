/*
 * Wraps the text of an employee's sign-in PIN in an immutable single-case F# union. Pin has the
 * same structure as Name, but it is a separate type, so a PIN can't be passed where a Name is
 * expected. NewPin is the only public way to build one, and Item returns the stored text. Ordering
 * is ordinal and equality is exact, and every CompareTo and Equals overload agrees with the
 * others.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.P.Employee
{
    /// <summary>
    /// The PIN an employee signs in with; its text is compared and sorted ordinally.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class Pin : IEquatable<Pin>, IStructuralEquatable, IComparable<Pin>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Set once by the constructor, and read by every comparison, hash and Equals.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Pin))]
        [DebuggerNonUserCode]
        internal Pin(string item)
        {
            this.item = item;
        }

        /// <summary>
        /// Stores the text unchanged. Length, digits and leading zeros are not checked, so "0123"
        /// and "123" are different PINs.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static Pin NewPin(string item)
        {
            return new Pin(item);
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public string Item
        {
            [DebuggerNonUserCode]
            get { return this.item; }
        }

        /// <summary>
        /// The only case, so always 0.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get { return 0; }
        }

        /// <summary>
        /// The DebuggerDisplay attribute calls this to render the value without quotes.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Pin, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Pin, string>, Unit, string, string, Pin>("%+A")).Invoke(this);
        }

        /// <summary>
        /// A null obj gives 1. Otherwise the ordinal comparison runs character by character, so
        /// "123" sorts before "13" because '2' is less than '3'.
        /// </summary>
        public int CompareTo(Pin obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    return string.CompareOrdinal(this.item, obj.item);
                }
                return 1;
            }
            return obj != null ? -1 : 0;
        }

        /// <summary>
        /// A null becomes a null Pin and yields 1. Any other type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((Pin)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            Pin other = (Pin)obj;
            if (this != null)
            {
                if (other != null)
                {
                    return string.CompareOrdinal(this.item, other.item);
                }
                return 1;
            }
            return other != null ? -1 : 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                // num is 0, so this returns -1640531527 plus the hash of the text. Equal PINs hash
                // alike.
                int num = 0;
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string>(comp, this.item) + ((num << 6) + (num >> 2)));
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(Pin obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    return string.Equals(this.item, obj.item);
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// A null or non-Pin argument returns false before the typed check runs.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            Pin other = obj as Pin;
            return other != null && this.Equals(other, comp);
        }

        /// <summary>
        /// Exact, case-sensitive text match through string.Equals.
        /// </summary>
        public bool Equals(Pin obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    return string.Equals(this.item, obj.item);
                }
                return false;
            }
            return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
            Pin other = obj as Pin;
            return other != null && this.Equals(other);
        }
    }
}
