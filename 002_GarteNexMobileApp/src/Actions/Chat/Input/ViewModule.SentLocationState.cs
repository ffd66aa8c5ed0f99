/*
 * Defines closure objects, written as F# function subclasses, that work on view steps over a
 * ViewEnvironment and return a Writer carrying a ViewOutput beside an FSharpResult.
 * ReplaceResultWithState runs one stored step and swaps its unit success for a fixed versioned
 * State, passing ConstantVersionedState to ResultModule.Map as the mapping, while errors and the
 * output pass through untouched. SequenceViewSteps holds two unit-result steps of one shape.
 * ExpectedVersionCheck captures an expected Int64Version with an output and an environment, for a
 * function from a versioned State to the same kind of Writer. Each type keeps its captured values
 * in public fields set by its constructor and hidden from the debugger.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;

using Microsoft.FSharp.Core;

using GarteNex.T.Domain;

using GarteNex.Shared;


using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

using GarteNex.Platform.Domain;


using GarteNex.T.OnlineMessage;
using AddressKey = GarteNex.Shared.MobileUser.AddressKey;
using State = GarteNex.Mobile.App.Shared.State;


namespace GarteNex.Mobile.App.Actions.Chat.Input
{
    public static partial class ViewModule
    {



        
         
            

                
        
        
        [Serializable]
        internal sealed partial class SequenceViewSteps<a,b,c,d,e> : 
           FSharpFunc<
                ViewEnvironment<State,a,AuthenticatedIdentity,b,c>,
                Writer<
                    ViewOutput<EntityTarget,d,e>,

                    FSharpResult<
                        Unit,
                          
                        ViewError<
                            
                            object,
                            object,
                            object,
                            object,
                            Unit
                        >
                    >
                >
            > where e:IMonoid<e>
        {

            /// <summary>
            /// First of the two steps held by this closure. It and mb share one type: a Reader from
            /// the view environment to a Writer whose result holds only Unit on success, or a
            /// ViewError whose four object slots are left untyped.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<
                    
                    ViewEnvironment<State,a,AuthenticatedIdentity,b,c>,

                    Writer<
                    
                        ViewOutput<EntityTarget,d,e>,

                        FSharpResult<
                            Unit,
                          
                            ViewError<
                            
                                object,
                                object,
                                object,
                                object,
                                Unit
                            >
                        >
                    >
                > ma;

            /// <summary>
            /// Second step, stored beside ma. The constructor takes it as given, with no null
            /// check.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<
                    
                    ViewEnvironment<State,a,AuthenticatedIdentity,b,c>,

                    Writer<
                    
                        ViewOutput<EntityTarget,d,e>,

                        FSharpResult<
                            Unit,
                          
                            ViewError<
                            
                                object,
                                object,
                                object,
                                object,
                                Unit
                            >
                        >
                    >
                > mb;

            /// <summary>
            /// Both parameters have one type, so swapping them still compiles. Callers must pass
            /// the two steps as ma then mb in the order they intend.
            /// </summary>
            internal SequenceViewSteps(
                    
                Reader<
                    
                    ViewEnvironment<State,a,AuthenticatedIdentity,b,c>,

                    Writer<
                    
                        ViewOutput<EntityTarget,d,e>,

                        FSharpResult<
                            Unit,
                          
                            ViewError<
                            
                                object,
                                object,
                                object,
                                object,
                                Unit
                            >
                        >
                    >
                > ma, 


                Reader<
                    
                    ViewEnvironment<State,a,AuthenticatedIdentity,b,c>,

                    Writer<
                    
                        ViewOutput<EntityTarget,d,e>,

                        FSharpResult<
                            Unit,
                          
                            ViewError<
                            
                                object,
                                object,
                                object,
                                object,
                                Unit
                            >
                        >
                    >
                > mb)
            {

                // The fields are assigned straight from the parameters, so ma and mb hold exactly
                // the steps the caller passed.
                this.ma = ma;

                this.mb = mb;

            }

        }

        /// <summary>
        /// Function from Unit that ignores its argument and returns the versioned State captured at
        /// construction. ReplaceResultWithState hands it to ResultModule.Map so that an Ok ()
        /// result becomes Ok item.
        /// </summary>
        [Serializable]
        internal sealed class ConstantVersionedState : 
            FSharpFunc<
                Unit,
              

                Versioned<
                    Int64Version,
                    State<
                        PhoneNumber,
                        AddressKey,
                        Employee.Key
                    >
                >
            >

        {

            /// <summary>
            /// The value Invoke returns on every call, whatever Unit it is given.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Versioned<
                Int64Version,
                State<
                    PhoneNumber,
                    AddressKey,
                    Employee.Key

                >
            > item;

            /// <summary>
            /// Only stores the versioned State for Invoke to return; nothing is computed here.
            /// </summary>
            internal ConstantVersionedState(
                Versioned<
                    Int64Version,
                    State<
                        PhoneNumber,
                        AddressKey,
                        Employee.Key
                    >
                > item)
            {

                this.item = item;

            }

            /// <summary>
            /// Example: built with a state at version 7, every call returns that version-7 state,
            /// because the parameter is discarded.
            /// </summary>
            public override 

                Versioned<
                    Int64Version,
                    State<
                        PhoneNumber,
                        AddressKey,
                        Employee.Key
                    >
                >
            
                Invoke(Unit _)
            {


                return item;

            }


        }

        /// <summary>
        /// Closure from a view environment to a Writer whose success value is a versioned State. It
        /// runs the stored unit-result step and, only if that step succeeded, replaces its Unit
        /// with item.
        /// </summary>
        [Serializable]
        internal sealed class ReplaceResultWithState<a,b,c,d,e> : 
            FSharpFunc<
                ViewEnvironment<State,a,AuthenticatedIdentity,b,c>,
                Writer<
                    ViewOutput<EntityTarget,d,e>,

                    FSharpResult<
                        Versioned<
                            Int64Version,
                            State<
                                PhoneNumber,
                                AddressKey,
                                Employee.Key
                            >
                        >,
                          
                        ViewError<
                            
                            object,
                            object,
                            object,
                            object,
                            Unit
                        >
                    >
                >
            > where e:IMonoid<e>
        {

			/// <summary>
			/// The state reported on success. It is returned unchanged, so the step ma has no say
			/// in which state comes out; ma only decides whether the call succeeds.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public Versioned<
                    Int64Version,
                    State<
                        PhoneNumber,
                        AddressKey,
                        Employee.Key
                    >
                > item;


            /// <summary>
            /// Step run on every Invoke. Its Writer supplies both the output and the success or
            /// failure of the whole call.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<
                    
                    ViewEnvironment<State,a,AuthenticatedIdentity,b,c>,

                    Writer<
                    
                        ViewOutput<EntityTarget,d,e>,

                        FSharpResult<
                            Unit,
                          
                            ViewError<
                            
                                object,
                                object,
                                object,
                                object,
                                Unit
                            >
                        >
                    >
                > ma;

            /// <summary>
            /// Takes the state to report and the step to run. Neither is invoked here, so building
            /// this object has no effect until Invoke is called with an environment.
            /// </summary>
            internal ReplaceResultWithState(

				Versioned<
                    Int64Version,
                    State<
                        PhoneNumber,
                        AddressKey,
                        Employee.Key
                    >
                > item,

				Reader<
                    
                    ViewEnvironment<State,a,AuthenticatedIdentity,b,c>,

                    Writer<
                    
                        ViewOutput<EntityTarget,d,e>,

                        FSharpResult<
                            Unit,
                          
                            ViewError<
                            
                                object,
                                object,
                                object,
                                object,
                                Unit
                            >
                        >
                    >
                > ma)
            {

				this.item = item;
                this.ma = ma;

            }

            /// <summary>
            /// Trace: if ma yields output O with Ok (), the result is output O with Ok item. If ma
            /// yields output O with Error err, the result is output O with that same Error err, and
            /// item is never used.
            /// </summary>
            public override 

                Writer<
                    ViewOutput<EntityTarget,d,e>,

                    FSharpResult<
                        Versioned<
                            Int64Version,
                            State<
                                PhoneNumber,
                                AddressKey,
                                Employee.Key
                            >
                        >,
                          
                        ViewError<
                            
                            object,
                            object,
                            object,
                            object,
                            Unit
                        >
                    >
                >
                Invoke(ViewEnvironment<State,a,AuthenticatedIdentity,b,c> environment)
            {
                
                // Runs the wrapped step once with the given environment. The environment is passed
                // straight through, not altered.
                var x = ma.Reader.Invoke(environment);

                 // The output is taken from x as is, not combined with anything, so this step adds
                 // no output of its own. ResultModule.Map calls its mapping only on Ok, so an
                 // Error keeps its ViewError unchanged.
                 return new Writer<
                        ViewOutput<EntityTarget,d,e>,

                        FSharpResult<
                            Versioned<
                                Int64Version,
                                State<
                                    PhoneNumber,
                                    AddressKey,
                                    Employee.Key
                                >
                            >,
                          
                            ViewError<
                            
                                object,
                                object,
                                object,
                                object,
                                Unit
                            >
                    >
                >(

                    ResultModule.Map<
                            Unit,

                            Versioned<
                                Int64Version,
                                State<
                                    PhoneNumber,
                                    AddressKey,
                                    Employee.Key
                                >
                            >,
                          
                            ViewError<
                            
                                object,
                                object,
                                object,
                                object,
                                Unit
                            >
                        >
                    (
                        new ConstantVersionedState(item),

                        x.Value),

                    x.Output );

            }




        }

            
            
        [Serializable]
        internal sealed partial class ExpectedVersionCheck<a,b,c,d,e>  : 
            FSharpFunc<
                Versioned<
                    Int64Version,
                    State<
                        PhoneNumber,
                        AddressKey,
                        Employee.Key
                    >
                >,
                Writer<
                    ViewOutput<EntityTarget,d,e>,

                    FSharpResult<
                        Versioned<
                            Int64Version,
                            State<
                                PhoneNumber,
                                AddressKey,
                                Employee.Key
                            >
                        >,
                          
                        ViewError<
                            
                            object,
                            object,
                            object,
                            object,
                            Unit
                        >
                    >
                >
            > where e:IMonoid<e>
        {

            /// <summary>
            /// Closure from a versioned State to a Writer with the same result type that
            /// ReplaceResultWithState produces, so its input type matches that closure's success
            /// value. This field holds the Int64Version given at construction.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Int64Version expectedVersion;


            /// <summary>
            /// Output value captured at construction. It has the same ViewOutput type that the
            /// returned Writer carries.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewOutput<EntityTarget,d,e> output;

            /// <summary>
            /// View environment captured at construction. It has the same type the Reader steps in
            /// the other closures take as input.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewEnvironment<State,a,AuthenticatedIdentity,b,c> environment;



            /// <summary>
            /// Stores the three values as given, in the order version, output, environment. No
            /// checks happen here.
            /// </summary>
            internal ExpectedVersionCheck(Int64Version expectedVersion,ViewOutput<EntityTarget,d,e> output,ViewEnvironment<State,a,AuthenticatedIdentity,b,c> environment)
            {

                
                this.expectedVersion = expectedVersion ;

                this.output = output;

                this.environment = environment;

                
             }




        }
    }
     

}
