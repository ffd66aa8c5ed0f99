/*
 * An immutable value record that pairs a session id with a status text and status code, a SIP
 * message string and a timestamp. Values are built once through the constructor, and the
 * properties only read the stored fields back. Equality, hashing and ordering each look at all
 * five fields, so instances can serve as dictionary keys, go into sets and be sorted. The typed
 * and untyped overloads all reach the same field-by-field checks. The overloads that take a
 * comparer use it only for the time field; strings and ints are always compared directly.
 */
using System;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession {
    /// <summary>
    /// The attributes mark this as a serializable F# record struct, so F# code treats it as a
    /// record whose fields follow the indices given on the properties below.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.StructAttribute()]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public readonly struct InviteRingingEvent : global::System.IEquatable<global::GarteNex.T.PortSipSession.InviteRingingEvent>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::GarteNex.T.PortSipSession.InviteRingingEvent>, global::System.IComparable, global::System.Collections.IStructuralComparable {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int sessionId;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string statusText;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int statusCode;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string sipMessage;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::System.DateTimeOffset time;
        /// <summary>
        /// Field index 0 gives this property's position in the record, and CompareTo checks fields
        /// in this same index order.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public int SessionId {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return this.sessionId;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public string StatusText {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return this.statusText;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public int StatusCode {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return this.statusCode;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        public string SipMessage {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return this.sipMessage;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
        public global::System.DateTimeOffset Time {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return this.time;
            }
        }
        /// <summary>
        /// DynamicDependency keeps every field and property of the type whenever this constructor
        /// survives trimming, so reflection over the record, as in the %+A printing of ToString,
        /// still finds them.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::GarteNex.T.PortSipSession.InviteRingingEvent))]
        public InviteRingingEvent(int sessionId, string statusText, int statusCode, string sipMessage, global::System.DateTimeOffset time) {
            // Stores every argument as given, with no checks, so null strings and any int values
            // are accepted.
            this.sessionId = sessionId;
            this.statusText = statusText;
            this.statusCode = statusCode;
            this.sipMessage = sipMessage;
            this.time = time;
        }
        public override string ToString() {
            // Uses F# structured printing with the %+A format, which writes the record with its
            // field names and values.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.T.PortSipSession.InviteRingingEvent, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.T.PortSipSession.InviteRingingEvent, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::GarteNex.T.PortSipSession.InviteRingingEvent>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Orders lexicographically by field index: sessionId, statusText, statusCode, sipMessage,
        /// then time; the first field that differs decides the result, and later fields are not
        /// read.
        /// </summary>
        public int CompareTo(global::GarteNex.T.PortSipSession.InviteRingingEvent obj) {
            var self = this;
            var other = obj;
            int sessionIdResult;
            int leftSessionId = self.sessionId;
            int rightSessionId = other.sessionId;
            // Gives -1, 0 or 1 with no subtraction of the values themselves, so extreme ints
            // cannot overflow; for 5 against 9 it is 0 - 1 = -1.
            if ((sessionIdResult = (leftSessionId > rightSessionId ? 1 : 0) - (leftSessionId < rightSessionId ? 1 : 0)) != 0) {
                return sessionIdResult;
            }
            int statusTextResult;
            // Ordinal comparison orders by char code and ignores culture, and a null string sorts
            // before any non-null one.
            if ((statusTextResult = string.CompareOrdinal(self.statusText, other.statusText)) != 0) {
                return statusTextResult;
            }
            int statusCodeResult;
            int leftStatusCode = self.statusCode;
            int rightStatusCode = other.statusCode;
            if ((statusCodeResult = (leftStatusCode > rightStatusCode ? 1 : 0) - (leftStatusCode < rightStatusCode ? 1 : 0)) != 0) {
                return statusCodeResult;
            }
            int sipMessageResult;
            if ((sipMessageResult = string.CompareOrdinal(self.sipMessage, other.sipMessage)) != 0) {
                return sipMessageResult;
            }
            // The last tie-breaker goes through F#'s generic comparer, which uses DateTimeOffset's
            // own ordering by instant.
            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, self.time, other.time);
        }
        public int CompareTo(object obj) {
            // Unboxes directly, so a null argument or a boxed value of another type throws instead
            // of returning a result.
            return this.CompareTo((global::GarteNex.T.PortSipSession.InviteRingingEvent)obj);
        }
        /// <summary>
        /// Same field order and rules as the typed CompareTo; the supplied comparer is used only
        /// for the time field.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp) {
            var other = (global::GarteNex.T.PortSipSession.InviteRingingEvent)obj;
            var self = this;
            int sessionIdResult;
            int leftSessionId = self.sessionId;
            int rightSessionId = other.sessionId;
            if ((sessionIdResult = (leftSessionId > rightSessionId ? 1 : 0) - (leftSessionId < rightSessionId ? 1 : 0)) != 0) {
                return sessionIdResult;
            }
            int statusTextResult;
            if ((statusTextResult = string.CompareOrdinal(self.statusText, other.statusText)) != 0) {
                return statusTextResult;
            }
            int statusCodeResult;
            int leftStatusCode = self.statusCode;
            int rightStatusCode = other.statusCode;
            if ((statusCodeResult = (leftStatusCode > rightStatusCode ? 1 : 0) - (leftStatusCode < rightStatusCode ? 1 : 0)) != 0) {
                return statusCodeResult;
            }
            int sipMessageResult;
            if ((sipMessageResult = string.CompareOrdinal(self.sipMessage, other.sipMessage)) != 0) {
                return sipMessageResult;
            }
            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(comp, self.time, other.time);
        }
        public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
            int hash = 0;
            // Folds the fields in reverse index order, time first and sessionId last; each step
            // adds a fixed constant, the field's hash and (hash << 6) + (hash >> 2) of the running
            // value, and the sums wrap on overflow. At the start hash is 0, so the shift term is 0
            // and this step gives the constant plus the time hash.
            hash = ((-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this.time)) + ((hash << 6) + (hash >> 2)));
            string sipMessageText = this.sipMessage;
            // A null string hashes as 0, which matches the null handling of string.Equals in
            // Equals.
            hash = (-1640531527 + ((object)sipMessageText == null ? 0 : sipMessageText.GetHashCode()) + ((hash << 6) + (hash >> 2)));
            hash = (-1640531527 + (this.statusCode + ((hash << 6) + (hash >> 2))));
            string statusTextValue = this.statusText;
            hash = (-1640531527 + ((object)statusTextValue == null ? 0 : statusTextValue.GetHashCode()) + ((hash << 6) + (hash >> 2)));
            hash = (-1640531527 + (this.sessionId + ((hash << 6) + (hash >> 2))));
            return hash;
        }
        public override int GetHashCode() {
            // Runs the same fold with F#'s default generic equality comparer for the time field.
            return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Checks the fields in index order and returns false at the first mismatch; strings use
        /// ordinal string.Equals, and the comparer is applied only to time.
        /// </summary>
        public bool Equals(global::GarteNex.T.PortSipSession.InviteRingingEvent obj, global::System.Collections.IEqualityComparer comp) {
            var self = this;
            var other = obj;
            if (self.sessionId == other.sessionId) {
                if (string.Equals(self.statusText, other.statusText)) {
                    if (self.statusCode == other.statusCode) {
                        if (string.Equals(self.sipMessage, other.sipMessage)) {
                            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.DateTimeOffset>(comp, self.time, other.time);
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
            // Anything that is not this struct, null included, is unequal rather than an error.
            if (obj is global::GarteNex.T.PortSipSession.InviteRingingEvent) {
                var other = (global::GarteNex.T.PortSipSession.InviteRingingEvent)obj;
                return this.Equals(other, comp);
            }
            return false;
        }
        public bool Equals(global::GarteNex.T.PortSipSession.InviteRingingEvent obj) {
            var self = this;
            var other = obj;
            if (self.sessionId == other.sessionId) {
                if (string.Equals(self.statusText, other.statusText)) {
                    if (self.statusCode == other.statusCode) {
                        if (string.Equals(self.sipMessage, other.sipMessage)) {
                            // Compares time through F#'s generic equality, which uses
                            // DateTimeOffset's own Equals, so two values for the same instant with
                            // different offsets count as equal.
                            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.DateTimeOffset>(self.time, other.time);
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        public override bool Equals(object obj) {
            // Boxed counterpart of the typed Equals; a null or foreign object returns false.
            if (obj is global::GarteNex.T.PortSipSession.InviteRingingEvent) {
                var other = (global::GarteNex.T.PortSipSession.InviteRingingEvent)obj;
                return this.Equals(other);
            }
            return false;
        }
    }
}
