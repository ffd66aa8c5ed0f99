/*
 * Wraps an int session number in a single-case reference type that has equality, hashing and
 * ordering by that int. Code outside the assembly builds one through NewNumber, because the
 * constructor is internal, and the value cannot change afterwards. The typed comparison and
 * equality overloads match or order on item alone and place a null Number before any non-null one.
 * The object-taking Equals overloads instead return false when given null.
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
    public static partial class PortSipSession
    {
        /// <summary>
        /// The session number that PortSIP gives a call within one client instance.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class Number : IEquatable<Number>, IStructuralEquatable, IComparable<Number>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The session number itself and the only state, set once by the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Number))]
            [DebuggerNonUserCode]
            internal Number(int item)
            {
                this.item = item;
            }

            /// <summary>
            /// The public way to build a Number. It wraps item with no range check, so zero and
            /// negative numbers are accepted.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static Number NewNumber(int item)
            {
                return new Number(item);
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public int Item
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
            /// Feeds the DebuggerDisplay attribute on the class, so a debugger shows the formatted
            /// value rather than the type name.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Number, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Number, string>, Unit, string, string, Number>("%+A")).Invoke(this);
            }

            public int CompareTo(Number obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Uses the default generic comparer, so a Number holding 3 sorts before
                        // one holding 7, just as the ints do.
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<int>(LanguagePrimitives.GenericComparer, this.item, obj.item);
                    }
                    // A non-null Number sorts after a null one.
                    return 1;
                }
                return obj != null ? -1 : 0;
            }

            public int CompareTo(object obj)
            {
                // A reference cast: null passes through and sorts first, while an object of
                // another type throws InvalidCastException.
                return this.CompareTo((Number)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                Number other = (Number)obj;
                if (this != null)
                {
                    if (other != null)
                    {
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<int>(comp, this.item, other.item);
                    }
                    return 1;
                }
                return other != null ? -1 : 0;
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    // num is 0, so the shift terms add nothing and the result is the constant plus
                    // the hash of item. Two Numbers with the same item therefore hash alike.
                    return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<int>(comp, this.item) + ((num << 6) + (num >> 2)));
                }
                return 0;
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(Number obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<int>(comp, this.item, obj.item);
                    }
                    return false;
                }
                // Two nulls count as equal here, while the object-taking overloads below return
                // false for a null argument.
                return obj == null;
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                Number other = obj as Number;
                // as turns null and objects of other types into null, which gives false.
                return other != null && this.Equals(other, comp);
            }

            public bool Equals(Number obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Equivalence-relation equality on the int, which needs no comparer.
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<int>(this.item, obj.item);
                    }
                    return false;
                }
                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                Number other = obj as Number;
                return other != null && this.Equals(other);
            }
        }
    }
}
