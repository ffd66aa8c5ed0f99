/*
 * An immutable one-field value record that holds only a DateTimeOffset, with F#-style structural
 * equality, ordering, hashing and %+A printing all based on that single time.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
namespace GarteNex.T.Access
{
    /// <summary>
    /// Readonly struct marked as an F# record with one field, Time, so equal times make equal
    /// events.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct PhoneBookAccessDisabledEvent : IEquatable<PhoneBookAccessDisabledEvent>, IStructuralEquatable, IComparable<PhoneBookAccessDisabledEvent>, IComparable, IStructuralComparable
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
        /// Stops the trimmer from removing this type's fields and properties while the constructor
        /// is kept, so reflection-based formatting can still read them.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(
           System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields |
           System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields |
           System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |
           System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
           typeof(PhoneBookAccessDisabledEvent))]
          
        public PhoneBookAccessDisabledEvent(DateTimeOffset time)
        {
            // Stored without checks; a default DateTimeOffset is accepted.
            this.time = time;
        }
        /// <summary>
        /// Prints through F#'s %+A record format, whose layout comes from FSharp.Core.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PhoneBookAccessDisabledEvent, string>>(new PrintfFormat<FSharpFunc<PhoneBookAccessDisabledEvent, string>,
                Unit, string, string, PhoneBookAccessDisabledEvent>("%+A")).Invoke(this);
        }
        /// <summary>
        /// The result is the sign of DateTimeOffset.Compare, with no tie-break because there is no
        /// other field.
        /// </summary>
        public int CompareTo(PhoneBookAccessDisabledEvent obj)
        {
            PhoneBookAccessDisabledEvent objTemp = obj;
            DateTimeOffset timeTemp = this.Time;
            DateTimeOffset timeTemp2 = objTemp.Time;

            // Compares UTC instants, so 11:00 +01:00 and 10:00 +00:00 give 0.
            return global::System.DateTimeOffset.Compare(timeTemp, timeTemp2);
        }
        /// <summary>
        /// The cast has no type test: null or another type throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((PhoneBookAccessDisabledEvent)obj);
        }
        /// <summary>
        /// The caller's comparer orders the two times here.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            PhoneBookAccessDisabledEvent OTemp = (PhoneBookAccessDisabledEvent)obj;
            PhoneBookAccessDisabledEvent objTemp = OTemp;
            IComparer comparer = comp;
            DateTimeOffset timeTemp = this.Time;
            DateTimeOffset timeTemp2 = objTemp.Time;

            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comparer, timeTemp, timeTemp2);
        }
        /// <summary>
        /// Starts from 0 and runs one round of constant + time hash + shifts of num.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            DateTimeOffset timeTemp = this.Time;
            DateTimeOffset timeTemp2 = timeTemp;

            DateTimeOffset objTemp = timeTemp2;
            // With num = 0 both shifts are 0, so the hash is the constant plus the time hash.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, objTemp) + ((num << 6) + (num >> 2)));
            
            return num;
        }
        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Only Time is compared; the comparer argument decides which path is taken.
        /// </summary>
        public bool Equals(PhoneBookAccessDisabledEvent obj, IEqualityComparer comp)
        {
            PhoneBookAccessDisabledEvent objTemp = obj;
            IEqualityComparer comparer = comp;
            DateTimeOffset timeTemp = this.Time;
            DateTimeOffset timeTemp2 = objTemp.Time;

            // The shared GenericEqualityComparer instance takes F#'s direct equality path; any
            // other comparer judges the times.
            return !global::System.Object.ReferenceEquals(comparer, LanguagePrimitives.GenericEqualityComparer) ? LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comparer, timeTemp, timeTemp2) : LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(timeTemp, timeTemp2);
        }
        /// <summary>
        /// Null or a foreign type returns false instead of throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            object objTemp1 = obj;
            if (objTemp1 is PhoneBookAccessDisabledEvent)
            {
                PhoneBookAccessDisabledEvent objTemp2 = (PhoneBookAccessDisabledEvent)obj;
                IEqualityComparer comp1 = comp;
                return this.Equals(objTemp2, comp1);
            }
            else
                return false;
        }
        /// <summary>
        /// Equal when the two times name the same instant, whatever their offsets.
        /// </summary>
        public bool Equals(PhoneBookAccessDisabledEvent obj)
        {
            PhoneBookAccessDisabledEvent objTemp = obj;
            DateTimeOffset timeTemp = this.Time;
            DateTimeOffset timeTemp2 = objTemp.Time;
  
            return (global::System.DateTimeOffset.Compare(timeTemp, timeTemp2) == 0);
        }
        /// <summary>
        /// Boxed equality: the type test first, then the typed Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            object objTemp1 = obj;
            if (objTemp1 is PhoneBookAccessDisabledEvent)
            {
                PhoneBookAccessDisabledEvent objTemp2 = (PhoneBookAccessDisabledEvent)obj;
                return this.Equals(objTemp2);
            }
            else
                return false;
        }
    }
}
