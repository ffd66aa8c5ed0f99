/*
 * An immutable value type that carries eleven fields about an answered invite: a session number,
 * four caller and callee strings, two codec-name strings, two media flags, a raw message string
 * and a timestamp. The constructor builds an instance in one step, and get-only properties read
 * the fields back, so an instance never changes after it is created. Equality, hashing and
 * ordering all walk the same fields and agree on which ones matter, so instances work as
 * dictionary keys, set members and sort keys. The overloads that take an IComparer or
 * IEqualityComparer pass that comparer only to the timestamp; every other field is compared by
 * fixed rules.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.T.PortSipSession {
    /// <summary>
    /// Marked as an F# record, so F# code treats it with record semantics and the library's
    /// structural printing applies to it.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct InviteAnsweredEvent : IEquatable<InviteAnsweredEvent>, global::System.Collections.IStructuralEquatable, IComparable<InviteAnsweredEvent>, global::System.IComparable, IStructuralComparable {
        /// <summary>
        /// The backing fields are readonly and only the constructor writes them; the debugger hides
        /// them, so inspecting a value shows just the matching properties.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int sessionId2;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string callerDisplayName2;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string caller2;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string calleeDisplayName2;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string callee2;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string audioCodecNames2;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string videoCodecNames2;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly bool existsAudio2;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly bool existsVideo2;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string sipMessage2;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly DateTimeOffset time2;

        /// <summary>
        /// The index in each property's mapping attribute, from 0 to 10, gives the field order; it
        /// matches the constructor's parameter order and the order in which CompareTo and Equals
        /// test the fields.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public int SessionId {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return this.sessionId2;
            }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public string CallerDisplayName {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return this.callerDisplayName2;
            }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public string Caller {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return this.caller2;
            }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        public string CalleeDisplayName {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return this.calleeDisplayName2;
            }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
        public string Callee {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return this.callee2;
            }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
        public string AudioCodecNames {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return this.audioCodecNames2;
            }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
        public string VideoCodecNames {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return this.videoCodecNames2;
            }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
        public bool ExistsAudio {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return this.existsAudio2;
            }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
        public bool ExistsVideo {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return this.existsVideo2;
            }
        }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
        public string SipMessage {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return this.sipMessage2;
            }
        }

        /// <summary>
        /// The timestamp is the last field compared. Comparison and equality go through
        /// DateTimeOffset's own rules, which look at the instant rather than the offset.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 10)]
        public DateTimeOffset Time {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get {
                return this.time2;
            }
        }

        /// <summary>
        /// Tells the trimmer to keep all fields and properties of this type, because the structural
        /// printing used by ToString reaches them by reflection.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(
            global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
            | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
            | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
            | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(InviteAnsweredEvent))]
        public InviteAnsweredEvent(int sessionId, string callerDisplayName, string caller, string calleeDisplayName, string callee, string audioCodecNames, string videoCodecNames, bool existsAudio, bool existsVideo, string sipMessage, DateTimeOffset time) {
            // No argument is checked: null strings are stored as given, and the comparison,
            // hashing and equality members below all accept them.
            sessionId2 = sessionId;
            callerDisplayName2 = callerDisplayName;
            caller2 = caller;
            calleeDisplayName2 = calleeDisplayName;
            callee2 = callee;
            audioCodecNames2 = audioCodecNames;
            videoCodecNames2 = videoCodecNames;
            existsAudio2 = existsAudio;
            existsVideo2 = existsVideo;
            sipMessage2 = sipMessage;
            time2 = time;
        }

        /// <summary>
        /// Formats with the "%+A" pattern, which prints the value in record syntax with each field
        /// name and its value; a new format object is built on every call.
        /// </summary>
        public override string ToString() {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InviteAnsweredEvent, string>>((PrintfFormat<FSharpFunc<InviteAnsweredEvent, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<InviteAnsweredEvent, string>, Unit, string, string, InviteAnsweredEvent>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders field by field: the first field that differs decides the result, and the fields
        /// after it are never read.
        /// </summary>
        public int CompareTo(InviteAnsweredEvent obj) {
            // A readonly reference to the argument lets the field reads below use it without
            // copying the struct again.
            ref readonly InviteAnsweredEvent otherTyped = ref obj;
            int c;
            int num = this.sessionId2;
            int num2 = otherTyped.sessionId2;
            // Builds -1, 0 or 1 from two boolean tests instead of subtracting, which avoids
            // overflow: 3 against 7 gives 0 - 1 = -1, and int.MinValue against 1 still gives -1
            // where a subtraction would wrap.
            c = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
            if (c != 0) {
                return c;
            }
            // Strings compare by ordinal character code, not by culture, and a null string sorts
            // before any non-null one, including the empty string.
            c = string.CompareOrdinal(callerDisplayName2, otherTyped.callerDisplayName2);
            if (c != 0) {
                return c;
            }
            c = string.CompareOrdinal(caller2, otherTyped.caller2);
            if (c != 0) {
                return c;
            }
            c = string.CompareOrdinal(calleeDisplayName2, otherTyped.calleeDisplayName2);
            if (c != 0) {
                return c;
            }
            c = string.CompareOrdinal(callee2, otherTyped.callee2);
            if (c != 0) {
                return c;
            }
            c = string.CompareOrdinal(audioCodecNames2, otherTyped.audioCodecNames2);
            if (c != 0) {
                return c;
            }
            c = string.CompareOrdinal(videoCodecNames2, otherTyped.videoCodecNames2);
            if (c != 0) {
                return c;
            }
            // For both flags, false sorts before true: when all earlier fields match, an event
            // without audio sorts before one with audio.
            if (existsAudio2) {
                if (!otherTyped.existsAudio2) {
                    return 1;
                }
            } else if (otherTyped.existsAudio2) {
                return -1;
            }
            if (existsVideo2) {
                if (!otherTyped.existsVideo2) {
                    return 1;
                }
            } else if (otherTyped.existsVideo2) {
                return -1;
            }
            c = string.CompareOrdinal(sipMessage2, otherTyped.sipMessage2);
            if (c != 0) {
                return c;
            }
            // The timestamp breaks the final tie through the library's generic comparer, so a
            // result of 0 here means the two values match in every field.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, time2, otherTyped.time2);
        }

        /// <summary>
        /// Unboxes the argument, so a null or a boxed value of another type makes the cast throw
        /// instead of returning an order; Equals(object) returns false in those cases.
        /// </summary>
        public int CompareTo(object obj) {
            return CompareTo((InviteAnsweredEvent)obj);
        }

        /// <summary>
        /// Uses the same order as CompareTo above, but the supplied comparer applies only to the
        /// timestamp, and the strings stay ordinal whatever comparer is passed. The cast throws on
        /// null or on another type.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            InviteAnsweredEvent inviteAnsweredEvent = (InviteAnsweredEvent)obj;
            ref readonly InviteAnsweredEvent otherTyped = ref inviteAnsweredEvent;
            int c;
            int num = this.sessionId2;
            int num2 = otherTyped.sessionId2;
            c = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
            if (c != 0) {
                return c;
            }
            c = string.CompareOrdinal(callerDisplayName2, otherTyped.callerDisplayName2);
            if (c != 0) {
                return c;
            }
            c = string.CompareOrdinal(caller2, otherTyped.caller2);
            if (c != 0) {
                return c;
            }
            c = string.CompareOrdinal(calleeDisplayName2, otherTyped.calleeDisplayName2);
            if (c != 0) {
                return c;
            }
            c = string.CompareOrdinal(callee2, otherTyped.callee2);
            if (c != 0) {
                return c;
            }
            c = string.CompareOrdinal(audioCodecNames2, otherTyped.audioCodecNames2);
            if (c != 0) {
                return c;
            }
            c = string.CompareOrdinal(videoCodecNames2, otherTyped.videoCodecNames2);
            if (c != 0) {
                return c;
            }
            if (existsAudio2) {
                if (!otherTyped.existsAudio2) {
                    return 1;
                }
            } else if (otherTyped.existsAudio2) {
                return -1;
            }
            if (existsVideo2) {
                if (!otherTyped.existsVideo2) {
                    return 1;
                }
            } else if (otherTyped.existsVideo2) {
                return -1;
            }
            c = string.CompareOrdinal(sipMessage2, otherTyped.sipMessage2);
            if (c != 0) {
                return c;
            }
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, time2, otherTyped.time2);
        }

        /// <summary>
        /// Mixes the fields in reverse order, from the timestamp down to sessionId, so sessionId is
        /// folded in last. Each step shifts the running value left by 6 and right by 2, adds both
        /// shifts and the field's hash, then adds a fixed constant; overflow wraps silently in the
        /// default unchecked context.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            int num = 0;
            // Because the running value starts at 0, this first step reduces to the constant plus
            // the timestamp's hash; only this field uses the comparer.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, time2) + ((num << 6) + (num >> 2)));
            // A null string adds 0 instead of throwing, which fits Equals treating two nulls as
            // equal.
            num = -1640531527 + ((sipMessage2?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            // bool.GetHashCode gives 1 for true and 0 for false, so each flag moves the running
            // value by at most one.
            num = -1640531527 + (existsVideo2.GetHashCode() + ((num << 6) + (num >> 2)));
            num = -1640531527 + (existsAudio2.GetHashCode() + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((videoCodecNames2?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((audioCodecNames2?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((callee2?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((calleeDisplayName2?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((caller2?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((callerDisplayName2?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
            // Worked step: if the running value is 4 and sessionId is 5, the shifts give 256 + 1 =
            // 257, so the result is the constant plus 262. sessionId is added as it is rather than
            // hashed.
            return -1640531527 + (sessionId2 + ((num << 6) + (num >> 2)));
        }

        /// <summary>
        /// Uses the library's default equality comparer, so values that Equals treats as equal get
        /// the same hash and the type works as a dictionary key.
        /// </summary>
        public override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Tests the fields in declaration order and returns false at the first mismatch. Strings
        /// use ordinal string.Equals, where two nulls are equal and null never equals a non-null
        /// string; the comparer applies only to the timestamp.
        /// </summary>
        public bool Equals(InviteAnsweredEvent obj, IEqualityComparer comp) {
            ref readonly InviteAnsweredEvent otherTyped = ref obj;
            if (sessionId2 == otherTyped.sessionId2) {
                if (string.Equals(callerDisplayName2, otherTyped.callerDisplayName2)) {
                    if (string.Equals(caller2, otherTyped.caller2)) {
                        if (string.Equals(calleeDisplayName2, otherTyped.calleeDisplayName2)) {
                            if (string.Equals(callee2, otherTyped.callee2)) {
                                if (string.Equals(audioCodecNames2, otherTyped.audioCodecNames2)) {
                                    if (string.Equals(videoCodecNames2, otherTyped.videoCodecNames2)) {
                                        if (existsAudio2 == otherTyped.existsAudio2) {
                                            if (existsVideo2 == otherTyped.existsVideo2) {
                                                if (string.Equals(sipMessage2, otherTyped.sipMessage2)) {
                                                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, time2, otherTyped.time2);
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
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Tests the type first, so null or a boxed object of another type gives false rather than
        /// an exception.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
            object obj2 = obj;
            if (obj2 is InviteAnsweredEvent) {
                InviteAnsweredEvent inviteAnsweredEvent = (InviteAnsweredEvent)obj;
                return Equals(inviteAnsweredEvent, comp);
            }
            return false;
        }

        /// <summary>
        /// Makes the same checks as the comparer overload, but the timestamp goes through the
        /// equivalence-relation form of generic equality. For DateTimeOffset this treats two values
        /// at the same instant as equal even when their offsets differ.
        /// </summary>
        public bool Equals(InviteAnsweredEvent obj) {
            ref readonly InviteAnsweredEvent otherTyped = ref obj;
            if (sessionId2 == otherTyped.sessionId2) {
                if (string.Equals(callerDisplayName2, otherTyped.callerDisplayName2)) {
                    if (string.Equals(caller2, otherTyped.caller2)) {
                        if (string.Equals(calleeDisplayName2, otherTyped.calleeDisplayName2)) {
                            if (string.Equals(callee2, otherTyped.callee2)) {
                                if (string.Equals(audioCodecNames2, otherTyped.audioCodecNames2)) {
                                    if (string.Equals(videoCodecNames2, otherTyped.videoCodecNames2)) {
                                        if (existsAudio2 == otherTyped.existsAudio2) {
                                            if (existsVideo2 == otherTyped.existsVideo2) {
                                                if (string.Equals(sipMessage2, otherTyped.sipMessage2)) {
                                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(time2, otherTyped.time2);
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
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Serves callers that only have an object. It unboxes after the type test and hands off to
        /// the typed Equals, so both give the same answer.
        /// </summary>
        public override bool Equals(object obj) {
            object obj2 = obj;
            if (obj2 is InviteAnsweredEvent) {
                InviteAnsweredEvent inviteAnsweredEvent = (InviteAnsweredEvent)obj;
                return Equals(inviteAnsweredEvent);
            }
            return false;
        }
    }
}
