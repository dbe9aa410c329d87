/*
 * Builds the ordered page list behind the pager adapter, pairing each tab view model with a
 * numeric id. In circular mode with two or more tabs, a copy of the last tab comes first and a
 * copy of the first tab comes last. A rebuild reuses an existing entry for the same view model, so
 * its id stays the same; new view models get fresh ids from a counter. Fragments are created only
 * when the adapter asks for a position.
 */
using System.Collections.Generic;
using System.Linq;
using AndroidX.Fragment.App;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Navigation;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager
{
    public class ViewPager2CircularNavigationFragmentsProvider
    {
        private readonly bool _isInfiniteScrollEnabled;
        /// <summary>
        /// The counter is static, so ids are unique across every instance in the process. It is
        /// never reset.
        /// </summary>
        private static int _fragmentId;
        private readonly MainActivityFragmentActivator _fragmentActivator;
        private CircularTabFragmentInfo?[] _circularTabFragmentInfos = [];

        public ViewPager2CircularNavigationFragmentsProvider(MainActivity mainActivity, bool isInfiniteScrollEnabled = true)
        {
            _isInfiniteScrollEnabled = isInfiniteScrollEnabled;
            _fragmentActivator = new MainActivityFragmentActivator(mainActivity, Resolver.Instance.Resolve<IDataContextBundleService>());
        }

        public int ViewPager2AdapterItemCountForCircularNavigation => _circularTabFragmentInfos.Length;

        public void SetTabViewModels(IUIThreadCollection<ITabViewModel> tabViewModels)
        {
            // The copy lets matched entries be nulled out, so no old entry is handed to two
            // positions.
            var oldFragments = new CircularTabFragmentInfo?[_circularTabFragmentInfos.Length];
            _circularTabFragmentInfos.CopyTo(oldFragments, 0);
            
            var fragmentsTabViewModels = _isInfiniteScrollEnabled
                ? CreateTabViewModelsCollectionInCircularOrder(tabViewModels)
                : tabViewModels.ToArray();

            _circularTabFragmentInfos = CreateFragmentInfoCollectionInCircularOrder(fragmentsTabViewModels, oldFragments);
        }

        public Fragment CreateFragment(int position)
        {
            return _circularTabFragmentInfos[position].CreateFragment();
        }

        /// <summary>
        /// Only the current list counts, so ids dropped by the last rebuild report false.
        /// </summary>
        public bool ContainsItem(long itemId) => _circularTabFragmentInfos.Any(x => x.Id == itemId);

        public long GetItemId(int position) => _circularTabFragmentInfos[position].Id;

        /// <summary>
        /// Examples: A B C gives C A B C A, a single A gives just A with no copies, and an empty
        /// collection gives no pages.
        /// </summary>
        private static ITabViewModel[] CreateTabViewModelsCollectionInCircularOrder(ICollection<ITabViewModel> tabViewModels)
        {
            var count = tabViewModels.Count;

            switch (count)
            {
                case 0:
                    return [];
                case 1:
                    return [tabViewModels.First()];
                default:
                    var result = new ITabViewModel[count + 2];

                    result[0] = tabViewModels.ElementAt(count - 1);
                    tabViewModels.CopyTo(result, 1);
                    result[result.Length - 1] = tabViewModels.ElementAt(0);

                    return result;
            }
        }

        private CircularTabFragmentInfo[] CreateFragmentInfoCollectionInCircularOrder(IReadOnlyCollection<ITabViewModel> fragmentsTabViewModels, IList<CircularTabFragmentInfo?> previousFragmentsList)
        {
            var result = new CircularTabFragmentInfo[fragmentsTabViewModels.Count];
            for (var index = 0; index < fragmentsTabViewModels.Count; index++)
            {
                var tabViewModel = fragmentsTabViewModels.ElementAt(index);
                // `==` on interface-typed operands compares references. Example: rebuilding C A B
                // C A from the same list matches the first C to old slot 0 and, after that slot is
                // nulled, the second C to old slot 3, so each copy keeps its own id. On a first
                // build nothing matches, and the ids come from the counter in order.
                var id = previousFragmentsList.IndexOf(x => x?.TabViewModel == tabViewModel);
                if (id != -1)
                {
                    result[index] = previousFragmentsList[id]!;
                    previousFragmentsList[id] = null;
                }
                else
                    result[index] = new CircularTabFragmentInfo(_fragmentActivator, tabViewModel, _fragmentId++);
            }

            return result;
        }

        private class CircularTabFragmentInfo
        {
            private readonly MainActivityFragmentActivator _fragmentActivator;

            public CircularTabFragmentInfo(MainActivityFragmentActivator fragmentActivator, ITabViewModel tabViewModel, long id)
            {
                _fragmentActivator = fragmentActivator;
                TabViewModel = tabViewModel;
                Id = id;
            }

            public ITabViewModel TabViewModel { get; }

            public long Id { get; }

            /// <summary>
            /// Each call creates a new fragment for the same view model.
            /// </summary>
            public Fragment CreateFragment()
            {
                return _fragmentActivator.Create(TabViewModel);
            }
        }
    }
}
