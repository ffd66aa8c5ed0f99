/*
 * Holds one immutable success record for a message: a message id, a sender and receiver each with
 * a display name, and a time. Equality, ordering and hashing all use every field. Ordering runs
 * message id, from display name, from, to display name, to, and then time. The typed, boxed and
 * comparer-taking overloads repeat the same chain. Text output comes from FSharp.Core's structured
 * printer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession
{
    [Serializable]
    public readonly struct SendOutOfDialogMessageSuccessEvent : IEquatable<SendOutOfDialogMessageSuccessEvent>, IStructuralEquatable, IComparable<SendOutOfDialogMessageSuccessEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The constructor is the only place these fields are set, and the properties return them
        /// as stored. Any of the four strings may be null; comparison, equality and hashing all
        /// handle null without throwing.
        /// </summary>
        internal readonly int _messageId;
        internal readonly string _fromDisplayName;
        internal readonly string _from;
        internal readonly string _toDisplayName;
        internal readonly string _to;
        internal readonly DateTimeOffset _time;
        public int MessageId {
            get {
                return _messageId;
            }
        }
        public string FromDisplayName {
            get {
                return _fromDisplayName;
            }
        }
        public string From {
            get {
                return _from;
            }
        }
        public string ToDisplayName {
            get {
                return _toDisplayName;
            }
        }
        public string To {
            get {
                return _to;
            }
        }
        public System.DateTimeOffset Time {
            get {
                return _time;
            }
        }
        /// <summary>
        /// The attribute keeps this type's fields and properties through trimming. The
        /// reflection-based "%+A" printing in ToString depends on them.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SendOutOfDialogMessageSuccessEvent))]
        public SendOutOfDialogMessageSuccessEvent(int messageId, string fromDisplayName, string from, string toDisplayName, string to, System.DateTimeOffset time)
        {
            _messageId = messageId;
            _fromDisplayName = fromDisplayName;
            _from = from;
            _toDisplayName = toDisplayName;
            _to = to;
            _time = time;
        }
        public override String ToString()
        {
            // The text comes from F#'s "%+A" structured printing of the whole value, not from
            // formatting written here.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SendOutOfDialogMessageSuccessEvent, String>>(new PrintfFormat<FSharpFunc<SendOutOfDialogMessageSuccessEvent, String>, Unit, String, String, SendOutOfDialogMessageSuccessEvent>("%+A")).Invoke(this);
        }
        public int CompareTo(SendOutOfDialogMessageSuccessEvent obj)
        {
            // Gives -1, 0 or 1 from two boolean tests, so no int subtraction can overflow. For
            // example, message id 2 against 7 gives 0 - 1 = -1, and no later field is looked at.
            int result = ((_messageId > obj._messageId) ? 1 : 0) - ((_messageId < obj._messageId) ? 1 : 0);
            if (result != 0)
            {
                return result;
            }

            // The strings are compared by ordinal character code, regardless of culture, and null
            // sorts before any non-null value. For example, with equal message ids, "Ann" against
            // "Bob" is negative, so From, ToDisplayName, To and Time are never reached.
            result = string.CompareOrdinal(_fromDisplayName, obj._fromDisplayName);
            if (result != 0)
            {
                return result;
            }

            result = string.CompareOrdinal(_from, obj._from);
            if (result != 0)
            {
                return result;
            }

            result = string.CompareOrdinal(_toDisplayName, obj._toDisplayName);
            if (result != 0)
            {
                return result;
            }

            result = string.CompareOrdinal(_to, obj._to);
            if (result != 0)
            {
                return result;
            }

            // Time breaks ties only after all five earlier fields match, and it uses the F#
            // generic comparer.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset> (LanguagePrimitives.GenericComparer, _time, obj._time);
        }
        public int CompareTo(object obj)
        {
            // Unboxing throws InvalidCastException for another type and NullReferenceException for
            // null; neither is ordered.
            return CompareTo((SendOutOfDialogMessageSuccessEvent) obj);
        }
        /// <summary>
        /// Uses the same order as the typed overload. Only the time field uses the supplied
        /// comparer; the id and the strings keep their fixed comparisons.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            SendOutOfDialogMessageSuccessEvent other = ((SendOutOfDialogMessageSuccessEvent) obj);
            int result = ((_messageId > other._messageId) ? 1 : 0) - ((_messageId < other._messageId) ? 1 : 0);
            if (result != 0)
            {
                return result;
            }

            result = string.CompareOrdinal(_fromDisplayName, other._fromDisplayName);
            if (result != 0)
            {
                return result;
            }

            result = string.CompareOrdinal(_from, other._from);
            if (result != 0)
            {
                return result;
            }

            result = string.CompareOrdinal(_toDisplayName, other._toDisplayName);
            if (result != 0)
            {
                return result;
            }

            result = string.CompareOrdinal(_to, other._to);
            if (result != 0)
            {
                return result;
            }

            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.DateTimeOffset> (comp, _time, other._time);
        }
        public int GetHashCode(IEqualityComparer comp)
        {
            // Mixes fields in the reverse of the CompareTo order: time, to, to display name, from,
            // from display name, then message id. Each step adds the constant, the field's hash,
            // and the prior hash shifted left by 6 plus the prior hash shifted right by 2. The
            // message id, added last, is therefore the least shifted.
            int hash = 0;
            hash = ((-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.DateTimeOffset> (comp, _time))+((hash << 6)+(hash >> 2)));
            // Each null string adds 0 instead of calling GetHashCode on null. Equals treats two
            // nulls as equal, so they hash the same. The same rule is repeated for the other three
            // strings below.
            if (object.ReferenceEquals(_to, null))
            {
                hash = ((-1640531527+ 0)+((hash << 6)+(hash >> 2)));
            }
            else
            {
                hash = ((-1640531527 + _to.GetHashCode())+((hash << 6)+(hash >> 2)));
            }

            if (object.ReferenceEquals(_toDisplayName, null))
            {
                hash = ((-1640531527+ 0)+((hash << 6)+(hash >> 2)));
            }
            else
            {
                hash = ((-1640531527 + _toDisplayName.GetHashCode())+((hash << 6)+(hash >> 2)));
            }

            if (object.ReferenceEquals(_from, null))
            {
                hash = ((-1640531527+ 0)+((hash << 6)+(hash >> 2)));
            }
            else
            {
                hash = ((-1640531527 + _from.GetHashCode())+((hash << 6)+(hash >> 2)));
            }

            if (object.ReferenceEquals(_fromDisplayName, null))
            {
                hash = ((-1640531527+ 0)+((hash << 6)+(hash >> 2)));
            }
            else
            {
                hash = ((-1640531527 + _fromDisplayName.GetHashCode())+((hash << 6)+(hash >> 2)));
            }

            // The message id is added as its raw int value rather than through a hash call.
            hash = ((-1640531527 + _messageId)+((hash << 6)+(hash >> 2)));
            return hash;
        }
        public override int GetHashCode()
        {
            // The default hash passes the F# generic equality comparer, which reaches only the
            // time field.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        public bool Equals(SendOutOfDialogMessageSuccessEvent obj, IEqualityComparer comp)
        {
            // Checks run in the same order as CompareTo. String checks use string.Equals, which is
            // ordinal and treats null as equal only to null. The first mismatch returns false, and
            // the comparer is used only for time.
            if (_messageId == obj._messageId)
            {
                if (string.Equals(_fromDisplayName, obj._fromDisplayName))
                {
                    if (string.Equals(_from, obj._from))
                    {
                        if (string.Equals(_toDisplayName, obj._toDisplayName))
                        {
                            if (string.Equals(_to, obj._to))
                            {
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.DateTimeOffset> (comp, _time, obj._time);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Null or an object of another type returns false rather than throwing, unlike
            // CompareTo(object).
            if (obj is SendOutOfDialogMessageSuccessEvent)
            {
                SendOutOfDialogMessageSuccessEvent other = ((SendOutOfDialogMessageSuccessEvent) obj);
                return Equals(other, comp);
            }
            else
            {
                return false;
            }
        }
        public bool Equals(SendOutOfDialogMessageSuccessEvent obj)
        {
            if (_messageId == obj._messageId)
            {
                if (string.Equals(_fromDisplayName, obj._fromDisplayName))
                {
                    if (string.Equals(_from, obj._from))
                    {
                        if (string.Equals(_toDisplayName, obj._toDisplayName))
                        {
                            if (string.Equals(_to, obj._to))
                            {
                                // Without a comparer argument, time is compared with F# generic
                                // equality, while the other fields use the same checks as the
                                // comparer overload.
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset> (_time, obj._time);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        public override bool Equals(object obj)
        {
            if (obj is SendOutOfDialogMessageSuccessEvent)
            {
                SendOutOfDialogMessageSuccessEvent other = ((SendOutOfDialogMessageSuccessEvent) obj);
                // The boxed override unboxes and hands over to the typed Equals, so boxed and
                // unboxed comparisons give the same answer.
                return Equals(other);
            }
            else
            {
                return false;
            }
        }
    }
}
