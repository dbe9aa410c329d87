using System.Collections.Generic;
using System.ComponentModel;
using App.Tests.ViewModels.Account;
using Common.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Xunit;

namespace App.Tests.MainScreen
{
    /// <summary>The action bar's title follows the page on top of the back stack.</summary>
    public class ActionBarTests
    {
        [Fact]
        public void An_order_forms_tab_on_top_puts_its_symbol_selector_in_the_bar_until_another_tab_or_page_is_shown()
        {
            var backStack = new UIThreadBackStack();
            var bar = new ActionBarViewModel(backStack, null, Fake<Common.Domain.User.ICurrentTraderAccountProvider>.Create());
            var selector = new SymbolSelectorViewModel(Fake<ISymbol>.Create(("get_Name", _ => "EURUSD")), null, null);
            var orderTab = Fake<INewOrderTabViewModel>.Create(("get_SymbolSelectorViewModel", _ => selector));
            ITabViewModel selected = orderTab;
            PropertyChangedEventHandler pageChanged = null;
            var page = Fake<ITabbedPageViewModel>.Create(("get_SelectedTabViewModel", _ => selected),
                ("add_PropertyChanged", a => pageChanged += (PropertyChangedEventHandler)a[0]), ("remove_PropertyChanged", a => pageChanged -= (PropertyChangedEventHandler)a[0]));
            var raised = new List<string>();
            bar.PropertyChanged += (_, e) => raised.Add(e.PropertyName);

            backStack.Update(new IBackStackItem[] { new BackStackItem("1", new object()), new BackStackItem("2", page) });
            Assert.Equal(TitleViewType.SymbolSelector, bar.TitleViewType);
            Assert.Same(selector, bar.SymbolSelectorViewModel);
            Assert.Contains(nameof(bar.TitleViewType), raised);

            selected = Fake<ITabViewModel>.Create();
            raised.Clear();
            pageChanged(page, new PropertyChangedEventArgs(nameof(ITabbedPageViewModel.SelectedTabViewModel)));
            Assert.Contains(nameof(bar.TitleViewType), raised);
            Assert.Equal(TitleViewType.PlainText, bar.TitleViewType);

            selected = orderTab;
            backStack.Update(new IBackStackItem[] { new BackStackItem("1", new object()) });
            Assert.Null(pageChanged);
            Assert.Null(bar.SymbolSelectorViewModel);
        }
    }
}
