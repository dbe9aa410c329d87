/*
 * The partner tab of the invite area. Both CurrentUrl (two-way) and CurrentWebViewUrl (one-way)
 * are bound to the view model's CurrentUrl, and IsHorizontalSwipeLocked follows
 * IsHorizontalScrollDisabled. Two bridges are added on top of the base ones: one reports the
 * page's scroll state, which drives swipe locking, and the other raises ShouldRefreshUrl to
 * request a new Partners address. That address is also requested on every start and on the base
 * class's 401 or 429 handling.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.Invite.Partner;
using Core.Framework.Extension.Application;
using Common.Domain.CId.Configurations;
using Mobile.ViewModels.Base.Tabs;
using Mobile.Droid.miriNex.Views.GestureRecognizers;
using Mobile.Droid.miriNex.Views.WebView.JavaScriptBridges;
using Mobile.Views.Enums;
using System;
using Core.Binding;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.Invite.Partner
{
    public class PartnerTabView : InviteBaseWebViewTabView<IPartnerTabViewModel>
    {
        /// <summary>
        /// Resolved from the shared resolver when the fragment is constructed.
        /// </summary>
        private readonly IUrlUpdateRequester _urlUpdateRequester
            = Resolver.Instance.Resolve<IUrlUpdateRequester>();

        private PartnersScrollStateJavaScriptBridge? _partnerScrollStateBridge;

        private RefreshUrlJavaScriptBridge? _refreshUrlJavaScriptBridge;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IPartnerTabViewModel>, IPartnerTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The TwoWay binding on CurrentUrl can also push the view's value back to the view
            // model.
            bindingSet.BindProperty(this, v => v.CurrentUrl, vm => vm.CurrentUrl, Core.Binding.Bindings.BindingMode.TwoWay)
                .BindProperty(this, v => v.CurrentWebViewUrl, vm => vm.CurrentUrl, Core.Binding.Bindings.BindingMode.OneWay)
                .BindProperty(this, v => v.IsHorizontalSwipeLocked, vm => vm.IsHorizontalScrollDisabled, Core.Binding.Bindings.BindingMode.OneWay);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            _partnerScrollStateBridge = new PartnersScrollStateJavaScriptBridge();
            WebView.AddJavascriptInterface(_partnerScrollStateBridge, nameof(PartnersScrollStateJavaScriptBridge));

            _refreshUrlJavaScriptBridge = new RefreshUrlJavaScriptBridge();
            // This subscription is removed in OnLayoutDestroy, so a recreated layout does not keep
            // the old bridge's handler.
            _refreshUrlJavaScriptBridge.ShouldRefreshUrl += RequestUrlUpdate;

            WebView.AddJavascriptInterface(_refreshUrlJavaScriptBridge, nameof(RefreshUrlJavaScriptBridge));
        }

        public override void OnStart()
        {
            base.OnStart();

            // Every start asks for a fresh Partners address, not only the first one.
            RequestUrlUpdate();
        }

        protected override void RequestUrlUpdate()
        {
            _urlUpdateRequester?.RequestUpdate(UrlType.Partners);
        }

        protected override void OnLayoutResume()
        {
            base.OnLayoutResume();
            // Each resume starts locked until a swipe decides otherwise.
            IsHorizontalSwipeLocked = true;
        }

        protected override void OnLayoutDestroy()
        {
            if (_refreshUrlJavaScriptBridge is not null)
            {
                _refreshUrlJavaScriptBridge.ShouldRefreshUrl -= RequestUrlUpdate;
            }

            base.OnLayoutDestroy();
        }

        protected override void SetIsSwipeLocked(SwipeDirection direction)
        {
            // Before OnLayoutCreated has made the bridge, swipes leave the lock unchanged.
            if (_partnerScrollStateBridge is null)
                return;

            // Vertical swipes always lock, whatever scroll state the page reports.
            if (direction == SwipeDirection.Down
                || direction == SwipeDirection.Up)
            {
                IsHorizontalSwipeLocked = true;
                return;
            }

            // The Left state locks only a left swipe and the Right state only a right swipe; Both
            // locks any horizontal swipe and None unlocks it. For example, state Left with a right
            // swipe gives false. An undefined enum value throws.
            IsHorizontalSwipeLocked = _partnerScrollStateBridge.CurrentScrollState switch
            {
                WebViewScrollState.Left => direction == SwipeDirection.Left,
                WebViewScrollState.Right => direction == SwipeDirection.Right,
                WebViewScrollState.Both => true,
                WebViewScrollState.None => false,
                _ => throw new ArgumentOutOfRangeException($"Invalid enum value {_partnerScrollStateBridge.CurrentScrollState} " +
                                                           $"for {nameof(WebViewScrollState)}"),
            };
        }
    }
}
