/*
 * Turns a call key into slash-separated text and holds the small parser steps that read such text
 * back into typed keys. asString walks a StringEnumerableSequence, which yields the case name and
 * then draws the employee GUID, the instance GUID and the session number from an inner
 * SessionKeyStrings, and joins the four pieces with the delimiter. Each nested parser class wraps
 * one or two inner parsers and runs them left to right on a ReadOnlyMemory<char>. Each step gets
 * the unread rest of the step before it, and the whole class returns ValueNone as soon as any step
 * fails. Their result types match one another, up to KeyFromPortSipSessionParser, which builds a
 * Key from a string, a unit-valued step and a PortSipSessionKey. The public parser properties only
 * forward values held by CallKeyParsers.KeyParsers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using GarteNex.Platform.Domain;
using FSharpUnit = Microsoft.FSharp.Core.Unit;

namespace GarteNex.Shared.Call {
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class KeyModule {
        /// <summary>
        /// Joins the parts of a call key: "PortSipSession/&lt;employee&gt;/&lt;instance&gt;/&lt;number&gt;".
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static char delimiter {
            // asString puts this between every two parts. None of the four parts it writes
            // contains a slash: the case name, two GUIDs in default format and an invariant
            // integer. So the text always splits back into exactly four pieces.
            get {
                return '/';
            }
        }
        /// <summary>
        /// The first part of the text of a PortSipSession key, the name of its case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static string portSipSession {
            get {
                // StringEnumerableSequence yields this value in its first step, so every text
                // produced by asString starts with it, as in "PortSipSession/...".
                return "PortSipSession";
            }
        }
        /// <summary>
        /// Exposes the delimiter step from CallKeyParsers.KeyParsers at module level. Its result
        /// type is unit, so a match carries no value beyond the remaining input.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static GarteNex.Platform.Domain.Parser<System.ReadOnlyMemory<char>, FSharpUnit> delimiterParser {
            get {
                return CallKeyParsers.KeyParsers.DelimiterParser;
            }
        }
        /// <summary>
        /// Exposes CallKeyParsers.KeyParsers.KeyParser under this name. Its result type is the
        /// whole call Key, the same type that parser yields.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static GarteNex.Platform.Domain.Parser<System.ReadOnlyMemory<char>, Key> portSipSessionParser {
            get {
                return CallKeyParsers.KeyParsers.KeyParser;
            }
        }
        /// <summary>
        /// Exposes CallKeyParsers.KeyParsers.PortSipSessionKeyParser. Like portSipSessionParser, it
        /// is typed to produce a Key together with the rest of the input.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static GarteNex.Platform.Domain.Parser<System.ReadOnlyMemory<char>, Key> parser {
            get {
                return CallKeyParsers.KeyParsers.PortSipSessionKeyParser;
            }
        }
        /// <summary>
        /// Writes a key as text. A PortSipSession key with employee GUID e, instance GUID i and
        /// number 7 gives "PortSipSession/e/i/7", where e and i appear in the 36-character
        /// hyphenated GUID form.
        /// </summary>
        public static string asString(Key key) {
            Key _arg1 = key;
            Key.PortSipSession p = null;
            // The as cast yields null for any case other than PortSipSession, and that null sends
            // control to the other branch.
            p = _arg1 as Key.PortSipSession;
            if (p != null) {
                PortSipSessionKey key2 = p.Item;
                // State 0 and a null inner enumerator start the sequence at the case name.
                // string.Join enumerates it once and puts the delimiter only between parts, never
                // before the first or after the last.
                IEnumerable<string> _arg2 = new StringEnumerableSequence(key2, null, 0, null);
                return string.Join(delimiter, _arg2);
            } else {
                // Any key that is not PortSipSession is cast to Foo. Its item has type Never, and
                // this branch then throws the exception built by Operators.Failure instead of
                // returning text.
                Key.Foo f = (Key.Foo)_arg1;
                Never value = f.Item;
                throw Operators.Failure("This is absurd.");
            }
        }
        [Serializable]
        internal sealed partial class CharParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>> {
            /// <summary>
            /// The one character this step accepts, set by the constructor and never changed
            /// afterwards.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public char Char;
            [DebuggerNonUserCode]
            internal CharParser(char c) {
                this.Char = c;
            }
            /// <summary>
            /// Takes the first character when it is Char; an empty input or any other character
            /// consumes nothing.
            /// </summary>
            public override FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> input) {
                // Length is checked first, so Span[0] is never read on empty input. On a match the
                // result holds the character and a slice that starts one past it: '/' on "/abc"
                // gives '/' and "abc".
                if (input.Length > 0 && input.Span[0] == this.Char) {
                    return FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<char, ReadOnlyMemory<char>>(this.Char, input.Slice(1)));
                }
                return FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>>.ValueNone;
            }
        }
        /// <summary>
        /// Runs a character step, drops the character it read and keeps only the remaining input.
        /// The unit result lets this step fill the unit slot that the AfterUnit steps take as their
        /// first parser.
        /// </summary>
        [Serializable]
        internal sealed class CharSkipParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<FSharpUnit, ReadOnlyMemory<char>>>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, char> Inner;
            [DebuggerNonUserCode]
            internal CharSkipParser(Parser<ReadOnlyMemory<char>, char> p) {
                this.Inner = p;
            }
            public override FSharpValueOption<ValueTuple<FSharpUnit, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state) {
                // Tag 0 is ValueNone: the inner step failed, so control falls through to the final
                // ValueNone. The caller still holds its own input, because nothing from this
                // attempt is returned.
                FSharpValueOption<ValueTuple<char, ReadOnlyMemory<char>>> _arg1 = this.Inner.Parser.Invoke(state);
                if (_arg1.Tag == 0) {
                } else {
                    ValueTuple<char, ReadOnlyMemory<char>> tupledArg = _arg1.Item;
                    // F# unit is carried as null here, so the pair holds null beside the text left
                    // after the character.
                    return FSharpValueOption<ValueTuple<FSharpUnit, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<FSharpUnit, ReadOnlyMemory<char>>(null, tupledArg.Item2));
                }
                return FSharpValueOption<ValueTuple<FSharpUnit, ReadOnlyMemory<char>>>.ValueNone;
            }
        }
        /// <summary>
        /// Matches a fixed string at the start of the input and returns that same string along with
        /// the input that follows it.
        /// </summary>
        [Serializable]
        internal sealed class StringPrefixParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<string, ReadOnlyMemory<char>>>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string str;
            [DebuggerNonUserCode]
            internal StringPrefixParser(string str) {
                this.str = str;
            }
            public override FSharpValueOption<ValueTuple<string, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> input) {
                // StartsWith with StringComparison.InvariantCulture compares by the invariant
                // culture's rules. On a match the slice below removes str.Length characters from
                // the front, so "PortSipSession" on "PortSipSession/x" leaves "/x".
                if (input.Span.StartsWith(this.str, StringComparison.InvariantCulture)) {
                    return FSharpValueOption<ValueTuple<string, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<string, ReadOnlyMemory<char>>(this.str, input.Slice(this.str.Length)));
                }
                return FSharpValueOption<ValueTuple<string, ReadOnlyMemory<char>>>.ValueNone;
            }
        }
        /// <summary>
        /// Lifts a GUID step into an employee key. The GUID read by the inner step is wrapped with
        /// Employee.Key.NewKey, and the remaining input is passed on unchanged.
        /// </summary>
        [Serializable]
        internal sealed class EmployeeKeyParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<GarteNex.Shared.Employee.Key, ReadOnlyMemory<char>>>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, Guid> GuidParser;
            [DebuggerNonUserCode]
            internal EmployeeKeyParser(Parser<ReadOnlyMemory<char>, Guid> p) {
                this.GuidParser = p;
            }
            public override FSharpValueOption<ValueTuple<GarteNex.Shared.Employee.Key, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state) {
                FSharpValueOption<ValueTuple<Guid, ReadOnlyMemory<char>>> _arg1 = this.GuidParser.Parser.Invoke(state);
                // If the GUID step returns ValueNone, no key is built and the failure is passed up
                // as ValueNone.
                if (_arg1.Tag == 0) {
                } else {
                    ValueTuple<Guid, ReadOnlyMemory<char>> tupledArg = _arg1.Item;
                    ReadOnlyMemory<char> _state = tupledArg.Item2;
                    Guid guid = tupledArg.Item1;
                    return FSharpValueOption<ValueTuple<GarteNex.Shared.Employee.Key, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<GarteNex.Shared.Employee.Key, ReadOnlyMemory<char>>(GarteNex.Shared.Employee.Key.NewKey(guid), _state));
                }
                return FSharpValueOption<ValueTuple<GarteNex.Shared.Employee.Key, ReadOnlyMemory<char>>>.ValueNone;
            }
        }
        /// <summary>
        /// Lifts a GUID step into a PortSipSession.Instance through Instance.NewInstance, in the
        /// same way EmployeeKeyParser builds an employee key. Both read a bare GUID, so only the
        /// wrapper type and the position in the text tell an employee GUID from an instance GUID.
        /// </summary>
        [Serializable]
        internal sealed class PortSipInstanceParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<GarteNex.Shared.PortSipSession.Instance, ReadOnlyMemory<char>>>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, Guid> GuidParser;
            [DebuggerNonUserCode]
            internal PortSipInstanceParser(Parser<ReadOnlyMemory<char>, Guid> p) {
                this.GuidParser = p;
            }
            public override FSharpValueOption<ValueTuple<GarteNex.Shared.PortSipSession.Instance, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state) {
                FSharpValueOption<ValueTuple<Guid, ReadOnlyMemory<char>>> _arg1 = this.GuidParser.Parser.Invoke(state);
                if (_arg1.Tag == 0) {
                } else {
                    ValueTuple<Guid, ReadOnlyMemory<char>> tupledArg = _arg1.Item;
                    ReadOnlyMemory<char> _state = tupledArg.Item2;
                    Guid guid = tupledArg.Item1;
                    return FSharpValueOption<ValueTuple<GarteNex.Shared.PortSipSession.Instance, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<GarteNex.Shared.PortSipSession.Instance, ReadOnlyMemory<char>>(GarteNex.Shared.PortSipSession.Instance.NewInstance(guid), _state));
                }
                return FSharpValueOption<ValueTuple<GarteNex.Shared.PortSipSession.Instance, ReadOnlyMemory<char>>>.ValueNone;
            }
        }
        /// <summary>
        /// Runs a unit step, then reads an instance from the input that step left. Its result type
        /// is exactly the tail that KeyThenInstanceParser takes.
        /// </summary>
        [Serializable]
        internal sealed class InstanceAfterUnitParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance>, ReadOnlyMemory<char>>>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, FSharpUnit> UnitParser;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, GarteNex.Shared.PortSipSession.Instance> InstanceParser;
            [DebuggerNonUserCode]
            internal InstanceAfterUnitParser(Parser<ReadOnlyMemory<char>, FSharpUnit> p1, Parser<ReadOnlyMemory<char>, GarteNex.Shared.PortSipSession.Instance> p2) {
                this.UnitParser = p1;
                this.InstanceParser = p2;
            }
            public override FSharpValueOption<ValueTuple<ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance>, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state) {
                // The unit step runs first. If it fails, the instance step is never tried.
                FSharpValueOption<ValueTuple<FSharpUnit, ReadOnlyMemory<char>>> _arg1 = this.UnitParser.Parser.Invoke(state);
                if (_arg1.Tag == 0) {
                } else {
                    ValueTuple<FSharpUnit, ReadOnlyMemory<char>> tupledArg = _arg1.Item;
                    ReadOnlyMemory<char> _state = tupledArg.Item2;
                    // The instance step starts on the input the unit step left, so the GUID reader
                    // never sees what the unit step consumed, such as a separator.
                    FSharpValueOption<ValueTuple<GarteNex.Shared.PortSipSession.Instance, ReadOnlyMemory<char>>> _arg2 = this.InstanceParser.Parser.Invoke(_state);
                    if (_arg2.Tag == 0) {
                    } else {
                        ValueTuple<GarteNex.Shared.PortSipSession.Instance, ReadOnlyMemory<char>> tupledArg2 = _arg2.Item;
                        // The pair is (null, instance): null stands for unit, and the rest of the
                        // input is whatever the instance step left.
                        return FSharpValueOption<ValueTuple<ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance>, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance>, ReadOnlyMemory<char>>(new ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance>(null, tupledArg2.Item1), tupledArg2.Item2));
                    }
                    // Reached when the unit step matched but the instance step did not. What the
                    // unit step consumed is dropped, and the whole step fails.
                    return FSharpValueOption<ValueTuple<ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance>, ReadOnlyMemory<char>>>.ValueNone;
                }
                return FSharpValueOption<ValueTuple<ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance>, ReadOnlyMemory<char>>>.ValueNone;
            }
        }
        /// <summary>
        /// Reads an employee key and then a (unit, instance) tail, and nests the results as (key,
        /// (unit, instance)), the input shape that PortSipKeyParser unpacks.
        /// </summary>
        [Serializable]
        internal sealed class KeyThenInstanceParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<ValueTuple<GarteNex.Shared.Employee.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance>>, ReadOnlyMemory<char>>>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, GarteNex.Shared.Employee.Key> KeyParser;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance>> InstanceTailParser;
            [DebuggerNonUserCode]
            internal KeyThenInstanceParser(Parser<ReadOnlyMemory<char>, GarteNex.Shared.Employee.Key> p1, Parser<ReadOnlyMemory<char>, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance>> p2) {
                this.KeyParser = p1;
                this.InstanceTailParser = p2;
            }
            public override FSharpValueOption<ValueTuple<ValueTuple<GarteNex.Shared.Employee.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance>>, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state) {
                FSharpValueOption<ValueTuple<GarteNex.Shared.Employee.Key, ReadOnlyMemory<char>>> _arg1 = this.KeyParser.Parser.Invoke(state);
                if (_arg1.Tag == 0) {
                } else {
                    ValueTuple<GarteNex.Shared.Employee.Key, ReadOnlyMemory<char>> tupledArg = _arg1.Item;
                    ReadOnlyMemory<char> _state = tupledArg.Item2;
                    GarteNex.Shared.Employee.Key _arg2 = tupledArg.Item1;
                    // The tail gets only the input after the employee key, and its own rest
                    // becomes the rest of the whole step.
                    FSharpValueOption<ValueTuple<ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance>, ReadOnlyMemory<char>>> _arg3 = this.InstanceTailParser.Parser.Invoke(_state);
                    if (_arg3.Tag == 0) {
                    } else {
                        ValueTuple<ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance>, ReadOnlyMemory<char>> tupledArg2 = _arg3.Item;
                        return FSharpValueOption<ValueTuple<ValueTuple<GarteNex.Shared.Employee.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance>>, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<ValueTuple<GarteNex.Shared.Employee.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance>>, ReadOnlyMemory<char>>(new ValueTuple<GarteNex.Shared.Employee.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance>>(_arg2, tupledArg2.Item1), tupledArg2.Item2));
                    }
                    // The key was read but the tail failed, so the whole step fails. Callers still
                    // hold the input they passed in.
                    return FSharpValueOption<ValueTuple<ValueTuple<GarteNex.Shared.Employee.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance>>, ReadOnlyMemory<char>>>.ValueNone;
                }
                return FSharpValueOption<ValueTuple<ValueTuple<GarteNex.Shared.Employee.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance>>, ReadOnlyMemory<char>>>.ValueNone;
            }
        }
        /// <summary>
        /// Unpacks (employee key, (unit, instance)) into a PortSipSession.Key and discards the
        /// unit. It fails only when its inner step fails.
        /// </summary>
        [Serializable]
        internal sealed class PortSipKeyParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<GarteNex.Shared.PortSipSession.Key, ReadOnlyMemory<char>>>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, ValueTuple<GarteNex.Shared.Employee.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance>>> InnerParser;
            [DebuggerNonUserCode]
            internal PortSipKeyParser(Parser<ReadOnlyMemory<char>, ValueTuple<GarteNex.Shared.Employee.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance>>> p) {
                this.InnerParser = p;
            }
            public override FSharpValueOption<ValueTuple<GarteNex.Shared.PortSipSession.Key, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state) {
                FSharpValueOption<ValueTuple<ValueTuple<GarteNex.Shared.Employee.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance>>, ReadOnlyMemory<char>>> _arg1 = this.InnerParser.Parser.Invoke(state);
                if (_arg1.Tag == 0) {
                } else {
                    ValueTuple<ValueTuple<GarteNex.Shared.Employee.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance>>, ReadOnlyMemory<char>> tupledArg = _arg1.Item;
                    ReadOnlyMemory<char> _state = tupledArg.Item2;
                    ValueTuple<GarteNex.Shared.Employee.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance>> tupledArg3 = tupledArg.Item1;
                    GarteNex.Shared.Employee.Key _arg3 = tupledArg3.Item1;
                    ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Instance> tupledArg4 = tupledArg3.Item2;
                    // Only Item2 of the inner pair is kept, because the unit in Item1 carries no
                    // information.
                    GarteNex.Shared.PortSipSession.Instance _arg4 = tupledArg4.Item2;
                    // The key is built with the employee first and the instance second, the same
                    // order in which SessionKeyStrings writes the two GUIDs.
                    return FSharpValueOption<ValueTuple<GarteNex.Shared.PortSipSession.Key, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<GarteNex.Shared.PortSipSession.Key, ReadOnlyMemory<char>>(new GarteNex.Shared.PortSipSession.Key(_arg3, _arg4), _state));
                }
                return FSharpValueOption<ValueTuple<GarteNex.Shared.PortSipSession.Key, ReadOnlyMemory<char>>>.ValueNone;
            }
        }
        /// <summary>
        /// Narrows the result of a 64-bit number step to int and keeps the rest of the input
        /// unchanged.
        /// </summary>
        [Serializable]
        internal sealed class Int32Parser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<int, ReadOnlyMemory<char>>>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, long> Int64Parser;
            [DebuggerNonUserCode]
            internal Int32Parser(Parser<ReadOnlyMemory<char>, long> p) {
                this.Int64Parser = p;
            }
            public override FSharpValueOption<ValueTuple<int, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state) {
                FSharpValueOption<ValueTuple<long, ReadOnlyMemory<char>>> _arg1 = this.Int64Parser.Parser.Invoke(state);
                if (_arg1.Tag == 0) {
                } else {
                    ValueTuple<long, ReadOnlyMemory<char>> tupledArg = _arg1.Item;
                    ReadOnlyMemory<char> _state = tupledArg.Item2;
                    long arg10 = tupledArg.Item1;
                    // The explicit cast, in C#'s default unchecked context, keeps only the low 32
                    // bits. So 2147483648 becomes -2147483648 and 4294967297 becomes 1.
                    return FSharpValueOption<ValueTuple<int, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<int, ReadOnlyMemory<char>>((int)arg10, _state));
                }
                return FSharpValueOption<ValueTuple<int, ReadOnlyMemory<char>>>.ValueNone;
            }
        }
        /// <summary>
        /// Wraps the int from the inner step as a PortSipSession.Number with Number.NewNumber. A
        /// negative int is wrapped as it is, since no range is checked here.
        /// </summary>
        [Serializable]
        internal sealed class PortSipNumberParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<GarteNex.Shared.PortSipSession.Number, ReadOnlyMemory<char>>>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, int> IntParser;
            [DebuggerNonUserCode]
            internal PortSipNumberParser(Parser<ReadOnlyMemory<char>, int> p) {
                this.IntParser = p;
            }
            public override FSharpValueOption<ValueTuple<GarteNex.Shared.PortSipSession.Number, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state) {
                FSharpValueOption<ValueTuple<int, ReadOnlyMemory<char>>> _arg1 = this.IntParser.Parser.Invoke(state);
                if (_arg1.Tag == 0) {
                } else {
                    ValueTuple<int, ReadOnlyMemory<char>> tupledArg = _arg1.Item;
                    ReadOnlyMemory<char> _state = tupledArg.Item2;
                    int arg10 = tupledArg.Item1;
                    return FSharpValueOption<ValueTuple<GarteNex.Shared.PortSipSession.Number, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<GarteNex.Shared.PortSipSession.Number, ReadOnlyMemory<char>>(GarteNex.Shared.PortSipSession.Number.NewNumber(arg10), _state));
                }
                return FSharpValueOption<ValueTuple<GarteNex.Shared.PortSipSession.Number, ReadOnlyMemory<char>>>.ValueNone;
            }
        }
        /// <summary>
        /// Pairs a unit step with a session number read from the input that step left. Its result
        /// type is the tail that KeyThenNumberParser takes.
        /// </summary>
        [Serializable]
        internal sealed class NumberAfterUnitParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number>, ReadOnlyMemory<char>>>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, FSharpUnit> UnitParser;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, GarteNex.Shared.PortSipSession.Number> NumberParser;
            [DebuggerNonUserCode]
            internal NumberAfterUnitParser(Parser<ReadOnlyMemory<char>, FSharpUnit> p1, Parser<ReadOnlyMemory<char>, GarteNex.Shared.PortSipSession.Number> p2) {
                this.UnitParser = p1;
                this.NumberParser = p2;
            }
            public override FSharpValueOption<ValueTuple<ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number>, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state) {
                // The unit step runs first. If it fails, the number step is never run.
                FSharpValueOption<ValueTuple<FSharpUnit, ReadOnlyMemory<char>>> _arg1 = this.UnitParser.Parser.Invoke(state);
                if (_arg1.Tag == 0) {
                } else {
                    ValueTuple<FSharpUnit, ReadOnlyMemory<char>> tupledArg = _arg1.Item;
                    ReadOnlyMemory<char> _state = tupledArg.Item2;
                    // The number step sees only the text after the unit step.
                    FSharpValueOption<ValueTuple<GarteNex.Shared.PortSipSession.Number, ReadOnlyMemory<char>>> _arg2 = this.NumberParser.Parser.Invoke(_state);
                    if (_arg2.Tag == 0) {
                    } else {
                        ValueTuple<GarteNex.Shared.PortSipSession.Number, ReadOnlyMemory<char>> tupledArg2 = _arg2.Item;
                        return FSharpValueOption<ValueTuple<ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number>, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number>, ReadOnlyMemory<char>>(new ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number>(null, tupledArg2.Item1), tupledArg2.Item2));
                    }
                    // The unit step matched but the number did not, so the whole step fails and
                    // the consumed text is dropped.
                    return FSharpValueOption<ValueTuple<ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number>, ReadOnlyMemory<char>>>.ValueNone;
                }
                return FSharpValueOption<ValueTuple<ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number>, ReadOnlyMemory<char>>>.ValueNone;
            }
        }
        /// <summary>
        /// Reads a PortSipSession.Key and then a (unit, number) tail, giving (key, (unit, number)),
        /// the shape that PortSipSessionKeyParser unpacks.
        /// </summary>
        [Serializable]
        internal sealed class KeyThenNumberParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<ValueTuple<GarteNex.Shared.PortSipSession.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number>>, ReadOnlyMemory<char>>>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, GarteNex.Shared.PortSipSession.Key> KeyParser;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number>> NumberTailParser;
            [DebuggerNonUserCode]
            internal KeyThenNumberParser(Parser<ReadOnlyMemory<char>, GarteNex.Shared.PortSipSession.Key> p1, Parser<ReadOnlyMemory<char>, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number>> p2) {
                this.KeyParser = p1;
                this.NumberTailParser = p2;
            }
            public override FSharpValueOption<ValueTuple<ValueTuple<GarteNex.Shared.PortSipSession.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number>>, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state) {
                // A failing key step ends the whole step before the number tail is tried.
                FSharpValueOption<ValueTuple<GarteNex.Shared.PortSipSession.Key, ReadOnlyMemory<char>>> _arg1 = this.KeyParser.Parser.Invoke(state);
                if (_arg1.Tag == 0) {
                } else {
                    ValueTuple<GarteNex.Shared.PortSipSession.Key, ReadOnlyMemory<char>> tupledArg = _arg1.Item;
                    ReadOnlyMemory<char> _state = tupledArg.Item2;
                    GarteNex.Shared.PortSipSession.Key _arg2 = tupledArg.Item1;
                    // The tail starts where the key step stopped, and its rest is returned as the
                    // rest of the whole step.
                    FSharpValueOption<ValueTuple<ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number>, ReadOnlyMemory<char>>> _arg3 = this.NumberTailParser.Parser.Invoke(_state);
                    if (_arg3.Tag == 0) {
                    } else {
                        ValueTuple<ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number>, ReadOnlyMemory<char>> tupledArg2 = _arg3.Item;
                        return FSharpValueOption<ValueTuple<ValueTuple<GarteNex.Shared.PortSipSession.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number>>, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<ValueTuple<GarteNex.Shared.PortSipSession.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number>>, ReadOnlyMemory<char>>(new ValueTuple<GarteNex.Shared.PortSipSession.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number>>(_arg2, tupledArg2.Item1), tupledArg2.Item2));
                    }
                    return FSharpValueOption<ValueTuple<ValueTuple<GarteNex.Shared.PortSipSession.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number>>, ReadOnlyMemory<char>>>.ValueNone;
                }
                return FSharpValueOption<ValueTuple<ValueTuple<GarteNex.Shared.PortSipSession.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number>>, ReadOnlyMemory<char>>>.ValueNone;
            }
        }
        /// <summary>
        /// Unpacks (key, (unit, number)) into a PortSipSessionKey and drops the unit. Its result
        /// holds exactly the three values that SessionKeyStrings later writes back out.
        /// </summary>
        [Serializable]
        internal sealed class PortSipSessionKeyParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<PortSipSessionKey, ReadOnlyMemory<char>>>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, ValueTuple<GarteNex.Shared.PortSipSession.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number>>> InnerParser;
            [DebuggerNonUserCode]
            internal PortSipSessionKeyParser(Parser<ReadOnlyMemory<char>, ValueTuple<GarteNex.Shared.PortSipSession.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number>>> p) {
                this.InnerParser = p;
            }
            public override FSharpValueOption<ValueTuple<PortSipSessionKey, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state) {
                FSharpValueOption<ValueTuple<ValueTuple<GarteNex.Shared.PortSipSession.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number>>, ReadOnlyMemory<char>>> _arg1 = this.InnerParser.Parser.Invoke(state);
                if (_arg1.Tag == 0) {
                } else {
                    ValueTuple<ValueTuple<GarteNex.Shared.PortSipSession.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number>>, ReadOnlyMemory<char>> tupledArg = _arg1.Item;
                    ReadOnlyMemory<char> _state = tupledArg.Item2;
                    ValueTuple<GarteNex.Shared.PortSipSession.Key, ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number>> tupledArg3 = tupledArg.Item1;
                    GarteNex.Shared.PortSipSession.Key _arg3 = tupledArg3.Item1;
                    ValueTuple<FSharpUnit, GarteNex.Shared.PortSipSession.Number> tupledArg4 = tupledArg3.Item2;
                    GarteNex.Shared.PortSipSession.Number _arg4 = tupledArg4.Item2;
                    // Key first and number second, the same order in which the parts appear in the
                    // text.
                    return FSharpValueOption<ValueTuple<PortSipSessionKey, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<PortSipSessionKey, ReadOnlyMemory<char>>(new PortSipSessionKey(_arg3, _arg4), _state));
                }
                return FSharpValueOption<ValueTuple<PortSipSessionKey, ReadOnlyMemory<char>>>.ValueNone;
            }
        }
        /// <summary>
        /// Pairs a unit step with a PortSipSessionKey step that reads from what the unit step left.
        /// Its result type is the tail that StringThenSessionKeyParser takes.
        /// </summary>
        [Serializable]
        internal sealed class SessionKeyAfterUnitParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<ValueTuple<FSharpUnit, PortSipSessionKey>, ReadOnlyMemory<char>>>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, FSharpUnit> UnitParser;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, PortSipSessionKey> SessionKeyParser;
            [DebuggerNonUserCode]
            internal SessionKeyAfterUnitParser(Parser<ReadOnlyMemory<char>, FSharpUnit> p1, Parser<ReadOnlyMemory<char>, PortSipSessionKey> p2) {
                this.UnitParser = p1;
                this.SessionKeyParser = p2;
            }
            public override FSharpValueOption<ValueTuple<ValueTuple<FSharpUnit, PortSipSessionKey>, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state) {
                FSharpValueOption<ValueTuple<FSharpUnit, ReadOnlyMemory<char>>> _arg1 = this.UnitParser.Parser.Invoke(state);
                if (_arg1.Tag == 0) {
                } else {
                    ValueTuple<FSharpUnit, ReadOnlyMemory<char>> tupledArg = _arg1.Item;
                    ReadOnlyMemory<char> _state = tupledArg.Item2;
                    // The session-key step sees only the input after the unit step. A failure here
                    // discards the unit step's match as well.
                    FSharpValueOption<ValueTuple<PortSipSessionKey, ReadOnlyMemory<char>>> _arg2 = this.SessionKeyParser.Parser.Invoke(_state);
                    if (_arg2.Tag == 0) {
                    } else {
                        ValueTuple<PortSipSessionKey, ReadOnlyMemory<char>> tupledArg2 = _arg2.Item;
                        // The pair is (null, session key): null stands for unit, and the rest of
                        // the input is what the session-key step left.
                        return FSharpValueOption<ValueTuple<ValueTuple<FSharpUnit, PortSipSessionKey>, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<ValueTuple<FSharpUnit, PortSipSessionKey>, ReadOnlyMemory<char>>(new ValueTuple<FSharpUnit, PortSipSessionKey>(null, tupledArg2.Item1), tupledArg2.Item2));
                    }
                    return FSharpValueOption<ValueTuple<ValueTuple<FSharpUnit, PortSipSessionKey>, ReadOnlyMemory<char>>>.ValueNone;
                }
                return FSharpValueOption<ValueTuple<ValueTuple<FSharpUnit, PortSipSessionKey>, ReadOnlyMemory<char>>>.ValueNone;
            }
        }
        /// <summary>
        /// Reads a string step, then a (unit, session key) tail, giving (string, (unit, session
        /// key)). That leaves one slot for the case name, one unit slot and one slot for the three
        /// key parts that asString writes.
        /// </summary>
        [Serializable]
        internal sealed class StringThenSessionKeyParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<ValueTuple<string, ValueTuple<FSharpUnit, PortSipSessionKey>>, ReadOnlyMemory<char>>>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, string> StringParser;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, ValueTuple<FSharpUnit, PortSipSessionKey>> SessionKeyTailParser;
            [DebuggerNonUserCode]
            internal StringThenSessionKeyParser(Parser<ReadOnlyMemory<char>, string> p1, Parser<ReadOnlyMemory<char>, ValueTuple<FSharpUnit, PortSipSessionKey>> p2) {
                this.StringParser = p1;
                this.SessionKeyTailParser = p2;
            }
            public override FSharpValueOption<ValueTuple<ValueTuple<string, ValueTuple<FSharpUnit, PortSipSessionKey>>, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state) {
                // The string step runs on the full input, so the text must begin with whatever
                // that step matches.
                FSharpValueOption<ValueTuple<string, ReadOnlyMemory<char>>> _arg1 = this.StringParser.Parser.Invoke(state);
                if (_arg1.Tag == 0) {
                } else {
                    ValueTuple<string, ReadOnlyMemory<char>> tupledArg = _arg1.Item;
                    ReadOnlyMemory<char> _state = tupledArg.Item2;
                    // The matched string is kept in the result, although
                    // KeyFromPortSipSessionParser later drops it.
                    string _arg2 = tupledArg.Item1;
                    FSharpValueOption<ValueTuple<ValueTuple<FSharpUnit, PortSipSessionKey>, ReadOnlyMemory<char>>> _arg3 = this.SessionKeyTailParser.Parser.Invoke(_state);
                    if (_arg3.Tag == 0) {
                    } else {
                        ValueTuple<ValueTuple<FSharpUnit, PortSipSessionKey>, ReadOnlyMemory<char>> tupledArg2 = _arg3.Item;
                        return FSharpValueOption<ValueTuple<ValueTuple<string, ValueTuple<FSharpUnit, PortSipSessionKey>>, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<ValueTuple<string, ValueTuple<FSharpUnit, PortSipSessionKey>>, ReadOnlyMemory<char>>(new ValueTuple<string, ValueTuple<FSharpUnit, PortSipSessionKey>>(_arg2, tupledArg2.Item1), tupledArg2.Item2));
                    }
                    return FSharpValueOption<ValueTuple<ValueTuple<string, ValueTuple<FSharpUnit, PortSipSessionKey>>, ReadOnlyMemory<char>>>.ValueNone;
                }
                return FSharpValueOption<ValueTuple<ValueTuple<string, ValueTuple<FSharpUnit, PortSipSessionKey>>, ReadOnlyMemory<char>>>.ValueNone;
            }
        }
        /// <summary>
        /// The outermost step by type: it unpacks (string, (unit, session key)) into
        /// Key.NewPortSipSession. It discards the string and the unit, because the result case is
        /// fixed to PortSipSession.
        /// </summary>
        [Serializable]
        internal sealed class KeyFromPortSipSessionParser : FSharpFunc<ReadOnlyMemory<char>, FSharpValueOption<ValueTuple<Key, ReadOnlyMemory<char>>>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<ReadOnlyMemory<char>, ValueTuple<string, ValueTuple<FSharpUnit, PortSipSessionKey>>> TupleParser;
            [DebuggerNonUserCode]
            internal KeyFromPortSipSessionParser(Parser<ReadOnlyMemory<char>, ValueTuple<string, ValueTuple<FSharpUnit, PortSipSessionKey>>> p) {
                this.TupleParser = p;
            }
            public override FSharpValueOption<ValueTuple<Key, ReadOnlyMemory<char>>> Invoke(ReadOnlyMemory<char> state) {
                FSharpValueOption<ValueTuple<ValueTuple<string, ValueTuple<FSharpUnit, PortSipSessionKey>>, ReadOnlyMemory<char>>> _arg1 = this.TupleParser.Parser.Invoke(state);
                if (_arg1.Tag == 0) {
                } else {
                    ValueTuple<ValueTuple<string, ValueTuple<FSharpUnit, PortSipSessionKey>>, ReadOnlyMemory<char>> tupledArg = _arg1.Item;
                    ReadOnlyMemory<char> _state = tupledArg.Item2;
                    ValueTuple<string, ValueTuple<FSharpUnit, PortSipSessionKey>> tupledArg3 = tupledArg.Item1;
                    ValueTuple<FSharpUnit, PortSipSessionKey> tupledArg4 = tupledArg3.Item2;
                    PortSipSessionKey _arg4 = tupledArg4.Item2;
                    // Only the PortSipSession case can come out of this step; no input produces
                    // the Foo case.
                    return FSharpValueOption<ValueTuple<Key, ReadOnlyMemory<char>>>.NewValueSome(new ValueTuple<Key, ReadOnlyMemory<char>>(Key.NewPortSipSession(_arg4), _state));
                }
                // Any failure in the inner chain ends here as ValueNone. The rest of the input is
                // returned only on success, so a caller can try another parser on its original
                // input.
                return FSharpValueOption<ValueTuple<Key, ReadOnlyMemory<char>>>.ValueNone;
            }
        }
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        internal sealed partial class SessionKeyStrings : GeneratedSequenceBase<string> {
            /// <summary>
            /// The key whose three parts are turned into text, one part for each call to
            /// GenerateNext.
            /// </summary>
            public PortSipSessionKey key;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int State;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string current;
            public SessionKeyStrings(PortSipSessionKey key, int state, string current) {
                this.key = key;
                this.State = state;
                this.current = current;
            }
            /// <summary>
            /// Yields the employee GUID, the instance GUID and the session number, in the order
            /// the parser reads them. After the number the state is 3, and the next call ends.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<string> next) {
                // Each call advances one state and returns 1 with the new part in current. Any
                // state outside 0 to 2 falls to the end, which clears current and returns 0.
                switch (this.State) {
                case 0:
                    this.State = 1;
                    // Guid.ToString() with no format gives the 36-character hyphenated form, which
                    // contains no slash and does not depend on culture.
                    this.current = this.key.Key.Employee.Item.ToString();
                    return 1;
                case 1:
                    this.State = 2;
                    this.current = this.key.Key.Instance.Item.ToString();
                    return 1;
                case 2:
                    this.State = 3;
                    // The invariant culture keeps the digits and the minus sign the same on every
                    // machine: 42 gives "42" and -7 gives "-7".
                    this.current = this.key.Number.Item.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    return 1;
                }
                this.current = null;
                return 0;
            }
            public override void Close() {
                // Close only moves to the end state, because this sequence holds no inner
                // enumerator to release.
                this.State = 3;
            }
            public override bool CheckClose {
                get {
                    // Every state returns false, so stopping this enumerator early never requires
                    // Close to run.
                    switch (this.State) {
                    case 0:
                    case 3:
                        return false;
                    case 1:
                        return false;
                    case 2:
                        return false;
                    }
                    return false;
                }
            }
            [DebuggerNonUserCode]
            public override string LastGenerated {
                get {
                    return this.current;
                }
            }
            [DebuggerNonUserCode]
            public override IEnumerator<string> GetFreshEnumerator() {
                // Each enumeration gets a new instance in state 0 with no current value, so the
                // same SessionKeyStrings can be enumerated more than once.
                return new SessionKeyStrings(this.key, 0, null);
            }
        }
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        internal sealed partial class StringEnumerableSequence : GeneratedSequenceBase<string> {
            /// <summary>
            /// The key handed to the inner SessionKeyStrings when state 1 creates it.
            /// </summary>
            public PortSipSessionKey key;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<string> @enum;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int State;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string current;
            public StringEnumerableSequence(PortSipSessionKey key, IEnumerator<string> @enum, int state, string current) {
                this.key = key;
                this.@enum = @enum;
                this.State = state;
                this.current = current;
            }
            /// <summary>
            /// Yields the case name first, then the parts of the session key one by one from an
            /// inner SessionKeyStrings (states 2 and 3 hold it open). State 4 disposes it and 5
            /// is the end.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<string> next) {
                switch (this.State) {
                case 0:
                    this.State = 1;
                    // The first part is always the case name taken from portSipSession.
                    this.current = portSipSession;
                    return 1;
                case 1:
                    // The inner enumerator is created only after the case name has been yielded.
                    // goto case 2 pulls its first part in this same call, so no empty step falls
                    // between the name and the employee GUID.
                    this.@enum = new SessionKeyStrings(this.key, 0, null);
                    this.State = 2;
                    goto case 2;
                case 2:
                case 3:
                    // Each inner part is passed through unchanged. When the inner sequence ends,
                    // control moves straight to disposal within the same call.
                    if (this.@enum.MoveNext()) {
                        this.State = 3;
                        this.current = this.@enum.Current;
                        return 1;
                    }
                    this.State = 4;
                    goto case 4;
                case 4:
                    this.State = 5;
                    // State 5 is set before Dispose runs and the field is cleared after it. A
                    // later Close therefore finds nothing open and never disposes the inner
                    // enumerator twice.
                    LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<string>>(this.@enum);
                    this.@enum = null;
                    break;
                }
                // Reached from state 4 and from any state past it. It ends the sequence with no
                // current value.
                this.current = null;
                return 0;
            }
            public override void Close() {
                Exception tmp = null;
                // The loop runs until state 5, and each path sets state 5 before anything that can
                // throw. So one pass is enough even when Dispose throws.
                while (this.State != 5) {
                    try {
                        switch (this.State) {
                        case 2:
                        case 3:
                            this.State = 5;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<string>>(this.@enum);
                            break;
                        }
                        this.State = 5;
                        this.current = null;
                    } catch (Exception ex) {
                        // A thrown object that does not derive from Exception arrives wrapped in
                        // RuntimeWrappedException. The wrapped object is kept in place of the
                        // wrapper.
                        object tmp2 = ex is RuntimeWrappedException wrapped ? wrapped.WrappedException : ex;
                        tmp = (Exception)tmp2;
                    }
                }
                // The kept exception is raised only once the state has reached 5, so the sequence
                // is already closed when the caller sees it.
                if (tmp != null) {
                    throw tmp;
                }
            }
            public override bool CheckClose {
                get {
                    // Only states 2 and 3 report true. These are the two states in which the inner
                    // enumerator is open and must be disposed if enumeration stops early.
                    switch (this.State) {
                    case 0:
                    case 5:
                        return false;
                    case 1:
                        return false;
                    case 2:
                        return true;
                    case 3:
                        return true;
                    case 4:
                        return false;
                    }
                    return false;
                }
            }
            [DebuggerNonUserCode]
            public override string LastGenerated {
                get {
                    return this.current;
                }
            }
            [DebuggerNonUserCode]
            public override IEnumerator<string> GetFreshEnumerator() {
                // Each enumeration starts a new instance at state 0 with no inner enumerator, the
                // same starting point asString uses when it builds its own.
                return new StringEnumerableSequence(this.key, null, 0, null);
            }
        }
    }
}
