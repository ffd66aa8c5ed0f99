/*
 * Defines a two-case union over T0: a value is either an Operator holding a T0 or a Foo holding a
 * Never. Values are built only through NewOperator and NewFoo, because the base constructor is
 * internal. Each case keeps its payload in a readonly field exposed as Item. Tag is 0 for Operator
 * and 1 for Foo, and it drives the comparison, equality and hashing code: values order by tag and
 * then by payload, are equal only with the same tag and equal payloads, and hash the tag together
 * with the payload. ToString and the debugger display both use FSharp.Core structured printing.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.T.Smpp {
    /// <summary>
    /// The SumType mapping marks this abstract class as a union, which FSharp.Core reflection and
    /// the %A printing formats read to find the case names and fields.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class DispatchOrigin<T0> :
        IEquatable<DispatchOrigin<T0>>,
        IStructuralEquatable,
        IComparable<DispatchOrigin<T0>>,
        IComparable,
        IStructuralComparable {
        /// <summary>
        /// Factory for case 0; the case index in the mapping attribute matches the Tag value an
        /// Operator reports.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static DispatchOrigin<T0> NewOperator(T0 item) => new Operator(item);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOperator => this is Operator;

        /// <summary>
        /// Factory for case 1; the index matches the Tag of 1 that every Foo reports.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static DispatchOrigin<T0> NewFoo(Never item) => new Foo(item);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFoo => this is Foo;

        /// <summary>
        /// Any instance that is not a Foo counts as tag 0. The internal constructor keeps the case
        /// set to these two subclasses, which the casts in CompareTo and Equals rely on.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => this is Foo ? 1 : 0;

        /// <summary>
        /// The debugger display uses the format "%+0.8A", which differs from the "%+A" that
        /// ToString uses.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DispatchOrigin<T0>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        /// <summary>
        /// Each call builds a fresh PrintfFormat and formats this value through FSharp.Core, so the
        /// text shows the case name and its payload.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DispatchOrigin<T0>, string>, Unit, string, string, DispatchOrigin<T0>>("%+A")).Invoke(this);

        /// <summary>
        /// Internal, so no code outside this assembly can derive a new case. DynamicDependency
        /// tells the trimmer to keep the fields, properties and nested case types that
        /// reflection-based printing reads.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DispatchOrigin<>))]
        [DebuggerNonUserCode]
        internal DispatchOrigin() { }

        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DispatchOrigin<>.OperatorDebugTypeProxy))]
        public class Operator : DispatchOrigin<T0> {
            /// <summary>
            /// Hidden from the debugger; the debugger shows OperatorDebugTypeProxy.Item in its
            /// place.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly T0 item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DispatchOrigin<>))]
            [DebuggerNonUserCode]
            internal Operator(T0 item) : base() {
                this.item = item;
            }

            /// <summary>
            /// Field index 0 of case 0, read by FSharp.Core reflection when it prints or inspects
            /// the value.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public T0 Item => item;
        }


        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DispatchOrigin<>.FooDebugTypeProxy))]
        public class Foo : DispatchOrigin<T0> {
            /// <summary>
            /// Hidden like the Operator field; FooDebugTypeProxy shows it instead.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Never item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DispatchOrigin<>))]
            [DebuggerNonUserCode]
            internal Foo(Never item) : base() {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public Never Item => item;
        }

        /// <summary>
        /// Debugger view of an Operator: it reads the internal field directly and shows it as a
        /// single Item row.
        /// </summary>
        [SpecialName]
        internal class OperatorDebugTypeProxy {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Operator _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DispatchOrigin<>))]
            [DebuggerNonUserCode]
            public OperatorDebugTypeProxy(Operator obj) {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public T0 Item => _obj.item;
        }

        /// <summary>
        /// Debugger view of a Foo, built the same way as the Operator proxy.
        /// </summary>
        [SpecialName]
        internal class FooDebugTypeProxy {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Foo _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DispatchOrigin<>))]
            [DebuggerNonUserCode]
            public FooDebugTypeProxy(Foo obj) {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public Never Item => _obj.item;
        }


        /// <summary>
        /// Values order first by tag and then by payload. For example, comparing Operator(3) with
        /// Operator(5) reaches the generic comparer and gives a negative result. Comparing
        /// Operator(9) with any Foo gives 0 - 1 = -1 without looking at either payload.
        /// </summary>
        public int CompareTo(DispatchOrigin<T0> obj) {
            if (this != null) {
                if (obj != null) {
                    int thisTag = this is Foo ? 1 : 0;
                    int otherTag = obj is Foo ? 1 : 0;
                    if (thisTag == otherTag) {
                        if (this is Operator) {
                            Operator thisOperator = (Operator)this;
                            Operator otherOperator = (Operator)obj;
                            // Same-tag payloads go through FSharp.Core's generic comparer, so T0
                            // has to be comparable in the way that comparer needs.
                            IComparer comparer = LanguagePrimitives.GenericComparer;
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, thisOperator.item, otherOperator.item);
                        }

                        Foo thisFoo = (Foo)this;
                        Foo otherFoo = (Foo)obj;
                        IComparer fooComparer = LanguagePrimitives.GenericComparer;
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(fooComparer, thisFoo.item, otherFoo.item);
                    }

                    // The tags are only 0 or 1, so this result is always -1 or +1: every Operator
                    // sorts before every Foo.
                    return thisTag - otherTag;
                }

                // A null argument sorts before any instance.
                return 1;
            }

            if (obj != null) {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// The cast throws InvalidCastException for an argument of any other type. A null argument
        /// passes the cast and gives 1.
        /// </summary>
        public int CompareTo(object obj)
            => CompareTo((DispatchOrigin<T0>)obj);

        /// <summary>
        /// Gives the same ordering as the typed CompareTo, but it compares payloads with the
        /// comparer it is given instead of the generic one. This lets an enclosing structure pass
        /// its own comparer down.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            DispatchOrigin<T0> other = (DispatchOrigin<T0>)obj;
            if (this != null) {
                if (other != null) {
                    int thisTag = this is Foo ? 1 : 0;
                    int otherTag = other is Foo ? 1 : 0;
                    if (thisTag == otherTag) {
                        if (this is Operator) {
                            Operator thisOperator = (Operator)this;
                            Operator otherOperator = (Operator)other;
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, thisOperator.item, otherOperator.item);
                        }

                        Foo thisFoo = (Foo)this;
                        Foo otherFoo = (Foo)other;
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, thisFoo.item, otherFoo.item);
                    }

                    return thisTag - otherTag;
                }

                return 1;
            }

            if (other != null) {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// The seed is the tag, and it is mixed in as (seed &lt;&lt; 6) + (seed &gt;&gt; 2) before
        /// the constant is added. For Operator the seed is 0, so the hash is -1640531527 +
        /// itemHash. For Foo the seed is 1, which adds 64 + 0, giving -1640531527 + itemHash + 64.
        /// Overflow wraps, since the arithmetic is unchecked.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            if (this != null) {
                int hash;
                if (this is Operator) {
                    Operator thisOperator = (Operator)this;
                    hash = 0;
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, thisOperator.item) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }

                Foo thisFoo = (Foo)this;
                hash = 1;
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, thisFoo.item) + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            return 0;
        }

        /// <summary>
        /// Sealed, so a case type cannot override it and break its agreement with Equals. It hashes
        /// with FSharp.Core's generic equality comparer.
        /// </summary>
        public sealed override int GetHashCode()
            => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Returns false for a null argument or different tags. With matching tags, the payloads
        /// are compared through the given comparer, which must be the same kind of comparer used by
        /// GetHashCode(IEqualityComparer) for hashes to match.
        /// </summary>
        public bool Equals(DispatchOrigin<T0> obj, IEqualityComparer comp) {
            if (this != null) {
                if (obj != null) {
                    int thisTag = this is Foo ? 1 : 0;
                    int otherTag = obj is Foo ? 1 : 0;
                    if (thisTag == otherTag) {
                        if (this is Operator) {
                            Operator thisOperator = (Operator)this;
                            Operator otherOperator = (Operator)obj;
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, thisOperator.item, otherOperator.item);
                        }

                        Foo thisFoo = (Foo)this;
                        Foo otherFoo = (Foo)obj;
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, thisFoo.item, otherFoo.item);
                    }

                    return false;
                }

                return false;
            }

            return obj == null;
        }

        /// <summary>
        /// An argument of any other type, or null, gives false instead of throwing, unlike
        /// CompareTo(object).
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            DispatchOrigin<T0> dispatchOrigin = this;
            DispatchOrigin<T0> dispatchOrigin2 = obj as DispatchOrigin<T0>;
            if (dispatchOrigin2 != null) {
                return dispatchOrigin.Equals(dispatchOrigin2, comp);
            }

            return false;
        }

        /// <summary>
        /// This is the IEquatable path, used by the override of Equals(object) and by generic
        /// collections.
        /// </summary>
        public bool Equals(DispatchOrigin<T0> obj) {
            if (this != null) {
                if (obj != null) {
                    int thisTag = this is Foo ? 1 : 0;
                    int otherTag = obj is Foo ? 1 : 0;
                    if (thisTag == otherTag) {
                        if (this is Operator) {
                            Operator thisOperator = (Operator)this;
                            Operator otherOperator = (Operator)obj;
                            // Operator payloads use FSharp.Core ER equality, under which a NaN
                            // payload counts as equal to itself.
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(thisOperator.item, otherOperator.item);
                        }

                        Foo foo = (Foo)this;
                        Foo foo2 = (Foo)obj;
                        // Foo payloads are compared by calling the payload's own Equals method.
                        return foo.item.Equals(foo2.item);
                    }

                    return false;
                }

                return false;
            }

            return obj == null;
        }

        /// <summary>
        /// Sealed, and routed to the typed Equals, so that object equality and IEquatable equality
        /// always give the same answer.
        /// </summary>
        public sealed override bool Equals(object obj) {
            DispatchOrigin<T0> dispatchOrigin = obj as DispatchOrigin<T0>;
            if (dispatchOrigin != null) {
                return Equals(dispatchOrigin);
            }

            return false;
        }
    }
}
