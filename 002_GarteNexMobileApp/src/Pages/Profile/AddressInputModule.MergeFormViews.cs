/*
 * Runs steps of a state computation over the address form state, where each step runs its source
 * computation first and continues from the state that source returned, so later steps see earlier
 * changes. ApplyStep gets a list of form views, then passes it, with the current address inputs as
 * a source, to ApplyFormViewTextStep. MergeFormViewsStep keeps the present entries of an earlier
 * list, combines them with a given list, and sorts the result. It then runs a follow-up built from
 * the sorted list and its key set.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using static GarteNex.Platform.Mvu.FormInput;
using GarteNex.Shared;
using static GarteNex.Shared.MobileUser;
using AddressEntry = GarteNex.Platform.Domain.Identified<GarteNex.Shared.MobileUser.AddressKey, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Pages.Profile.AddressFormView>>;
using AddressMap = GarteNex.Platform.Domain.MonoidMap<GarteNex.Shared.MobileUser.AddressKey, GarteNex.Mobile.App.Pages.Profile.AddressInput>;
using FormState = GarteNex.Platform.Mvu.FormInput.State<GarteNex.Platform.Domain.MonoidMap<GarteNex.Shared.MobileUser.AddressKey, GarteNex.Mobile.App.Pages.Profile.AddressInput>>;

namespace GarteNex.Mobile.App.Pages.Profile;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class AddressInputModule
{
    /// <summary>
    /// The result list is the sorted merge, and the returned state is whatever the follow-up
    /// produces from the state that source left.
    /// </summary>
    [System.Serializable]
    internal sealed class MergeFormViewsStep : FSharpFunc<FormState, ValueTuple<FSharpList<AddressEntry>, FormState>>
    {
        public MState.Builder builder;
        public FSharpList<AddressEntry> formViewsSeq;
        /// <summary>
        /// The source yields optional entries, which ChooseAddressEntry turns into plain
        /// AddressEntry values before the merge.
        /// </summary>
        public MState<FormState, FSharpList<FSharpValueOption<AddressEntry>>> source;

        internal MergeFormViewsStep(MState.Builder builder, FSharpList<AddressEntry> formViewsSeq, MState<FormState, FSharpList<FSharpValueOption<AddressEntry>>> source)
        {
            this.builder = builder;
            this.formViewsSeq = formViewsSeq;
            this.source = source;
        }

        public override ValueTuple<FSharpList<AddressEntry>, FormState> Invoke(FormState s)
        {
            // Only the state returned here is threaded onward, not s, so edits made by source are
            // kept.
            var tuple = source.State.Invoke(s);
            var nextState = tuple.Item2;
            var previousViews = tuple.Item1;
            IEnumerable<AddressEntry> existingViews = new AddressInputModule.ChosenFormViewsSequence(AddressInputModule.ChooseAddressEntry.Instance, previousViews, null, 0, default(AddressEntry));
            IEnumerable<AddressEntry> mergedViews = new AddressInputModule.AppendedFormViewsSequence(formViewsSeq, existingViews, null, 0, default(AddressEntry));
            // F# structural comparison on the key puts ValueNone first, then ValueSome pairs
            // ordered by bool (false before true) and then by int. For example, ValueSome(false,
            // 3) sorts before ValueSome(true, 1). SortBy is stable, so entries with equal keys
            // keep their merged order.
            var sortedViews = SeqModule.SortBy<AddressEntry, FSharpValueOption<ValueTuple<bool, int>>>(AddressInputModule.FormViewStatusSelector.Instance, mergedViews);
            var sortedList = ListModule.OfSeq<AddressEntry>(sortedViews);
            // Being a set, duplicate keys collapse: two entries sharing a key give one member.
            var keys = SetModule.OfSeq<AddressKey>(SeqModule.Map<AddressEntry, AddressKey>(AddressInputModule.FormViewKeySelector.Instance, sortedList));
            // Both steps are only built here. Nothing runs until next is invoked on nextState
            // below.
            var storeKeys = new MState<FormState, Unit>(new AddressInputModule.PruneRemovedInputs(keys));
            var next = new MState<FormState, FSharpList<AddressEntry>>(new AddressInputModule.ReturnFormViews(sortedList, storeKeys));
            return next.State.Invoke(nextState);
        }
    }

    [System.Serializable]
    internal sealed partial class ApplyFormViewTextStep : FSharpFunc<FormState, ValueTuple<FSharpList<AddressEntry>, FormState>>
    {
        public MState.Builder builder;
        /// <summary>
        /// The list of form views produced by the step that ran before.
        /// </summary>
        public FSharpList<AddressEntry> formViewsSeq;
        /// <summary>
        /// Supplies the AddressMap of current address inputs.
        /// </summary>
        public MState<FormState, AddressMap> source;

        internal ApplyFormViewTextStep(MState.Builder builder, FSharpList<AddressEntry> formViewsSeq, MState<FormState, AddressMap> source)
        {
            this.builder = builder;
            this.formViewsSeq = formViewsSeq;
            this.source = source;
        }
    }

    [System.Serializable]
    internal sealed class ApplyStep : FSharpFunc<FormState, ValueTuple<FSharpList<AddressEntry>, FormState>>
    {
        public MState.Builder builder;
        public MState<FormState, FSharpList<AddressEntry>> source;

        internal ApplyStep(MState.Builder builder, MState<FormState, FSharpList<AddressEntry>> source)
        {
            this.builder = builder;
            this.source = source;
        }

        public override ValueTuple<FSharpList<AddressEntry>, FormState> Invoke(FormState s)
        {
            var tuple = source.State.Invoke(s);
            var nextState = tuple.Item2;
            var formViews = tuple.Item1;
            // Passed as the source of the next step, which receives nextState rather than s.
            var current = new MState<FormState, AddressMap>(AddressInputModule.CurrentAddressInputs.Instance);
            var next = new MState<FormState, FSharpList<AddressEntry>>(new AddressInputModule.ApplyFormViewTextStep(builder, formViews, current));
            return next.State.Invoke(nextState);
        }
    }
}
