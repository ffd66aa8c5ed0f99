using System.Collections.Immutable;
using GarteNex.Platform.Domain;

namespace GarteNex.Mobile.App.Shared {
    public static class AppViewOutputValue {
        /// <summary>
        /// The output that asks nothing: appending it leaves any other output as it is.
        /// </summary>
        public static AppViewOutputValue<a, b> empty<a, b>() => AppViewOutputValue<a, b>.Empty;

        /// <summary>
        /// An output that asks only that the screen be shown as busy (or, with false, nothing).
        /// </summary>
        public static AppViewOutputValue<a, b> ofIsPending<a, b>(bool isPending)
        {
            AppViewOutputValue<a, b> empty = AppViewOutputValue<a, b>.Empty;
            return new AppViewOutputValue<a, b>(OrBool.NewOrBool(isPending), empty.cua, empty.cub, empty.cuc, empty.cud, empty.cue, empty.cuf);
        }

        /// <summary>
        /// Copies every field unchanged except the pushed toasts, which become func applied to the
        /// current toast list, wrapped in a new MList.
        /// </summary>
        public static AppViewOutputValue<c, b> mapToast<a, b, c>(
            [Microsoft.FSharp.Core.InlineIfLambda] Microsoft.FSharp.Core.FSharpFunc<ImmutableList<a>, ImmutableList<b>> func,
            AppViewOutputValue<c, a> outputValue
        ) => new AppViewOutputValue<c, b>(
            mutableSet: outputValue.ctz,
            navigationItem: outputValue.cua,
            headerOutput: outputValue.cub,
            webViewContainerJsMessageOption: outputValue.cuc,
            updatedMobileUserSession: outputValue.cud,
            updatedOnlineMessages: outputValue.cue,
            pushedToasts: MList<b>.NewMList(func.Invoke(outputValue.cuf.Item))
        );
    }
}
