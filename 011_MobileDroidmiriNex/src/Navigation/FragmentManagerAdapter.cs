/*
 * Drives the back stack through an AndroidX FragmentManager, where back stack views are the
 * managed fragments that implement IBackStackView. Add, show and remove each raise a
 * transaction-started event and then commit one fragment transaction on the UI thread.
 * ProspectiveTop records which view should end up on top, because committed transactions run later
 * than the call. Adding a normal fragment hides the current prospective top and adds the new one
 * into fragment_holder. A dialog fragment is shown under a fixed tag and hides nothing.
 */
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using AndroidX.Fragment.App;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.ViewModels.Main.Progress;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Navigation
{
    public class FragmentManagerAdapter : IBackStackViewsManagerAdapter
    {
        private const string MiriNexDialogTag = "mirinex_dialog_tag";

        private readonly FragmentManager _fragmentManager;
        private readonly IUIThreadNavigationEvents _navigationEventSource;
        /// <summary>
        /// This can lead what FragmentManager.Fragments reports, since it is set when a transaction
        /// is committed, not when it runs.
        /// </summary>
        private IBackStackView _prospectiveTop;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FragmentManagerAdapter));

        public FragmentManagerAdapter(
            FragmentManager fragmentManager,
            IUIThreadNavigationEvents navigationEventSource)
        {
            _fragmentManager = fragmentManager;
            _navigationEventSource = navigationEventSource;
            // Starts from the last back stack fragment the manager already holds, such as after
            // the activity is recreated, and is null when there is none.
            ProspectiveTop = BackStackViews.LastOrDefault();
        }

        public IBackStackView ProspectiveTop
        {
            get { return _prospectiveTop; }
            private set
            {
                _prospectiveTop = value;
                _logger.Info($"ProspectiveTop set to {value.FormatForLog()}");
            }
        }
        public IEnumerable<IBackStackView> BackStackViews
        {
            get
            {
                ThreadAssert.IsUI();
                return _fragmentManager.Fragments.OfType<IBackStackView>();
            }
        }

        public IEnumerable<object> AllViews
        {
            get
            {
                ThreadAssert.IsUI();
                return _fragmentManager.Fragments;
            }
        }

        public void RemoveAsync(IBackStackView backStackView)
        {
            ThreadAssert.IsUI();
            _navigationEventSource.RaiseFragmentTransactionStarted();

            // Clearing it means a following AddAsync has nothing to hide.
            if (ProspectiveTop == backStackView)
            {
                ProspectiveTop = null;
            }

            // The listener is notified before the removal transaction is built, while the fragment
            // is still attached.
            if (backStackView is IFragmentRemoveListener removeListener)
            {
                removeListener.OnFragmentRemove();
            }

            var fragment = (Fragment)backStackView;
            CommitTransaction(t => t.Remove(fragment));

            // Removal is the only operation here that forces pending transactions to run at once,
            // so Fragments no longer lists the removed view when the method returns.
            _fragmentManager.ExecutePendingTransactions();
        }

        public void ShowAsync(IBackStackView view)
        {
            ThreadAssert.IsUI();
            _navigationEventSource.RaiseFragmentTransactionStarted();

            ProspectiveTop = view;
            CommitTransaction(t => t.Show((Fragment)view));
            // Initialize runs after the commit call but possibly before the transaction itself has
            // executed.
            view.Initialize();
        }

        public void AddAsync(IBackStackView view)
        {
            ThreadAssert.IsUI();
            _navigationEventSource.RaiseFragmentTransactionStarted();

            // A dialog is shown over the current content by DialogFragment.Show, so the current
            // top stays visible.
            if (view is DialogFragment dialogFragment)
            {
                dialogFragment.Show(_fragmentManager, MiriNexDialogTag);
            }
            else
            {
                ReplaceTopFragmentWithHiding((Fragment)view);
            }

            // Set only after ReplaceTopFragmentWithHiding has read the old value, because that
            // method needs the previous top to hide it.
            ProspectiveTop = view;
            view.Initialize();
        }

        private void ReplaceTopFragmentWithHiding(Fragment fragment)
        {
            CommitTransaction(t =>
            {
                // The old top is hidden, not removed, so its state and view stay in the manager
                // for a later ShowAsync.
                if (ProspectiveTop != null)
                {
                    t.Hide((Fragment)ProspectiveTop);
                }

                t.Add(Resource.Id.fragment_holder, fragment);
            });
        }

        private void CommitTransaction(System.Action<FragmentTransaction> action)
        {
            using FragmentTransaction transaction = _fragmentManager.BeginTransaction();
            action.Invoke(transaction);
            // Zero for both enter and exit means no custom animation plays.
            transaction.SetCustomAnimations(0, 0);
            transaction.Commit();
        }
    }
}
