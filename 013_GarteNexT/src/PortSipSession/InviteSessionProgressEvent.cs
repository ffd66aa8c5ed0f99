/*
 * An immutable value record for a session's progress report: session id, audio and video codec
 * name strings, three flags for early media, audio and video, a SIP message string and a
 * timestamp. Values are built once through the constructor, and the properties only read the
 * stored fields back. Equality, hashing and ordering each cover all eight fields, so instances
 * work as dictionary keys and sort in a fixed order. The untyped overloads unbox and then run the
 * same field-by-field checks as the typed ones. The comparer-taking overloads use the comparer
 * only for the time field.
 */
using System;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession {
    /// <summary>
    /// The attributes mark this as a serializable F# record struct, whose fields follow the indices
    /// 0 to 7 given on the properties below.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.StructAttribute()]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public readonly struct InviteSessionProgressEvent : global::System.IEquatable<global::GarteNex.T.PortSipSession.InviteSessionProgressEvent>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::GarteNex.T.PortSipSession.InviteSessionProgressEvent>, global::System.IComparable, global::System.Collections.IStructuralComparable {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int sessionId;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string audioCodecNames;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string videoCodecNames;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly bool existsEarlyMedia;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly bool existsAudio;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly bool existsVideo;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string sipMessage;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::System.DateTimeOffset time;
        /// <summary>
        /// Field index 0; the indices set the order in which CompareTo checks fields.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public int SessionId {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return this.sessionId;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public string AudioCodecNames {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return this.audioCodecNames;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public string VideoCodecNames {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return this.videoCodecNames;
            }
        }
        /// <summary>
        /// Index 3 puts the early-media flag after both codec strings, so two events with different
        /// codec text are ordered by that text before any flag is read.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        public bool ExistsEarlyMedia {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return this.existsEarlyMedia;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
        public bool ExistsAudio {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return this.existsAudio;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
        public bool ExistsVideo {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return this.existsVideo;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
        public string SipMessage {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return this.sipMessage;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
        public global::System.DateTimeOffset Time {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return this.time;
            }
        }
        /// <summary>
        /// DynamicDependency keeps all fields and properties of the type whenever this constructor
        /// survives trimming, so reflection over the record, as in the %+A printing of ToString,
        /// still finds them.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::GarteNex.T.PortSipSession.InviteSessionProgressEvent))]
        public InviteSessionProgressEvent(int sessionId, string audioCodecNames, string videoCodecNames, bool existsEarlyMedia, bool existsAudio, bool existsVideo, string sipMessage, global::System.DateTimeOffset time) {
            // Stores every argument as given, with no checks on strings, flags or ids.
            this.sessionId = sessionId;
            this.audioCodecNames = audioCodecNames;
            this.videoCodecNames = videoCodecNames;
            this.existsEarlyMedia = existsEarlyMedia;
            this.existsAudio = existsAudio;
            this.existsVideo = existsVideo;
            this.sipMessage = sipMessage;
            this.time = time;
        }
        public override string ToString() {
            // F# structured printing with %+A writes the record with all eight field names and
            // values.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.T.PortSipSession.InviteSessionProgressEvent, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.T.PortSipSession.InviteSessionProgressEvent, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::GarteNex.T.PortSipSession.InviteSessionProgressEvent>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Orders lexicographically by field index: sessionId, audioCodecNames, videoCodecNames,
        /// existsEarlyMedia, existsAudio, existsVideo, sipMessage, then time. The first field that
        /// differs decides, so two events with equal ids and codec strings are next ordered by
        /// their flags.
        /// </summary>
        public int CompareTo(global::GarteNex.T.PortSipSession.InviteSessionProgressEvent obj) {
            var self = this;
            var other = obj;
            int sessionIdResult;
            int leftSessionId = self.sessionId;
            int rightSessionId = other.sessionId;
            // Gives -1, 0 or 1 with no subtraction of the ids, so extreme values cannot overflow;
            // for 7 against 3 it is 1 - 0 = 1.
            if ((sessionIdResult = (leftSessionId > rightSessionId ? 1 : 0) - (leftSessionId < rightSessionId ? 1 : 0)) != 0) {
                return sessionIdResult;
            }
            int audioResult;
            // Ordinal comparison ignores culture, and a null string sorts before any non-null one,
            // including an empty string.
            if ((audioResult = string.CompareOrdinal(self.audioCodecNames, other.audioCodecNames)) != 0) {
                return audioResult;
            }
            int videoResult;
            if ((videoResult = string.CompareOrdinal(self.videoCodecNames, other.videoCodecNames)) != 0) {
                return videoResult;
            }
            int earlyMediaResult;
            bool leftEarlyMedia = self.existsEarlyMedia;
            bool rightEarlyMedia = other.existsEarlyMedia;
            // Booleans order false before true: equal flags give 0, and otherwise the side holding
            // true is greater. For a true left flag and a false right flag the result is 1, and
            // the reverse gives -1.
            if ((earlyMediaResult = (leftEarlyMedia == rightEarlyMedia) ? (0) : (leftEarlyMedia ? 1 : -1)) != 0) {
                return earlyMediaResult;
            }
            int existsAudioResult;
            bool leftAudio = self.existsAudio;
            bool rightAudio = other.existsAudio;
            if ((existsAudioResult = (leftAudio == rightAudio) ? (0) : (leftAudio ? 1 : -1)) != 0) {
                return existsAudioResult;
            }
            int existsVideoResult;
            bool leftVideo = self.existsVideo;
            bool rightVideo = other.existsVideo;
            if ((existsVideoResult = (leftVideo == rightVideo) ? (0) : (leftVideo ? 1 : -1)) != 0) {
                return existsVideoResult;
            }
            int sipMessageResult;
            // The SIP message is compared only after every flag has tied.
            if ((sipMessageResult = string.CompareOrdinal(self.sipMessage, other.sipMessage)) != 0) {
                return sipMessageResult;
            }
            // The last tie-breaker uses F#'s generic comparer, which relies on DateTimeOffset's
            // ordering by instant.
            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.DateTimeOffset>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, self.time, other.time);
        }
        public int CompareTo(object obj) {
            // Unboxes directly, so a null argument or a boxed value of another type throws instead
            // of returning a result.
            return this.CompareTo((global::GarteNex.T.PortSipSession.InviteSessionProgressEvent)obj);
        }
        /// <summary>
        /// Same field order and rules as the typed CompareTo; the supplied comparer is used only
        /// for time.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp) {
            var other = (global::GarteNex.T.PortSipSession.InviteSessionProgressEvent)obj;
            var self = this;
            int sessionIdResult;
            int leftSessionId = self.sessionId;
            int rightSessionId = other.sessionId;
            if ((sessionIdResult = (leftSessionId > rightSessionId ? 1 : 0) - (leftSessionId < rightSessionId ? 1 : 0)) != 0) {
                return sessionIdResult;
            }
            int audioResult;
            if ((audioResult = string.CompareOrdinal(self.audioCodecNames, other.audioCodecNames)) != 0) {
                return audioResult;
            }
            int videoResult;
            if ((videoResult = string.CompareOrdinal(self.videoCodecNames, other.videoCodecNames)) != 0) {
                return videoResult;
            }
            int earlyMediaResult;
            bool leftEarlyMedia = self.existsEarlyMedia;
            bool rightEarlyMedia = other.existsEarlyMedia;
            if ((earlyMediaResult = (leftEarlyMedia == rightEarlyMedia) ? (0) : (leftEarlyMedia ? 1 : -1)) != 0) {
                return earlyMediaResult;
            }
            int existsAudioResult;
            bool leftAudio = self.existsAudio;
            bool rightAudio = other.existsAudio;
            if ((existsAudioResult = (leftAudio == rightAudio) ? (0) : (leftAudio ? 1 : -1)) != 0) {
                return existsAudioResult;
            }
            int existsVideoResult;
            bool leftVideo = self.existsVideo;
            bool rightVideo = other.existsVideo;
            if ((existsVideoResult = (leftVideo == rightVideo) ? (0) : (leftVideo ? 1 : -1)) != 0) {
                return existsVideoResult;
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
            // value, and the sums wrap on overflow. At the start hash is 0, so this first step
            // yields the constant plus the time hash.
            hash = ((-1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.DateTimeOffset>(comp, this.time)) + ((hash << 6) + (hash >> 2)));
            string sipMessageText = this.sipMessage;
            // Null strings contribute 0, which matches the null handling of string.Equals.
            hash = (-1640531527 + ((object)sipMessageText == null ? 0 : sipMessageText.GetHashCode()) + ((hash << 6) + (hash >> 2)));
            // Each flag adds 1 when true and 0 when false. Because of the shift mixing, the flags'
            // positions in the fold still matter, so swapping the audio and video values usually
            // changes the hash.
            hash = (-1640531527 + ((this.existsVideo ? 1 : 0) + ((hash << 6) + (hash >> 2))));
            hash = (-1640531527 + ((this.existsAudio ? 1 : 0) + ((hash << 6) + (hash >> 2))));
            hash = (-1640531527 + ((this.existsEarlyMedia ? 1 : 0) + ((hash << 6) + (hash >> 2))));
            string videoCodecText = this.videoCodecNames;
            hash = (-1640531527 + ((object)videoCodecText == null ? 0 : videoCodecText.GetHashCode()) + ((hash << 6) + (hash >> 2)));
            string audioCodecText = this.audioCodecNames;
            hash = (-1640531527 + ((object)audioCodecText == null ? 0 : audioCodecText.GetHashCode()) + ((hash << 6) + (hash >> 2)));
            // sessionId enters last, so it passes through the fewest mixing steps.
            hash = (-1640531527 + (this.sessionId + ((hash << 6) + (hash >> 2))));
            return hash;
        }
        public override int GetHashCode() {
            // Runs the same fold with F#'s default generic equality comparer for the time field.
            return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Checks the fields in index order and returns false at the first mismatch; strings use
        /// ordinal string.Equals, flags use ==, and the comparer is applied only to time.
        /// </summary>
        public bool Equals(global::GarteNex.T.PortSipSession.InviteSessionProgressEvent obj, global::System.Collections.IEqualityComparer comp) {
            var self = this;
            var other = obj;
            if (self.sessionId == other.sessionId) {
                if (string.Equals(self.audioCodecNames, other.audioCodecNames)) {
                    if (string.Equals(self.videoCodecNames, other.videoCodecNames)) {
                        if (self.existsEarlyMedia == other.existsEarlyMedia) {
                            if (self.existsAudio == other.existsAudio) {
                                if (self.existsVideo == other.existsVideo) {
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
                    return false;
                }
                return false;
            }
            return false;
        }
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
            // Anything that is not this struct, null included, is unequal rather than an error.
            if (obj is global::GarteNex.T.PortSipSession.InviteSessionProgressEvent) {
                var other = (global::GarteNex.T.PortSipSession.InviteSessionProgressEvent)obj;
                return this.Equals(other, comp);
            }
            return false;
        }
        public bool Equals(global::GarteNex.T.PortSipSession.InviteSessionProgressEvent obj) {
            var self = this;
            var other = obj;
            if (self.sessionId == other.sessionId) {
                if (string.Equals(self.audioCodecNames, other.audioCodecNames)) {
                    if (string.Equals(self.videoCodecNames, other.videoCodecNames)) {
                        if (self.existsEarlyMedia == other.existsEarlyMedia) {
                            if (self.existsAudio == other.existsAudio) {
                                if (self.existsVideo == other.existsVideo) {
                                    if (string.Equals(self.sipMessage, other.sipMessage)) {
                                        // Compares time through F#'s generic equality, which uses
                                        // DateTimeOffset's Equals, so the same instant with a
                                        // different offset counts as equal.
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
                    return false;
                }
                return false;
            }
            return false;
        }
        public override bool Equals(object obj) {
            // Boxed counterpart of the typed Equals; a null or foreign object returns false.
            if (obj is global::GarteNex.T.PortSipSession.InviteSessionProgressEvent) {
                var other = (global::GarteNex.T.PortSipSession.InviteSessionProgressEvent)obj;
                return this.Equals(other);
            }
            return false;
        }
    }
}
