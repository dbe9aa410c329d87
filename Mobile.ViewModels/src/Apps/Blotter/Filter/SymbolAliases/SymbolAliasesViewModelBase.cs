/*
 * Builds the blotter filter page for one signal feed: the base class waits for the lazy alias
 * repository and then fills a single group with one check row per distinct alias. Each row's state
 * reads and writes that feed's exclusions in the shared filter settings. The constructor
 * subscribes to the repository's readiness event before asking it to load, then runs the handler
 * once itself. Aliases that are already loaded therefore appear at once, and later loads still
 * arrive. Two sealed subclasses fix the feed type, title and analytics screen id, and the
 * container builds a new instance for each resolution.
 */
using System.Linq;
using Common.Domain.Blotter.Events;
using Common.Domain.Symbols.Aliases;
using Mobile.ViewModels.Base;
using Core.Container.Attributes;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases
{
    /// <summary>
    /// The blotter filter of a signal feed's symbols: a row per symbol alias, checked while the feed's
    /// signals for it are shown; loading until the aliases are.
    /// </summary>
    public abstract class SymbolAliasesViewModelBase : NotifyPropertyChangedBase, IBlotterFilterSettingsViewModel
    {
        /// <summary>
        /// The feed whose exclusions every row reads and writes, so the same alias can be hidden
        /// for one feed and shown for another.
        /// </summary>
        private readonly BlotterItemType _feedType;
        private readonly ILazySymbolAliasesRepository _repository;
        private readonly IBlotterFilterSettings _settings;
        private readonly BlotterFilterGroupViewModel _group;

        protected SymbolAliasesViewModelBase(BlotterItemType feedType, string title, ILazySymbolAliasesRepository repository, IBlotterFilterSettings settings)
        {
            _feedType = feedType;
            _repository = repository;
            _settings = settings;
            // Starts with an empty item array so the group exists and can bind before any alias
            // arrives; OnIsReadyChanged replaces the items later.
            _group = new BlotterFilterGroupViewModel(title, new ISimpleCheckBoxTreeItemViewModel[0], settings);
            // Subscribing before the load request means a readiness change raised during or right
            // after the load is not missed.
            _repository.IsReadyChanged += OnIsReadyChanged;
            _repository.LoadSymbolAliasesIfNeeded();
            // Covers a repository that was already ready, for which no change event may come.
            OnIsReadyChanged();
        }

        public abstract string AnalyticScreenId { get; }

        public ICheckBoxTreeGroupViewModel AllItemsGroupViewModel => _group;

        /// <summary>
        /// Views bind this; OnIsReadyChanged raises its change on every readiness event.
        /// </summary>
        public bool IsLoading => !_repository.IsReady;

        private void OnIsReadyChanged()
        {
            // Raised before the readiness check, so the view enters the loading state even when
            // readiness is lost and the items are left as they were.
            RaisePropertyChanged(nameof(IsLoading));
            if (!_repository.IsReady)
                return;
            // Repository items can share an alias, so Distinct drops duplicates and OrderBy sorts
            // with the default string comparer. For example, items with aliases EURUSD, GBPUSD and
            // EURUSD give two rows, EURUSD then GBPUSD. A row is checked while its alias is not
            // excluded for this feed, and unchecking it excludes only that alias. The whole item
            // list is rebuilt on every ready event.
            _group.SetItems(_repository.Items.Select(alias => alias.Alias).Distinct().OrderBy(alias => alias)
                                     .Select(alias => (ISimpleCheckBoxTreeItemViewModel)new BlotterFilterItemViewModel(alias,
                                         () => !_settings.IsAliasExcluded(_feedType, alias),
                                         isChecked => _settings.SetAliasesExcluded(_feedType, new[] { alias }, !isChecked), _settings))
                                     .ToList());
        }
    }

    [Export(typeof(AutochartistSymbolAliasesViewModel))]
    [InstancePerDependency]
    public sealed class AutochartistSymbolAliasesViewModel : SymbolAliasesViewModelBase
    {
        public AutochartistSymbolAliasesViewModel(ILazySymbolAliasesRepository repository, IBlotterFilterSettings settings)
            : base(BlotterItemType.Autochartist, Mobile.LocalizedStrings.MobileStrings.SourceAutochartist, repository, settings)
        {
        }

        /// <summary>
        /// The class name doubles as the analytics screen id.
        /// </summary>
        public override string AnalyticScreenId => nameof(AutochartistSymbolAliasesViewModel);
    }

    [Export(typeof(TradingCentralSymbolAliasesViewModel))]
    [InstancePerDependency]
    public sealed class TradingCentralSymbolAliasesViewModel : SymbolAliasesViewModelBase
    {
        /// <summary>
        /// Passes BlotterItemType.Target as the feed type, so exclusions set on this page apply to
        /// items of that type.
        /// </summary>
        public TradingCentralSymbolAliasesViewModel(ILazySymbolAliasesRepository repository, IBlotterFilterSettings settings)
            : base(BlotterItemType.Target, Mobile.LocalizedStrings.MobileStrings.TradingCentral, repository, settings)
        {
        }

        public override string AnalyticScreenId => nameof(TradingCentralSymbolAliasesViewModel);
    }
}
