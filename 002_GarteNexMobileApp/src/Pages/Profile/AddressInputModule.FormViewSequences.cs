/*
 * Lazy sequences and F# function objects that work on address form views keyed by AddressKey and
 * on a form-input map of AddressInput values. ChosenFormViewsSequence passes each element of a
 * source sequence through a chooser and yields only the ValueSome results.
 * AppendedFormViewsSequence yields a list and then hands off to a second sequence. Both follow the
 * FSharp.Core GeneratedSequenceBase protocol: GenerateNext returns 0 to stop, 1 after setting
 * current, or 2 to continue with the sequence placed in next, and pc records where to resume.
 * PruneRemovedInputs uses IsRemovedWithoutExistingKey and RemoveKeyFolder to drop removed entries
 * whose keys are not in a given set, and ReturnFormViews runs a state step, then pairs a fixed
 * list with the resulting state.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using GarteNex.Platform.Domain;
using AddressKey = global::GarteNex.Shared.MobileUser.AddressKey;
namespace GarteNex.Mobile.App.Pages.Profile
{
  public static partial class AddressInputModule
  {
    /// <summary>
    /// Lazy filter-map over a sequence of optional identified form views, with pc as 0 not started,
    /// 1 enumerator just opened, 2 resuming after a yield, 3 finished.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ChosenFormViewsSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>
    {
      /// <summary>
      /// Applied to every source element, including ValueNone ones; a ValueSome result is yielded
      /// and a ValueNone result is skipped.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpFunc<FSharpValueOption<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>, FSharpValueOption<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>> chooser;
      
      /// <summary>
      /// Source sequence; it is enumerated afresh each time a new enumerator is made from
      /// GetFreshEnumerator.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerable<FSharpValueOption<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>> sequence;
      
      /// <summary>
      /// Enumerator over sequence, opened on the first GenerateNext and set to null once disposed
      /// at the end.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerator<FSharpValueOption<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>> @enum;
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int pc;
      
      /// <summary>
      /// Value handed out through LastGenerated after GenerateNext returns 1, reset to default when
      /// the sequence ends.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>> current;
      
      public ChosenFormViewsSequence(FSharpFunc<FSharpValueOption<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>, FSharpValueOption<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>> chooser, IEnumerable<FSharpValueOption<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>> sequence, IEnumerator<FSharpValueOption<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>> @enum, int pc, global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>> current) : base()
      {
        this.chooser = chooser;
        this.sequence = sequence;
        this.@enum = @enum;
        this.pc = pc;
        this.current = current;
      }
      
      /// <summary>
      /// Advances the source until the chooser returns ValueSome, storing its item in current and
      /// returning 1, or returns 0 once the source is exhausted. For example, if the source yields
      /// a, b, c and the chooser maps b to ValueNone, the calls yield chosen(a), then chosen(c),
      /// then stop.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>> next)
      {
        // Left at default so the end-of-sequence paths clear current rather than leaving the last
        // yielded item in place.
        global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>> item = default(global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>);
        bool iterate = true;
        switch (pc)
        {
          case 1:
            // Re-entering while still in state 1 skips the loop and goes straight to disposal and
            // the end of the sequence.
            iterate = false;
            break;
          case 2:
            // Resuming after a yield: keep the loop running on the same enumerator.
            break;
          case 3:
            // Already finished: keep returning 0 on every further call.
            this.current = item;
            return 0;
          default:
            // First call: open the source and mark the enumerator as live so Close knows to
            // dispose it.
            this.@enum = sequence.GetEnumerator();
            this.pc = 1;
            break;
        }
        if (iterate)
        {
          while (this.@enum.MoveNext())
          {
            FSharpValueOption<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>> @value = this.@enum.Current;
            FSharpValueOption<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>> value4 = this.chooser.Invoke(@value);
            // A nonzero Tag means ValueSome; ValueNone results fall through and the loop moves to
            // the next source element.
            if (value4.Tag != 0)
            {
              // State 2 makes the next call resume inside the loop instead of reopening the
              // source.
              this.pc = 2;
              this.current = value4.Item;
              return 1;
            }
          }
        }
        // Marking the state finished before disposing means a throwing Dispose still leaves the
        // sequence in its end state.
        this.pc = 3;
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<FSharpValueOption<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>>>(this.@enum);
        this.@enum = null;
        this.pc = 3;
        this.current = item;
        return 0;
      }
      
      /// <summary>
      /// Disposes the source enumerator if it was opened, looping until pc reaches 3. Exceptions
      /// are caught with a RuntimeWrappedException unwrapped to its inner exception, and the last
      /// one is rethrown after cleanup.
      /// </summary>
      public override void Close()
      {
        System.Exception error = default(System.Exception);
        global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>> current = default(global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>);
        while (this.pc != 3)
        {
          try
          {
            if (this.pc != 0)
            {
              // pc is set to 3 before Dispose, so even if Dispose throws the loop ends on its next
              // check.
              this.pc = 3;
              global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<FSharpValueOption<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>>>(this.@enum);
            }
            this.pc = 3;
            this.current = current;
          }
          catch (System.Exception error_inlined0)
          {
            System.Exception error_input = (System.Exception)( ( error_inlined0 is global::System.Runtime.CompilerServices.RuntimeWrappedException ) ? ( (System.Runtime.CompilerServices.RuntimeWrappedException)error_inlined0 ).WrappedException : error_inlined0);
            error = error_input;
          }
        }
        if ((object)error != null)
        {
          throw error;
        }
      }
      
      /// <summary>
      /// Reports to the base class whether Close has an open enumerator to release, which is true
      /// only in states 1 and 2.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (this.pc)
          {
            case 0:
            case 3:
              return false;
            case 1:
              return true;
            case 2:
              return true;
          }
          return true;
        }
        
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      public override global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>> LastGenerated
      {
        get
        {
          return this.current;
        }
        
      }
      
      /// <summary>
      /// Each enumerator gets its own state object with a null enumerator and pc 0, so several
      /// enumerations of one sequence do not share progress.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      public override IEnumerator<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>> GetFreshEnumerator()
      {
        global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>> current = default(global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>);
        return new ChosenFormViewsSequence(this.chooser, this.sequence, (IEnumerator<FSharpValueOption<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>>)null, 0, current);
      }
      
    }
    
    /// <summary>
    /// Yields every element of formViewsSeq in order, then continues with formViewsSeq2. pc is 0
    /// not started, 1 list enumerator open, 2 resuming after a yield, 3 handed off, 4 finished.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AppendedFormViewsSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>
    {
      /// <summary>
      /// First part, enumerated through its IEnumerable interface.
      /// </summary>
      public FSharpList<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>> formViewsSeq;
      
      /// <summary>
      /// Second part, handed to the base class through the next parameter rather than enumerated
      /// here.
      /// </summary>
      public IEnumerable<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>> formViewsSeq2;
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public IEnumerator<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>> @enum;
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int pc;
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>> current;
      
      public AppendedFormViewsSequence(FSharpList<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>> formViewsSeq, IEnumerable<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>> formViewsSeq2, IEnumerator<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>> @enum, int pc, global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>> current) : base()
      {
        this.formViewsSeq = formViewsSeq;
        this.formViewsSeq2 = formViewsSeq2;
        this.@enum = @enum;
        this.pc = pc;
        this.current = current;
      }
      
      /// <summary>
      /// Returns 1 for each list element. When the list runs out it disposes the list enumerator
      /// and returns 2 with next set to formViewsSeq2, leaving the base class to drain that
      /// sequence.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>> next)
      {
        global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>> current = default(global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>);
        bool iterate = true;
        switch (pc)
        {
          case 1:
            iterate = false;
            break;
          case 2:
            break;
          case 3:
            // Called again after the handoff: move to the finished state and stop.
            this.pc = 4;
            this.current = current;
            return 0;
          case 4:
            this.current = current;
            return 0;
          default:
            this.@enum = ( (IEnumerable<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>)this.formViewsSeq ).GetEnumerator();
            this.pc = 1;
            break;
        }
        // Skipped when re-entered in state 1, which goes directly to disposal and the handoff.
        if (iterate && this.@enum.MoveNext())
        {
          global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>> enumVar = this.@enum.Current;
          this.pc = 2;
          this.current = enumVar;
          return 1;
        }
        // pc is set to 4 before Dispose, so a throwing Dispose leaves the sequence finished
        // instead of set up for handoff.
        this.pc = 4;
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>>(this.@enum);
        this.@enum = null;
        // State 3 records that the tail now belongs to the base class, so neither Close nor
        // CheckClose touches it.
        this.pc = 3;
        // An empty list gives the handoff on the very first call, so the result is just
        // formViewsSeq2.
        next = this.formViewsSeq2;
        return 2;
      }
      
      /// <summary>
      /// Releases the list enumerator only in states 1 and 2. State 3 already disposed it, and the
      /// tail sequence is left to the base class. Failures are collected and the last one is
      /// rethrown once pc reaches 4.
      /// </summary>
      public override void Close()
      {
        System.Exception error = default(System.Exception);
        global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>> current = default(global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>);
        while (this.pc != 4)
        {
          try
          {
            if (this.pc == 1 || this.pc == 2)
            {
              this.pc = 4;
              global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>>(this.@enum);
            }
            this.pc = 4;
            this.current = current;
          }
          catch (System.Exception error_inlined0)
          {
            System.Exception error_input = (System.Exception)( ( error_inlined0 is global::System.Runtime.CompilerServices.RuntimeWrappedException ) ? ( (System.Runtime.CompilerServices.RuntimeWrappedException)error_inlined0 ).WrappedException : error_inlined0);
            error = error_input;
          }
        }
        if ((object)error != null)
        {
          throw error;
        }
      }
      
      /// <summary>
      /// True only while the list enumerator is open. State 3 is false because that enumerator was
      /// disposed before handing off.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (this.pc)
          {
            case 0:
            case 4:
              return false;
            case 1:
              return true;
            case 2:
              return true;
            case 3:
              return false;
          }
          return false;
        }
        
      }
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      public override global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>> LastGenerated
      {
        get
        {
          return this.current;
        }
        
      }
      
      /// <summary>
      /// Builds an independent enumerator over the same two parts, starting at pc 0.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      public override IEnumerator<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>> GetFreshEnumerator()
      {
        global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>> current = default(global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>);
        return new AppendedFormViewsSequence(this.formViewsSeq, this.formViewsSeq2, (IEnumerator<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>)null, 0, current);
      }
      
    }
    
    /// <summary>
    /// Maps an identified form view to ValueSome of its cwa and cvz fields as a pair, or to
    /// ValueNone when the view itself is absent.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FormViewStatusSelector : FSharpFunc<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>, FSharpValueOption<System.ValueTuple<bool, int>>>
    {
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal FormViewStatusSelector()
        : base()
      {
      }
      
      public override FSharpValueOption<System.ValueTuple<bool, int>> Invoke(global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>> identified)
      {
        FSharpValueOption<AddressFormView> tupledArg = identified.Value;
        AddressFormView fm;
        if (tupledArg.Tag != 0)
        {
          fm = tupledArg.Item;
        }
        else
        {
          return global::Microsoft.FSharp.Core.FSharpValueOption<System.ValueTuple<bool, int>>.ValueNone;
        }
        return FSharpValueOption<System.ValueTuple<bool, int>>.NewValueSome(new global::System.ValueTuple<bool, int>(fm.cwa, fm.cvz));
      }
      
      /// <summary>
      /// Shared instance; the selector holds no state, so one object serves every caller.
      /// </summary>
      internal static readonly global::GarteNex.Mobile.App.Pages.Profile.AddressInputModule.FormViewStatusSelector Instance = new global::GarteNex.Mobile.App.Pages.Profile.AddressInputModule.FormViewStatusSelector();
    }
    
    /// <summary>
    /// Projects an identified form view to its AddressKey, whether or not the view is present.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FormViewKeySelector : FSharpFunc<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>, AddressKey>
    {
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal FormViewKeySelector()
        : base()
      {
      }
      
      public override AddressKey Invoke(global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>> identified)
      {
        return identified.Key;
      }
      
      internal static readonly global::GarteNex.Mobile.App.Pages.Profile.AddressInputModule.FormViewKeySelector Instance = new global::GarteNex.Mobile.App.Pages.Profile.AddressInputModule.FormViewKeySelector();
    }
    
    /// <summary>
    /// Predicate that is true for a map entry only when its input is _Removed and its key is absent
    /// from existingKeys. Existing inputs always give false.
    /// </summary>
    [global::System.Serializable]
    internal sealed class IsRemovedWithoutExistingKey : FSharpFunc<global::System.Collections.Generic.KeyValuePair<AddressKey, AddressInput>, bool>
    {
      /// <summary>
      /// Keys that keep a removed entry in the map; removed entries with these keys pass through
      /// unchanged.
      /// </summary>
      public FSharpSet<AddressKey> existingKeys;
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal IsRemovedWithoutExistingKey(FSharpSet<AddressKey> existingKeys) : base()
      {
        this.existingKeys = existingKeys;
      }
      
      public override bool Invoke(global::System.Collections.Generic.KeyValuePair<AddressKey, AddressInput> pair)
      {
        AddressInput tupledArg = pair.Value;
        if (tupledArg is AddressInput._Removed)
        {
        }
        else
        {
          AddressInput.Existing existing = (AddressInput.Existing)tupledArg;
          return false;
        }
        return !global::Microsoft.FSharp.Collections.SetModule.Contains<AddressKey>(pair.Key, existingKeys);
      }
      
    }
    
    /// <summary>
    /// Fold step that removes one entry's key from the accumulated immutable map and returns the
    /// new map.
    /// </summary>
    [global::System.Serializable]
    internal sealed class RemoveKeyFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<FSharpMap<AddressKey, AddressInput>, global::System.Collections.Generic.KeyValuePair<AddressKey, AddressInput>, FSharpMap<AddressKey, AddressInput>>
    {
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal RemoveKeyFolder()
        : base()
      {
      }
      
      public override FSharpMap<AddressKey, AddressInput> Invoke(FSharpMap<AddressKey, AddressInput> map, global::System.Collections.Generic.KeyValuePair<AddressKey, AddressInput> pair)
      {
        // Removing a key that is not in the map returns the map unchanged, so duplicate or
        // already-removed keys are harmless.
        return MapModule.Remove<AddressKey, AddressInput>(pair.Key, map);
      }
      
      internal static readonly global::GarteNex.Mobile.App.Pages.Profile.AddressInputModule.RemoveKeyFolder Instance = new global::GarteNex.Mobile.App.Pages.Profile.AddressInputModule.RemoveKeyFolder();
      
    }
    
    /// <summary>
    /// State step that prunes the form-input map and returns unit along with the new state built
    /// from the pruned map.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PruneRemovedInputs : FSharpFunc<global::GarteNex.Platform.Mvu.FormInput.State<MonoidMap<AddressKey, AddressInput>>, global::System.ValueTuple<Unit, global::GarteNex.Platform.Mvu.FormInput.State<MonoidMap<AddressKey, AddressInput>>>>
    {
      public FSharpSet<AddressKey> existingKeys;
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PruneRemovedInputs(FSharpSet<AddressKey> existingKeys) : base()
      {
        this.existingKeys = existingKeys;
      }
      
      /// <summary>
      /// Filters the current map with IsRemovedWithoutExistingKey, then folds RemoveKeyFolder over
      /// the matches starting from the same map. For example, with entries A Existing, B _Removed
      /// and C _Removed and existingKeys containing only C, only B matches, so the result keeps A
      /// and C.
      /// </summary>
      public override global::System.ValueTuple<Unit, global::GarteNex.Platform.Mvu.FormInput.State<MonoidMap<AddressKey, AddressInput>>> Invoke(global::GarteNex.Platform.Mvu.FormInput.State<MonoidMap<AddressKey, AddressInput>> state)
      {
        MonoidMap<AddressKey, AddressInput> fm = state.Input;
        FSharpMap<AddressKey, AddressInput> m;
        FSharpMap<AddressKey, AddressInput> m2 = fm.Item;
        m = m2;
        IEnumerable<global::System.Collections.Generic.KeyValuePair<AddressKey, AddressInput>> initInputs;
        FSharpFunc<global::System.Collections.Generic.KeyValuePair<AddressKey, AddressInput>, bool> closure = new global::GarteNex.Mobile.App.Pages.Profile.AddressInputModule.IsRemovedWithoutExistingKey(this.existingKeys);
        FSharpMap<AddressKey, AddressInput> source = m;
        // The filter is lazy over the original map. Because the fold builds new immutable maps,
        // the map being enumerated never changes during the fold.
        initInputs = SeqModule.Where<global::System.Collections.Generic.KeyValuePair<AddressKey, AddressInput>>(closure, (IEnumerable<global::System.Collections.Generic.KeyValuePair<AddressKey, AddressInput>>)source);
        global::GarteNex.Mobile.App.Pages.Profile.AddressInputModule.RemoveKeyFolder closure2 = global::GarteNex.Mobile.App.Pages.Profile.AddressInputModule.RemoveKeyFolder.Instance;
        FSharpMap<AddressKey, AddressInput> fs2;
        MonoidMap<AddressKey, AddressInput> fsFirst = fm;
        fs2 = SeqModule.Fold<global::System.Collections.Generic.KeyValuePair<AddressKey, AddressInput>, FSharpMap<AddressKey, AddressInput>>((global::Microsoft.FSharp.Core.FSharpFunc<FSharpMap<AddressKey, AddressInput>, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Generic.KeyValuePair<AddressKey, AddressInput>, FSharpMap<AddressKey, AddressInput>>>)closure2, fsFirst.Item, initInputs);
        // The unit part of the result carries no data; callers use only the new state.
        return new global::System.ValueTuple<Unit, global::GarteNex.Platform.Mvu.FormInput.State<MonoidMap<AddressKey, AddressInput>>>((Unit) null, new global::GarteNex.Platform.Mvu.FormInput.State<MonoidMap<AddressKey, AddressInput>>(MonoidMap<AddressKey, AddressInput>.NewMonoidMap(fs2)));
      }
      
    }
    
    /// <summary>
    /// State step that first runs the stored step ma, throws away its unit result, and then returns
    /// formViews paired with the state that ma produced.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReturnFormViews : FSharpFunc<global::GarteNex.Platform.Mvu.FormInput.State<MonoidMap<AddressKey, AddressInput>>, global::System.ValueTuple<FSharpList<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>, global::GarteNex.Platform.Mvu.FormInput.State<MonoidMap<AddressKey, AddressInput>>>>
    {
      /// <summary>
      /// Returned as is, whatever ma does to the state.
      /// </summary>
      public FSharpList<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>> formViews;
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public MState<global::GarteNex.Platform.Mvu.FormInput.State<MonoidMap<AddressKey, AddressInput>>, Unit> ma;
      
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReturnFormViews(FSharpList<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>> formViews, MState<global::GarteNex.Platform.Mvu.FormInput.State<MonoidMap<AddressKey, AddressInput>>, Unit> ma) : base()
      {
        this.formViews = formViews;
        this.ma = ma;
      }
      
      public override global::System.ValueTuple<FSharpList<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>, global::GarteNex.Platform.Mvu.FormInput.State<MonoidMap<AddressKey, AddressInput>>> Invoke(global::GarteNex.Platform.Mvu.FormInput.State<MonoidMap<AddressKey, AddressInput>> s)
      {
        // Running ma first means any state change it makes, such as pruning the input map, is
        // included in the state returned with the list.
        global::System.ValueTuple<Unit, global::GarteNex.Platform.Mvu.FormInput.State<MonoidMap<AddressKey, AddressInput>>> tuple = this.ma.State.Invoke(s);
        global::GarteNex.Platform.Mvu.FormInput.State<MonoidMap<AddressKey, AddressInput>> item = tuple.Item2;
        return new global::System.ValueTuple<FSharpList<global::GarteNex.Platform.Domain.Identified<AddressKey, FSharpValueOption<AddressFormView>>>, global::GarteNex.Platform.Mvu.FormInput.State<MonoidMap<AddressKey, AddressInput>>>(this.formViews, item);
      }
      
    }
    
  }
}
