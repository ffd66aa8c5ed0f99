/*
 * Builds view computations that, for one entity key, record that key as an entity target in the
 * view output and also carry the current state along. Each entity kind also gets a fieldless
 * struct that looks its key up in the state's entity set or wraps an entity event. The generic
 * template methods under T and P, and the entityInfo methods for OnlineMessageList, OnlineMessage,
 * MobileUserSession and MobileUser, all follow the same path. Each wraps the key as an
 * EntityTarget and puts it into an otherwise empty ViewOutput, which ConstantOutput returns inside
 * a Writer. ReadState over GetState yields the environment's State with empty output, and both
 * Readers plus the key go to a LookupEntityInfo object that the returned ViewInfo wraps. The
 * target and its output are built once, when the method is called, and every later run of that
 * ViewInfo shares them.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
namespace GarteNex.Mobile.App.Shared {
  public static partial class EntityTargetModule {
    /// <summary>
    /// Returns default(T): null for reference types and the all-default value for structs. It takes
    /// no input and touches no shared state.
    /// </summary>
    public static T defaultOf<T>() {
      return default(T);
    }
    public static partial class T {
      /// <summary>
      /// Generic builder for any T-side entity kind. It turns key into a target with p, records the
      /// target in a Writer that ignores its environment, and builds a state-reading Reader. It
      /// then hands the key and both Readers to LookupEntityInfo. The type parameters c, g, h, i, j
      /// describe the environment, k and l the output, and m the error type. The constraint ties b
      /// to key type a, state c and entity types e and f, and the EntityInfo&lt;e, f&gt; result
      /// uses those same e and f.
      /// </summary>
      public static GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<c, g, h, i, j>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, k, l>, m, GarteNex.Platform.Mvu.EntityInfo<e, f>> template<a, b, c, d, e, f, g, h, i, j, k, l, m>(a key, [InlineIfLambda] FSharpFunc<a, GarteNex.Mobile.App.Shared.T.EntityTarget> p, b iStoredEntityTarget)
      where b : GarteNex.Platform.Mvu.IStoredEntityTarget<a, c, d, e, f, b>
      where l : GarteNex.Platform.Domain.IMonoid<l> {
        // The key is copied to entityKey and then to targetKey. All three hold the same value:
        // targetKey feeds p, and entityKey is stored in LookupEntityInfo.
        a entityKey = key;
        ViewInfo<ViewEnvironment<c, g, h, i, j>, ViewOutput<EntityTarget, k, l>, m, Unit> emitTarget;
        ViewOutput<EntityTarget, k, l> targetOutput;
        EntityTarget target;
        a targetKey = entityKey;
        // p is invoked exactly once, here at build time, not on each run of the returned ViewInfo.
        // NewT tags its result so T-side targets and P-side targets share the one EntityTarget
        // type.
        target = EntityTarget.NewT(p.Invoke(targetKey));
        // The monoid's empty ViewOutput is the source for every field of the new output except the
        // target list. This keeps expiration, connectivity, redirect and value at their neutral
        // settings.
        ViewOutput<EntityTarget, k, l> emptyOutput = Monoid.Empty<ViewOutput<EntityTarget, k, l>>();
        // Copies Expiration, ConnectivityIssues, RedirectLocation and Value from the empty output,
        // and puts an immutable list holding only target in the list slot. The result differs from
        // empty by exactly one target. Appending it to other outputs with the monoid therefore
        // adds this one target.
        targetOutput = (new ViewOutput<EntityTarget, k, l>(emptyOutput.Expiration, MList<EntityTarget>.NewMList(System.Collections.Immutable.ImmutableList.Create<EntityTarget>(target)), emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, emptyOutput.Value));
        Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<Unit, m>> emitted;
        // The first argument is the Writer's value and the second its output, as the next line's
        // use of tell.Value and tell.Output shows. null is how F# represents the unit value.
        var tell = new Writer<ViewOutput<EntityTarget, k, l>, Unit>(null, targetOutput);
        // Re-wraps tell's unit value as Ok so the Writer's value type matches the
        // FSharpResult<Unit, m> the ViewInfo needs. This step never produces an Error, and the
        // output is passed through unchanged.
        emitted = (new Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<Unit, m>>(FSharpResult<Unit, m>.NewOk(tell.Value), tell.Output));
        // ConstantOutput never reads the environment, so every run of emitTarget yields this same
        // Writer, with the target fixed at build time.
        emitTarget = (new ViewInfo<ViewEnvironment<c, g, h, i, j>, ViewOutput<EntityTarget, k, l>, m, Unit>(new Reader<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<Unit, m>>>(new T.ConstantOutput<c, g, h, i, j, k, l, m>(emitted))));
        ViewInfo<ViewEnvironment<c, g, h, i, j>, ViewOutput<EntityTarget, k, l>, m, c> readState;
        // GetState returns environment.State, so this Reader maps an environment of type
        // ViewEnvironment<c, g, h, i, j> to its state c.
        Reader<ViewEnvironment<c, g, h, i, j>, c> stateReader = new Reader<ViewEnvironment<c, g, h, i, j>, c>(new T.GetState<c, g, h, i, j>());
        // ReadState lifts the plain state Reader into the Writer-and-Result shape. It returns
        // Ok(state) paired with an empty output, so reading state adds no targets.
        readState = (new ViewInfo<ViewEnvironment<c, g, h, i, j>, ViewOutput<EntityTarget, k, l>, m, c>(new Reader<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<c, m>>>(new T.ReadState<c, g, h, i, j, k, l, m>(stateReader))));
        // Unwraps the Reader held inside each ViewInfo, because LookupEntityInfo takes the bare
        // Readers rather than the ViewInfo wrappers.
        Reader<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<Unit, m>>> emitReader = emitTarget.ViewInfo;
        Reader<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<c, m>>> stateResultReader = readState.ViewInfo;
        // Example: for key k, running the result on environment env lets LookupEntityInfo reach
        // two Writers. emitReader gives Ok unit with an output listing NewT(p(k)), and
        // stateResultReader gives Ok env.State with empty output.
        return (new ViewInfo<ViewEnvironment<c, g, h, i, j>, ViewOutput<EntityTarget, k, l>, m, EntityInfo<e, f>>(new Reader<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<EntityInfo<e, f>, m>>>(new T.LookupEntityInfo<a, b, c, d, e, f, g, h, i, j, k, l, m>(entityKey, emitReader, stateResultReader))));
      }
      /// <summary>
      /// Function object that maps any ViewEnvironment to one stored Writer. It is how emitTarget
      /// becomes a Reader even though its output does not depend on the environment.
      /// </summary>
      [Serializable]
      internal sealed class ConstantOutput<c, g, h, i, j, k, l, m> : FSharpFunc<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<Unit, m>>>
      where l : GarteNex.Platform.Domain.IMonoid<l> {
        /// <summary>
        /// The Writer built once in template. Every Invoke returns this same instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public readonly Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<Unit, m>> output;
        /// <summary>
        /// Stores the given Writer as it is, with no checks.
        /// </summary>
        [DebuggerNonUserCode]
        internal ConstantOutput(Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<Unit, m>> output) {
          this.output = output;
        }
        /// <summary>
        /// Ignores environment entirely. The environment is never dereferenced, so any value, null
        /// included, yields the stored output.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<Unit, m>> Invoke(ViewEnvironment<c, g, h, i, j> environment) {
          return output;
        }
      }
      /// <summary>
      /// Projection from a ViewEnvironment to its State. It carries no fields, so one instance can
      /// serve any number of environments.
      /// </summary>
      [Serializable]
      internal sealed class GetState<c, g, h, i, j> : FSharpFunc<ViewEnvironment<c, g, h, i, j>, c> {
        [DebuggerNonUserCode]
        internal GetState() {
        }
        /// <summary>
        /// Returns the State carried by the environment, with no copy or transformation of its own.
        /// </summary>
        public override c Invoke(ViewEnvironment<c, g, h, i, j> viewEnvironment) {
          return viewEnvironment.State;
        }
      }
      /// <summary>
      /// Adapts a Reader that yields a bare state into one that yields a Writer with Ok(state).
      /// This gives it the same shape as emitTarget's Reader, so both can be passed to
      /// LookupEntityInfo together.
      /// </summary>
      [Serializable]
      internal sealed class ReadState<c, g, h, i, j, k, l, m> : FSharpFunc<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<c, m>>>
      where l : GarteNex.Platform.Domain.IMonoid<l> {
        /// <summary>
        /// The inner Reader, built over GetState in template, whose result ReadState wraps.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public readonly Reader<ViewEnvironment<c, g, h, i, j>, c> ma;
        /// <summary>
        /// Keeps the given Reader; nothing is evaluated until Invoke.
        /// </summary>
        [DebuggerNonUserCode]
        internal ReadState(Reader<ViewEnvironment<c, g, h, i, j>, c> ma) {
          this.ma = ma;
        }
        /// <summary>
        /// Runs the inner Reader on each call, so a later environment with a newer State yields
        /// that newer State.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<c, m>> Invoke(ViewEnvironment<c, g, h, i, j> environment) {
          // Calls the F# function inside the inner Reader with the same environment this object
          // was given.
          c state = this.ma.Reader.Invoke(environment);
          // Always Ok: this path has no error branch. The output is a fresh Monoid.Empty value, so
          // this step records no targets, expirations or redirects.
          return new Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<c, m>>(FSharpResult<c, m>.NewOk(state), Monoid.Empty<ViewOutput<EntityTarget, k, l>>());
        }
      }
      [Serializable]
      internal sealed partial class LookupEntityInfo<a, b, c, d, e, f, g, h, i, j, k, l, m> : FSharpFunc<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<EntityInfo<e, f>, m>>>
      where b : GarteNex.Platform.Mvu.IStoredEntityTarget<a, c, d, e, f, b>
      where l : GarteNex.Platform.Domain.IMonoid<l> {
        /// <summary>
        /// The entity key exactly as passed to template. It is the same value the emitted target
        /// was built from.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public readonly a key;
        /// <summary>
        /// Reader whose Writer has value Ok unit and an output holding the single EntityTarget for
        /// key. Its result is the same for every environment.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public readonly Reader<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<Unit, m>>> ma;
        /// <summary>
        /// Reader whose Writer has value Ok of the environment's State and an empty output.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public readonly Reader<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<c, m>>> mb;
        /// <summary>
        /// Stores the key and both Readers as given, without validation. Null Readers are accepted
        /// here.
        /// </summary>
        [DebuggerNonUserCode]
        internal LookupEntityInfo(a key, Reader<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<Unit, m>>> ma, Reader<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<c, m>>> mb) {
          this.key = key;
          this.ma = ma;
          this.mb = mb;
        }
      }
      public static partial class OnlineMessageList {
        /// <summary>
        /// Specialization of the template steps for OnlineMessageList with the state type fixed to
        /// State. The target is built through T.EntityTarget.NewOnlineMessageList. The result's
        /// EntityInfo type arguments, string and the Versioned result-set state, match those of
        /// this class's TStoredEntityTarget.
        /// </summary>
        public static GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>> entityInfo<a, b, c, d, e, f, g>(GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key key)
        where f : GarteNex.Platform.Domain.IMonoid<f> {
          // The key passes through requestedKey, entityKey and targetKey unchanged; they are three
          // names for one value.
          GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key requestedKey = key;
          GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key entityKey = requestedKey;
          GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, Microsoft.FSharp.Core.Unit> emitTarget;
          GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f> targetOutput;
          EntityTarget target;
          GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key targetKey = entityKey;
          // Wraps the key first as the OnlineMessageList case of T.EntityTarget and then as the T
          // case of EntityTarget. An EntityTarget for key k is therefore
          // NewT(NewOnlineMessageList(k)).
          target = EntityTarget.NewT(GarteNex.Mobile.App.Shared.T.EntityTarget.NewOnlineMessageList(targetKey));
          // Taken once per call, to supply the neutral fields of the output built on the next
          // line.
          GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f> emptyOutput = GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>>();
          // Everything comes from the empty output except the list slot, which holds exactly one
          // element, the OnlineMessageList target.
          targetOutput = (new GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>(emptyOutput.Expiration, MList<EntityTarget>.NewMList(System.Collections.Immutable.ImmutableList.Create<EntityTarget>(target)), emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, emptyOutput.Value));
          GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, g>> emitted;
          // The value slot gets null, the F# unit value. The output slot gets the one-target
          // output.
          GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.Unit> tell = new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.Unit>(null, targetOutput);
          // Turns the unit value into Ok so the Writer fits the FSharpResult<Unit, g> value type.
          // The output is carried over as is.
          emitted = (new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, g>>(FSharpResult<Unit, g>.NewOk(tell.Value), tell.Output));
          // Uses the ConstantOutput nested in OnlineMessageList. The environment is ignored, so
          // each run returns the Writer built just above.
          emitTarget = (new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, Microsoft.FSharp.Core.Unit>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, g>>>(new T.OnlineMessageList.ConstantOutput<a, b, c, d, e, f, g>(emitted))));
          GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, State> readState;
          // Environment-to-State projection, evaluated only when the Reader is invoked.
          GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, State> stateReader = new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, State>(new T.OnlineMessageList.GetState<a, b, c, d>());
          // Wraps the projection so it yields Ok(state) with an empty output on each run.
          readState = (new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, State>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<State, g>>>(new T.OnlineMessageList.ReadState<a, b, c, d, e, f, g>(stateReader))));
          // Pulls the bare Readers out of both ViewInfo values for the LookupEntityInfo
          // constructor.
          GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, g>>> emitReader = emitTarget.ViewInfo;
          GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<State, g>>> stateResultReader = readState.ViewInfo;
          // The returned ViewInfo holds only the LookupEntityInfo object. The key and the two
          // Readers it needs live in that object's fields.
          return (new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>, g>>>(new T.OnlineMessageList.LookupEntityInfo<a, b, c, d, e, f, g>(entityKey, emitReader, stateResultReader))));
        }
        /// <summary>
        /// Struct with no fields, so all its values are identical: equality is always true,
        /// comparison always 0 and the hash always 0. It implements IStoredEntityTarget with itself
        /// as the last type argument. This matches the b constraint of T.template when a is
        /// OnlineMessageList.Key, c is State, d is Event and e is string.
        /// </summary>
        [Serializable]
        [StructAttribute]
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public readonly struct TStoredEntityTarget: System.IEquatable<TStoredEntityTarget>, System.Collections.IStructuralEquatable, System.IComparable<TStoredEntityTarget>, System.IComparable, System.Collections.IStructuralComparable, GarteNex.Platform.Mvu.IStoredEntityTarget<GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key, State, Event, string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>, TStoredEntityTarget> {
          /// <summary>
          /// Returns 0 for every pair, since there are no fields to compare. The ref local reads
          /// nothing.
          /// </summary>
          public int CompareTo(TStoredEntityTarget obj) {
            ref TStoredEntityTarget _ = ref obj;
            return 0;
          }
          /// <summary>
          /// Unboxes obj before comparing. A null obj throws NullReferenceException, and a boxed
          /// value of another type throws InvalidCastException.
          /// </summary>
          public int CompareTo(object obj) {
            return this.CompareTo((TStoredEntityTarget)(TStoredEntityTarget)obj);
          }
          /// <summary>
          /// The comparer is never used. The cast has the same null and wrong-type behaviour as the
          /// single-argument overload, and any successful cast yields 0.
          /// </summary>
          public int CompareTo(object obj, IComparer comp) {
            TStoredEntityTarget _ = (TStoredEntityTarget)(TStoredEntityTarget)obj;
            ref TStoredEntityTarget __ = ref _;
            return 0;
          }
          /// <summary>
          /// Constant 0 for every instance, which is consistent with Equals returning true for
          /// every pair of these structs.
          /// </summary>
          public int GetHashCode(IEqualityComparer comp) {
            return 0;
          }
          /// <summary>
          /// Passes the F# generic equality comparer to the overload above, which ignores it and
          /// returns 0.
          /// </summary>
          public override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
          }
          /// <summary>
          /// Always true, whatever the comparer, because two field-less values cannot differ.
          /// </summary>
          public bool Equals(TStoredEntityTarget obj, IEqualityComparer comp) {
            ref TStoredEntityTarget _ = ref obj;
            return true;
          }
          /// <summary>
          /// True only when obj is a boxed TStoredEntityTarget. null and every other type give
          /// false, because the is test fails for them.
          /// </summary>
          public bool Equals(object obj, IEqualityComparer comp) {
            object _ = obj;
            if (_ is TStoredEntityTarget) {
              TStoredEntityTarget _2 = (TStoredEntityTarget)(TStoredEntityTarget)obj;
              return Equals(_2, comp);
            }
            return false;
          }
          /// <summary>
          /// Looks key up in the OnlineMessageList entity set of state. Example: if the set holds
          /// key k, the stored EntityInfo is returned as is. Otherwise the result is a new
          /// EntityInfo with status Offline and both stamp options set to ValueNone.
          /// </summary>
          public static GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>> EntityInfo__(GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key key, State state) {
            GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key entityKey = key;
            // Reads the OnlineMessageList set from the T part of the given state. Only the state
            // argument is consulted, not any stored field.
            GarteNex.Platform.Mvu.EntitySet<GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key, string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>> entitySet = state.T.OnlineMessageList;
            GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>> found = null;
            // found starts as null, but TryGetValue sets it, and it is returned only when the
            // lookup succeeds.
            if (entitySet.EntitySet.TryGetValue(entityKey, out found)) {
              return found;
            }
            // A fallback built fresh on every miss and not added to the set. Repeated lookups for
            // an absent key therefore give equal-looking but separate objects, and the state is
            // left unchanged.
            return new GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>(GarteNex.Platform.Mvu.EntityInfoStatus.Offline, FSharpValueOption<GarteNex.Platform.Domain.Stamp<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>>.ValueNone, FSharpValueOption<GarteNex.Platform.Domain.Stamp<string>>.ValueNone);
          }
          /// <summary>
          /// Builds an Event for this kind. It pairs key and entityEvent in an Identified and wraps
          /// that in the OnlineMessageList case of T.Event and then in the T case of Event. For key
          /// k and event ev the result is Event.NewT(T.Event.NewOnlineMessageList(Identified(k,
          /// ev))).
          /// </summary>
          public static Event NamedEvent__(GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key key, GarteNex.Platform.Mvu.EntityEvent<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>> entityEvent) {
            return Event.NewT(GarteNex.Mobile.App.Shared.T.Event.NewOnlineMessageList(new GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key, GarteNex.Platform.Mvu.EntityEvent<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>>(key, entityEvent)));
          }
          /// <summary>
          /// Always true; the typed overload used by IEquatable and by the object overload below.
          /// </summary>
          public bool Equals(TStoredEntityTarget obj) {
            ref TStoredEntityTarget _ = ref obj;
            return true;
          }
          /// <summary>
          /// Unboxes only after the type test, so null or a foreign type returns false instead of
          /// throwing.
          /// </summary>
          public override bool Equals(object obj) {
            object _ = obj;
            if (_ is TStoredEntityTarget) {
              TStoredEntityTarget _2 = (TStoredEntityTarget)(TStoredEntityTarget)obj;
              return this.Equals(_2);
            }
            return false;
          }
        }
        /// <summary>
        /// OnlineMessageList copy of ConstantOutput with the state type fixed to State. The
        /// environment's second type argument is named T0 here, and it likewise returns one stored
        /// Writer for any environment.
        /// </summary>
        [Serializable]
        internal sealed class ConstantOutput<T0, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, T0, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>>>
        where f : GarteNex.Platform.Domain.IMonoid<f> {
          /// <summary>
          /// The prebuilt Writer carrying the OnlineMessageList target, shared by every invocation.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          public readonly Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>> output;
          [DebuggerNonUserCode]
          internal ConstantOutput(Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>> output) {
            this.output = output;
          }
          /// <summary>
          /// Returns the stored Writer without reading environment.
          /// </summary>
          public override Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>> Invoke(ViewEnvironment<State, T0, b, c, d> environment) {
            return output;
          }
        }
        /// <summary>
        /// OnlineMessageList copy of the state projection. It is stateless and has no fields.
        /// </summary>
        [Serializable]
        internal sealed class GetState<a, b, c, d> : FSharpFunc<ViewEnvironment<State, a, b, c, d>, State> {
          [DebuggerNonUserCode]
          internal GetState() {
          }
          /// <summary>
          /// Hands back environment.State directly.
          /// </summary>
          public override State Invoke(ViewEnvironment<State, a, b, c, d> viewEnvironment) {
            return viewEnvironment.State;
          }
        }
        /// <summary>
        /// Lifts the State projection into a Writer that always holds Ok(state) and an empty
        /// output.
        /// </summary>
        [Serializable]
        internal sealed class ReadState<a, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>>>
        where f : GarteNex.Platform.Domain.IMonoid<f> {
          /// <summary>
          /// Reader built over GetState in entityInfo.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          public readonly Reader<ViewEnvironment<State, a, b, c, d>, State> ma;
          [DebuggerNonUserCode]
          internal ReadState(Reader<ViewEnvironment<State, a, b, c, d>, State> ma) {
            this.ma = ma;
          }
          /// <summary>
          /// Re-evaluates the projection on each call, so the state comes from the environment
          /// given now.
          /// </summary>
          public override Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>> Invoke(ViewEnvironment<State, a, b, c, d> environment) {
            State state = this.ma.Reader.Invoke(environment);
            // Ok is the only outcome, and the empty output keeps the state read from adding
            // targets.
            return new Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>>(FSharpResult<State, g>.NewOk(state), Monoid.Empty<ViewOutput<EntityTarget, e, f>>());
          }
        }
        [Serializable]
        internal sealed partial class LookupEntityInfo<a, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>, g>>>
        where f : GarteNex.Platform.Domain.IMonoid<f> {
          /// <summary>
          /// The OnlineMessageList key as passed to entityInfo; the emitted target was built from
          /// this same value.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          public readonly GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key key;
          /// <summary>
          /// Reader returning the Writer with the single OnlineMessageList target and value Ok
          /// unit, the same for any environment.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          public readonly Reader<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>>> ma;
          /// <summary>
          /// Reader returning Ok of the environment's State with nothing in the output.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          public readonly Reader<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>>> mb;
          /// <summary>
          /// Stores the key and Readers without checks.
          /// </summary>
          [DebuggerNonUserCode]
          internal LookupEntityInfo(GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key key, Reader<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>>> ma, Reader<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>>> mb) {
            this.key = key;
            this.ma = ma;
            this.mb = mb;
          }
        }
      }
      public static partial class OnlineMessage {
        /// <summary>
        /// Same build steps as OnlineMessageList.entityInfo, but keyed by
        /// GarteNex.Shared.OnlineMessage.Key. The target is tagged through
        /// T.EntityTarget.NewOnlineMessage, and the result carries an EntityInfo over
        /// Versioned&lt;Int64Version, OnlineMessage state&gt;.
        /// </summary>
        public static GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>> entityInfo<a, b, c, d, e, f, g>(GarteNex.Shared.OnlineMessage.Key key)
        where f : GarteNex.Platform.Domain.IMonoid<f> {
          // Three local names for one key value; none of them alters it.
          GarteNex.Shared.OnlineMessage.Key requestedKey = key;
          GarteNex.Shared.OnlineMessage.Key entityKey = requestedKey;
          GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, Microsoft.FSharp.Core.Unit> emitTarget;
          GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f> targetOutput;
          EntityTarget target;
          GarteNex.Shared.OnlineMessage.Key targetKey = entityKey;
          // The target for key k is NewT(NewOnlineMessage(k)), fixed at the moment entityInfo is
          // called.
          target = EntityTarget.NewT(GarteNex.Mobile.App.Shared.T.EntityTarget.NewOnlineMessage(targetKey));
          GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f> emptyOutput = GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>>();
          // One-element target list, with all other fields copied from the monoid's empty output.
          targetOutput = (new GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>(emptyOutput.Expiration, MList<EntityTarget>.NewMList(System.Collections.Immutable.ImmutableList.Create<EntityTarget>(target)), emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, emptyOutput.Value));
          GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, g>> emitted;
          // Unit value as null in the value slot, paired with the one-target output.
          GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.Unit> tell = new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.Unit>(null, targetOutput);
          // Converts the unit value to Ok with the OnlineMessage error type g. The output is
          // unchanged.
          emitted = (new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, g>>(FSharpResult<Unit, g>.NewOk(tell.Value), tell.Output));
          // The constant Reader returns this Writer for every environment it is run against.
          emitTarget = (new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, Microsoft.FSharp.Core.Unit>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, g>>>(new T.OnlineMessage.ConstantOutput<a, b, c, d, e, f, g>(emitted))));
          GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, State> readState;
          // Deferred projection to State; nothing is read until the Reader runs.
          GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, State> stateReader = new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, State>(new T.OnlineMessage.GetState<a, b, c, d>());
          // Yields Ok(state) with an empty output on each run.
          readState = (new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, State>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<State, g>>>(new T.OnlineMessage.ReadState<a, b, c, d, e, f, g>(stateReader))));
          // Bare Readers taken out of the two ViewInfo wrappers for the constructor below.
          GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, g>>> emitReader = emitTarget.ViewInfo;
          GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<State, g>>> stateResultReader = readState.ViewInfo;
          // Key and both Readers go into LookupEntityInfo, which is the sole content of the
          // returned ViewInfo.
          return (new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>, g>>>(new T.OnlineMessage.LookupEntityInfo<a, b, c, d, e, f, g>(entityKey, emitReader, stateResultReader))));
        }
        /// <summary>
        /// Field-less marker-shaped struct for OnlineMessage: all values equal, compare as 0 and
        /// hash to 0. It implements IStoredEntityTarget with OnlineMessage.Key, State, Event,
        /// string, the Versioned OnlineMessage state and itself.
        /// </summary>
        [Serializable]
        [StructAttribute]
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public readonly struct TStoredEntityTarget: System.IEquatable<TStoredEntityTarget>, System.Collections.IStructuralEquatable, System.IComparable<TStoredEntityTarget>, System.IComparable, System.Collections.IStructuralComparable, GarteNex.Platform.Mvu.IStoredEntityTarget<GarteNex.Shared.OnlineMessage.Key, State, Event, string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>, TStoredEntityTarget> {
          /// <summary>
          /// 0 for every pair; there is no field to order by.
          /// </summary>
          public int CompareTo(TStoredEntityTarget obj) {
            ref TStoredEntityTarget _ = ref obj;
            return 0;
          }
          /// <summary>
          /// Unboxing cast: a null obj throws NullReferenceException and a different boxed type
          /// throws InvalidCastException.
          /// </summary>
          public int CompareTo(object obj) {
            return this.CompareTo((TStoredEntityTarget)(TStoredEntityTarget)obj);
          }
          /// <summary>
          /// Ignores comp. Any obj that survives the cast compares as 0.
          /// </summary>
          public int CompareTo(object obj, IComparer comp) {
            TStoredEntityTarget _ = (TStoredEntityTarget)(TStoredEntityTarget)obj;
            ref TStoredEntityTarget __ = ref _;
            return 0;
          }
          /// <summary>
          /// Always 0, matching the always-true equality so hashed collections stay consistent.
          /// </summary>
          public int GetHashCode(IEqualityComparer comp) {
            return 0;
          }
          /// <summary>
          /// Delegates with the F# generic comparer, which has no effect on the constant result.
          /// </summary>
          public override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
          }
          /// <summary>
          /// Returns true for any pair.
          /// </summary>
          public bool Equals(TStoredEntityTarget obj, IEqualityComparer comp) {
            ref TStoredEntityTarget _ = ref obj;
            return true;
          }
          /// <summary>
          /// Type test first, so null or another type gives false and only this struct type reaches
          /// the true branch.
          /// </summary>
          public bool Equals(object obj, IEqualityComparer comp) {
            object _ = obj;
            if (_ is TStoredEntityTarget) {
              TStoredEntityTarget _2 = (TStoredEntityTarget)(TStoredEntityTarget)obj;
              return Equals(_2, comp);
            }
            return false;
          }
          /// <summary>
          /// Reads the OnlineMessages set (plural) from state.T and returns the stored EntityInfo
          /// for key when present. For an absent key it returns a new Offline EntityInfo with both
          /// stamps ValueNone.
          /// </summary>
          public static GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>> EntityInfo__(GarteNex.Shared.OnlineMessage.Key key, State state) {
            GarteNex.Shared.OnlineMessage.Key entityKey = key;
            // Entity set keyed by OnlineMessage.Key; its inner EntitySet member is what
            // TryGetValue runs on.
            GarteNex.Platform.Mvu.EntitySet<GarteNex.Shared.OnlineMessage.Key, string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>> entitySet = state.T.OnlineMessages;
            GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>> found = null;
            // The null initializer is overwritten by TryGetValue and matters only to satisfy
            // definite assignment.
            if (entitySet.EntitySet.TryGetValue(entityKey, out found)) {
              return found;
            }
            // Offline fallback created per miss; the state is not changed by this method.
            return new GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>(GarteNex.Platform.Mvu.EntityInfoStatus.Offline, FSharpValueOption<GarteNex.Platform.Domain.Stamp<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>>.ValueNone, FSharpValueOption<GarteNex.Platform.Domain.Stamp<string>>.ValueNone);
          }
          /// <summary>
          /// For key k and event ev, gives Event.NewT(T.Event.NewOnlineMessage(Identified(k, ev))).
          /// No lookup or validation is done on either argument.
          /// </summary>
          public static Event NamedEvent__(GarteNex.Shared.OnlineMessage.Key key, GarteNex.Platform.Mvu.EntityEvent<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>> entityEvent) {
            return Event.NewT(GarteNex.Mobile.App.Shared.T.Event.NewOnlineMessage(new GarteNex.Platform.Domain.Identified<GarteNex.Shared.OnlineMessage.Key, GarteNex.Platform.Mvu.EntityEvent<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>>(key, entityEvent)));
          }
          /// <summary>
          /// Always true.
          /// </summary>
          public bool Equals(TStoredEntityTarget obj) {
            ref TStoredEntityTarget _ = ref obj;
            return true;
          }
          /// <summary>
          /// Unboxes only after a successful type test, so it never throws.
          /// </summary>
          public override bool Equals(object obj) {
            object _ = obj;
            if (_ is TStoredEntityTarget) {
              TStoredEntityTarget _2 = (TStoredEntityTarget)(TStoredEntityTarget)obj;
              return this.Equals(_2);
            }
            return false;
          }
        }
        /// <summary>
        /// OnlineMessage copy of ConstantOutput. Its Invoke returns one stored Writer whatever
        /// environment it is given.
        /// </summary>
        [Serializable]
        internal sealed class ConstantOutput<T0, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, T0, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>>>
        where f : GarteNex.Platform.Domain.IMonoid<f> {
          /// <summary>
          /// Shared Writer holding the OnlineMessage target; it is not copied per invocation.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          public readonly Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>> output;
          [DebuggerNonUserCode]
          internal ConstantOutput(Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>> output) {
            this.output = output;
          }
          /// <summary>
          /// The environment parameter is never read.
          /// </summary>
          public override Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>> Invoke(ViewEnvironment<State, T0, b, c, d> environment) {
            return output;
          }
        }
        /// <summary>
        /// Stateless projection of an environment to its State for the OnlineMessage path.
        /// </summary>
        [Serializable]
        internal sealed class GetState<a, b, c, d> : FSharpFunc<ViewEnvironment<State, a, b, c, d>, State> {
          [DebuggerNonUserCode]
          internal GetState() {
          }
          /// <summary>
          /// Returns environment.State with no change.
          /// </summary>
          public override State Invoke(ViewEnvironment<State, a, b, c, d> viewEnvironment) {
            return viewEnvironment.State;
          }
        }
        /// <summary>
        /// Wraps the State projection so it produces Ok(state) paired with an empty output.
        /// </summary>
        [Serializable]
        internal sealed class ReadState<a, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>>>
        where f : GarteNex.Platform.Domain.IMonoid<f> {
          /// <summary>
          /// Projection Reader created in OnlineMessage.entityInfo.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          public readonly Reader<ViewEnvironment<State, a, b, c, d>, State> ma;
          [DebuggerNonUserCode]
          internal ReadState(Reader<ViewEnvironment<State, a, b, c, d>, State> ma) {
            this.ma = ma;
          }
          /// <summary>
          /// Each call evaluates the projection afresh on the environment it receives.
          /// </summary>
          public override Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>> Invoke(ViewEnvironment<State, a, b, c, d> environment) {
            State state = this.ma.Reader.Invoke(environment);
            // No Error branch. The empty output keeps the state read from adding targets to the
            // view.
            return new Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>>(FSharpResult<State, g>.NewOk(state), Monoid.Empty<ViewOutput<EntityTarget, e, f>>());
          }
        }
        [Serializable]
        internal sealed partial class LookupEntityInfo<a, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>, g>>>
        where f : GarteNex.Platform.Domain.IMonoid<f> {
          /// <summary>
          /// OnlineMessage key, the same value used for the emitted target.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          public readonly GarteNex.Shared.OnlineMessage.Key key;
          /// <summary>
          /// Constant Reader: Ok unit plus the single OnlineMessage target.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          public readonly Reader<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>>> ma;
          /// <summary>
          /// Reader of Ok(State) with empty output.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          public readonly Reader<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>>> mb;
          /// <summary>
          /// Plain field assignment without validation.
          /// </summary>
          [DebuggerNonUserCode]
          internal LookupEntityInfo(GarteNex.Shared.OnlineMessage.Key key, Reader<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>>> ma, Reader<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>>> mb) {
            this.key = key;
            this.ma = ma;
            this.mb = mb;
          }
        }
      }
      public static partial class MobileUserSession {
        /// <summary>
        /// MobileUserSession version of the build steps. Its key is MobileUserSession.Key, the
        /// target is tagged through T.EntityTarget.NewMobileUserSession, and the EntityInfo is over
        /// Versioned&lt;Int64Version, MobileUserSession state&gt;.
        /// </summary>
        public static GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>> entityInfo<a, b, c, d, e, f, g>(GarteNex.Shared.MobileUserSession.Key key)
        where f : GarteNex.Platform.Domain.IMonoid<f> {
          // The key flows unchanged into entityKey and targetKey.
          GarteNex.Shared.MobileUserSession.Key requestedKey = key;
          GarteNex.Shared.MobileUserSession.Key entityKey = requestedKey;
          GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, Microsoft.FSharp.Core.Unit> emitTarget;
          GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f> targetOutput;
          EntityTarget target;
          GarteNex.Shared.MobileUserSession.Key targetKey = entityKey;
          // Target for key k is NewT(NewMobileUserSession(k)), built once per entityInfo call.
          target = EntityTarget.NewT(GarteNex.Mobile.App.Shared.T.EntityTarget.NewMobileUserSession(targetKey));
          GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f> emptyOutput = GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>>();
          // Copies the neutral fields from the empty output and inserts a one-target list.
          targetOutput = (new GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>(emptyOutput.Expiration, MList<EntityTarget>.NewMList(System.Collections.Immutable.ImmutableList.Create<EntityTarget>(target)), emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, emptyOutput.Value));
          GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, g>> emitted;
          // null stands for the F# unit value in the Writer's value slot.
          GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.Unit> tell = new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.Unit>(null, targetOutput);
          // The value becomes Ok unit and the output passes through untouched.
          emitted = (new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, g>>(FSharpResult<Unit, g>.NewOk(tell.Value), tell.Output));
          // Environment-independent Reader over the Writer just built.
          emitTarget = (new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, Microsoft.FSharp.Core.Unit>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, g>>>(new T.MobileUserSession.ConstantOutput<a, b, c, d, e, f, g>(emitted))));
          GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, State> readState;
          // Projection to State, deferred until the Reader is run.
          GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, State> stateReader = new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, State>(new T.MobileUserSession.GetState<a, b, c, d>());
          // Wraps the projection to yield Ok(state) with empty output.
          readState = (new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, State>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<State, g>>>(new T.MobileUserSession.ReadState<a, b, c, d, e, f, g>(stateReader))));
          // Extracts the bare Readers for the LookupEntityInfo constructor.
          GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, g>>> emitReader = emitTarget.ViewInfo;
          GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<State, g>>> stateResultReader = readState.ViewInfo;
          // The result's Reader is the LookupEntityInfo object holding the key and both Readers.
          return (new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, g>>>(new T.MobileUserSession.LookupEntityInfo<a, b, c, d, e, f, g>(entityKey, emitReader, stateResultReader))));
        }
        /// <summary>
        /// Field-less struct for MobileUserSession. Every value is equal to every other, compares
        /// as 0 and hashes to 0. It implements IStoredEntityTarget with MobileUserSession.Key,
        /// State, Event, string, the Versioned session state and itself.
        /// </summary>
        [Serializable]
        [StructAttribute]
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public readonly struct TStoredEntityTarget: System.IEquatable<TStoredEntityTarget>, System.Collections.IStructuralEquatable, System.IComparable<TStoredEntityTarget>, System.IComparable, System.Collections.IStructuralComparable, GarteNex.Platform.Mvu.IStoredEntityTarget<GarteNex.Shared.MobileUserSession.Key, State, Event, string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>, TStoredEntityTarget> {
          /// <summary>
          /// Constant 0; the ref local has no effect on the result.
          /// </summary>
          public int CompareTo(TStoredEntityTarget obj) {
            ref TStoredEntityTarget _ = ref obj;
            return 0;
          }
          /// <summary>
          /// Unboxing: null throws NullReferenceException, and other boxed types throw
          /// InvalidCastException.
          /// </summary>
          public int CompareTo(object obj) {
            return this.CompareTo((TStoredEntityTarget)(TStoredEntityTarget)obj);
          }
          /// <summary>
          /// comp is never consulted; a successful cast always yields 0.
          /// </summary>
          public int CompareTo(object obj, IComparer comp) {
            TStoredEntityTarget _ = (TStoredEntityTarget)(TStoredEntityTarget)obj;
            ref TStoredEntityTarget __ = ref _;
            return 0;
          }
          /// <summary>
          /// Every instance hashes to 0, in line with Equals always being true.
          /// </summary>
          public int GetHashCode(IEqualityComparer comp) {
            return 0;
          }
          /// <summary>
          /// The F# generic comparer is passed but ignored by the overload it calls.
          /// </summary>
          public override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
          }
          /// <summary>
          /// True for any two values.
          /// </summary>
          public bool Equals(TStoredEntityTarget obj, IEqualityComparer comp) {
            ref TStoredEntityTarget _ = ref obj;
            return true;
          }
          /// <summary>
          /// False for null or a non-matching type; otherwise it defers to the always-true typed
          /// overload.
          /// </summary>
          public bool Equals(object obj, IEqualityComparer comp) {
            object _ = obj;
            if (_ is TStoredEntityTarget) {
              TStoredEntityTarget _2 = (TStoredEntityTarget)(TStoredEntityTarget)obj;
              return Equals(_2, comp);
            }
            return false;
          }
          /// <summary>
          /// Looks the key up in state.T.MobileUserSession. A hit returns the stored EntityInfo,
          /// and a miss returns a new EntityInfo with status Offline and no stamps.
          /// </summary>
          public static GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>> EntityInfo__(GarteNex.Shared.MobileUserSession.Key key, State state) {
            GarteNex.Shared.MobileUserSession.Key entityKey = key;
            // The session entity set taken from the T part of the supplied state.
            GarteNex.Platform.Mvu.EntitySet<GarteNex.Shared.MobileUserSession.Key, string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>> entitySet = state.T.MobileUserSession;
            GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>> found = null;
            // On success found holds the stored entry; on failure the code falls through to the
            // fallback below.
            if (entitySet.EntitySet.TryGetValue(entityKey, out found)) {
              return found;
            }
            // Created fresh for each miss and not stored back, so lookups never modify state.
            return new GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>(GarteNex.Platform.Mvu.EntityInfoStatus.Offline, FSharpValueOption<GarteNex.Platform.Domain.Stamp<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>>.ValueNone, FSharpValueOption<GarteNex.Platform.Domain.Stamp<string>>.ValueNone);
          }
          /// <summary>
          /// Result for key k and event ev: Event.NewT(T.Event.NewMobileUserSession(Identified(k,
          /// ev))).
          /// </summary>
          public static Event NamedEvent__(GarteNex.Shared.MobileUserSession.Key key, GarteNex.Platform.Mvu.EntityEvent<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>> entityEvent) {
            return Event.NewT(GarteNex.Mobile.App.Shared.T.Event.NewMobileUserSession(new GarteNex.Platform.Domain.Identified<GarteNex.Shared.MobileUserSession.Key, GarteNex.Platform.Mvu.EntityEvent<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>>(key, entityEvent)));
          }
          /// <summary>
          /// Always true.
          /// </summary>
          public bool Equals(TStoredEntityTarget obj) {
            ref TStoredEntityTarget _ = ref obj;
            return true;
          }
          /// <summary>
          /// Type-tested before unboxing, so null returns false rather than throwing.
          /// </summary>
          public override bool Equals(object obj) {
            object _ = obj;
            if (_ is TStoredEntityTarget) {
              TStoredEntityTarget _2 = (TStoredEntityTarget)(TStoredEntityTarget)obj;
              return this.Equals(_2);
            }
            return false;
          }
        }
        /// <summary>
        /// MobileUserSession copy of ConstantOutput: the same stored Writer for every environment.
        /// </summary>
        [Serializable]
        internal sealed class ConstantOutput<T0, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, T0, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>>>
        where f : GarteNex.Platform.Domain.IMonoid<f> {
          /// <summary>
          /// Writer holding the session target, shared across calls.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          public readonly Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>> output;
          [DebuggerNonUserCode]
          internal ConstantOutput(Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>> output) {
            this.output = output;
          }
          /// <summary>
          /// The environment is not read.
          /// </summary>
          public override Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>> Invoke(ViewEnvironment<State, T0, b, c, d> environment) {
            return output;
          }
        }
        /// <summary>
        /// Environment-to-State projection for the session path, with no fields.
        /// </summary>
        [Serializable]
        internal sealed class GetState<a, b, c, d> : FSharpFunc<ViewEnvironment<State, a, b, c, d>, State> {
          [DebuggerNonUserCode]
          internal GetState() {
          }
          /// <summary>
          /// Returns the environment's State unchanged.
          /// </summary>
          public override State Invoke(ViewEnvironment<State, a, b, c, d> viewEnvironment) {
            return viewEnvironment.State;
          }
        }
        /// <summary>
        /// Turns the projected State into a Writer of Ok(state) with an empty output.
        /// </summary>
        [Serializable]
        internal sealed class ReadState<a, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>>>
        where f : GarteNex.Platform.Domain.IMonoid<f> {
          /// <summary>
          /// The projection Reader built in MobileUserSession.entityInfo.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          public readonly Reader<ViewEnvironment<State, a, b, c, d>, State> ma;
          [DebuggerNonUserCode]
          internal ReadState(Reader<ViewEnvironment<State, a, b, c, d>, State> ma) {
            this.ma = ma;
          }
          /// <summary>
          /// Projection re-run on each call, so the result tracks the environment passed in.
          /// </summary>
          public override Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>> Invoke(ViewEnvironment<State, a, b, c, d> environment) {
            State state = this.ma.Reader.Invoke(environment);
            // Only Ok is produced. The empty output leaves the target list untouched when
            // combined.
            return new Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>>(FSharpResult<State, g>.NewOk(state), Monoid.Empty<ViewOutput<EntityTarget, e, f>>());
          }
        }
        [Serializable]
        internal sealed partial class LookupEntityInfo<a, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, g>>>
        where f : GarteNex.Platform.Domain.IMonoid<f> {
          /// <summary>
          /// Session key matching the emitted target.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          public readonly GarteNex.Shared.MobileUserSession.Key key;
          /// <summary>
          /// Constant Reader with the session target and Ok unit.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          public readonly Reader<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>>> ma;
          /// <summary>
          /// Reader of Ok(State) with empty output.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          public readonly Reader<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>>> mb;
          /// <summary>
          /// Assigns the three fields without checks.
          /// </summary>
          [DebuggerNonUserCode]
          internal LookupEntityInfo(GarteNex.Shared.MobileUserSession.Key key, Reader<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>>> ma, Reader<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>>> mb) {
            this.key = key;
            this.ma = ma;
            this.mb = mb;
          }
        }
      }
    }
    public static partial class P {
      /// <summary>
      /// P-side counterpart of T.template. It runs the identical steps, except that p must return
      /// P.EntityTarget and the result is tagged with EntityTarget.NewP. The returned ViewInfo
      /// wraps P.LookupEntityInfo.
      /// </summary>
      public static GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<c, g, h, i, j>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, k, l>, m, GarteNex.Platform.Mvu.EntityInfo<e, f>> template<a, b, c, d, e, f, g, h, i, j, k, l, m>(a key, [InlineIfLambda] FSharpFunc<a, GarteNex.Mobile.App.Shared.P.EntityTarget> p, b iStoredEntityTarget)
      where b : GarteNex.Platform.Mvu.IStoredEntityTarget<a, c, d, e, f, b>
      where l : GarteNex.Platform.Domain.IMonoid<l> {
        // entityKey and targetKey both hold the caller's key unchanged.
        a entityKey = key;
        ViewInfo<ViewEnvironment<c, g, h, i, j>, ViewOutput<EntityTarget, k, l>, m, Unit> emitTarget;
        ViewOutput<EntityTarget, k, l> targetOutput;
        EntityTarget target;
        a targetKey = entityKey;
        // p is invoked once at build time, and its P.EntityTarget is tagged with NewP, which keeps
        // it distinct from T-side targets built with NewT.
        target = EntityTarget.NewP(p.Invoke(targetKey));
        // Neutral output whose fields, apart from the list, are reused below.
        ViewOutput<EntityTarget, k, l> emptyOutput = Monoid.Empty<ViewOutput<EntityTarget, k, l>>();
        // Output with a single P-tagged target and every other field from the empty output.
        targetOutput = (new ViewOutput<EntityTarget, k, l>(emptyOutput.Expiration, MList<EntityTarget>.NewMList(System.Collections.Immutable.ImmutableList.Create<EntityTarget>(target)), emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, emptyOutput.Value));
        Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<Unit, m>> emitted;
        // null in the value slot is the F# unit value; targetOutput is the recorded output.
        var tell = new Writer<ViewOutput<EntityTarget, k, l>, Unit>(null, targetOutput);
        // Ok wrapper over unit with error type m. The output is passed through.
        emitted = (new Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<Unit, m>>(FSharpResult<Unit, m>.NewOk(tell.Value), tell.Output));
        // P.ConstantOutput ignores the environment and returns this same Writer each time.
        emitTarget = (new ViewInfo<ViewEnvironment<c, g, h, i, j>, ViewOutput<EntityTarget, k, l>, m, Unit>(new Reader<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<Unit, m>>>(new P.ConstantOutput<c, g, h, i, j, k, l, m>(emitted))));
        ViewInfo<ViewEnvironment<c, g, h, i, j>, ViewOutput<EntityTarget, k, l>, m, c> readState;
        // Deferred projection from environment to the state c.
        Reader<ViewEnvironment<c, g, h, i, j>, c> stateReader = new Reader<ViewEnvironment<c, g, h, i, j>, c>(new P.GetState<c, g, h, i, j>());
        // Yields Ok(state) with an empty output per run.
        readState = (new ViewInfo<ViewEnvironment<c, g, h, i, j>, ViewOutput<EntityTarget, k, l>, m, c>(new Reader<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<c, m>>>(new P.ReadState<c, g, h, i, j, k, l, m>(stateReader))));
        // Bare Readers extracted for P.LookupEntityInfo.
        Reader<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<Unit, m>>> emitReader = emitTarget.ViewInfo;
        Reader<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<c, m>>> stateResultReader = readState.ViewInfo;
        // For key k and environment env, LookupEntityInfo can read Ok unit with the target
        // NewP(p(k)), and Ok env.State with empty output.
        return (new ViewInfo<ViewEnvironment<c, g, h, i, j>, ViewOutput<EntityTarget, k, l>, m, EntityInfo<e, f>>(new Reader<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<EntityInfo<e, f>, m>>>(new P.LookupEntityInfo<a, b, c, d, e, f, g, h, i, j, k, l, m>(entityKey, emitReader, stateResultReader))));
      }
      /// <summary>
      /// P-side function object returning one prebuilt Writer for any environment.
      /// </summary>
      [Serializable]
      internal sealed class ConstantOutput<c, g, h, i, j, k, l, m> : FSharpFunc<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<Unit, m>>>
      where l : GarteNex.Platform.Domain.IMonoid<l> {
        /// <summary>
        /// The Writer built in P.template, shared by all invocations.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public readonly Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<Unit, m>> output;
        [DebuggerNonUserCode]
        internal ConstantOutput(Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<Unit, m>> output) {
          this.output = output;
        }
        /// <summary>
        /// Returns the stored output; environment is never dereferenced.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<Unit, m>> Invoke(ViewEnvironment<c, g, h, i, j> environment) {
          return output;
        }
      }
      /// <summary>
      /// P-side projection from environment to State, with no fields.
      /// </summary>
      [Serializable]
      internal sealed class GetState<c, g, h, i, j> : FSharpFunc<ViewEnvironment<c, g, h, i, j>, c> {
        [DebuggerNonUserCode]
        internal GetState() {
        }
        /// <summary>
        /// Returns viewEnvironment.State directly.
        /// </summary>
        public override c Invoke(ViewEnvironment<c, g, h, i, j> viewEnvironment) {
          return viewEnvironment.State;
        }
      }
      /// <summary>
      /// P-side adapter that wraps a bare state Reader into a Writer of Ok(state) with empty
      /// output.
      /// </summary>
      [Serializable]
      internal sealed class ReadState<c, g, h, i, j, k, l, m> : FSharpFunc<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<c, m>>>
      where l : GarteNex.Platform.Domain.IMonoid<l> {
        /// <summary>
        /// Inner projection Reader built in P.template.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public readonly Reader<ViewEnvironment<c, g, h, i, j>, c> ma;
        [DebuggerNonUserCode]
        internal ReadState(Reader<ViewEnvironment<c, g, h, i, j>, c> ma) {
          this.ma = ma;
        }
        /// <summary>
        /// Evaluates the projection on the given environment on every call.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<c, m>> Invoke(ViewEnvironment<c, g, h, i, j> environment) {
          c state = this.ma.Reader.Invoke(environment);
          // Always Ok with a fresh empty output, so no targets are added by reading state.
          return new Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<c, m>>(FSharpResult<c, m>.NewOk(state), Monoid.Empty<ViewOutput<EntityTarget, k, l>>());
        }
      }
      [Serializable]
      internal sealed partial class LookupEntityInfo<a, b, c, d, e, f, g, h, i, j, k, l, m> : FSharpFunc<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<EntityInfo<e, f>, m>>>
      where b : GarteNex.Platform.Mvu.IStoredEntityTarget<a, c, d, e, f, b>
      where l : GarteNex.Platform.Domain.IMonoid<l> {
        /// <summary>
        /// The key as passed to P.template, the same value p received.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public readonly a key;
        /// <summary>
        /// Reader of the constant Writer holding the P-tagged target with value Ok unit.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public readonly Reader<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<Unit, m>>> ma;
        /// <summary>
        /// Reader of Ok of the environment's State with empty output.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public readonly Reader<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<c, m>>> mb;
        /// <summary>
        /// Stores key and both Readers without validation.
        /// </summary>
        [DebuggerNonUserCode]
        internal LookupEntityInfo(a key, Reader<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<Unit, m>>> ma, Reader<ViewEnvironment<c, g, h, i, j>, Writer<ViewOutput<EntityTarget, k, l>, FSharpResult<c, m>>> mb) {
          this.key = key;
          this.ma = ma;
          this.mb = mb;
        }
      }
      public static partial class MobileUser {
        /// <summary>
        /// MobileUser version of the P-side steps, keyed by GarteNex.Shared.Initiator.Key. The
        /// target is tagged through P.EntityTarget.NewMobileUser, and the EntityInfo is over
        /// Versioned&lt;Int64Version, MobileUser state&gt;.
        /// </summary>
        public static GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>> entityInfo<a, b, c, d, e, f, g>(GarteNex.Shared.Initiator.Key key)
        where f : GarteNex.Platform.Domain.IMonoid<f> {
          // The Initiator key passes unchanged through requestedKey, entityKey and targetKey.
          GarteNex.Shared.Initiator.Key requestedKey = key;
          GarteNex.Shared.Initiator.Key entityKey = requestedKey;
          GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, Microsoft.FSharp.Core.Unit> emitTarget;
          GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f> targetOutput;
          EntityTarget target;
          GarteNex.Shared.Initiator.Key targetKey = entityKey;
          // Target for key k is NewP(NewMobileUser(k)). It is fixed when entityInfo runs, not when
          // the ViewInfo is evaluated.
          target = EntityTarget.NewP(GarteNex.Mobile.App.Shared.P.EntityTarget.NewMobileUser(targetKey));
          GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f> emptyOutput = GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>>();
          // Single-target output with all other fields from the monoid's empty value.
          targetOutput = (new GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>(emptyOutput.Expiration, MList<EntityTarget>.NewMList(System.Collections.Immutable.ImmutableList.Create<EntityTarget>(target)), emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, emptyOutput.Value));
          GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, g>> emitted;
          // null is the unit value, paired with the MobileUser target output.
          GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.Unit> tell = new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.Unit>(null, targetOutput);
          // Unit value made Ok, output unchanged.
          emitted = (new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, g>>(FSharpResult<Unit, g>.NewOk(tell.Value), tell.Output));
          // Constant Reader over this Writer, using the ConstantOutput nested in P.MobileUser.
          emitTarget = (new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, Microsoft.FSharp.Core.Unit>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, g>>>(new P.MobileUser.ConstantOutput<a, b, c, d, e, f, g>(emitted))));
          GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, State> readState;
          // Deferred State projection.
          GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, State> stateReader = new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, State>(new P.MobileUser.GetState<a, b, c, d>());
          // Yields Ok(state) with empty output whenever run.
          readState = (new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, State>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<State, g>>>(new P.MobileUser.ReadState<a, b, c, d, e, f, g>(stateReader))));
          // Bare Readers for the constructor below.
          GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, g>>> emitReader = emitTarget.ViewInfo;
          GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<State, g>>> stateResultReader = readState.ViewInfo;
          // The ViewInfo's only content is LookupEntityInfo with the key and both Readers.
          return (new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, g, GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<State, a, b, c, d>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, e, f>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>, g>>>(new P.MobileUser.LookupEntityInfo<a, b, c, d, e, f, g>(entityKey, emitReader, stateResultReader))));
        }
        /// <summary>
        /// Field-less struct for MobileUser with constant equality (true), comparison (0) and hash
        /// (0). It implements IStoredEntityTarget with Initiator.Key, State, Event, string, the
        /// Versioned MobileUser state and itself, which matches the b constraint of P.template.
        /// </summary>
        [Serializable]
        [StructAttribute]
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public readonly struct TStoredEntityTarget: System.IEquatable<TStoredEntityTarget>, System.Collections.IStructuralEquatable, System.IComparable<TStoredEntityTarget>, System.IComparable, System.Collections.IStructuralComparable, GarteNex.Platform.Mvu.IStoredEntityTarget<GarteNex.Shared.Initiator.Key, State, Event, string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, TStoredEntityTarget> {
          /// <summary>
          /// 0 for every pair of values.
          /// </summary>
          public int CompareTo(TStoredEntityTarget obj) {
            ref TStoredEntityTarget _ = ref obj;
            return 0;
          }
          /// <summary>
          /// Unboxes obj: null throws NullReferenceException, and another boxed type throws
          /// InvalidCastException.
          /// </summary>
          public int CompareTo(object obj) {
            return this.CompareTo((TStoredEntityTarget)(TStoredEntityTarget)obj);
          }
          /// <summary>
          /// The comparer plays no part; the result after a successful cast is 0.
          /// </summary>
          public int CompareTo(object obj, IComparer comp) {
            TStoredEntityTarget _ = (TStoredEntityTarget)(TStoredEntityTarget)obj;
            ref TStoredEntityTarget __ = ref _;
            return 0;
          }
          /// <summary>
          /// Constant 0, agreeing with the always-true Equals.
          /// </summary>
          public int GetHashCode(IEqualityComparer comp) {
            return 0;
          }
          /// <summary>
          /// Calls the comparer overload with the F# generic comparer, which it ignores.
          /// </summary>
          public override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
          }
          /// <summary>
          /// True for every pair.
          /// </summary>
          public bool Equals(TStoredEntityTarget obj, IEqualityComparer comp) {
            ref TStoredEntityTarget _ = ref obj;
            return true;
          }
          /// <summary>
          /// Only a boxed TStoredEntityTarget can yield true; null and other types yield false.
          /// </summary>
          public bool Equals(object obj, IEqualityComparer comp) {
            object _ = obj;
            if (_ is TStoredEntityTarget) {
              TStoredEntityTarget _2 = (TStoredEntityTarget)(TStoredEntityTarget)obj;
              return Equals(_2, comp);
            }
            return false;
          }
          /// <summary>
          /// Reads state.P.MobileUser and returns the entry for key if it exists. Otherwise it
          /// returns a new EntityInfo with status Offline and both stamps ValueNone.
          /// </summary>
          public static GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>> EntityInfo__(GarteNex.Shared.Initiator.Key key, State state) {
            GarteNex.Shared.Initiator.Key entityKey = key;
            // The MobileUser set lives under the P part of the state, unlike the T-side sets
            // above.
            GarteNex.Platform.Mvu.EntitySet<GarteNex.Shared.Initiator.Key, string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>> entitySet = state.P.MobileUser;
            GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>> found = null;
            // On a miss found is not returned, and execution reaches the Offline fallback.
            if (entitySet.EntitySet.TryGetValue(entityKey, out found)) {
              return found;
            }
            // A new fallback object per miss, never written into the state.
            return new GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>(GarteNex.Platform.Mvu.EntityInfoStatus.Offline, FSharpValueOption<GarteNex.Platform.Domain.Stamp<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>>.ValueNone, FSharpValueOption<GarteNex.Platform.Domain.Stamp<string>>.ValueNone);
          }
          /// <summary>
          /// For key k and event ev the result is Event.NewP(P.Event.NewMobileUser(Identified(k,
          /// ev))); it uses NewP, unlike the T-side kinds.
          /// </summary>
          public static Event NamedEvent__(GarteNex.Shared.Initiator.Key key, GarteNex.Platform.Mvu.EntityEvent<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>> entityEvent) {
            return Event.NewP(GarteNex.Mobile.App.Shared.P.Event.NewMobileUser(new GarteNex.Platform.Domain.Identified<GarteNex.Shared.Initiator.Key, GarteNex.Platform.Mvu.EntityEvent<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>>(key, entityEvent)));
          }
          /// <summary>
          /// Always true.
          /// </summary>
          public bool Equals(TStoredEntityTarget obj) {
            ref TStoredEntityTarget _ = ref obj;
            return true;
          }
          /// <summary>
          /// Checks the type before unboxing, so null or other types return false.
          /// </summary>
          public override bool Equals(object obj) {
            object _ = obj;
            if (_ is TStoredEntityTarget) {
              TStoredEntityTarget _2 = (TStoredEntityTarget)(TStoredEntityTarget)obj;
              return this.Equals(_2);
            }
            return false;
          }
        }
        /// <summary>
        /// P.MobileUser copy of ConstantOutput; it returns its stored Writer for any environment.
        /// </summary>
        [Serializable]
        internal sealed class ConstantOutput<T0, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, T0, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>>>
        where f : GarteNex.Platform.Domain.IMonoid<f> {
          /// <summary>
          /// Writer carrying the MobileUser target, shared across all calls.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          public readonly Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>> output;
          [DebuggerNonUserCode]
          internal ConstantOutput(Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>> output) {
            this.output = output;
          }
          /// <summary>
          /// environment is not read.
          /// </summary>
          public override Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>> Invoke(ViewEnvironment<State, T0, b, c, d> environment) {
            return output;
          }
        }
        /// <summary>
        /// Stateless projection to State for the MobileUser path.
        /// </summary>
        [Serializable]
        internal sealed class GetState<a, b, c, d> : FSharpFunc<ViewEnvironment<State, a, b, c, d>, State> {
          [DebuggerNonUserCode]
          internal GetState() {
          }
          /// <summary>
          /// Returns the environment's State as is.
          /// </summary>
          public override State Invoke(ViewEnvironment<State, a, b, c, d> viewEnvironment) {
            return viewEnvironment.State;
          }
        }
        /// <summary>
        /// Wraps the projection so it yields Ok(state) with an empty output.
        /// </summary>
        [Serializable]
        internal sealed class ReadState<a, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>>>
        where f : GarteNex.Platform.Domain.IMonoid<f> {
          /// <summary>
          /// Projection Reader built in MobileUser.entityInfo.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          public readonly Reader<ViewEnvironment<State, a, b, c, d>, State> ma;
          [DebuggerNonUserCode]
          internal ReadState(Reader<ViewEnvironment<State, a, b, c, d>, State> ma) {
            this.ma = ma;
          }
          /// <summary>
          /// Evaluates the projection on each call with the environment it receives.
          /// </summary>
          public override Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>> Invoke(ViewEnvironment<State, a, b, c, d> environment) {
            State state = this.ma.Reader.Invoke(environment);
            // Never an Error. The empty output means reading state adds nothing to the view
            // output.
            return new Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>>(FSharpResult<State, g>.NewOk(state), Monoid.Empty<ViewOutput<EntityTarget, e, f>>());
          }
        }
        [Serializable]
        internal sealed partial class LookupEntityInfo<a, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>, g>>>
        where f : GarteNex.Platform.Domain.IMonoid<f> {
          /// <summary>
          /// The Initiator key the MobileUser target was built from.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          public readonly GarteNex.Shared.Initiator.Key key;
          /// <summary>
          /// Constant Reader: Ok unit and the single MobileUser target.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          public readonly Reader<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>>> ma;
          /// <summary>
          /// Reader of Ok(State) with empty output.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          public readonly Reader<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>>> mb;
          /// <summary>
          /// Stores the key and both Readers without checks.
          /// </summary>
          [DebuggerNonUserCode]
          internal LookupEntityInfo(GarteNex.Shared.Initiator.Key key, Reader<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<Unit, g>>> ma, Reader<ViewEnvironment<State, a, b, c, d>, Writer<ViewOutput<EntityTarget, e, f>, FSharpResult<State, g>>> mb) {
            this.key = key;
            this.ma = ma;
            this.mb = mb;
          }
        }
      }
    }
  }
}
