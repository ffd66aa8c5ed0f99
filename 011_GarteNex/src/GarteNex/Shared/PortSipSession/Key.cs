/*
 * Holds a value-type key that pairs an employee key with a client instance, with equality, hashing
 * and ordering built from those two fields through FSharp.Core generic helpers. The typed, object
 * and comparer-taking overloads all lead into CompareWith, the two field-by-field Equals bodies or
 * GetHashCode(IEqualityComparer), so adding or changing a field means editing each of those
 * together. Ordering takes the employee first and the instance second. The hash folds the same
 * fields in the opposite order, which does not affect its agreement with equality.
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
    public static partial class PortSipSession
    {
        /// <summary>
        /// Identifies one PortSIP client: the employee who runs it and the instance of the client.
        /// </summary>
        [Serializable]
        [Struct]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public readonly struct Key : IEquatable<Key>, IStructuralEquatable, IComparable<Key>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Both backing fields are set only by the constructor and the struct is readonly, so a
            /// Key never changes once built.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly GarteNex.Shared.Employee.Key employee;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Instance instance;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public GarteNex.Shared.Employee.Key Employee
            {
                [DebuggerNonUserCode]
                get { return this.employee; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public Instance Instance
            {
                [DebuggerNonUserCode]
                get { return this.instance; }
            }

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Key))]
            public Key(GarteNex.Shared.Employee.Key employee, Instance instance)
            {
                this.employee = employee;
                this.instance = instance;
            }

            /// <summary>
            /// Uses FSharp.Core structured %+A formatting, so the text shows both fields and their
            /// values rather than just the type name.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Key, string>, Unit, string, string, Key>("%+A")).Invoke(this);
            }

            public int CompareTo(Key obj)
            {
                return this.CompareWith(obj, LanguagePrimitives.GenericComparer);
            }

            /// <summary>
            /// Unboxes obj to Key, so a null or a boxed value of another type throws instead of
            /// returning an ordering.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((Key)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                return this.CompareWith((Key)obj, comp);
            }

            /// <summary>
            /// Fields are compared in declaration order; the first that differs decides.
            /// </summary>
            private int CompareWith(Key other, IComparer comp)
            {
                // The employee decides first: two keys with different employees are never ordered
                // by their instance.
                int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<GarteNex.Shared.Employee.Key>(comp, this.employee, other.employee);
                if (result != 0)
                {
                    return result;
                }

                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Instance>(comp, this.instance, other.instance);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                // The hash starts at 0, so this step is just the constant plus the instance hash.
                // The next step mixes that value in shifted left 6 and right 2; a running value of
                // 4, for example, adds (4 << 6) + (4 >> 2) = 256 + 1 = 257. Overflow wraps in C#'s
                // default unchecked arithmetic.
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Instance>(comp, this.instance) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<GarteNex.Shared.Employee.Key>(comp, this.employee) + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            public override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(Key obj, IEqualityComparer comp)
            {
                // The && stops after the employee field, so the instance is compared only when the
                // employees match; comp is passed to both field checks.
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<GarteNex.Shared.Employee.Key>(comp, this.employee, obj.employee)
                    && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Instance>(comp, this.instance, obj.instance);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // Returns false for null or any non-Key object rather than throwing, unlike
                // CompareTo(object).
                return obj is Key other && this.Equals(other, comp);
            }

            public bool Equals(Key obj)
            {
                // Uses the equivalence-relation form of generic equality instead of a
                // caller-supplied comparer.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<GarteNex.Shared.Employee.Key>(this.employee, obj.employee)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Instance>(this.instance, obj.instance);
            }

            public override bool Equals(object obj)
            {
                return obj is Key other && this.Equals(other);
            }
        }
    }
}
