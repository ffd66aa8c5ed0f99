/*
 * A pair of immutable value records is declared here: one with a Level plus a DateTimeOffset, the
 * other with the DateTimeOffset alone. Values are set once in the constructor and then only read,
 * so nothing is shared between instances and callers need no particular call order. Both records
 * give F#-style structural equality, ordering, hashing and %+A printing. Comparison and equality
 * on the two-field record check Level and move on to Time only when the levels tie, and the hash
 * mixes both fields. The overloads that take an IComparer or IEqualityComparer apply it to every
 * field they inspect.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
namespace GarteNex.T.Access
{
    /// <summary>
    /// Immutable struct marked as an F# record whose fields are Level at index 0 and Time at index
    /// 1; readonly guarantees no member rewrites them.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct OperatorSessionAccessEnabledEvent : IEquatable<OperatorSessionAccessEnabledEvent>, IStructuralEquatable, IComparable<OperatorSessionAccessEnabledEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Internal field behind the Level getter, hidden from debugger views so that the value is
        /// shown once.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Level level;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DateTimeOffset time;
        /// <summary>
        /// Record field 0, and the primary sort and equality key.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Level Level
        {
            [DebuggerNonUserCode]
            get
            {
                return this.level;
            }
        }
        /// <summary>
        /// Record field 1, consulted only after the Level check finds no difference.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public DateTimeOffset Time
        {
            [DebuggerNonUserCode]
            get
            {
                return this.time;
            }
        }
        /// <summary>
        /// Keeps this type's fields and properties from being trimmed while the constructor is in
        /// use, so reflection-driven code such as %+A formatting can still read them.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(
           System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
           System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
           System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
           System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
           typeof(OperatorSessionAccessEnabledEvent))]
          
        public OperatorSessionAccessEnabledEvent(Level level, DateTimeOffset time)
        {
            // Values are taken as given with no validation; a default DateTimeOffset is accepted
            // like any other.
            this.level = level;
            this.time = time;
        }
        /// <summary>
        /// Formats through F#'s %+A printer, which lays out the record with field names; the layout
        /// is governed by FSharp.Core.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<OperatorSessionAccessEnabledEvent, string>>(new PrintfFormat<FSharpFunc<OperatorSessionAccessEnabledEvent, string>,
                Unit, string, string, OperatorSessionAccessEnabledEvent>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Two-key ordering: Level through F#'s GenericComparer first, with any nonzero result
        /// returned immediately, then Time as the tie-breaker.
        /// </summary>
        public int CompareTo(OperatorSessionAccessEnabledEvent obj)
        {
            OperatorSessionAccessEnabledEvent objTemp = obj;
            int num1;
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            Level levelTemp = this.Level;
            Level levelTemp2 = objTemp.Level;

            Level objTemp1 = levelTemp;
            Level objTemp2 = levelTemp2;
            num1 = objTemp1.CompareTo((object)objTemp2, genericComparer);
            if (num1 < 0)
                return num1;
            else if (num1 > 0)
                return num1;
            DateTimeOffset timeTemp = this.Time;
            DateTimeOffset timeTemp2 = objTemp.Time;

            // Compares UTC instants, so for equal levels a time of 15:00 +03:00 against 12:00
            // +00:00 gives 0.
            return global::System.DateTimeOffset.Compare(timeTemp, timeTemp2);
        }
        /// <summary>
        /// The cast has no type test: null throws NullReferenceException and any other boxed type
        /// throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((OperatorSessionAccessEnabledEvent)obj);
        }
        /// <summary>
        /// Mirrors the typed CompareTo but hands the caller's comparer to Level and to Time alike.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // A null or foreign argument throws here rather than comparing unequal.
            OperatorSessionAccessEnabledEvent OTemp = (OperatorSessionAccessEnabledEvent)obj;
            OperatorSessionAccessEnabledEvent objTemp = OTemp;
            int num1;
            IComparer comparer = comp;
            Level levelTemp = this.Level;
            Level levelTemp2 = objTemp.Level;

            Level objTemp1 = levelTemp;
            Level objTemp2 = levelTemp2;
            num1 = objTemp1.CompareTo((object)objTemp2, comparer);
            if (num1 < 0)
                return num1;
            else if (num1 > 0)
                return num1;
            DateTimeOffset timeTemp = this.Time;
            DateTimeOffset timeTemp2 = objTemp.Time;

            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comparer, timeTemp, timeTemp2);
        }
        /// <summary>
        /// Combines the field hashes from a start of 0. Each round computes the constant + field
        /// hash + (num &lt;&lt; 6) + (num &gt;&gt; 2).
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            DateTimeOffset timeTemp = this.Time;
            DateTimeOffset timeTemp2 = timeTemp;

            DateTimeOffset objTemp = timeTemp2;
            Level levelTemp = this.Level;
            Level levelTemp2 = levelTemp;

            Level objTemp1 = levelTemp2;
            // First round mixes Time; with num = 0 both shifts vanish, leaving the constant plus
            // the time hash.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, objTemp) + ((num << 6) + (num >> 2)));
            // Second round mixes Level into the shifted first result; reversing the two rounds
            // would give a different number for the same value.
            num = -1640531527 + (objTemp1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            return num;
        }
        /// <summary>
        /// Default hash, computed with F#'s GenericEqualityComparer.
        /// </summary>
        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Level is compared under the supplied comparer, and a mismatch returns false without
        /// touching Time.
        /// </summary>
        public bool Equals(OperatorSessionAccessEnabledEvent obj, IEqualityComparer comp)
        {
            OperatorSessionAccessEnabledEvent objTemp = obj;
            IEqualityComparer comparer = comp;
            Level levelTemp = this.Level;
            Level levelTemp2 = objTemp.Level;

            Level objTemp1 = levelTemp;
            Level objTemp2 = levelTemp2;
            if (objTemp1.Equals((object)objTemp2, comparer))
            {
                DateTimeOffset timeTemp = this.Time;
                DateTimeOffset timeTemp2 = objTemp.Time;
    
                // A reference check on the comparer selects F#'s direct equality for the shared
                // default instance; any other comparer judges the times itself.
                return !global::System.Object.ReferenceEquals(comparer, LanguagePrimitives.GenericEqualityComparer) ? LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comparer, timeTemp, timeTemp2) : LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(timeTemp, timeTemp2);
            }
            return false;
        }
        /// <summary>
        /// Null or an object of another type returns false, so this overload never throws on its
        /// argument.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            object objTemp1 = obj;
            if (objTemp1 is OperatorSessionAccessEnabledEvent)
            {
                OperatorSessionAccessEnabledEvent objTemp2 = (OperatorSessionAccessEnabledEvent)obj;
                IEqualityComparer comp1 = comp;
                return this.Equals(objTemp2, comp1);
            }
            else
                return false;
        }
        /// <summary>
        /// IEquatable path: Level's own Equals first, then the times must name the same instant.
        /// </summary>
        public bool Equals(OperatorSessionAccessEnabledEvent obj)
        {
            OperatorSessionAccessEnabledEvent objTemp = obj;
            Level levelTemp = this.Level;
            Level levelTemp2 = objTemp.Level;

            Level objTemp1 = levelTemp;
            Level objTemp2 = levelTemp2;
            if (objTemp1.Equals(objTemp2))
            {
                DateTimeOffset timeTemp = this.Time;
                DateTimeOffset timeTemp2 = objTemp.Time;
    
                // Offsets are ignored by Compare, so same-level events at 10:30 +02:00 and 08:30
                // +00:00 are equal.
                return (global::System.DateTimeOffset.Compare(timeTemp, timeTemp2) == 0);
            }
            return false;
        }
        /// <summary>
        /// Object-level override; the type test makes null and foreign objects unequal before any
        /// field is read.
        /// </summary>
        public override bool Equals(object obj)
        {
            object objTemp1 = obj;
            if (objTemp1 is OperatorSessionAccessEnabledEvent)
            {
                OperatorSessionAccessEnabledEvent objTemp2 = (OperatorSessionAccessEnabledEvent)obj;
                return this.Equals(objTemp2);
            }
            else
                return false;
        }
    }
    /// <summary>
    /// One-field record whose every comparison, equality test and hash depends on Time alone.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct OperatorSessionAccessDisabledEvent : IEquatable<OperatorSessionAccessDisabledEvent>, IStructuralEquatable, IComparable<OperatorSessionAccessDisabledEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing field for Time, hidden from debugger views.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DateTimeOffset time;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DateTimeOffset Time
        {
            [DebuggerNonUserCode]
            get
            {
                return this.time;
            }
        }
        /// <summary>
        /// Same trimmer guard as on the two-field record, keeping members reachable by reflection.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(
           System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
           System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
           System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
           System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
           typeof(OperatorSessionAccessDisabledEvent))]
          
        public OperatorSessionAccessDisabledEvent(DateTimeOffset time)
        {
            this.time = time;
        }
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<OperatorSessionAccessDisabledEvent, string>>(new PrintfFormat<FSharpFunc<OperatorSessionAccessDisabledEvent, string>,
                Unit, string, string, OperatorSessionAccessDisabledEvent>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Sign of DateTimeOffset.Compare on the two times; there is no second key.
        /// </summary>
        public int CompareTo(OperatorSessionAccessDisabledEvent obj)
        {
            OperatorSessionAccessDisabledEvent objTemp = obj;
            DateTimeOffset timeTemp = this.Time;
            DateTimeOffset timeTemp2 = objTemp.Time;

            return global::System.DateTimeOffset.Compare(timeTemp, timeTemp2);
        }
        /// <summary>
        /// Direct unboxing, so null or another type throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((OperatorSessionAccessDisabledEvent)obj);
        }
        /// <summary>
        /// Orders the times with the supplied comparer instead of DateTimeOffset.Compare.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            OperatorSessionAccessDisabledEvent OTemp = (OperatorSessionAccessDisabledEvent)obj;
            OperatorSessionAccessDisabledEvent objTemp = OTemp;
            IComparer comparer = comp;
            DateTimeOffset timeTemp = this.Time;
            DateTimeOffset timeTemp2 = objTemp.Time;

            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comparer, timeTemp, timeTemp2);
        }
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            DateTimeOffset timeTemp = this.Time;
            DateTimeOffset timeTemp2 = timeTemp;

            DateTimeOffset objTemp = timeTemp2;
            // One mixing round from num = 0, giving the constant plus the time hash.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, objTemp) + ((num << 6) + (num >> 2)));
            
            return num;
        }
        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Only Time is tested; the shared default comparer takes F#'s direct path and any other
        /// comparer is consulted.
        /// </summary>
        public bool Equals(OperatorSessionAccessDisabledEvent obj, IEqualityComparer comp)
        {
            OperatorSessionAccessDisabledEvent objTemp = obj;
            IEqualityComparer comparer = comp;
            DateTimeOffset timeTemp = this.Time;
            DateTimeOffset timeTemp2 = objTemp.Time;

            return !global::System.Object.ReferenceEquals(comparer, LanguagePrimitives.GenericEqualityComparer) ? LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comparer, timeTemp, timeTemp2) : LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(timeTemp, timeTemp2);
        }
        /// <summary>
        /// Returns false for null or a foreign type before delegating to the typed overload.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            object objTemp1 = obj;
            if (objTemp1 is OperatorSessionAccessDisabledEvent)
            {
                OperatorSessionAccessDisabledEvent objTemp2 = (OperatorSessionAccessDisabledEvent)obj;
                IEqualityComparer comp1 = comp;
                return this.Equals(objTemp2, comp1);
            }
            else
                return false;
        }
        public bool Equals(OperatorSessionAccessDisabledEvent obj)
        {
            OperatorSessionAccessDisabledEvent objTemp = obj;
            DateTimeOffset timeTemp = this.Time;
            DateTimeOffset timeTemp2 = objTemp.Time;
  
            // True exactly when the two times are the same UTC instant.
            return (global::System.DateTimeOffset.Compare(timeTemp, timeTemp2) == 0);
        }
        /// <summary>
        /// Boxed equality, delegating to the typed Equals after the type test.
        /// </summary>
        public override bool Equals(object obj)
        {
            object objTemp1 = obj;
            if (objTemp1 is OperatorSessionAccessDisabledEvent)
            {
                OperatorSessionAccessDisabledEvent objTemp2 = (OperatorSessionAccessDisabledEvent)obj;
                return this.Equals(objTemp2);
            }
            else
                return false;
        }
    }
}
