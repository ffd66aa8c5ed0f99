/*
 * Produces reproducible random Guids by passing four integer seeds through a command's state
 * instead of using a shared generator. NextGuid builds a command whose state step reads the seeds
 * from CommandExecutionState. It derives a Guid and a fresh set of seeds from them, and returns
 * the Guid inside Ok together with a new state holding those seeds. RandomSeeds is the value-type
 * record carrying the four seeds, with field-by-field equality, ordering and hashing. The same
 * input state always yields the same Guid, so callers must pass each returned state into the next
 * call to get distinct values. CommandExecutionBuilder exposes the builder used to write such
 * commands.
 */
namespace GarteNex.Platform.Domain
{
    using System;
    using global::Microsoft.FSharp.Core;
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class CommandExecutionStateModule
    {
        /// <returns>
        /// A CommandExecution that returns a random Guid inside Ok.
        /// Ok indicates that the operation was successful.
        /// The random Guid is generated using the seeds in the CommandExecutionState.
        /// </returns>
        [global::Microsoft.FSharp.Core.CompilationSourceName("nextGuid")]
        public static CommandExecution<a, CommandExecutionState, b, global::System.Guid> NextGuid<a, b>()
        {
            (global::System.Guid, RandomSeeds) NewGuid(RandomSeeds seeds)
            {
                // Each of the four generators is seeded from one seed and contributes four bytes,
                // so the result depends only on the seeds; no clock or shared Random is read.
                global::System.Random r1, r2, r3, r4;
                (r1, r2, r3, r4) = (new global::System.Random(seeds.Item1), new global::System.Random(seeds.Item2), new global::System.Random(seeds.Item3), new global::System.Random(seeds.Item4));
                // The buffer holds sixteen bytes, the size the Guid byte-array constructor
                // requires; each generator fills its own four-byte slice below.
                var random4Bytes = new byte[16];
                r1.NextBytes(new global::System.Span<byte>(random4Bytes, 0, 4));
                r2.NextBytes(new global::System.Span<byte>(random4Bytes, 4, 4));
                r3.NextBytes(new global::System.Span<byte>(random4Bytes, 8, 4));
                r4.NextBytes(new global::System.Span<byte>(random4Bytes, 12, 4));
                // Forces the high nibble of byte 7 to 4 while keeping its low nibble: for 200,
                // 200-64 is 136, 136%16 is 8, plus 64 gives 72 (0x48); for 10, 10-64 wraps to 202
                // as a byte, giving 10+64 = 74 (0x4A). The byte-array constructor stores bytes 6
                // and 7 little-endian as the third group, so that group's string form starts with
                // 4.
                random4Bytes[7] = (byte)((byte)(random4Bytes[7] - 64) % 16 + 64);
                var newGuid = new global::System.Guid(random4Bytes);
                RandomSeeds updatedSeeds ;
                {
                    // The next seeds are drawn from the same four generators after they have
                    // produced their bytes, so they continue each sequence rather than restart it;
                    // Next returns values from zero up to int.MaxValue minus one, so these are
                    // non-negative.
                    RandomSeeds original = new RandomSeeds(r1.Next(), r2.Next(), r3.Next(), r4.Next());
                    // XOR-ing every seed with the XOR of all four mixes each seed with the other
                    // three: with 1, 2, 4, 8 the delta is 15 and the new seeds are 14, 13, 11, 7.
                    // Since all inputs have a zero sign bit, the results stay non-negative.
                    var delta = original.Item1 ^ original.Item2 ^ original.Item3 ^ original.Item4;
                    updatedSeeds = new RandomSeeds(
                        original.Item1 ^ delta,
                        original.Item2 ^ delta,
                        original.Item3 ^ delta,
                        original.Item4 ^ delta
                    );
                }
                // The returned seeds must replace the old ones; calling again with the old seeds
                // repeats the same Guid and the same next seeds.
                return (newGuid, updatedSeeds);
            }

            (global::Microsoft.FSharp.Core.FSharpResult<global::System.Guid, b>, CommandExecutionState) R2(CommandExecutionState s)
            {
                // Only the seeds are read from the incoming state, and the result is a new
                // CommandExecutionState built from the new seeds alone.
                var (newGuid, seeds) = NewGuid(s.Seeds);
                // This step never produces an Error; b stays generic only so the result fits a
                // command with any error type.
                return (global::Microsoft.FSharp.Core.FSharpResult<global::System.Guid, b>.NewOk(newGuid), new CommandExecutionState(seeds));
            }

            // Wraps the state step so it runs later against whatever state the command is executed
            // with; no Guid is generated at this point.
            MState<CommandExecutionState, global::Microsoft.FSharp.Core.FSharpResult<global::System.Guid, b>> innerFunc = new MState<CommandExecutionState, global::Microsoft.FSharp.Core.FSharpResult<global::System.Guid, b>>(FSharpFunc<CommandExecutionState, (global::Microsoft.FSharp.Core.FSharpResult<global::System.Guid, b>, CommandExecutionState)>.FromConverter(R2));
            // The environment argument is ignored, so the same state step is returned for any
            // input of type a.
            FSharpFunc<a, MState<CommandExecutionState, global::Microsoft.FSharp.Core.FSharpResult<global::System.Guid, b>>> arg = FSharpFunc<a, MState<CommandExecutionState, global::Microsoft.FSharp.Core.FSharpResult<global::System.Guid, b>>>.FromConverter(_arg1 => innerFunc);
            return new CommandExecution<a, CommandExecutionState, b, global::System.Guid>(new Reader<a, MState<CommandExecutionState, global::Microsoft.FSharp.Core.FSharpResult<global::System.Guid, b>>>(arg));
        }
        /// <summary>
        /// Immutable record of the four seeds; Item1 to Item4 expose them in order and are its only
        /// public readers.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.StructAttribute]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public readonly struct RandomSeeds: global::System.IEquatable<RandomSeeds>, global::System.Collections.IStructuralEquatable, global::System.IComparable<RandomSeeds>, global::System.IComparable, global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// The backing fields are hidden from the debugger view, which shows the Item
            /// properties instead.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly int FirstSeed;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly int SecondSeed;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly int ThirdSeed;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly int FourthSeed;
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public int Item1
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get => FirstSeed;
            }
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public int Item2
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get => SecondSeed;
            }
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
            public int Item3
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get => ThirdSeed;
            }
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
            public int Item4
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get => FourthSeed;
            }
            /// <summary>
            /// DynamicDependency keeps the fields and properties of RandomSeeds when unused members
            /// are trimmed, so reflection-based formatting such as ToString can still find them.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RandomSeeds))]
            public RandomSeeds(int item1, int item2, int item3, int item4)
            {
                this.FirstSeed = item1;
                this.SecondSeed = item2;
                this.ThirdSeed = item3;
                this.FourthSeed = item4;
            }
            /// <summary>
            /// Uses F# structured "%+A" formatting, which prints the record with its field values.
            /// </summary>
            public override string ToString()
            {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<RandomSeeds, string>, global::Microsoft.FSharp.Core.Unit, string, string>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Orders lexicographically: FirstSeed decides unless tied, then SecondSeed, ThirdSeed
            /// and FourthSeed; for example (1,9,0,0) sorts before (2,0,0,0).
            /// </summary>
            public int CompareTo(RandomSeeds obj)
            {
                {
                    var arg10 = this.FirstSeed;
                    var arg11 = obj.FirstSeed;
                    var copyOfStruct = arg10;
                    var copyOfStruct_1 = arg11;
                    // Subtracting the two boolean tests yields exactly -1, 0 or 1, and avoids the
                    // overflow a plain subtraction could hit, such as int.MinValue minus 1.
                    var c = (copyOfStruct > copyOfStruct_1 ? 1 : 0) - (copyOfStruct < copyOfStruct_1 ? 1 : 0);
                    if (c < 0) 
                    {
                        return c;
                    }
                    if (c > 0) 
                    {
                        return c;
                    }
                }
                {
                    var arg10_1 = this.SecondSeed;
                    var arg11_1 = obj.SecondSeed;
                    var copyOfStruct_2 = arg10_1;
                    var copyOfStruct_3 = arg11_1;
                    var c_1 = (copyOfStruct_2 > copyOfStruct_3 ? 1 : 0) - (copyOfStruct_2 < copyOfStruct_3 ? 1 : 0);
                    if (c_1 < 0) 
                    {
                        return c_1;
                    }
                    if (c_1 > 0) 
                    {
                        return c_1;
                    }
                }
                {
                    var arg10_2 = this.ThirdSeed;
                    var arg11_2 = obj.ThirdSeed;
                    var copyOfStruct_4 = arg10_2;
                    var copyOfStruct_5 = arg11_2;
                    var c_2 = (copyOfStruct_4 > copyOfStruct_5 ? 1 : 0) - (copyOfStruct_4 < copyOfStruct_5 ? 1 : 0);
                    if (c_2 < 0) 
                    {
                        return c_2;
                    }
                    if (c_2 > 0) 
                    {
                        return c_2;
                    }
                }
                {
                    var arg10_3 = this.FourthSeed;
                    var arg11_3 = obj.FourthSeed;
                    var copyOfStruct_6 = arg10_3;
                    var copyOfStruct_7 = arg11_3;
                    // The last field's result is returned as is, so the method yields 0 only when
                    // all four fields are equal.
                    return (copyOfStruct_6 > copyOfStruct_7 ? 1 : 0) - (copyOfStruct_6 < copyOfStruct_7 ? 1 : 0);
                }
            }
            /// <summary>
            /// Unboxes obj without a type check: a value of another type throws
            /// InvalidCastException and null throws NullReferenceException.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((RandomSeeds)obj);
            }
            /// <summary>
            /// Follows the same field order and the same unboxing behavior as the typed overload;
            /// the comparer argument is not used.
            /// </summary>
            public int CompareTo(object obj, global::System.Collections.IComparer comp)
            {
                var tupledArg = (RandomSeeds)obj;
                var c = 0;
                var c_1 = 0;
                var c_2 = 0;
                {
                    var arg10 = this.FirstSeed;
                    var arg11 = tupledArg.FirstSeed;
                    var copyOfStruct = arg10;
                    var copyOfStruct_1 = arg11;
                    c = (copyOfStruct > copyOfStruct_1 ? 1 : 0) - (copyOfStruct < copyOfStruct_1 ? 1 : 0);
                }
                if (c < 0) 
                {
                    return c;
                }
                if (c > 0) 
                {
                    return c;
                }
                {
                    var arg10_1 = this.SecondSeed;
                    var arg11_1 = tupledArg.SecondSeed;
                    var copyOfStruct_2 = arg10_1;
                    var copyOfStruct_3 = arg11_1;
                    c_1 = (copyOfStruct_2 > copyOfStruct_3 ? 1 : 0) - (copyOfStruct_2 < copyOfStruct_3 ? 1 : 0);
                }
                if (c_1 < 0) 
                {
                    return c_1;
                }
                if (c_1 > 0) 
                {
                    return c_1;
                }
                {
                    var arg10_2 = this.ThirdSeed;
                    var arg11_2 = tupledArg.ThirdSeed;
                    var copyOfStruct_4 = arg10_2;
                    var copyOfStruct_5 = arg11_2;
                    c_2 = (copyOfStruct_4 > copyOfStruct_5 ? 1 : 0) - (copyOfStruct_4 < copyOfStruct_5 ? 1 : 0);
                }
                if (c_2 < 0) 
                {
                    return c_2;
                }
                if (c_2 > 0) 
                {
                    return c_2;
                }
                {
                    var arg10_3 = this.FourthSeed;
                    var arg11_3 = tupledArg.FourthSeed;
                    var copyOfStruct_6 = arg10_3;
                    var copyOfStruct_7 = arg11_3;
                    return (copyOfStruct_6 > copyOfStruct_7 ? 1 : 0) - (copyOfStruct_6 < copyOfStruct_7 ? 1 : 0);
                }
            }
            /// <summary>
            /// Folds the fields from FourthSeed back to FirstSeed, each step adding a fixed
            /// constant, the field, and the running hash shifted left by 6 and right by 2; the
            /// comparer argument is not used.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp)
            {
                {
                    var hash = 0;
                    hash = (-1640531527) + ((this.FourthSeed + ((hash << 6) + (hash >> 2))));
                    hash = (-1640531527) + ((this.ThirdSeed + ((hash << 6) + (hash >> 2))));
                    hash = (-1640531527) + ((this.SecondSeed + ((hash << 6) + (hash >> 2))));
                    return (-1640531527) + ((this.FirstSeed + ((hash << 6) + (hash >> 2))));
                }
            }
            /// <summary>
            /// Equal seeds give equal hashes, consistent with the Equals overloads, since both read
            /// the same four fields.
            /// </summary>
            public override int GetHashCode()
            {
                return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Returns false for null or any value that is not RandomSeeds; otherwise compares all
            /// four seeds, ignoring the comparer.
            /// </summary>
            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
            {
                if (obj is RandomSeeds)
                {
                    var tupledArg = (RandomSeeds)obj;
                    return  ((
                        this.FirstSeed == tupledArg.FirstSeed)) && 
                    ((this.SecondSeed == tupledArg.SecondSeed)) && 
                    ((this.ThirdSeed == tupledArg.ThirdSeed)) && 
                    (this.FourthSeed == tupledArg.FourthSeed);
                }
                return false;
            }
            /// <summary>
            /// The typed overload avoids boxing; it is true only when all four seeds match
            /// pairwise.
            /// </summary>
            public bool Equals(RandomSeeds obj)
            {
                var tupledArg = obj;
                return  ((
                    this.FirstSeed == tupledArg.FirstSeed)) && 
                ((this.SecondSeed == tupledArg.SecondSeed)) && 
                ((this.ThirdSeed == tupledArg.ThirdSeed)) && 
                (this.FourthSeed == tupledArg.FourthSeed);
            }
            /// <summary>
            /// Anything other than a RandomSeeds, including null, is unequal; a match is delegated
            /// to the typed overload.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is RandomSeeds)
                {
                    return this.Equals((RandomSeeds)obj);
                }
                return false;
            }
        }
    }
    /// <summary>
    /// AutoOpen makes commandExecution available in F# code that opens the namespace, without
    /// naming this module.
    /// </summary>
    [global::Microsoft.FSharp.Core.AutoOpen]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class CommandExecutionBuilder
    {
        /// <summary>
        /// Entry point for writing command expressions that produce CommandExecution values like
        /// the one NextGuid returns.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static CommandExecution.Builder commandExecution
        {
            get
            {
                // Each read returns whatever Defaults.CommandExecutionStartup.Builder holds at
                // that moment; this property caches nothing.
                return global::Defaults.CommandExecutionStartup.Builder;
            }
        }
    }
}
