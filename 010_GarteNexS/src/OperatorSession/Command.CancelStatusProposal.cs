/*
 * Builds, out of small function objects, the command step that turns a cancel-status-proposal
 * command into a single StatusProposalCancelled event stamped with the current time. Each step is
 * a reader over CommandExecutionEnvironment that yields an MState: a state-threading function from
 * a state value e to a pair of a result and the next state. ProposalCancelRunner chains the steps.
 * CurrentTimeGetter reads Now, TimeStateReader lifts that time into an Ok result, and
 * ProposalCancelBinder runs it and hands the time to ProposalCancelStep, which emits the event.
 * ResultContinuation runs a unit-result step before a later step and stops at the first Error,
 * while the pairer classes return a fixed result and pass the state through unchanged.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
namespace GarteNex.S.OperatorSession;

public static partial class Command
{
    internal sealed partial
    class UnitResultPairer<e> : FSharpFunc<e, ValueTuple<FSharpResult<Unit, Command.ExecutionError>, e>> 
    {
        /// <summary>
        /// Returns the held unit result beside the incoming state, so the state passes through this
        /// step untouched.
        /// </summary>
        public override ValueTuple<FSharpResult<Unit, 
        
         Command.ExecutionError>, 
        
         e> Invoke(e s) 
        {
            return ValueTuple.Create(Result, s);
        }
        
    }
    
    /// <summary>
    /// Reader step that ignores the environment and always hands back the MState it was built with.
    /// StateSupplier, StateSource and StateFactory below have the same shape and behaviour.
    /// </summary>
    [Serializable]
    internal sealed 
    class StateProvider<d, e> : FSharpFunc<CommandExecutionEnvironment<d>, MState<e, FSharpResult<Unit, 
         Command.ExecutionError>>> 
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public MState<e, FSharpResult<Unit, 
         Command.ExecutionError>> State;
        
        [DebuggerNonUserCode] 
        internal StateProvider(MState<e, FSharpResult<Unit, 
         Command.ExecutionError>> a) 
        {this.State = a;}
        /// <summary>
        /// The environment argument is discarded, so the same State comes back for every
        /// environment.
        /// </summary>
        public override MState<e, FSharpResult<Unit, 
         Command.ExecutionError>> Invoke(CommandExecutionEnvironment<d> _arg1) 
        {
            return State;
        }
        
    }
    
    /// <summary>
    /// A state function that yields the unit result fixed at construction and returns the state s
    /// it was given, unchanged, the same behaviour as UnitResultPairer.
    /// </summary>
    [Serializable]
    internal sealed 
    class UnitResultCarrier<e> : FSharpFunc<e, ValueTuple<FSharpResult<Unit, 
    
     Command.ExecutionError>, e>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpResult<Unit, 
        
         Command.ExecutionError> Result;
        
        [DebuggerNonUserCode] 
        internal UnitResultCarrier(FSharpResult<Unit, 
         Command.ExecutionError> a) 
        {this.Result = a;}
        public override ValueTuple<FSharpResult<Unit, 
         Command.ExecutionError>, e> Invoke(e s) 
        {
            return ValueTuple.Create(Result, s);
        }
        
    }
    
    [Serializable]
    internal sealed 
    class StateSupplier<d, e> : FSharpFunc<CommandExecutionEnvironment<d>, MState<e, FSharpResult<Unit, 
    
     Command.ExecutionError>>> 
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public MState<e, FSharpResult<Unit, 
    
         Command.ExecutionError>> State;
        
        [DebuggerNonUserCode] 
        internal StateSupplier(MState<e, FSharpResult<Unit, 
         Command.ExecutionError>> a) 
        {this.State = a;}
        public override MState<e, FSharpResult<Unit, 
         Command.ExecutionError>> Invoke(CommandExecutionEnvironment<d> _arg1) 
        {
            return State;
        }
        
    }
    
    /// <summary>
    /// Another fixed unit-result carrier; Invoke pairs Result with the given state and does not
    /// alter that state.
    /// </summary>
    [Serializable]
    internal sealed 
    class UnitResultHolder2<e> : FSharpFunc<e, ValueTuple<FSharpResult<Unit, 
    
     Command.ExecutionError>, e>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpResult<Unit, 
    
         Command.ExecutionError> Result;
        
        [DebuggerNonUserCode] 
        internal UnitResultHolder2(FSharpResult<Unit, 
         Command.ExecutionError> a) 
        {this.Result = a;}
        public override ValueTuple<FSharpResult<Unit, 
         Command.ExecutionError>, e> Invoke(e s) 
        {
            return ValueTuple.Create(Result, s);
        }
        
    }
    
    [Serializable]
    internal sealed 
    class StateSource<d, e> : FSharpFunc<CommandExecutionEnvironment<d>, MState<e, FSharpResult<Unit, 
    
     Command.ExecutionError>>> 
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public MState<e, FSharpResult<Unit, 
    
         Command.ExecutionError>> State;
        
        [DebuggerNonUserCode] 
        internal StateSource(MState<e, FSharpResult<Unit, 
         Command.ExecutionError>> a) 
        {this.State = a;}
        public override MState<e, FSharpResult<Unit, 
         Command.ExecutionError>> Invoke(CommandExecutionEnvironment<d> _arg1) 
        {
            return State;
        }
        
    }
    
    /// <summary>
    /// Same pattern again: the Result stored by the constructor is returned with s, and nothing is
    /// computed.
    /// </summary>
    [Serializable]
    internal sealed 
    class UnitResultTuple<e> : FSharpFunc<e, ValueTuple<FSharpResult<Unit, 
    
     Command.ExecutionError>, e>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpResult<Unit, 
    
         Command.ExecutionError> Result;
        
        [DebuggerNonUserCode] 
        internal UnitResultTuple(FSharpResult<Unit, 
         Command.ExecutionError> a) 
        {this.Result = a;}
        public override ValueTuple<FSharpResult<Unit, 
         Command.ExecutionError>, e> Invoke(e s) 
        {
            return ValueTuple.Create(Result, s);
        }
        
    }
    
    [Serializable]
    internal sealed 
    class StateFactory<d, e> : FSharpFunc<CommandExecutionEnvironment<d>, MState<e, FSharpResult<Unit, 
    
     Command.ExecutionError>>> 
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public MState<e, FSharpResult<Unit, 
    
         Command.ExecutionError>> State;
        
        [DebuggerNonUserCode] 
        internal StateFactory(MState<e, FSharpResult<Unit, 
         Command.ExecutionError>> a) 
        {this.State = a;}
        public override MState<e, FSharpResult<Unit, 
         Command.ExecutionError>> Invoke(CommandExecutionEnvironment<d> _arg1) 
        {
            return State;
        }
        
    }
    
    /// <summary>
    /// Reads the current time from the execution environment. It holds no state, so one shared
    /// Instance per environment type d serves every use, as in ProposalCancelRunner.
    /// </summary>
    [Serializable]
    internal sealed 
    class CurrentTimeGetter<d> : FSharpFunc<CommandExecutionEnvironment<d>, DateTimeOffset> 
    {
        [DebuggerNonUserCode] 
        internal CurrentTimeGetter() 
        {
        }
        public override 
        DateTimeOffset Invoke(CommandExecutionEnvironment<d> commandExecutionEnvironment) 
        {
            return commandExecutionEnvironment.Now;
        }
        internal static readonly 
            CurrentTimeGetter<d> Instance = new
            CurrentTimeGetter<d>();
    }
    
    /// <summary>
    /// Pairs the time result fixed at construction with the incoming state. TimeStateReader builds
    /// one per environment reading, so the time is taken when the reader runs, not each time the
    /// state function runs.
    /// </summary>
    [Serializable]
    internal sealed 
    class TimeResultPairer<e> : FSharpFunc<e, ValueTuple<FSharpResult<DateTimeOffset, 
         Command.ExecutionError>, e>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpResult<DateTimeOffset, 
         Command.ExecutionError> TimeResult;
        
        [DebuggerNonUserCode] 
        internal TimeResultPairer(FSharpResult<DateTimeOffset, 
         Command.ExecutionError> a) 
        {this.TimeResult = a;}
        public override ValueTuple<FSharpResult<DateTimeOffset, 
         Command.ExecutionError>, e> Invoke(e s) 
        {
            return ValueTuple.Create(TimeResult, s);
        }
        
    }
    
    /// <summary>
    /// Lifts a plain time reader into the state-and-result shape. Reading the time cannot produce
    /// an ExecutionError here, so the result is always Ok.
    /// </summary>
    [Serializable]
    internal sealed 
    class TimeStateReader<d, e> : FSharpFunc<CommandExecutionEnvironment<d>, MState<e, FSharpResult<DateTimeOffset, 
         Command.ExecutionError>>> 
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
        public Reader<CommandExecutionEnvironment<d>, DateTimeOffset> 
         NowReader;
        [DebuggerNonUserCode] 
        internal TimeStateReader(Reader<CommandExecutionEnvironment<d>, DateTimeOffset> ma) 
        {this.NowReader = ma;}
        public override MState<e, FSharpResult<DateTimeOffset, 
         Command.ExecutionError>> 
         Invoke(CommandExecutionEnvironment<d> environment) 
        {
            // The time is read here, once per environment, before any state is seen. Every later
            // run of the returned MState reports this same value.
            DateTimeOffset a = NowReader.Reader.Invoke(environment);
            FSharpResult<DateTimeOffset, 
             Command.ExecutionError> 
             b = FSharpResult<DateTimeOffset, 
              Command.ExecutionError>.
              NewOk(a);
            return new MState<e, FSharpResult<DateTimeOffset, 
             Command.ExecutionError>>(new Command.TimeResultPairer<e>(b));
        }
    }
    
    /// <summary>
    /// Final step of the cancellation. It runs the time step on the state, then either passes that
    /// step's error on or builds the event list.
    /// </summary>
    [Serializable]
    internal sealed 
    class ProposalCancelStep<a, c, e> : FSharpFunc<e, ValueTuple<FSharpResult<FSharpList<Event<a, c>>, 
         Command.ExecutionError>, e>> 
    {
        public CancelStatusProposalCommand<a> command;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public 
        MState<e, FSharpResult<DateTimeOffset, 
        
         Command.ExecutionError>> 
         state;
        
        [DebuggerNonUserCode] 
        internal ProposalCancelStep(CancelStatusProposalCommand<a> command, MState<e, FSharpResult<DateTimeOffset, 
         Command.ExecutionError>> state) 
        {
            this.command = command;
            this.state = state;
        }
        public override ValueTuple<FSharpResult<FSharpList<Event<a, c>>, 
         Command.ExecutionError>, e> 
         Invoke(e s) 
        {
            // Running the time step first gives both its result and the state after it. That later
            // state, not the original s, is returned, so any change the time step made carries
            // forward.
            var 
                
            valueTuple = state.State.Invoke(s);
            
            e 
            item = valueTuple.Item2;
            var 
                
            tagged = valueTuple.Item1;
            FSharpResult<FSharpList<Event<a, 
             
             c>>, Command.ExecutionError> 
             item2;
            // Tag 1 is the Error case of FSharpResult. The error is rewrapped under the event-list
            // result type and no event is produced.
            if (tagged.Tag == 1)
            {
                item2 = FSharpResult<FSharpList<Event<a, 
                 
                 c>>, Command.ExecutionError>.NewError(tagged.ErrorValue);
            }
            else
            {
                DateTimeOffset 
                    
                x = tagged.ResultValue;
                
                DateTimeOffset
                    
                clock = x;
                DateTimeOffset
                    
                time = clock;

                // Builds a one-element list holding StatusProposalCancelled with the command's zi
                // and the time read. For example, if the time step returns (Ok T, s0), this step
                // returns (Ok [StatusProposalCancelled(zi, T)], s0).
                item2 = FSharpResult<FSharpList<Event<a, 
                 
                 c>>, Command.ExecutionError>.NewOk(FSharpList<Event<a, 
                 
                 c>>.Cons(Event<a, 
                 
                 c>.NewStatusProposalCancelled(new StatusProposalCancelledEvent(command.zi, time)), FSharpList<Event<a, 
                 
                 c>>.Empty));
            }
            return ValueTuple.Create(item2,  item);
        }
    }
    
    /// <summary>
    /// Binds the time step to the event step. Given an environment, it gets the time MState from
    /// TimeReader and wraps it, together with the command, in a ProposalCancelStep.
    /// </summary>
    [Serializable]
    internal sealed 
    class ProposalCancelBinder<d, a, c, e> : FSharpFunc<CommandExecutionEnvironment<d>, 
        MState<e, FSharpResult<FSharpList<Event<a, 
        
         c>>, Command.ExecutionError>>> 
    {
        public CancelStatusProposalCommand<a> 
         
         command;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public 
        Reader<CommandExecutionEnvironment<d>, 
        MState<e, FSharpResult<DateTimeOffset, 
         
         Command.ExecutionError>>> 
         
         TimeReader;
        
        [DebuggerNonUserCode] 
        internal ProposalCancelBinder(CancelStatusProposalCommand<a> command, Reader<CommandExecutionEnvironment<d>, 
        MState<e, FSharpResult<DateTimeOffset, 
        
         Command.ExecutionError>>> ma) 
        {
            this.
            
            command = command;
            this.TimeReader = ma;
        }
        
        public override 
        MState<e, FSharpResult<FSharpList<Event<a, 
         
         c>>, Command.ExecutionError>> 
         
         Invoke(CommandExecutionEnvironment<d> environment) 
        {
            // Only the reader runs here. The resulting state function is not invoked until the
            // returned MState is given a state.
            MState<e, 
            FSharpResult<DateTimeOffset, 
             Command.ExecutionError>> 
                
             state = TimeReader.Reader.Invoke(environment);
            return new MState<e, 
                FSharpResult<FSharpList<Event<a, 
                
                 c>>, Command.ExecutionError>>(new 
                    Command.ProposalCancelStep<a, c, e>(command, state));
        }
    }
    
    /// <summary>
    /// Builds the whole cancellation for one command and one environment. It is triggered by a unit
    /// argument, so constructing it does no work until Invoke is called.
    /// </summary>
    [Serializable]
    internal sealed 
    class ProposalCancelRunner<d, a, c, e> : FSharpFunc<Unit, MState<e, FSharpResult<FSharpList<Event<a, 
    
     c>>, Command.ExecutionError>>> 
    {
        public CancelStatusProposalCommand<a> command;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public CommandExecution.Builder ExecutionBuilder;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public CommandExecutionEnvironment<d> environment;
        
        [DebuggerNonUserCode] 
        internal ProposalCancelRunner(CancelStatusProposalCommand<a> command, CommandExecution.Builder b, CommandExecutionEnvironment<d> environment) 
        {
            this.command = command;
            ExecutionBuilder = b;
            this.environment = environment;
        }
        public override 
            
        MState<e, FSharpResult<FSharpList<Event<a, 
         c>>, Command.ExecutionError>> 
         Invoke(Unit 
             b) 
        {
            // Wraps the shared CurrentTimeGetter so the event time comes from the environment's
            // Now.
            Reader<CommandExecutionEnvironment<d>, DateTimeOffset> 
             nowReader = new 
                Reader<CommandExecutionEnvironment<d>, DateTimeOffset>(
                    Command.CurrentTimeGetter<d>.Instance);
            // The time reader is lifted twice: first by TimeStateReader into a state-threading Ok
            // result, then into a CommandExecution so it can feed the binder.
            CommandExecution<CommandExecutionEnvironment<d>, e, 
             Command.ExecutionError, 
             DateTimeOffset> 
             
             commandExecution = new 
                    CommandExecution<CommandExecutionEnvironment<d>, e, 
                     Command.ExecutionError, 
                     DateTimeOffset>(new 
                        Reader<CommandExecutionEnvironment<d>, 
                        MState<e, FSharpResult<DateTimeOffset, 
                         Command.ExecutionError>>>(new 
                            Command.TimeStateReader<d, e>(nowReader)));
            Reader<CommandExecutionEnvironment<d>, 
            MState<e, FSharpResult<DateTimeOffset, 
             
             Command.ExecutionError>>> 
             reader = commandExecution.CommandExecution;
            // Chains the command onto the time execution. The result holds a reader over the
            // environment that returns the event-list MState.
            CommandExecution<CommandExecutionEnvironment<d>, e, 
             Command.ExecutionError, 
             FSharpList<Event<a, 
         c>>> 
                
             result = new 
                    CommandExecution<CommandExecutionEnvironment<d>, e, 
                     Command.ExecutionError, 
                     FSharpList<Event<a, 
                 c>>>(new 
                        Reader<CommandExecutionEnvironment<d>, 
                        MState<e, FSharpResult<FSharpList<Event<a, 
                            
                         c>>, Command.ExecutionError>>>(new 
                            Command.ProposalCancelBinder<d, a, c, e>(this.command, 
                             reader)));
            var 
            reader2 = result.CommandExecution;
            
            // Applying the stored environment yields an MState. No state has been threaded yet, so
            // whoever runs that MState supplies the starting state.
            return reader2.Reader.Invoke(environment);
        }
            }
    
    /// <summary>
    /// Carries a fixed event-list result, used by ResultContinuation to forward an earlier error.
    /// Invoke returns it with the state unchanged.
    /// </summary>
    [Serializable]
    internal sealed 
    class ErrorEventsPairer<T0, c, e> : FSharpFunc<e, ValueTuple<FSharpResult<FSharpList<Event<T0, 
    
     c>>, Command.ExecutionError>, e>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpResult<FSharpList<Event<T0, 
    
         c>>, Command.ExecutionError> EventsResult;
        
        [DebuggerNonUserCode] 
        internal ErrorEventsPairer(FSharpResult<FSharpList<Event<T0, 
         c>>, Command.ExecutionError> a) 
        {this.EventsResult = a;}
        public override ValueTuple<FSharpResult<FSharpList<Event<T0, 
         c>>, Command.ExecutionError>, e> Invoke(e s) 
        {
            return ValueTuple.Create(EventsResult, s);
        }
        
    }
    
    /// <summary>
    /// Runs two steps in order. ResultState runs first, and only if it succeeds does famb produce
    /// the next step, which then runs on the state the first step left.
    /// </summary>
    [Serializable]
    internal sealed 
    class ResultContinuation<a, c, e> : FSharpFunc<e, ValueTuple<FSharpResult<FSharpList<Event<a, 
    
     c>>, Command.ExecutionError>, e>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpFunc<Unit, 
         MState<e, FSharpResult<FSharpList<Event<a, c>>, 
    
         Command.ExecutionError>>> 
         famb;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public 
        MState<e, FSharpResult<Unit, 
         Command.ExecutionError>> 
         ResultState;
        
        [DebuggerNonUserCode] 
        internal ResultContinuation(FSharpFunc<Unit, 
    
         MState<e, FSharpResult<FSharpList<Event<a, c>>, 
    
         Command.ExecutionError>>> famb, MState<e, FSharpResult<Unit, 
         Command.ExecutionError>> ma) 
        {
            this.
        famb = famb;
            this.ResultState = ma;
        }
        public override 
            ValueTuple<FSharpResult<FSharpList<Event<a, 
            
            c>>, 
            Command.ExecutionError>, e>
            Invoke(e s) 
        {
            // The first step's output state, item, is kept so that either the second step or the
            // error carrier continues from it rather than from s.
            var 
                
                item_ = ResultState.State.Invoke(s);
            
            e item = item_.Item2;
            var 
                
                tagged = item_.Item1;
            MState<e, FSharpResult<FSharpList<Event<a, 
         c>>, 

             Command.ExecutionError>> 
                
                result_;
            // On Error the continuation famb is never called. The error is rewrapped as an
            // event-list error and paired with item, so (Error err, s1) from ResultState becomes
            // (Error err, s1).
            if (tagged.Tag == 1)
            {
                Command.ExecutionError 
                    
                    r = tagged.ErrorValue;
                var r_ = FSharpResult<FSharpList<Event<a, 
         c>>, 
                    Command.ExecutionError>.NewError(r);
                result_ = new MState<e, FSharpResult<FSharpList<Event<a, 
                        
                         c>>, Command.ExecutionError>>(new 
                            Command.ErrorEventsPairer<a, c, e>(r_));
            }
            else
            {
                // ResultValue is the unit value from the first step. famb builds the next MState
                // from it; ProposalCancelRunner has the matching function type.
                result_ = famb.Invoke(tagged.ResultValue);
            }
            // Both branches end by running the chosen MState on item, so the state flows from the
            // first step into the second.
            return result_.State.Invoke(item);
            }
    }
    
    [Serializable]
    internal sealed partial
    class ProposalCancelDeferred<d, a, c, e> : FSharpFunc<CommandExecutionEnvironment<d>, MState<e, FSharpResult<FSharpList<Event<a, 
    
     c>>, Command.ExecutionError>>> 
    {
        /// <summary>
        /// The command to cancel, held until this step is run with an environment.
        /// </summary>
        public CancelStatusProposalCommand<a> 
         
         command;
        /// <summary>
        /// The CommandExecution builder kept alongside the command, the same kind
        /// ProposalCancelRunner takes in its constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public CommandExecution.Builder ExecutionBuilder;
        /// <summary>
        /// Judging by its type, this reader supplies the unit-result step. ResultContinuation takes
        /// the MState such a reader yields as its first step.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] public Reader<CommandExecutionEnvironment<d>, 
        MState<e, FSharpResult<Unit, 
    
         Command.ExecutionError>>> reader;
    }
}
