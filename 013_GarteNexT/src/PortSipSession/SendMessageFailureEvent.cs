/*
 * Holds one immutable failure record made of a session id, a message id, a reason text, a numeric
 * code and a time. Instances behave as values. Equality, ordering and hashing all look at every
 * field. Ordering goes by session id, then message id, reason, code and time. The same chain of
 * checks is repeated in the typed, boxed and comparer-taking overloads. Text output comes from
 * FSharp.Core's structured printer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession
{
    [Serializable]
    public readonly struct SendMessageFailureEvent : IEquatable<SendMessageFailureEvent>, IStructuralEquatable, IComparable<SendMessageFailureEvent>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The constructor is the only place these fields are set, and the properties return them
        /// unchanged. Because the fields are internal, the comparison and equality members below
        /// can read them straight from the other instance.
        /// </summary>
        internal readonly int _sessionId;
        internal readonly int _messageId;
        internal readonly string _reason;
        internal readonly int _code;
        internal readonly DateTimeOffset _time;
        public int SessionId {
            get {
                return _sessionId;
            }
        }
        public int MessageId {
            get {
                return _messageId;
            }
        }
        public string Reason {
            get {
                return _reason;
            }
        }
        public int Code {
            get {
                return _code;
            }
        }
        public System.DateTimeOffset Time {
            get {
                return _time;
            }
        }
        /// <summary>
        /// The attribute tells the trimmer to keep this type's fields and properties. The
        /// reflection-based "%+A" printing in ToString needs them to list the members.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SendMessageFailureEvent))]
        public SendMessageFailureEvent(int sessionId, int messageId, string reason, int code, System.DateTimeOffset time)
        {
            _sessionId = sessionId;
            _messageId = messageId;
            _reason = reason;
            _code = code;
            _time = time;
        }
        public override String ToString()
        {
            // Formats the value with F#'s "%+A" structured printing, so the exact text depends on
            // FSharp.Core's formatter rather than on code here.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SendMessageFailureEvent, String>>(new PrintfFormat<FSharpFunc<SendMessageFailureEvent, String>, Unit, String, String, SendMessageFailureEvent>("%+A")).Invoke(this);
        }
        public int CompareTo(SendMessageFailureEvent obj)
        {
            // Builds -1, 0 or 1 from two boolean tests instead of subtracting the ints, so extreme
            // values cannot overflow. For example, 5 against 3 gives 1 - 0 = 1, and int.MinValue
            // against 1 still gives -1.
            int result = ((_sessionId > obj._sessionId) ? 1 : 0) - ((_sessionId < obj._sessionId) ? 1 : 0);
            if (result != 0)
            {
                return result;
            }

            result = ((_messageId > obj._messageId) ? 1 : 0) - ((_messageId < obj._messageId) ? 1 : 0);
            if (result != 0)
            {
                return result;
            }

            // This is an ordinal character-code comparison, so it does not depend on culture. A
            // null reason sorts before any non-null one, and two nulls compare equal.
            result = string.CompareOrdinal(_reason, obj._reason);
            if (result != 0)
            {
                return result;
            }

            result = ((_code > obj._code) ? 1 : 0) - ((_code < obj._code) ? 1 : 0);
            if (result != 0)
            {
                return result;
            }

            // Time only decides when every earlier field ties, and it goes through the F# generic
            // comparer.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset> (LanguagePrimitives.GenericComparer, _time, obj._time);
        }
        public int CompareTo(object obj)
        {
            // Unboxing an object of another type throws InvalidCastException, and null throws
            // NullReferenceException; neither case gets a sort position.
            return CompareTo((SendMessageFailureEvent) obj);
        }
        /// <summary>
        /// Uses the same field order as the typed overload. The supplied comparer affects only the
        /// time field; the int fields and the reason keep their fixed comparisons.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            SendMessageFailureEvent other = ((SendMessageFailureEvent) obj);
            int result = ((_sessionId > other._sessionId) ? 1 : 0) - ((_sessionId < other._sessionId) ? 1 : 0);
            if (result != 0)
            {
                return result;
            }

            result = ((_messageId > other._messageId) ? 1 : 0) - ((_messageId < other._messageId) ? 1 : 0);
            if (result != 0)
            {
                return result;
            }

            result = string.CompareOrdinal(_reason, other._reason);
            if (result != 0)
            {
                return result;
            }

            result = ((_code > other._code) ? 1 : 0) - ((_code < other._code) ? 1 : 0);
            if (result != 0)
            {
                return result;
            }

            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.DateTimeOffset> (comp, _time, other._time);
        }
        public int GetHashCode(IEqualityComparer comp)
        {
            // Fields are mixed in the reverse of the CompareTo order: time, code, reason, message
            // id, session id. Each step adds the constant, the field's hash and the previous hash
            // shifted left by 6 and right by 2. For example, the first step starts from 0 and so
            // yields -1640531527 plus the time's hash.
            int hash = 0;
            hash = ((-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.DateTimeOffset> (comp, _time))+((hash << 6)+(hash >> 2)));
            hash = ((-1640531527 + _code)+((hash << 6)+(hash >> 2)));
            // A null reason adds 0 instead of being dereferenced. Equals treats two null reasons
            // as equal, so they hash alike.
            if (object.ReferenceEquals(_reason, null))
            {
                hash = ((-1640531527+ 0)+((hash << 6)+(hash >> 2)));
            }
            else
            {
                hash = ((-1640531527 + _reason.GetHashCode())+((hash << 6)+(hash >> 2)));
            }

            hash = ((-1640531527 + _messageId)+((hash << 6)+(hash >> 2)));
            hash = ((-1640531527 + _sessionId)+((hash << 6)+(hash >> 2)));
            return hash;
        }
        public override int GetHashCode()
        {
            // The default hash passes the F# generic equality comparer, the same one
            // Equals(object, comp) would get from F# structural code.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        public bool Equals(SendMessageFailureEvent obj, IEqualityComparer comp)
        {
            // Fields are checked in CompareTo order, and the first mismatch returns false. The
            // comparer reaches only the time check at the end.
            if (_sessionId == obj._sessionId)
            {
                if (_messageId == obj._messageId)
                {
                    if (string.Equals(_reason, obj._reason))
                    {
                        if (_code == obj._code)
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
        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Null or an object of another type returns false here, whereas CompareTo(object)
            // would throw.
            if (obj is SendMessageFailureEvent)
            {
                SendMessageFailureEvent other = ((SendMessageFailureEvent) obj);
                return Equals(other, comp);
            }
            else
            {
                return false;
            }
        }
        public bool Equals(SendMessageFailureEvent obj)
        {
            if (_sessionId == obj._sessionId)
            {
                if (_messageId == obj._messageId)
                {
                    if (string.Equals(_reason, obj._reason))
                    {
                        if (_code == obj._code)
                        {
                            // Without a comparer argument, time is compared with F# generic
                            // equality.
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
        public override bool Equals(object obj)
        {
            if (obj is SendMessageFailureEvent)
            {
                SendMessageFailureEvent other = ((SendMessageFailureEvent) obj);
                // The boxed override unboxes and hands over to the typed Equals, so both paths
                // agree.
                return Equals(other);
            }
            else
            {
                return false;
            }
        }
    }
}
