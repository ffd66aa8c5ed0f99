/*
 * Turns the cached load record of one online message into a view result for the chat message item.
 * Invoke checks which of the entity's LastOk and LastError stamps exist and picks one of four
 * outcomes: a Failed error carrying the error text, an Absent error when neither stamp exists, the
 * stored state alone, or the stored state together with an output whose OrBool field is true when
 * the error is at least as recent as the success. Each outcome is wrapped as a reader over the
 * view environment. That reader is run once against environment before returning, so the caller
 * receives the writer directly.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using OnlineMessageState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>;

namespace GarteNex.Mobile.App.Actions.Chat.Messages.Item
{
  public static partial class ViewModule
  {
    internal sealed partial class MessageStateOfEntityInfo<g, h, i, a, b, c, d, e, f> : FSharpFunc<EntityInfo<string, OnlineMessageState>, Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<OnlineMessageState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>>
    {
      /// <summary>
      /// Every branch assigns view exactly once, and the shared return at the end evaluates it.
      /// Whenever a successful stamp exists, the Ok value is the state from LastOk. Without one,
      /// the result is always an Error. Only the case where the error is not older than the success
      /// puts anything into the output beyond the empty value.
      /// </summary>
      public override Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<OnlineMessageState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>> Invoke(EntityInfo<string, OnlineMessageState> entityInfo)
      {
        ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>, OnlineMessageState> view;
        // Both stamps are read up front because the branch depends on which of the two are
        // present, not on either one alone.
        FSharpValueOption<Stamp<OnlineMessageState>> lastOk = entityInfo.LastOk;
        FSharpValueOption<Stamp<string>> lastError = entityInfo.LastError;
        // With no successful load there is no state to show, so the result must be an error. Which
        // error depends on whether a load has failed.
        if (lastOk.IsNone)
        {
          if (lastError.IsSome)
          {
            Stamp<string> errorStamp = lastError.Item;
            // Failed keeps the entity's current Status together with the text held in the last
            // error stamp, and the output stays empty.
            var failed = ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>.NewFailed(new EntityStatusView<string>(entityInfo.Status, errorStamp.Item));
            var failedWriter = new Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<OnlineMessageState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>(FSharpResult<OnlineMessageState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>.NewError(failed), Monoid.Empty<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>>());
            view = new ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>, OnlineMessageState>(new Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<OnlineMessageState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>>(new ConstantView<g, h, i, a, b, c, d, e, f>(failedWriter)));
          }
          else
          {
            // Absent pairs the Status with null, the runtime form of F# unit, because there is no
            // error text to carry when no stamp exists at all.
            var absent = ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>.NewAbsent(new EntityStatusView<Unit>(entityInfo.Status, null));
            var absentWriter = new Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<OnlineMessageState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>(FSharpResult<OnlineMessageState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>.NewError(absent), Monoid.Empty<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>>());
            view = new ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>, OnlineMessageState>(new Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<OnlineMessageState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>>(new ConstantView2<g, h, i, a, b, c, d, e, f>(absentWriter)));
          }
        }
        else if (lastError.IsNone)
        {
          // Only a success has been recorded, so its state is returned as Ok with an empty output.
          Stamp<OnlineMessageState> okStamp = lastOk.Item;
          var okWriter = new Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<OnlineMessageState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>(FSharpResult<OnlineMessageState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>.NewOk(okStamp.Item), Monoid.Empty<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>>());
          view = new ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>, OnlineMessageState>(new Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<OnlineMessageState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>>(new ReturnMessageStateThen<g, h, i, a, b, c, d, e, f>(okWriter)));
        }
        else
        {
          // Both stamps exist, and their Time values decide which branch below is taken.
          Stamp<OnlineMessageState> okStamp = lastOk.Item;
          Stamp<string> errorStamp = lastError.Item;
          var okWriter = new Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<OnlineMessageState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>(FSharpResult<OnlineMessageState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>.NewOk(okStamp.Item), Monoid.Empty<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>>());
          var okView = new ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>, OnlineMessageState>(new Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<OnlineMessageState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>>(new ReturnMessageState<g, h, i, a, b, c, d, e, f>(okWriter)));
          // The comparison is strict, so equal times take the else branch. A success and an error
          // stamped at the same time are handled like an error newer than the success.
          if (okStamp.Time > errorStamp.Time)
          {
            // The success is newer than the error, so the plain Ok view is used and the error text
            // is not used.
            view = okView;
          }
          else
          {
            // Building from the empty output keeps Expiration, EntityTargets, RedirectLocation and
            // Value at their empty values, so the OrBool set to true below is the only field that
            // differs from empty.
            ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>> emptyOutput = Monoid.Empty<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>>();
            var reloadOutput = new ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>(emptyOutput.Expiration, emptyOutput.EntityTargets, OrBool.NewOrBool(true), emptyOutput.RedirectLocation, emptyOutput.Value);
            // The writer's value is null, the runtime form of unit. This step carries only the
            // output built above.
            var reloadWriter = new Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Unit>(null, reloadOutput);
            // The unit writer is lifted into an Ok result with the same output. This lets it be
            // combined with the Ok view of the message state without producing an error.
            var reloadResultWriter = new Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>.NewOk(reloadWriter.Value), reloadWriter.Output);
            var reloadView = new ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>, Unit>(new Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>>(new ReturnUnit<g, h, i, a, b, c, d, e, f>(reloadResultWriter)));
            // BindMessageState receives the reload view's info first and the Ok view's info
            // second. The Ok view still holds the stored state from okStamp. The error text in
            // errorStamp is not used in this branch, even though the error is at least as recent
            // as the success.
            view = new ViewInfo<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>, OnlineMessageState>(new Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<OnlineMessageState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>>(new BindMessageState<g, h, i, a, b, c, d, e, f>(reloadView.ViewInfo, okView.ViewInfo)));
          }
        }
        // The chosen view is a reader, so applying it to environment produces the writer, with its
        // result and output, that Invoke returns. None of the branches above reads the environment
        // before this point.
        return view.ViewInfo.Reader.Invoke(environment);
      }
    }
  }
}
