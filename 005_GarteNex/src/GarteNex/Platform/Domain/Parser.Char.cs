/*
 * Offers character and string parsers over ReadOnlyMemory<char> input as static members of
 * Parser.Char, plus generic combinator function objects that the parsers are built from. Most Char
 * members hand back a shared parser instance kept in UriModule.UriComponents, and a few build a
 * new Parser around a function object for their argument. ParseHexDigit maps a character already
 * split from the input to its hexadecimal value and runs a matching parser on the remaining input.
 * Each combinator takes a state and returns ValueSome of (result, new state) on success or
 * ValueNone on failure. A sequencing combinator passes the state returned by its first parser into
 * the next one, so the input is consumed strictly left to right.
 */
using System;

namespace GarteNex.Platform.Domain
{
  using System;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Control;
  using Microsoft.FSharp.Core;
  using static GarteNex.Platform.Domain.Parser;
  
  public static partial class Parser
  {
    public static partial class Char
    {
      /// <summary>
      /// The getter returns the same shared instance on every access and allocates nothing, like
      /// most of the properties below that read UriModule.UriComponents.
      /// </summary>
      public static Parser<ReadOnlyMemory<char>, char> AnyChar {
        get { return UriModule.UriComponents.alt; }
      }

      /// <summary>
      /// Unlike the shared properties, this allocates a new Parser on every call and captures the
      /// given predicate, so callers on hot paths should build it once and keep the result.
      /// </summary>
      public static Parser<ReadOnlyMemory<char>, char> CharSatisfying([InlineIfLambda] Microsoft.FSharp.Core.FSharpFunc<char, bool> predicate) { return new Parser<ReadOnlyMemory<char>, char>(new SatisfyParser(predicate)); }

      /// <summary>
      /// Each call builds a new Parser around the given character. Keep the result when the same
      /// character is matched repeatedly.
      /// </summary>
      public static Parser<ReadOnlyMemory<char>, char> ExactChar(char c) { return new Parser<ReadOnlyMemory<char>, char>(new CharEqualsParser(c)); }

      /// <summary>
      /// This allocates per call like ExactChar. It differs only in the function object used, which
      /// is built from the same single character argument.
      /// </summary>
      public static Parser<ReadOnlyMemory<char>, char> CharIgnoreCase(char c) { return new Parser<ReadOnlyMemory<char>, char>(new CharIgnoreCaseParser(c)); }

      public static Parser<ReadOnlyMemory<char>, char> CharUpper {
        get { return UriModule.UriComponents.alu; }
      }

      public static Parser<ReadOnlyMemory<char>, char> CharLower {
        get { return UriModule.UriComponents.alv; }
      }

      public static Parser<ReadOnlyMemory<char>, char> CharNumber {
        get { return UriModule.UriComponents.alw; }
      }

      public static Parser<ReadOnlyMemory<char>, char> CharDigit {
        get { return UriModule.UriComponents.alx; }
      }

      public static Parser<ReadOnlyMemory<char>, char> CharLetter {
        get { return UriModule.UriComponents.aly; }
      }

      public static Parser<ReadOnlyMemory<char>, char> CharLetterOrDigit {
        get { return UriModule.UriComponents.alz; }
      }

      public static Parser<ReadOnlyMemory<char>, char> CharWhiteSpace {
        get { return UriModule.UriComponents.ama; }
      }

      public static Parser<ReadOnlyMemory<char>, char> CharSeparator {
        get { return UriModule.UriComponents.amb; }
      }

      public static Parser<ReadOnlyMemory<char>, Microsoft.FSharp.Core.Unit> CharEof {
        get { return UriModule.UriComponents.amc; }
      }

      public static Parser<ReadOnlyMemory<char>, Microsoft.FSharp.Core.Unit> CharEol {
        get { return UriModule.UriComponents.amd; }
      }

      internal static Parser<ReadOnlyMemory<char>, char> CharPunctuation {
        get { return UriModule.UriComponents.ame; }
      }

      internal static Parser<ReadOnlyMemory<char>, char> CharSymbol {
        get { return UriModule.UriComponents.amf; }
      }

      internal static Parser<ReadOnlyMemory<char>, char> CharControl {
        get { return UriModule.UriComponents.amg; }
      }

      internal static Parser<ReadOnlyMemory<char>, char> CharMark {
        get { return UriModule.UriComponents.amh; }
      }

      /// <summary>
      /// The result type is a value option of char, so success can carry either a character or
      /// ValueNone. Callers must check the option rather than assume a character was read.
      /// </summary>
      internal static Parser<ReadOnlyMemory<char>, Microsoft.FSharp.Core.FSharpValueOption<char>> CharOptional { get { return UriModule.UriComponents.ami; } }

      internal static Parser<ReadOnlyMemory<char>, char> CharNonSpace { get { return UriModule.UriComponents.amj; } }

      internal static Parser<ReadOnlyMemory<char>, char> CharPrintable { get { return UriModule.UriComponents.amk; } }

      internal static Parser<ReadOnlyMemory<char>, Microsoft.FSharp.Core.FSharpValueOption<char>> CharOptionalUpper { get { return UriModule.UriComponents.aml; } }

      internal static Parser<ReadOnlyMemory<char>, Microsoft.FSharp.Core.FSharpValueOption<char>> CharOptionalLower { get { return UriModule.UriComponents.amm; } }

      internal static Parser<ReadOnlyMemory<char>, Microsoft.FSharp.Core.FSharpValueOption<char>> CharOptionalDigit { get { return UriModule.UriComponents.amn; } }

      /// <summary>
      /// This member is a plain value option of char and not a parser, so it cannot be combined
      /// with the parser members around it.
      /// </summary>
      internal static Microsoft.FSharp.Core.FSharpValueOption<char> LastCharOption { get { return UriModule.UriComponents.amo; } }

      internal static Parser<ReadOnlyMemory<char>, Microsoft.FSharp.Core.FSharpValueOption<char>> CharOptionalSeparator { get { return UriModule.UriComponents.amp; } }

      internal static Parser<ReadOnlyMemory<char>, Microsoft.FSharp.Core.FSharpValueOption<char>> CharOptionalSymbol { get { return UriModule.UriComponents.amq; } }

      internal static Parser<ReadOnlyMemory<char>, char> CharHighSurrogate { get { return UriModule.UriComponents.amr; } }

      internal static Parser<ReadOnlyMemory<char>, char> CharLowSurrogate { get { return UriModule.UriComponents.ams; } }

      internal static Parser<ReadOnlyMemory<char>, char> CharNewLine { get { return UriModule.UriComponents.amt; } }

      internal static Parser<ReadOnlyMemory<char>, char> CharReturn { get { return UriModule.UriComponents.amu; } }

      public static Parser<ReadOnlyMemory<char>, Microsoft.FSharp.Core.Unit> CharSpace {
        get { return UriModule.UriComponents.amv; }
      }

      internal static Parser<ReadOnlyMemory<char>, char> CharFormat {
        get { return UriModule.UriComponents.amw; }
      }

      internal static Parser<ReadOnlyMemory<char>, char> CharNonBreakingSpace {
        get { return UriModule.UriComponents.amx; }
      }

      public static Parser<ReadOnlyMemory<char>, Microsoft.FSharp.Core.Unit> CharTab {
        get { return UriModule.UriComponents.amy; }
      }

      internal static Parser<ReadOnlyMemory<char>, char> CharQuote {
        get { return UriModule.UriComponents.amz; }
      }

      internal static Parser<ReadOnlyMemory<char>, char> CharApostrophe {
        get { return UriModule.UriComponents.ana; }
      }

      /// <summary>
      /// This is written as an expression-bodied property but behaves exactly like the get-only
      /// properties. It returns the same shared instance on each read.
      /// </summary>
      public static Parser<ReadOnlyMemory<char>, int> CharDigitValue => UriModule.UriComponents.anb;

      internal static Parser<ReadOnlyMemory<char>, char> CharBackslash {
        get { return UriModule.UriComponents.anc; }
      }

      internal static Parser<ReadOnlyMemory<char>, char> CharHashSign {
        get { return UriModule.UriComponents.ane; }
      }

      public static Parser<ReadOnlyMemory<char>, string> AnyString {
        get { return UriModule.UriComponents.anf; }
      }

      /// <summary>
      /// A new Parser is built on each call around str. This method applies no check to str before
      /// handing it on.
      /// </summary>
      public static Parser<ReadOnlyMemory<char>, string> String(string str) { return new Parser<ReadOnlyMemory<char>, string>(new InvariantStringParser(str)); }

      /// <summary>
      /// This follows String but uses a different function object, again with one allocation per
      /// call.
      /// </summary>
      public static Parser<ReadOnlyMemory<char>, string> StringIgnoreCase(string str) { return new Parser<ReadOnlyMemory<char>, string>(new IgnoreCaseStringParser(str)); }

      /// <summary>
      /// length is passed on as given. No range check is made here, so a negative or zero length
      /// reaches FixedLengthParser unchanged.
      /// </summary>
      public static Parser<ReadOnlyMemory<char>, string> StringOfLength(int length) { return new Parser<ReadOnlyMemory<char>, string>(new FixedLengthParser(length)); }

      /// <summary>
      /// The result is typed as long, so a caller receives a 64-bit value rather than an int.
      /// </summary>
      public static Parser<ReadOnlyMemory<char>, long> Integer {
        get { return UriModule.UriComponents.ang; }
      }

      internal static Parser<ReadOnlyMemory<char>, FSharpList<int>> DigitList { get { return UriModule.UriComponents.anh; } }

      internal static Parser<ReadOnlyMemory<char>, int> DigitOne { get { return UriModule.UriComponents.ani; } }

      internal static Parser<ReadOnlyMemory<char>, int> DigitValue { get { return UriModule.UriComponents.anj; } }

      internal static Parser<ReadOnlyMemory<char>, char> CharSign { get { return UriModule.UriComponents.ank; } }

      internal static Parser<ReadOnlyMemory<char>, char> CharDecimalPoint { get { return UriModule.UriComponents.anl; } }

      internal static Parser<ReadOnlyMemory<char>, int> IntegerSign { get { return UriModule.UriComponents.anm; } }

      internal static Parser<ReadOnlyMemory<char>, int> IntegerExponent { get { return UriModule.UriComponents.ann; } }

      internal static Parser<ReadOnlyMemory<char>, char> CharExponentMarker { get { return UriModule.UriComponents.ano; } }

      internal static Parser<ReadOnlyMemory<char>, char> CharPlus { get { return UriModule.UriComponents.anp; } }

      internal static Parser<ReadOnlyMemory<char>, int> IntegerParts { get { return UriModule.UriComponents.anq; } }

      internal static Parser<ReadOnlyMemory<char>, FSharpList<int>> IntegerDigits { get { return UriModule.UriComponents.anr; } }

      internal static Parser<ReadOnlyMemory<char>, long> LongValue { get { return UriModule.UriComponents.ans; } }

      internal static Parser<ReadOnlyMemory<char>, long> LongMin { get { return UriModule.UriComponents.ant; } }

      internal static Parser<ReadOnlyMemory<char>, long> LongMax { get { return UriModule.UriComponents.anu; } }

      internal static Parser<ReadOnlyMemory<char>, char> CharHexPrefix { get { return UriModule.UriComponents.anv; } }

      internal static Parser<ReadOnlyMemory<char>, char> CharOctalPrefix { get { return UriModule.UriComponents.anw; } }

      internal static Parser<ReadOnlyMemory<char>, long> LongSecond { get { return UriModule.UriComponents.anx; } }

      internal static Parser<ReadOnlyMemory<char>, long> LongThird { get { return UriModule.UriComponents.any; } }

      internal static Parser<ReadOnlyMemory<char>, int> IntFirst { get { return UriModule.UriComponents.anz; } }

      internal static Parser<ReadOnlyMemory<char>, int> IntSecond { get { return UriModule.UriComponents.aoa; } }

      internal static Parser<ReadOnlyMemory<char>, long> LongFourth { get { return UriModule.UriComponents.aob; } }

      internal static Parser<ReadOnlyMemory<char>, long> LongFifth { get { return UriModule.UriComponents.aoc; } }

      internal static Parser<ReadOnlyMemory<char>, FSharpList<int>> DigitListAlt { get { return UriModule.UriComponents.aod; } }

      internal static Parser<ReadOnlyMemory<char>, FSharpList<int>> DigitListSecond { get { return UriModule.UriComponents.aoe; } }

      internal static Parser<ReadOnlyMemory<char>, long> LongSixth { get { return UriModule.UriComponents.aof; } }

      internal static Parser<ReadOnlyMemory<char>, long> LongSeventh { get { return UriModule.UriComponents.aog; } }

      internal static Parser<ReadOnlyMemory<char>, long> LongEighth { get { return UriModule.UriComponents.aoh; } }

      /// <summary>
      /// The result is typed as byte. A successful parse yields a digit value rather than the
      /// character that was read.
      /// </summary>
      public static Parser<ReadOnlyMemory<char>, byte> HexDigit {
        get { return UriModule.UriComponents.aoi; }
      }

      internal static Parser<ReadOnlyMemory<char>, char> CharBinaryOne { get { return UriModule.UriComponents.aoj; } }

      internal static Parser<ReadOnlyMemory<char>, char> CharBinaryZero { get { return UriModule.UriComponents.aok; } }

      /// <summary>
      /// Takes a character already taken from the input, together with the remainder after it. It
      /// computes that character's hexadecimal value and hands the remainder to a parser chosen by
      /// the character's range. The incoming option is read with .Item and never tested, so callers
      /// must pass ValueSome. unitVar is not read.
      /// </summary>
      internal static Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<byte, ReadOnlyMemory<char>>> ParseHexDigit(Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<char, ReadOnlyMemory<char>>> ma, Microsoft.FSharp.Core.Unit unitVar) {
        // Reading Item assumes ma is ValueSome. The tuple holds the character first and the
        // remaining input second.
        System.ValueTuple<char, ReadOnlyMemory<char>> tupledArg =
          ma.Item;

        ReadOnlyMemory<char> rem =
          tupledArg.Item2;

        char elem =
          tupledArg.Item1;

        Parser<ReadOnlyMemory<char>, byte> p;
        // The ranges are tested in order: decimal digits, then upper-case A to F, then lower-case
        // a to f. Any other character falls through to the last branch.
        if (elem >= '0' && elem <= '9') {
          // Subtracting 48, the code of '0', gives the digit value. For example, '7' has code 55,
          // and 55 minus 48 gives 7. The cast to byte cannot truncate here, because '0' to '9' all
          // fit in a byte.
          p = new Parser<ReadOnlyMemory<char>, byte>(new DigitParser2((byte)((byte)elem - (byte)48)));
        } else if (elem >= 'A' && elem <= 'F') {
          // Subtracting 65, the code of 'A', and adding 10 maps A to F onto 10 to 15. For example,
          // 'C' has code 67, and 67 minus 65 plus 10 gives 12.
          p = new Parser<ReadOnlyMemory<char>, byte>(new ReturnByteParserAlt((byte)((byte)((byte)elem - (byte)65) + (byte)10)));
        } else if (elem >= 'a' && elem <= 'f') {
          // This branch is the lower-case counterpart and uses 97, the code of 'a'. For example,
          // 'e' has code 101, and 101 minus 97 plus 10 gives 14.
          p = new Parser<ReadOnlyMemory<char>, byte>(new LowerHexParser((byte)((byte)((byte)elem - (byte)97) + (byte)10)));
        } else {
          // A character outside all three ranges takes this branch and computes no value. The
          // shared FailByteParser.Instance is used instead of a new object.
          p = new Parser<ReadOnlyMemory<char>, byte>(FailByteParser.Instance);
        }

        // The chosen parser runs on rem, the input after the hex character, and its result is
        // returned as is. The hex character is never given back to the input here.
        return p.wj.Invoke(rem);
      }
    }
    
    /// <summary>
    /// This parser consumes nothing and never fails. It returns the stored Value with the incoming
    /// state unchanged, so it lifts a plain value into a parser.
    /// </summary>
    [System.Serializable]
    internal sealed class ConstantParser2<TValue, TState> : Microsoft.FSharp.Core.FSharpFunc<TState,
                                                                      Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<TValue,
                                                                                                                                TState>>> {
      /// <summary>
      /// Value is set once by the constructor and returned on every Invoke. The same value object
      /// is shared by all results.
      /// </summary>
      public TValue Value;
      
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ConstantParser2(TValue a) { this.Value = a; }
      
      /// <summary>
      /// The state passes through unchanged. For example, with the input "abc" the result is
      /// (Value, "abc").
      /// </summary>
      public override Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<TValue, TState>> Invoke(TState state) {
        return Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<TValue, TState>>.NewValueSome(new System.ValueTuple<TValue, TState>(Value, state));
      }
    }
    
    /// <summary>
    /// Runs two parsers one after the other and pairs their results. The second parser starts where
    /// the first stopped. The whole parse succeeds only if both succeed.
    /// </summary>
    [System.Serializable]
    internal sealed class MergeSourcesParser<TState, TFirst, TSecond> : Microsoft.FSharp.Core.FSharpFunc<TState,
                                                                         Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<System.ValueTuple<TFirst,
                                                                                                                                                      TSecond>,
                                                                                                                                   TState>>> {
      /// <summary>
      /// First runs on the incoming state and Second runs on the state First returns. Swapping them
      /// changes both the order of consumption and the order within the result pair.
      /// </summary>
      public Parser<TState, TFirst> First;
      public Parser<TState, TSecond> Second;
      
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal MergeSourcesParser(Parser<TState, TFirst> ma, Parser<TState, TSecond> mb) { this.First = ma; this.Second = mb; }
      
      public override Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<System.ValueTuple<TFirst,
                                                                                                   TSecond>,
                                                                                 TState>> Invoke(TState state) {
        // If First fails, Second is never run.
        var pattern_input = First.wj.Invoke(state);
        
        // A failure returns ValueNone with no partial result or state. The caller still holds the
        // state it passed in, so it can retry from there.
        if (pattern_input.IsNone) {
          return
            Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<System.ValueTuple<TFirst, TSecond>,
                                                                      TState>>.ValueNone;
        } else {
          var patternInput = pattern_input.Item;
          TState state_ = patternInput.Item2;
          TFirst parsed1 = patternInput.Item1;
          // Second starts from state_, the state after First's match, not from the original state.
          // This is what makes the two parsers consume consecutive parts of the input.
          var pattern_input_1 = Second.wj.Invoke(state_);
          if (pattern_input_1.IsNone) {
            return
              Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<System.ValueTuple<TFirst,
                                                                                          TSecond>,
                                                                        TState>>.ValueNone;
          } else {
            var patternInput_1 = pattern_input_1.Item;
            // The result pairs the two parsed values and carries Second's final state. For
            // example, if First yields (x, s1) and Second yields (y, s2) from s1, the result is
            // ((x, y), s2).
            return Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<System.ValueTuple<TFirst,
                                                                                                   TSecond>,
                                                                                 TState>>.NewValueSome(new System.ValueTuple<System.ValueTuple<TFirst,
                                                                                                                             TSecond>,
                                                                                                           TState>(new System.ValueTuple<TFirst,
                                                                                                                                    TSecond>(parsed1,
                                                                                                                                       patternInput_1.Item1),
                                                                                                              patternInput_1.Item2));
            
          }
          
        }
        
      }
    }
    
    /// <summary>
    /// A bind combinator: the value parsed by First decides which parser runs next. This allows
    /// grammars where later input depends on earlier input, such as a length or a tag.
    /// </summary>
    [System.Serializable]
    internal sealed class BindParser2<TState, TSource, TResult> : Microsoft.FSharp.Core.FSharpFunc<TState,
                                                                         Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<TResult,
                                                                                                                                   TState>>> {
      public Parser<TState, TSource> First;
      /// <summary>
      /// famb maps First's parsed value to the parser that continues from First's end state. It is
      /// called once per successful First match.
      /// </summary>
      public Microsoft.FSharp.Core.FSharpFunc<TSource, Parser<TState, TResult>> famb;
      
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal BindParser2(Parser<TState, TSource> ma, Microsoft.FSharp.Core.FSharpFunc<TSource, Parser<TState, TResult>> famb) {
        this.First = ma; this.famb = famb;
      }
      
      public override Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<TResult,
                                                                                TState>> Invoke(TState state) {
        // A failed First returns ValueNone without calling famb.
        var pattern_input = First.wj.Invoke(state);
        
        if (pattern_input.IsSome) {
          var tupledArg = pattern_input.Item;
          TState state_ = tupledArg.Item2;
          TSource parsed1 = tupledArg.Item1;
          // A new continuation parser is obtained for each parse, using the value just read. Its
          // result, success or failure, is returned without change.
          var state__1 = famb.Invoke(parsed1);
          return
            state__1.wj.Invoke(state_);
        } else {
          // ValueNone is returned without calling famb, so the continuation function never sees a
          // missing value.
          return
            Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<TResult,
                                                                      TState>>.ValueNone;
        }
        
      }
    }
    
    /// <summary>
    /// Sequences two parsers like MergeSourcesParser, but keeps only the second result. It is used
    /// where the first part must be present, such as a prefix, but its value is not needed.
    /// </summary>
    [System.Serializable]
    internal sealed class CombineParser<TState, TFirst, TSecond> : Microsoft.FSharp.Core.FSharpFunc<TState,
                                                                         Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<TSecond,
                                                                                                                                   TState>>> {
      public Parser<TState, TFirst> First;
      public Parser<TState, TSecond> Second;
      
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal CombineParser(Parser<TState, TFirst> ma, Parser<TState, TSecond> mb) { this.First = ma; this.Second = mb; }
      
      public override Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<TSecond,
                                                                                TState>> Invoke(TState state) {
        // First's value is dropped below and only its end state is used. Its success still decides
        // whether Second runs at all.
        var state_1 =
          First.wj.Invoke(state);
        
        if (state_1.IsNone) {
          return
          Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<TSecond,
                                                                    TState>>.ValueNone;
        } else {
          var tupledArg = state_1.Item;
          TState state_ = tupledArg.Item2;
          // Second runs from the point where First stopped. If it fails, the whole parse fails,
          // even though First matched.
          var result =
            Second.wj.Invoke(state_);
          if (result.IsNone) {
            return
            Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<TSecond,
                                                                      TState>>.ValueNone;
          } else {
            var tupledArg_1 = result.Item;
            // The returned tuple carries the same value and state that Second produced.
            return Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<TSecond,
                                                                                 TState>>.NewValueSome(new System.ValueTuple<TSecond,
                                                                                                           TState>(tupledArg_1.Item1,
                                                                                                              tupledArg_1.Item2));
          }
          
        }
        
      }
    }
    
    /// <summary>
    /// Always succeeds, consumes no input and returns unit. This is useful as the empty case in
    /// sequences or as the default branch of a choice.
    /// </summary>
    [System.Serializable]
    internal sealed class SucceedParser<TState> : Microsoft.FSharp.Core.FSharpFunc<TState,
                                                                      Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<Microsoft.FSharp.Core.Unit,
                                                                                                                                TState>>> {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal SucceedParser() { }
      
      public override Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<Microsoft.FSharp.Core.Unit,
                                                                                TState>> Invoke(TState state) {
        // Unit is passed as null, which is how compiled F# code represents the unit value. The
        // state is returned unchanged.
        return Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<Microsoft.FSharp.Core.Unit,
                                                                             TState>>.NewValueSome(new System.ValueTuple<Microsoft.FSharp.Core.Unit,
                                                                                                       TState>((Microsoft.FSharp.Core.Unit)null,
                                                                                                          state));
      }
      
      /// <summary>
      /// Because this is a static field of a generic class, one shared instance exists for each
      /// closed TState type.
      /// </summary>
      internal static readonly SucceedParser<TState> Instance = new SucceedParser<TState>();
    }
    
    /// <summary>
    /// An ordered choice: First is tried, and the alternative is produced and run only if First
    /// fails. Both attempts start from the same input state, so failure of First backtracks
    /// completely.
    /// </summary>
    [System.Serializable]
    internal sealed class ChoiceParser<TState, TResult> : Microsoft.FSharp.Core.FSharpFunc<TState,
                                                                      Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<TResult,
                                                                                                                                TState>>> {
      public Parser<TState, TResult> First;
      /// <summary>
      /// The alternative is supplied as a function from unit and is not a ready parser. It is
      /// therefore built lazily, on each failure of First only, which also allows grammars that
      /// refer to themselves.
      /// </summary>
      public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,
                                              Parser<TState, TResult>> catching;
      
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ChoiceParser(Parser<TState, TResult> ma,
                  Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Parser<TState, TResult>> catching) {
        this.First = ma; this.catching = catching;
      }
      
      public override Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<TResult,
                                                                                TState>> Invoke(TState state) {
        // First runs on the original state, and that same state is reused for the alternative.
        var firstTry =
          First.wj.Invoke(state);
        
        if (firstTry.IsNone) {
          // The alternative runs on state, not on any state from the failed attempt. For example,
          // if First fails part way through "ab", the alternative still starts at "a".
          Parser<TState, TResult> catchParser = catching.Invoke((Microsoft.FSharp.Core.Unit)null);
          return
          catchParser.wj.Invoke(state);
        } else {
          // A success from First is returned as is, and catching is never invoked. Because of
          // this, putting the more specific parser first matters.
          return firstTry;
        }
        
      }
    }
    
  }
}
