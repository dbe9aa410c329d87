/*
 * Binds two blotter card view holders to their view models under the application's synchronization
 * context, then checks what the bound views show. The news-with-image card is built on a hand-made
 * row that holds only the views the holder looks up by id. Its spinner and picture visibility are
 * followed through image bytes being set on the card's image view model. The create-order card is
 * inflated from its real layout, with a container whose one-time operation scheduler runs only
 * when the test drains its idle service. Both tests put back the previous synchronization context,
 * and the second also clears the root resolver before and after.
 */
using System;
using System.IO;
using System.Threading;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Common.Domain.Blotter.Events;
using Common.Domain.Blotter.Events.BrokerMessages;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Configuration;
using Mobile.Droid.miriNex.CoreBinding;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Blotter.BrokerMessages;
using Mobile.ViewModels.Apps.Blotter.Items;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages;
using Xunit;

namespace App.Tests.Controls
{
    /// <summary>The blotter's cards, bound to their view models on the UI thread.</summary>
    [Collection("Binding IoC")]
    public class BlotterCardViewsTests
    {
        [Fact]
        public void News_card_shows_a_spinner_until_its_picture_is_loaded_then_the_picture()
        {
            // Bindings are created and updated on the application's synchronization context here;
            // the previous context is kept so finally can restore it for later tests on this
            // thread.
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(Application.SynchronizationContext);
            try
            {
                // Runs before any binding context is created, so the holder below finds the
                // binding setup in place.
                new DroidBindingInitializer().Initialize();
                var context = new Application();
                var row = new LinearLayout(context);
                // Instead of inflating a layout, the row carries just the five views the holder
                // finds by id: three texts, the picture and its progress bar.
                foreach (var child in new View[]
                         {
                             new TextView(context) { Id = Resource.Id.TitleTextView }, new TextView(context) { Id = Resource.Id.TimeTextView },
                             new TextView(context) { Id = Resource.Id.SummaryTextView }, new ImageView(context) { Id = Resource.Id.ImageView },
                             new ProgressBar(context) { Id = Resource.Id.ImageProgressBar }
                         })
                    row.AddView(child);
                // The item has an image address but, per the assertions below, no picture yet, so
                // the card starts in its loading state.
                var item = new BrokerMessageNewsItem(1, BlotterItemType.BrokerMessageNewsWithImage, DateTime.UtcNow, "news", "Rates cut", "https://news/p.bmp", "By 0.25%", "<p>By 0.25%</p>");
                // All eleven collaborators of the item context are null, which is enough to bind
                // title, summary and image state.
                var card = new BrokerNewsItemViewModel(item, new BlotterItemContext(null, null, null, null, null, null, null, null, null, null, null));
                var holder = new BrokerMessageNewsWithImageViewHolder(row, new MvxAndroidBindingContext(new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context)), null));

                // Setting the data context binds the holder's views to the card, and the checks
                // read the views straight after with no waiting.
                holder.DataContext = card;
                Assert.Equal(("Rates cut", "By 0.25%"), (row.FindViewById<TextView>(Resource.Id.TitleTextView).Text, row.FindViewById<TextView>(Resource.Id.SummaryTextView).Text));
                // Before any picture arrives, the progress bar is shown and the image view is
                // gone.
                Assert.Equal((ViewStates.Visible, ViewStates.Gone), (row.FindViewById<View>(Resource.Id.ImageProgressBar).Visibility, row.FindViewById<View>(Resource.Id.ImageView).Visibility));

                var picture = new MemoryStream();
                // A 2 by 2 bitmap encoded as PNG gives real image bytes that the image binding can
                // decode into a drawable.
                Bitmap.CreateBitmap(2, 2, Bitmap.Config.Argb8888).Compress(Bitmap.CompressFormat.Png, 100, picture);
                // Setting the bytes flips both visibilities and fills the image view.
                card.ImageViewModel.Image = picture.ToArray();
                Assert.Equal((ViewStates.Gone, ViewStates.Visible), (row.FindViewById<View>(Resource.Id.ImageProgressBar).Visibility, row.FindViewById<View>(Resource.Id.ImageView).Visibility));
                Assert.NotNull(row.FindViewById<ImageView>(Resource.Id.ImageView).Drawable);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        [Fact]
        public void Order_card_bound_to_an_item_while_on_screen_marks_the_item_visible()
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(Application.SynchronizationContext);
            new DroidBindingInitializer().Initialize();
            // Any one-time operations the scheduler factory creates are run through this idle
            // service when RunAll is called, so the test decides when they happen.
            var idle = new App.Tests.ViewModels.CopyApp.BlotterCardsTests.ManualIdleService();
            var builder = new Core.Container.Build.ContainerBuilder();
            builder.RegisterInstance<Mobile.Droid.Infrastructure.Services.IOneTimeOperationSchedulerFactory>(new Mobile.Droid.Infrastructure.Services.OneTimeOperationSchedulerFactory(idle)).As<Mobile.Droid.Infrastructure.Services.IOneTimeOperationSchedulerFactory>();
            builder.RegisterInstance<Mobile.ViewModels.Localization.ICurrentCultureUIThreadNotificationService>(new Mobile.ViewModels.Localization.CurrentCultureUIThreadNotificationService()).As<Mobile.ViewModels.Localization.ICurrentCultureUIThreadNotificationService>();
            var resolver = new Core.Framework.Extension.Application.Resolver();
            resolver.Initialize(builder.Build());
            // CleanUp before Initialize drops any root resolver an earlier test left, and finally
            // clears this one again; the Binding IoC collection keeps xUnit from running these
            // tests in parallel with each other.
            Common.Domain.Application.RootResolver.CleanUp();
            Common.Domain.Application.RootResolver.Initialize(resolver);
            try
            {
                var context = new Application();
                // Here the row is the real create-order layout, so every id the holder binds must
                // exist in it.
                var row = LayoutInflater.From(context).Inflate(Resource.Layout.fragment_blotter_item_broker_message_create_order_with_image_layout, null);
                var holder = new BrokerMessageCreateOrderWithImageViewHolder(row, new MvxAndroidBindingContext(new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context)), null));
                var item = new BrokerMessageCreateNewOrderItem(1, BlotterItemType.BrokerMessageCreateNewOrderWithImage, DateTime.UtcNow, "news", "Buy gold", null, "Now", "<p>Now</p>", null, default);
                var card = new BrokerNewsCreateOrderItemViewModel(item, new BlotterItemContext(null, null, null, null, null, null, null, null, null, null, null));

                // Attaching the holder before the data context is set models a card that is
                // already on screen when it gets its item.
                holder.OnAttachedToWindow();
                holder.DataContext = card;
                // Draining the idle queue lets the deferred work reach the card before the
                // visible-area check.
                idle.RunAll();

                Assert.True(card.IsInVisibleArea);
            }
            finally
            {
                Common.Domain.Application.RootResolver.CleanUp();
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }
    }
}
