/*
 * Holds four immutable, timestamped event records: a session opening in a direction, an operator
 * being assigned, an operator being revoked (optionally for one direction), and a session closing.
 * Each struct's readonly fields are set once by its constructor and read through getter-only
 * properties. Each struct implements IEquatable, IComparable and the structural equality and
 * comparison interfaces by calling generic helpers from the F# core library. Comparison walks the
 * fields in their mapped order and stops at the first non-zero result, while hashing folds the
 * same fields in reverse order. Equality, ordering and hashing must cover the same fields, so a
 * field added to one of these members has to be added to all of them.
 */
using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Diagnostics;
using global::System.Diagnostics.CodeAnalysis;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.Threading;
using global::Microsoft.FSharp.Core;


#nullable enable


namespace GarteNex.S
{
    namespace MessagingSession
    {
        /// <summary>
        /// Record of a direction and the moment it applies to. Ordering sorts by Direction first
        /// and uses Time only to break ties. Two values are equal only when both fields are equal.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.StructAttribute()]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public readonly struct BecameOpenEvent :
            global::System.IEquatable<BecameOpenEvent>,
            global::System.Collections.IStructuralEquatable,
            global::System.IComparable<BecameOpenEvent>,
            global::System.IComparable,
            global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Backing field for Direction. It is hidden from the debugger so that the property
            /// shows instead, and it is assigned only in the constructor.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::GarteNex.Shared.Direction directionValue;

            /// <summary>
            /// Backing field for Time. In default(BecameOpenEvent) it holds
            /// default(DateTimeOffset), which is DateTimeOffset.MinValue with a zero offset.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::System.DateTimeOffset timeValue;

            /// <summary>
            /// The mapping index 0 makes Direction the first record field, and it is compared
            /// before Time.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public global::GarteNex.Shared.Direction Direction
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get { return this.directionValue; }
            }

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public global::System.DateTimeOffset Time
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get { return this.timeValue; }
            }

            /// <summary>
            /// The DynamicDependency attribute tells the trimmer that this constructor needs all
            /// public and non-public fields and properties of the struct, so reflection-based
            /// printing and serialization still find them after trimming.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::GarteNex.S.MessagingSession.BecameOpenEvent))]
            public BecameOpenEvent(global::GarteNex.Shared.Direction direction, global::System.DateTimeOffset time)
            {
                this.directionValue = direction;
                this.timeValue = time;
            }

            /// <summary>
            /// Formats the value with the F# "%+A" pattern, which prints the record's field names
            /// and values. A new PrintfFormat is built on each call.
            /// </summary>
            public override string ToString() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.S.MessagingSession.BecameOpenEvent, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.S.MessagingSession.BecameOpenEvent, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::GarteNex.S.MessagingSession.BecameOpenEvent>("%+A")).Invoke(this); }
            /// <summary>
            /// Lexicographic ordering: a negative or positive direction result is returned
            /// unchanged, and only a zero result falls through to the time comparison. For example,
            /// two events with equal directions and times 10:00 and 11:00 compare by time and give
            /// a negative result.
            /// </summary>
            public int CompareTo(BecameOpenEvent obj) {
                global::GarteNex.S.MessagingSession.BecameOpenEvent other = obj;
                // Calls the comparer-taking CompareTo of GarteNex.Shared.Direction with the F#
                // generic comparer, the same comparer used for the time field below.
                int num = this.directionValue.CompareTo(other.directionValue, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
                if (num < 0) {
                    return num;
                }
                else if (num > 0) {
                    return num;
                }
                else {
                    // DateTimeOffset orders by the instant it represents, so two times with
                    // different offsets that name the same instant give 0 here.
                    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.timeValue, other.timeValue);
                }
            }

            /// <summary>
            /// Unboxes obj without a type check. An argument of any other type throws
            /// InvalidCastException, and null throws NullReferenceException, because it cannot be
            /// unboxed to a struct.
            /// </summary>
            public int CompareTo(object obj) { return this.CompareTo((global::GarteNex.S.MessagingSession.BecameOpenEvent)obj); }
            /// <summary>
            /// The same field order as CompareTo(BecameOpenEvent), but every field comparison uses
            /// the caller's comparer. The unboxing cast throws on a foreign type or null, as in the
            /// overload above.
            /// </summary>
            public int CompareTo(object obj, global::System.Collections.IComparer comp) {
                global::GarteNex.S.MessagingSession.BecameOpenEvent cast = (global::GarteNex.S.MessagingSession.BecameOpenEvent)obj;
                global::GarteNex.S.MessagingSession.BecameOpenEvent other = cast;
                int num = this.directionValue.CompareTo(other.directionValue, comp);
                if (num < 0) {
                    return num;
                }
                else if (num > 0) {
                    return num;
                }
                else {
                    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this.timeValue, other.timeValue);
                }
            }

            /// <summary>
            /// Folds the fields into one int, Time first and then Direction, with num = -1640531527
            /// + fieldHash + ((num &lt;&lt; 6) + (num &gt;&gt; 2)). For example, a time hash of 100
            /// gives -1640531427 in the first step. In the second step the shifts give -1914796224
            /// and -410132857, and their sum wraps to 1970038215. The result is therefore 329506688
            /// plus the direction hash, with unchecked wrap-around.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
                int num = 0;
                num = -1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this.timeValue) + ((num << 6) + (num >> 2));
                // The earlier time hash flows into this step through the shifts, so swapping the
                // two steps changes every hash. Values that are equal under comp must still hash
                // alike.
                num = -1640531527 + this.directionValue.GetHashCode(comp) + ((num << 6) + (num >> 2));
                return num;
            }

            /// <summary>
            /// Delegates to the comparer overload with the F# generic equality comparer, so both
            /// GetHashCode overloads agree for that comparer.
            /// </summary>
            public override int GetHashCode() { return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer); }
            /// <summary>
            /// The direction is checked first. When it differs the method returns false without
            /// looking at the time, and otherwise the result is the time equality under the same
            /// comparer.
            /// </summary>
            public bool Equals(BecameOpenEvent obj, global::System.Collections.IEqualityComparer comp) {
                global::GarteNex.S.MessagingSession.BecameOpenEvent other = obj;
                if (this.directionValue.Equals(other.directionValue, comp)) {
                    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this.timeValue, other.timeValue);
                }
                else {
                    return false;
                }
            }

            /// <summary>
            /// Returns false for null or for any object that is not a BecameOpenEvent, because the
            /// is-test fails for both. Only a matching type is unboxed and compared field by field.
            /// </summary>
            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
                object candidate = obj;
                if (candidate is global::GarteNex.S.MessagingSession.BecameOpenEvent) {
                    global::GarteNex.S.MessagingSession.BecameOpenEvent other = (global::GarteNex.S.MessagingSession.BecameOpenEvent)obj;
                    return this.Equals(other, comp);
                }
                return false;
            }

            /// <summary>
            /// Uses the Direction type's own Equals and then F# equivalence-relation equality for
            /// the time. Under that form a value always equals itself, which keeps the struct
            /// usable as a dictionary key.
            /// </summary>
            public bool Equals(global::GarteNex.S.MessagingSession.BecameOpenEvent obj) {
                global::GarteNex.S.MessagingSession.BecameOpenEvent other = obj;
                if (this.directionValue.Equals(other.directionValue)) {
                    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.DateTimeOffset>(this.timeValue, other.timeValue);
                }
                else {
                    return false;
                }
            }

            /// <summary>
            /// Boxed counterpart of Equals(BecameOpenEvent). Null or a foreign type yields false
            /// instead of throwing, unlike CompareTo(object).
            /// </summary>
            public override bool Equals(object obj) {
                object candidate = obj;
                if (candidate is global::GarteNex.S.MessagingSession.BecameOpenEvent) {
                    global::GarteNex.S.MessagingSession.BecameOpenEvent other = (global::GarteNex.S.MessagingSession.BecameOpenEvent)obj;
                    return this.Equals(other);
                }
                return false;
            }
        }


        /// <summary>
        /// Record of an operator of any type T0 and a time, ordered by Operator first and Time
        /// second. Comparing, hashing and equality of the operator all go through F# generic
        /// helpers, so T0 needs no particular interface at compile time.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.StructAttribute()]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public readonly struct OperatorAssignedEvent<T0> :
            global::System.IEquatable<OperatorAssignedEvent<T0>>,
            global::System.Collections.IStructuralEquatable,
            global::System.IComparable<OperatorAssignedEvent<T0>>,
            global::System.IComparable,
            global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Backing field for Operator, set only in the constructor. For a reference T0 it is
            /// null in default(OperatorAssignedEvent&lt;T0&gt;).
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly T0 operatorValue;

            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::System.DateTimeOffset timeValue;

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public T0 Operator
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get { return this.operatorValue; }
            }

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public global::System.DateTimeOffset Time
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get { return this.timeValue; }
            }

            /// <summary>
            /// The dependency names the open generic type, so members are kept for every
            /// instantiation of T0.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::GarteNex.S.MessagingSession.OperatorAssignedEvent<>))]
            public OperatorAssignedEvent(T0 @operator, global::System.DateTimeOffset time)
            {
                this.operatorValue = @operator;
                this.timeValue = time;
            }

            public override string ToString() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.S.MessagingSession.OperatorAssignedEvent<T0>, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.S.MessagingSession.OperatorAssignedEvent<T0>, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::GarteNex.S.MessagingSession.OperatorAssignedEvent<T0>>("%+A")).Invoke(this); }
            /// <summary>
            /// Operator decides the order, and Time is compared only when the operators compare
            /// equal. Two assignments of the same operator therefore sort chronologically.
            /// </summary>
            public int CompareTo(OperatorAssignedEvent<T0> obj) {
                global::GarteNex.S.MessagingSession.OperatorAssignedEvent<T0> other = obj;
                int num = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T0>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.operatorValue, other.operatorValue);
                if (num < 0) {
                    return num;
                }
                else if (num > 0) {
                    return num;
                }
                else {
                    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.timeValue, other.timeValue);
                }
            }

            /// <summary>
            /// Unboxing cast as in BecameOpenEvent: a foreign type or null throws rather than
            /// returning a sign.
            /// </summary>
            public int CompareTo(object obj) { return this.CompareTo((global::GarteNex.S.MessagingSession.OperatorAssignedEvent<T0>)obj); }
            public int CompareTo(object obj, global::System.Collections.IComparer comp) {
                global::GarteNex.S.MessagingSession.OperatorAssignedEvent<T0> cast = (global::GarteNex.S.MessagingSession.OperatorAssignedEvent<T0>)obj;
                global::GarteNex.S.MessagingSession.OperatorAssignedEvent<T0> other = cast;
                int num = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T0>(comp, this.operatorValue, other.operatorValue);
                if (num < 0) {
                    return num;
                }
                else if (num > 0) {
                    return num;
                }
                else {
                    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this.timeValue, other.timeValue);
                }
            }

            /// <summary>
            /// Same fold as in BecameOpenEvent, with the time hashed first and the operator second.
            /// This reverses the comparison order, but it does not matter for correctness as long
            /// as equal values produce equal hashes.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
                int num = 0;
                num = -1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this.timeValue) + ((num << 6) + (num >> 2));
                // The operator is hashed through the F# generic hash with the caller's comparer,
                // matching the generic equality used for it in Equals.
                num = -1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<T0>(comp, this.operatorValue) + ((num << 6) + (num >> 2));
                return num;
            }

            public override int GetHashCode() { return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer); }
            /// <summary>
            /// Short-circuits on the operator. The time is compared only when the operators are
            /// equal under comp.
            /// </summary>
            public bool Equals(OperatorAssignedEvent<T0> obj, global::System.Collections.IEqualityComparer comp) {
                global::GarteNex.S.MessagingSession.OperatorAssignedEvent<T0> other = obj;
                if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<T0>(comp, this.operatorValue, other.operatorValue)) {
                    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this.timeValue, other.timeValue);
                }
                else {
                    return false;
                }
            }

            /// <summary>
            /// Returns false for null or another type. Note that OperatorAssignedEvent&lt;int&gt;
            /// and OperatorAssignedEvent&lt;string&gt; are distinct types, so they never compare
            /// equal.
            /// </summary>
            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
                object candidate = obj;
                if (candidate is global::GarteNex.S.MessagingSession.OperatorAssignedEvent<T0>) {
                    global::GarteNex.S.MessagingSession.OperatorAssignedEvent<T0> other = (global::GarteNex.S.MessagingSession.OperatorAssignedEvent<T0>)obj;
                    return this.Equals(other, comp);
                }
                return false;
            }

            /// <summary>
            /// Equivalence-relation equality for both fields, matching the behaviour of
            /// Equals(object) below.
            /// </summary>
            public bool Equals(global::GarteNex.S.MessagingSession.OperatorAssignedEvent<T0> obj) {
                global::GarteNex.S.MessagingSession.OperatorAssignedEvent<T0> other = obj;
                if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<T0>(this.operatorValue, other.operatorValue)) {
                    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.DateTimeOffset>(this.timeValue, other.timeValue);
                }
                else {
                    return false;
                }
            }

            public override bool Equals(object obj) {
                object candidate = obj;
                if (candidate is global::GarteNex.S.MessagingSession.OperatorAssignedEvent<T0>) {
                    global::GarteNex.S.MessagingSession.OperatorAssignedEvent<T0> other = (global::GarteNex.S.MessagingSession.OperatorAssignedEvent<T0>)obj;
                    return this.Equals(other);
                }
                return false;
            }
        }


        /// <summary>
        /// Inside this struct the name Direction refers to the type parameter, not
        /// GarteNex.Shared.Direction. SpecifiedDirection is ValueNone when the revocation is not
        /// limited to one direction. In default(OperatorRevokedEvent) it is ValueNone, because that
        /// is the option's first case.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.StructAttribute()]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public readonly struct OperatorRevokedEvent<Direction, T1> :
            global::System.IEquatable<OperatorRevokedEvent<Direction, T1>>,
            global::System.Collections.IStructuralEquatable,
            global::System.IComparable<OperatorRevokedEvent<Direction, T1>>,
            global::System.IComparable,
            global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Backing field for Operator, field 0 and the primary sort key.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly T1 operatorValue;

            /// <summary>
            /// Backing field for SpecifiedDirection. As a value option it is stored inline in the
            /// struct rather than allocated.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::Microsoft.FSharp.Core.FSharpValueOption<Direction> specifiedDirectionValue;

            /// <summary>
            /// Backing field for Time, which is the last field and the final tie-breaker in
            /// ordering.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::System.DateTimeOffset timeValue;

            /// <summary>
            /// The mapping indexes 0, 1 and 2 match both the constructor's argument order and the
            /// order in which CompareTo consults the fields.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public T1 Operator
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get { return this.operatorValue; }
            }

            /// <summary>
            /// The value option's own equality, comparison and hashing are used for this field. F#
            /// orders union cases by declaration, so ValueNone sorts before any ValueSome.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public global::Microsoft.FSharp.Core.FSharpValueOption<Direction> SpecifiedDirection
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get { return this.specifiedDirectionValue; }
            }

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
            public global::System.DateTimeOffset Time
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get { return this.timeValue; }
            }

            /// <summary>
            /// Takes the arguments in mapped field order. A caller that does not limit the
            /// revocation to one direction passes ValueNone.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::GarteNex.S.MessagingSession.OperatorRevokedEvent<,>))]
            public OperatorRevokedEvent(T1 @operator, global::Microsoft.FSharp.Core.FSharpValueOption<Direction> specifiedDirection, global::System.DateTimeOffset time)
            {
                this.operatorValue = @operator;
                this.specifiedDirectionValue = specifiedDirection;
                this.timeValue = time;
            }

            /// <summary>
            /// The "%+A" output shows SpecifiedDirection as ValueNone or ValueSome with its value.
            /// </summary>
            public override string ToString() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.S.MessagingSession.OperatorRevokedEvent<Direction, T1>, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.S.MessagingSession.OperatorRevokedEvent<Direction, T1>, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::GarteNex.S.MessagingSession.OperatorRevokedEvent<Direction, T1>>("%+A")).Invoke(this); }
            /// <summary>
            /// Three-level lexicographic order: operator, then specified direction, then time. For
            /// example, two revocations of the same operator, one with ValueNone and one with
            /// ValueSome, order by the direction option before their times are consulted.
            /// </summary>
            public int CompareTo(OperatorRevokedEvent<Direction, T1> obj) {
                global::GarteNex.S.MessagingSession.OperatorRevokedEvent<Direction, T1> other = obj;
                int num = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T1>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.operatorValue, other.operatorValue);
                if (num < 0) {
                    return num;
                }
                else if (num > 0) {
                    return num;
                }
                else {
                    // Compares the options through their comparer-taking CompareTo with the same
                    // F# generic comparer, so the Direction values inside ValueSome are compared
                    // by that comparer.
                    int directionComparison = this.specifiedDirectionValue.CompareTo(other.specifiedDirectionValue, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
                    if (directionComparison < 0) {
                        return directionComparison;
                    }
                    else if (directionComparison > 0) {
                        return directionComparison;
                    }
                    else {
                        // Reached only when both the operator and the direction option compare
                        // equal.
                        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.timeValue, other.timeValue);
                    }
                }
            }

            public int CompareTo(object obj) { return this.CompareTo((global::GarteNex.S.MessagingSession.OperatorRevokedEvent<Direction, T1>)obj); }
            /// <summary>
            /// Casts like the other CompareTo(object, IComparer) overloads and threads comp through
            /// all three field comparisons. An argument of another type throws.
            /// </summary>
            public int CompareTo(object obj, global::System.Collections.IComparer comp) {
                global::GarteNex.S.MessagingSession.OperatorRevokedEvent<Direction, T1> cast = (global::GarteNex.S.MessagingSession.OperatorRevokedEvent<Direction, T1>)obj;
                global::GarteNex.S.MessagingSession.OperatorRevokedEvent<Direction, T1> other = cast;
                int num = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T1>(comp, this.operatorValue, other.operatorValue);
                if (num < 0) {
                    return num;
                }
                else if (num > 0) {
                    return num;
                }
                else {
                    // Passes the caller's comparer into the option, which applies it to the
                    // contained Direction values when both are ValueSome.
                    int directionComparison = this.specifiedDirectionValue.CompareTo(other.specifiedDirectionValue, comp);
                    if (directionComparison < 0) {
                        return directionComparison;
                    }
                    else if (directionComparison > 0) {
                        return directionComparison;
                    }
                    else {
                        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this.timeValue, other.timeValue);
                    }
                }
            }

            /// <summary>
            /// Three-step fold in the order time, direction option, operator, using the same
            /// per-step formula as the other structs. Each earlier hash is mixed into the later
            /// steps through the shifts.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
                int num = 0;
                num = -1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this.timeValue) + ((num << 6) + (num >> 2));
                // The option's own comparer-taking GetHashCode keeps ValueNone and ValueSome
                // hashes in line with the option equality used in Equals.
                num = -1640531527 + this.specifiedDirectionValue.GetHashCode(comp) + ((num << 6) + (num >> 2));
                // The operator is mixed in last, so it is the only hash added without being
                // shifted afterwards.
                num = -1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<T1>(comp, this.operatorValue) + ((num << 6) + (num >> 2));
                return num;
            }

            public override int GetHashCode() { return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer); }
            /// <summary>
            /// Checks the fields in the order operator, direction option, time, and returns false
            /// at the first mismatch.
            /// </summary>
            public bool Equals(OperatorRevokedEvent<Direction, T1> obj, global::System.Collections.IEqualityComparer comp) {
                global::GarteNex.S.MessagingSession.OperatorRevokedEvent<Direction, T1> other = obj;
                if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<T1>(comp, this.operatorValue, other.operatorValue)) {
                    // The option's comparer-taking Equals treats ValueNone as equal only to
                    // ValueNone. When both sides are ValueSome, it compares their contents under
                    // comp.
                    if (this.specifiedDirectionValue.Equals(other.specifiedDirectionValue, comp)) {
                        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this.timeValue, other.timeValue);
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }

            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
                object candidate = obj;
                if (candidate is global::GarteNex.S.MessagingSession.OperatorRevokedEvent<Direction, T1>) {
                    global::GarteNex.S.MessagingSession.OperatorRevokedEvent<Direction, T1> other = (global::GarteNex.S.MessagingSession.OperatorRevokedEvent<Direction, T1>)obj;
                    return this.Equals(other, comp);
                }
                return false;
            }

            /// <summary>
            /// Equivalence-relation equality for each of the three fields, with the same
            /// early-false order as the comparer overload.
            /// </summary>
            public bool Equals(global::GarteNex.S.MessagingSession.OperatorRevokedEvent<Direction, T1> obj) {
                global::GarteNex.S.MessagingSession.OperatorRevokedEvent<Direction, T1> other = obj;
                if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<T1>(this.operatorValue, other.operatorValue)) {
                    // Compares the whole value option generically, so ValueNone against ValueSome
                    // of any direction is unequal.
                    if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Core.FSharpValueOption<Direction>>(this.specifiedDirectionValue, other.specifiedDirectionValue)) {
                        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.DateTimeOffset>(this.timeValue, other.timeValue);
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }

            /// <summary>
            /// Returns false for null or a different instantiation of the generic type.
            /// </summary>
            public override bool Equals(object obj) {
                object candidate = obj;
                if (candidate is global::GarteNex.S.MessagingSession.OperatorRevokedEvent<Direction, T1>) {
                    global::GarteNex.S.MessagingSession.OperatorRevokedEvent<Direction, T1> other = (global::GarteNex.S.MessagingSession.OperatorRevokedEvent<Direction, T1>)obj;
                    return this.Equals(other);
                }
                return false;
            }
        }


        /// <summary>
        /// Record holding only a timestamp. Ordering, equality and hashing all depend on Time
        /// alone, so two closings at the same instant are equal.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.StructAttribute()]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public readonly struct ClosedEvent :
            global::System.IEquatable<ClosedEvent>,
            global::System.Collections.IStructuralEquatable,
            global::System.IComparable<ClosedEvent>,
            global::System.IComparable,
            global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Backing field for Time, the struct's only field. It is DateTimeOffset.MinValue in
            /// default(ClosedEvent).
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::System.DateTimeOffset timeValue;

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public global::System.DateTimeOffset Time
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()] get { return this.timeValue; }
            }

            /// <summary>
            /// Keeps the struct's fields and properties for trimming, as the other constructors do.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::GarteNex.S.MessagingSession.ClosedEvent))]
            public ClosedEvent(global::System.DateTimeOffset time)
            {
                this.timeValue = time;
            }

            public override string ToString() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.S.MessagingSession.ClosedEvent, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.S.MessagingSession.ClosedEvent, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::GarteNex.S.MessagingSession.ClosedEvent>("%+A")).Invoke(this); }
            /// <summary>
            /// With a single field the result is just the time comparison, with no tie-breaking
            /// chain.
            /// </summary>
            public int CompareTo(ClosedEvent obj) {
                global::GarteNex.S.MessagingSession.ClosedEvent other = obj;
                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this.timeValue, other.timeValue);
            }

            public int CompareTo(object obj) { return this.CompareTo((global::GarteNex.S.MessagingSession.ClosedEvent)obj); }
            public int CompareTo(object obj, global::System.Collections.IComparer comp) {
                global::GarteNex.S.MessagingSession.ClosedEvent cast = (global::GarteNex.S.MessagingSession.ClosedEvent)obj;
                global::GarteNex.S.MessagingSession.ClosedEvent other = cast;
                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this.timeValue, other.timeValue);
            }

            /// <summary>
            /// One step of the shared fold starting from 0, so the shift terms vanish. The result
            /// is -1640531527 plus the time hash, for example -1640531427 for a time hash of 100.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
                int num = 0;
                num = -1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this.timeValue) + ((num << 6) + (num >> 2));
                return num;
            }

            public override int GetHashCode() { return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer); }
            /// <summary>
            /// Compares only the timestamps, using the caller's comparer.
            /// </summary>
            public bool Equals(ClosedEvent obj, global::System.Collections.IEqualityComparer comp) {
                global::GarteNex.S.MessagingSession.ClosedEvent other = obj;
                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this.timeValue, other.timeValue);
            }

            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
                object candidate = obj;
                if (candidate is global::GarteNex.S.MessagingSession.ClosedEvent) {
                    global::GarteNex.S.MessagingSession.ClosedEvent other = (global::GarteNex.S.MessagingSession.ClosedEvent)obj;
                    return this.Equals(other, comp);
                }
                return false;
            }

            /// <summary>
            /// Equality is just the equivalence-relation comparison of the timestamp.
            /// DateTimeOffset equality compares instants, so two equal instants with different
            /// offsets count as the same event.
            /// </summary>
            public bool Equals(global::GarteNex.S.MessagingSession.ClosedEvent obj) {
                global::GarteNex.S.MessagingSession.ClosedEvent other = obj;
                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.DateTimeOffset>(this.timeValue, other.timeValue);
            }

            /// <summary>
            /// Returns false for null or any non-ClosedEvent object, and otherwise unboxes the
            /// object and compares its timestamps.
            /// </summary>
            public override bool Equals(object obj) {
                object candidate = obj;
                if (candidate is global::GarteNex.S.MessagingSession.ClosedEvent) {
                    global::GarteNex.S.MessagingSession.ClosedEvent other = (global::GarteNex.S.MessagingSession.ClosedEvent)obj;
                    return this.Equals(other);
                }
                return false;
            }
        }
    }
}
