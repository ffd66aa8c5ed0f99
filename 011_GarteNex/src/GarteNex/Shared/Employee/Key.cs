/*
 * Employee holds Key, a class that wraps a single Guid and takes its equality, ordering and
 * hashing from that Guid. The constructor is internal, so NewKey is the public factory, and Item
 * returns the wrapped value. The typed comparison and equality methods check both sides for null:
 * a null key orders below any key, and two nulls count as equal. The object overloads cast or test
 * the argument before handing it to the typed ones, and the overloads that take a comparer pass it
 * on to the Guid.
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
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class Employee
    {
        /// <summary>
        /// Identifies an employee (an operator) by a GUID. Call keys carry it as their first GUID.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class Key : IEquatable<Key>, IStructuralEquatable, IComparable<Key>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The identifying Guid; readonly, so a key's hash stays stable while it sits in a
            /// dictionary or set.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Guid item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Key))]
            [DebuggerNonUserCode]
            internal Key(Guid item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static Key NewKey(Guid item)
            {
                return new Key(item);
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public Guid Item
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
                // Backs the type's DebuggerDisplay attribute with a shortened structured
                // rendering.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Key, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                // Prints the union case with its Guid using F#'s structured %+A format.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Key, string>, Unit, string, string, Key>("%+A")).Invoke(this);
            }

            public int CompareTo(Key obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Two distinct Key instances wrapping the same Guid return 0, so ordering
                        // never depends on object identity.
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Guid>(LanguagePrimitives.GenericComparer, this.item, obj.item);
                    }
                    // A non-null key sorts after null, so comparing with null gives 1.
                    return 1;
                }
                return obj != null ? -1 : 0;
            }

            public int CompareTo(object obj)
            {
                // A null object casts to a null Key and yields 1; an object of another type throws
                // InvalidCastException.
                return this.CompareTo((Key)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                Key other = (Key)obj;
                if (this != null)
                {
                    if (other != null)
                    {
                        // Same null rules as the typed overload, but the Guid ordering comes from
                        // comp.
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Guid>(comp, this.item, other.item);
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
                    // num is 0, so the shift term drops out and the hash is -1640531527 plus
                    // comp's hash of the Guid; keys equal under comp therefore hash alike.
                    return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Guid>(comp, this.item) + ((num << 6) + (num >> 2)));
                }
                return 0;
            }

            public sealed override int GetHashCode()
            {
                // Keys built separately from one Guid hash alike under F#'s generic equality
                // comparer, so either can find the other's entry in a dictionary.
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(Key obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Guid>(comp, this.item, obj.item);
                    }
                    return false;
                }
                return obj == null;
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                Key other = obj as Key;
                // Null and non-Key objects give false before the typed overload runs.
                return other != null && this.Equals(other, comp);
            }

            public bool Equals(Key obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Value equality on the Guid; == on two Key references is not redefined by
                        // this class and still compares references, so identity checks need
                        // Equals.
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Guid>(this.item, obj.item);
                    }
                    return false;
                }
                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                Key other = obj as Key;
                // False for null or an object of any other type.
                return other != null && this.Equals(other);
            }
        }
    }
}
