/*
 * Lifts child view computations into their parent view union cases so that nested MVU views
 * compose. Each wrapper takes a Reader from an environment to a Writer holding a Result, runs it
 * when the outer reader is invoked, passes a successful child view through the matching union
 * constructor, and hands the Writer output on unchanged. Wrappers chain from inner to outer:
 * NewCalling or NewInCall yield a VideoCall.View reader, which NewVideoCall turns into a top-level
 * View. NewLanguage and NewTermsAndConditions also adapt the environment, blanking its location
 * before the child runs, while CurrentLocation reads that location back out.
 */
using System;
using GarteNex.Platform.Mvu;
using GarteNex.Platform.Domain;
using GarteNex.Mobile.App.Shared;
using Microsoft.FSharp.Core;
namespace GarteNex.Mobile.App.Actions
{
    //wrapp functions, intens to make MVU erased composition
    public static partial class ViewModule
    {
        /// <summary>
        /// Wraps an already built Writer in a constant Reader that ignores its environment, then
        /// delegates to the Reader overload, so every invocation returns the same action value.
        /// </summary>
        public static Reader<A, Writer<M, FSharpResult<VideoCall.View, E>>> NewCalling<A, M, E>(
          Writer<M, FSharpResult<VideoCall.Calling.View, E>> action) where M : IMonoid<M>
        {
            return NewCalling<A, M, E>(
              new Reader<A, Writer<M, FSharpResult<VideoCall.Calling.View, E>>>(
                FSharpFunc<A, Writer<M, FSharpResult<VideoCall.Calling.View, E>>>.FromConverter(_ => action)
              )
            );
        }
        /// <summary>
        /// Nothing runs here; the returned reader invokes func only when it is itself given an
        /// environment. An Ok child view becomes VideoCall.View.NewCalling of that view, while an
        /// Error value passes through Result.Map untouched. The output is copied across without any
        /// monoid combine, so the M constraint is not used in this body.
        /// </summary>
        public static Reader<A, Writer<M, FSharpResult<VideoCall.View, E>>> NewCalling<A, M, E>(
          Reader<A, Writer<M, FSharpResult<VideoCall.Calling.View, E>>> func) where M : IMonoid<M>
        {
            return new Reader<A, Writer<M, FSharpResult<VideoCall.View, E>>>(
              FSharpFunc<A, Writer<M, FSharpResult<VideoCall.View, E>>>.FromConverter(environment =>
              {
                  // r carries both the child result (Value) and its accumulated output (Output);
                  // both are needed to rebuild the outer Writer.
                  var r = func.Reader.Invoke(environment);
                  return new Writer<M, FSharpResult<VideoCall.View, E>>(
                    Microsoft.FSharp.Core.ResultModule.Map(
                      FSharpFunc<VideoCall.Calling.View, VideoCall.View>.FromConverter(VideoCall.View.NewCalling)
                      , r.Value
                    ), r.Output
                  );
              })
            );
        }
        /// <summary>
        /// Constant-reader overload for the in-call case, with the same delegation as the Calling
        /// overload above.
        /// </summary>
        public static Reader<A, Writer<M, FSharpResult<VideoCall.View, E>>> NewInCall<A, M, E>(
          Writer<M, FSharpResult<VideoCall.InCall.View, E>> action) where M : IMonoid<M>
        {
            return NewInCall<A, M, E>(
              new Reader<A, Writer<M, FSharpResult<VideoCall.InCall.View, E>>>(
                FSharpFunc<A, Writer<M, FSharpResult<VideoCall.InCall.View, E>>>.FromConverter(_ => action)
              )
            );
        }
        /// <summary>
        /// Same shape as NewCalling, but an Ok child view is mapped through
        /// VideoCall.View.NewInCall.
        /// </summary>
        public static Reader<A, Writer<M, FSharpResult<VideoCall.View, E>>> NewInCall<A, M, E>(
          Reader<A, Writer<M, FSharpResult<VideoCall.InCall.View, E>>> func) where M : IMonoid<M>
        {
            return new Reader<A, Writer<M, FSharpResult<VideoCall.View, E>>>(
              FSharpFunc<A, Writer<M, FSharpResult<VideoCall.View, E>>>.FromConverter(environment =>
              {
                  var r = func.Reader.Invoke(environment);
                  return new Writer<M, FSharpResult<VideoCall.View, E>>(
                    Microsoft.FSharp.Core.ResultModule.Map(
                      FSharpFunc<VideoCall.InCall.View, VideoCall.View>.FromConverter(VideoCall.View.NewInCall)
                      , r.Value
                    ), r.Output
                  );
              })
            );
        }
        /// <summary>
        /// Outer step of the video call chain: it takes the VideoCall.View reader produced by
        /// NewCalling or NewInCall and maps an Ok value to View.NewVideoCall, keeping errors and
        /// output as they are.
        /// </summary>
        public static Reader<A, Writer<M, FSharpResult<View, E>>> NewVideoCall<A, M, E>(
          Reader<A, Writer<M, FSharpResult<VideoCall.View, E>>> func) where M : IMonoid<M>
        {
            return new Reader<A, Writer<M, FSharpResult<View, E>>>(
              FSharpFunc<A, Writer<M, FSharpResult<View, E>>>.FromConverter(environment =>
              {
                  var r = func.Reader.Invoke(environment);
                  return new Writer<M, FSharpResult<View, E>>(
                    Microsoft.FSharp.Core.ResultModule.Map(
                      FSharpFunc<VideoCall.View, View>.FromConverter(View.NewVideoCall)
                      , r.Value
                    ), r.Output
                  );
              })
            );
        }
        /// <summary>
        /// The child reader is typed over a Unit location, so this wrapper works in two stages:
        /// mapped lifts the child result into View, and the returned reader narrows the caller's
        /// environment before calling mapped.
        /// </summary>
        public static Reader<
          ViewEnvironment<S, L, I, D, AppViewEnvironmentValue<V>>, Writer<M, FSharpResult<View, E>>
        > NewLanguage<S, L, I, D, V, M, E>(
          Reader<ViewEnvironment<S, Unit, I, D, AppViewEnvironmentValue<V>>, Writer<M, FSharpResult<Language.View, E>>> func
        ) where M : IMonoid<M>
        {
            var mapped = new Reader<ViewEnvironment<S, Unit, I, D, AppViewEnvironmentValue<V>>, Writer<M, FSharpResult<View, E>>>(
              FSharpFunc<ViewEnvironment<S, Unit, I, D, AppViewEnvironmentValue<V>>, Writer<M, FSharpResult<View, E>>>.FromConverter(environment =>
              {
                  var r = func.Reader.Invoke(environment);
                  return new Writer<M, FSharpResult<View, E>>(
                    Microsoft.FSharp.Core.ResultModule.Map(
                      FSharpFunc<Language.View, View>.FromConverter(View.NewLanguage)
                      , r.Value
                    ), r.Output
                  );
              })
            );
            // Rebuilds the environment with null in the location slot, which is the runtime value
            // of F# unit. For example, an environment (s, loc, i, now, v) reaches the child as (s,
            // null, i, now, v), so the child never sees loc.
            return new Reader<ViewEnvironment<S, L, I, D, AppViewEnvironmentValue<V>>, Writer<M, FSharpResult<View, E>>>(
              FSharpFunc<ViewEnvironment<S, L, I, D, AppViewEnvironmentValue<V>>, Writer<M, FSharpResult<View, E>>>.FromConverter(environment =>
                mapped.Reader.Invoke(new ViewEnvironment<S, Unit, I, D, AppViewEnvironmentValue<V>>(
                    environment.State
                  , null
                  , environment.Identity
                  , environment.Now
                  , environment.Value
                ))
              )
            );
        }
        /// <summary>
        /// Same two-stage shape as NewLanguage, but V is passed through as is instead of being
        /// fixed to AppViewEnvironmentValue.
        /// </summary>
        public static Reader<
          ViewEnvironment<S, L, I, D, V>, Writer<M, FSharpResult<View, E>>
        > NewTermsAndConditions<S, L, I, D, V, M, E>(
          Reader<ViewEnvironment<S, Unit, I, D, V>, Writer<M, FSharpResult<TermsAndConditions.View, E>>> func
        ) where M : IMonoid<M>
        {
            var mapped = new Reader<ViewEnvironment<S, Unit, I, D, V>, Writer<M, FSharpResult<View, E>>>(
              FSharpFunc<ViewEnvironment<S, Unit, I, D, V>, Writer<M, FSharpResult<View, E>>>.FromConverter(environment =>
              {
                  var r = func.Reader.Invoke(environment);
                  return new Writer<M, FSharpResult<View, E>>(
                    Microsoft.FSharp.Core.ResultModule.Map(
                      FSharpFunc<TermsAndConditions.View, View>.FromConverter(View.NewTermsAndConditions)
                      , r.Value
                    ), r.Output
                  );
              })
            );
            return new Reader<ViewEnvironment<S, L, I, D, V>, Writer<M, FSharpResult<View, E>>>(
              FSharpFunc<ViewEnvironment<S, L, I, D, V>, Writer<M, FSharpResult<View, E>>>.FromConverter(environment =>
                mapped.Reader.Invoke(new ViewEnvironment<S, Unit, I, D, V>(
                    environment.State
                  , null
                  , environment.Identity
                  , environment.Now
                  , environment.Value
                ))
              )
            );
        }
        /// <summary>
        /// Unlike the wrappers above, this reader is bound to concrete environment types and
        /// returns the location directly, with no Writer or Result around it.
        /// </summary>
        public static Reader<
          ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<V>>, ActionsLocation
        > CurrentLocation<V>()
        {
            return new Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<V>>, ActionsLocation>(
              FSharpFunc<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<V>>, ActionsLocation>.FromConverter(
                viewEnvironment => viewEnvironment.Location
              )
            );
        }
    }
}
