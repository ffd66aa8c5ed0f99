/*
 * Two immutable value records are defined here: an enabled event holding a Level and a
 * DateTimeOffset, and a disabled event holding only a DateTimeOffset. Each is filled once by its
 * constructor and then read through getters, so no state is shared and no call order is needed.
 * Both types provide structural equality, hashing, ordering and %+A text output in the F# record
 * style. Ordering and equality test Level before Time and stop at the first difference, while the
 * hash folds in both fields. The IStructural overloads pass the caller's comparer down to each
 * field, and the plain overloads use fixed defaults.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
namespace GarteNex.T.Access
{
    /// <summary>
    /// Readonly value type marked as an F# record with fields Level, then Time. No member can
    /// change a field after construction, so copies never drift apart.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct OperatorDirectionsAccessEnabledEvent : IEquatable<OperatorDirectionsAccessEnabledEvent>, IStructuralEquatable, IComparable<OperatorDirectionsAccessEnabledEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing store for Level, hidden from the debugger so that only the property shows.
        /// Because it is internal, code in the same assembly can read it without the getter.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Level level;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DateTimeOffset time;
        /// <summary>
        /// Field index 0 marks Level as the first record field, which is also the first key in
        /// comparison and equality.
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
        /// Field index 1 marks Time as the second record field; it only breaks ties between levels
        /// that compare or test equal.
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
        /// DynamicDependency tells the trimmer to keep this type's public and non-public fields and
        /// properties whenever this constructor is kept, so reflection over them, such as the %+A
        /// formatting in ToString, still finds them.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(
           System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
           System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
           System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
           System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
           typeof(OperatorDirectionsAccessEnabledEvent))]
          
        public OperatorDirectionsAccessEnabledEvent(Level level, DateTimeOffset time)
        {
            // No checks are made, so any Level and any DateTimeOffset, including default values,
            // are stored as given.
            this.level = level;
            this.time = time;
        }
        /// <summary>
        /// Text comes from F#'s %+A structured printer, which writes the record with its field
        /// names; its exact layout is set by FSharp.Core, not by this type.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<OperatorDirectionsAccessEnabledEvent, string>>(new PrintfFormat<FSharpFunc<OperatorDirectionsAccessEnabledEvent, string>,
                Unit, string, string, OperatorDirectionsAccessEnabledEvent>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Orders by Level through F#'s GenericComparer, then by Time. A nonzero Level result is
        /// returned at once, so Time is read only when the levels compare as 0.
        /// </summary>
        public int CompareTo(OperatorDirectionsAccessEnabledEvent obj)
        {
            OperatorDirectionsAccessEnabledEvent objTemp = obj;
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

            // DateTimeOffset.Compare works on the UTC instant, so 12:00 +02:00 and 10:00 +00:00
            // compare as 0 even though their offsets differ.
            return global::System.DateTimeOffset.Compare(timeTemp, timeTemp2);
        }
        /// <summary>
        /// Unboxes without a type test, so null throws NullReferenceException and a boxed value of
        /// another type throws InvalidCastException. Equals(object) returns false in both cases
        /// instead.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((OperatorDirectionsAccessEnabledEvent)obj);
        }
        /// <summary>
        /// Uses the same two-key order as the typed CompareTo, but the supplied comparer decides
        /// both the Level and the Time comparison.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            OperatorDirectionsAccessEnabledEvent OTemp = (OperatorDirectionsAccessEnabledEvent)obj;
            OperatorDirectionsAccessEnabledEvent objTemp = OTemp;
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

            // Time goes through the supplied comparer here, rather than through
            // DateTimeOffset.Compare as in the typed overload.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comparer, timeTemp, timeTemp2);
        }
        /// <summary>
        /// Folds the two field hashes into one int, starting from 0. Each step adds a fixed
        /// constant, the field hash, and the running value shifted left 6 and right 2.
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
            // Time is mixed in first: num is still 0, so both shift terms are 0 and num becomes
            // the constant plus the time hash.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, objTemp) + ((num << 6) + (num >> 2)));
            // Level is mixed in second, on top of the shifted time result, so the order of these
            // two steps affects the final number.
            num = -1640531527 + (objTemp1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            return num;
        }
        /// <summary>
        /// The default hash passes F#'s GenericEqualityComparer into the comparer-taking overload.
        /// </summary>
        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Checks Level with the given comparer and returns false on a mismatch, so Time is read
        /// only when the levels match.
        /// </summary>
        public bool Equals(OperatorDirectionsAccessEnabledEvent obj, IEqualityComparer comp)
        {
            OperatorDirectionsAccessEnabledEvent objTemp = obj;
            IEqualityComparer comparer = comp;
            Level levelTemp = this.Level;
            Level levelTemp2 = objTemp.Level;

            Level objTemp1 = levelTemp;
            Level objTemp2 = levelTemp2;
            if (objTemp1.Equals((object)objTemp2, comparer))
            {
                DateTimeOffset timeTemp = this.Time;
                DateTimeOffset timeTemp2 = objTemp.Time;
    
                // When comp is the very GenericEqualityComparer instance, the times take F#'s
                // direct equality path. Any other comparer is asked to judge the two times itself.
                return !global::System.Object.ReferenceEquals(comparer, LanguagePrimitives.GenericEqualityComparer) ? LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comparer, timeTemp, timeTemp2) : LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(timeTemp, timeTemp2);
            }
            return false;
        }
        /// <summary>
        /// Returns false for null or for any object that is not this struct, so foreign input never
        /// throws here, unlike CompareTo(object, comp).
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            object objTemp1 = obj;
            if (objTemp1 is OperatorDirectionsAccessEnabledEvent)
            {
                OperatorDirectionsAccessEnabledEvent objTemp2 = (OperatorDirectionsAccessEnabledEvent)obj;
                IEqualityComparer comp1 = comp;
                return this.Equals(objTemp2, comp1);
            }
            else
                return false;
        }
        /// <summary>
        /// Plain IEquatable path with no comparer: Level's own Equals decides first, and then both
        /// times must be the same instant.
        /// </summary>
        public bool Equals(OperatorDirectionsAccessEnabledEvent obj)
        {
            OperatorDirectionsAccessEnabledEvent objTemp = obj;
            Level levelTemp = this.Level;
            Level levelTemp2 = objTemp.Level;

            Level objTemp1 = levelTemp;
            Level objTemp2 = levelTemp2;
            if (objTemp1.Equals(objTemp2))
            {
                DateTimeOffset timeTemp = this.Time;
                DateTimeOffset timeTemp2 = objTemp.Time;
    
                // Compare == 0 matches UTC instants. Two events with the same level at 09:00
                // +01:00 and 08:00 +00:00 are therefore equal.
                return (global::System.DateTimeOffset.Compare(timeTemp, timeTemp2) == 0);
            }
            return false;
        }
        /// <summary>
        /// Object override used by Object.Equals and by collections; null or another type gives
        /// false before any field is read.
        /// </summary>
        public override bool Equals(object obj)
        {
            object objTemp1 = obj;
            if (objTemp1 is OperatorDirectionsAccessEnabledEvent)
            {
                OperatorDirectionsAccessEnabledEvent objTemp2 = (OperatorDirectionsAccessEnabledEvent)obj;
                return this.Equals(objTemp2);
            }
            else
                return false;
        }
    }
    /// <summary>
    /// Single-field record holding only a time, so ordering, equality and hashing all come down to
    /// that one DateTimeOffset.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct OperatorDirectionsAccessDisabledEvent : IEquatable<OperatorDirectionsAccessDisabledEvent>, IStructuralEquatable, IComparable<OperatorDirectionsAccessDisabledEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Hidden backing field for Time, read through the property below.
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
        /// Same trimming guard as the enabled event's constructor, keeping this type's fields and
        /// properties visible to reflection.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(
           System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
           System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
           System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
           System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
           typeof(OperatorDirectionsAccessDisabledEvent))]
          
        public OperatorDirectionsAccessDisabledEvent(DateTimeOffset time)
        {
            this.time = time;
        }
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<OperatorDirectionsAccessDisabledEvent, string>>(new PrintfFormat<FSharpFunc<OperatorDirectionsAccessDisabledEvent, string>,
                Unit, string, string, OperatorDirectionsAccessDisabledEvent>("%+A")).Invoke(this);
        }
        /// <summary>
        /// With a single field there is no tie-break: the result is DateTimeOffset.Compare of the
        /// two times, negative when this event is earlier.
        /// </summary>
        public int CompareTo(OperatorDirectionsAccessDisabledEvent obj)
        {
            OperatorDirectionsAccessDisabledEvent objTemp = obj;
            DateTimeOffset timeTemp = this.Time;
            DateTimeOffset timeTemp2 = objTemp.Time;

            return global::System.DateTimeOffset.Compare(timeTemp, timeTemp2);
        }
        /// <summary>
        /// Direct unboxing, so null or another type throws instead of yielding a sign.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((OperatorDirectionsAccessDisabledEvent)obj);
        }
        /// <summary>
        /// Routes the time comparison through the supplied comparer instead of
        /// DateTimeOffset.Compare.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            OperatorDirectionsAccessDisabledEvent OTemp = (OperatorDirectionsAccessDisabledEvent)obj;
            OperatorDirectionsAccessDisabledEvent objTemp = OTemp;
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
            // A single mixing step from num = 0, so the result is the constant plus the time hash;
            // the shift terms add nothing.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, objTemp) + ((num << 6) + (num >> 2)));
            
            return num;
        }
        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Equality rests on Time alone: the reference check picks F#'s direct path for the shared
        /// default comparer and defers to any other comparer.
        /// </summary>
        public bool Equals(OperatorDirectionsAccessDisabledEvent obj, IEqualityComparer comp)
        {
            OperatorDirectionsAccessDisabledEvent objTemp = obj;
            IEqualityComparer comparer = comp;
            DateTimeOffset timeTemp = this.Time;
            DateTimeOffset timeTemp2 = objTemp.Time;

            return !global::System.Object.ReferenceEquals(comparer, LanguagePrimitives.GenericEqualityComparer) ? LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comparer, timeTemp, timeTemp2) : LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(timeTemp, timeTemp2);
        }
        /// <summary>
        /// The type test comes first, so null or a foreign object returns false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            object objTemp1 = obj;
            if (objTemp1 is OperatorDirectionsAccessDisabledEvent)
            {
                OperatorDirectionsAccessDisabledEvent objTemp2 = (OperatorDirectionsAccessDisabledEvent)obj;
                IEqualityComparer comp1 = comp;
                return this.Equals(objTemp2, comp1);
            }
            else
                return false;
        }
        public bool Equals(OperatorDirectionsAccessDisabledEvent obj)
        {
            OperatorDirectionsAccessDisabledEvent objTemp = obj;
            DateTimeOffset timeTemp = this.Time;
            DateTimeOffset timeTemp2 = objTemp.Time;
  
            // Equal whenever both times are the same UTC instant, whatever their offsets.
            return (global::System.DateTimeOffset.Compare(timeTemp, timeTemp2) == 0);
        }
        /// <summary>
        /// Boxed entry point; after the type test it hands off to the typed Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            object objTemp1 = obj;
            if (objTemp1 is OperatorDirectionsAccessDisabledEvent)
            {
                OperatorDirectionsAccessDisabledEvent objTemp2 = (OperatorDirectionsAccessDisabledEvent)obj;
                return this.Equals(objTemp2);
            }
            else
                return false;
        }
    }
}
