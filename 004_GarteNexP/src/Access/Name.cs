/*
 * Wraps an access level's name text in a single-case F# union. Comparison and equality use only
 * the text, ordinally and case-sensitively, and ignore any comparer passed in. Hashing goes
 * through F#'s generic hash of the text.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace GarteNex.P.Access
{
    /// <summary>
    /// The name an access level is shown under; its text is compared and sorted ordinally.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class Name : IEquatable<Name>, IStructuralEquatable, IComparable<Name>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The text is kept as given to NewName, which does not check it, so it may be null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Name))]
        [DebuggerNonUserCode]
        internal Name(string item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static Name NewName(string item)
        {
            return new Name(item);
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

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Name, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Name, string>, Unit, string, string, Name>("%+A")).Invoke(this);
        }

        public int CompareTo(Name obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Ordinal order goes by UTF-16 code units: "Zeta" sorts before "alpha" because
                    // 'Z' is 90 and 'a' is 97, and a null text sorts before any non-null text.
                    return string.CompareOrdinal(this.item, obj.item);
                }
                // A null argument sorts before this name.
                return 1;
            }
            return obj != null ? -1 : 0;
        }

        public int CompareTo(object obj)
        {
            // A non-Name argument fails the cast with InvalidCastException.
            return this.CompareTo((Name)obj);
        }

        /// <summary>
        /// This gives the same result as CompareTo(Name), because comp is never consulted.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            Name other = (Name)obj;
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
                // With the seed 0 the shift term is 0, so the hash is -1640531527 plus the text's
                // hash under comp.
                int num = 0;
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string>(comp, this.item) + ((num << 6) + (num >> 2)));
            }
            return 0;
        }

        /// <summary>
        /// Hashes with F#'s generic equality comparer, so equal names, whose texts are ordinally
        /// equal, hash alike.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(Name obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Equality is ordinal and case-sensitive: "Admin" and "admin" are different
                    // names.
                    return string.Equals(this.item, obj.item);
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // A null or a non-Name object is unequal; comp is passed on, but the text comparison
            // does not use it.
            Name other = obj as Name;
            return other != null && this.Equals(other, comp);
        }

        public bool Equals(Name obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // This matches the comparer overload, so both equality paths agree.
                    return string.Equals(this.item, obj.item);
                }
                return false;
            }
            return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
            Name other = obj as Name;
            return other != null && this.Equals(other);
        }
    }
}
