/*
 * Keeps the invite link tab's chosen product in step with the partner id. Whenever the id changes,
 * the product list is rebuilt from the build's partner info and the stored parameters. The
 * selection is carried over by name or falls back to the first product. The chosen product
 * supplies the name, type and link; sharing needs a link, and the product picker opens only when
 * there is more than one product.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Application.Configuration;
using Common.Domain.Partner;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Invite.InviteLink
{
    /// <summary>
    /// The invite link tab: the link of the chosen product, shown as text and QR code and shared; the
    /// product is chosen on the products screen (the first one at the start).
    /// </summary>
    [Export(typeof(InviteLinkTabViewModel))]
    [InstancePerDependency]
    public sealed class InviteLinkTabViewModel : NotifyPropertyChangedBase, ITabViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICTraderIBParametersStorage _ibParametersStorage;
        private readonly MobileCommand _shareCommand;
        private readonly MobileCommand _selectProductCommand;
        private IReadOnlyList<SponsorProductViewModel> _products;
        private SponsorProductViewModel _selectedProduct;

        public InviteLinkTabViewModel(INavigationService navigationService, IBuildConfiguration buildConfiguration,
            ICTraderIBParametersStorage ibParametersStorage, IShareTextService shareTextService)
        {
            _navigationService = navigationService;
            _buildConfiguration = buildConfiguration;
            _ibParametersStorage = ibParametersStorage;
            _shareCommand = new MobileCommand(() => shareTextService.Share(Link), () => Link != null);
            // The products screen receives the list as it stands when the command runs; with one
            // product or none, the command stays disabled.
            _selectProductCommand = new MobileCommand(() => _navigationService.Navigate(new SponsorProductsViewModel(_products)), () => _products.Count > 1);
            _ibParametersStorage.PartnerIdChanged += UpdateProducts;
            UpdateProducts();
        }

        public string Title => "Invite link";

        public string ProductName => _selectedProduct?.Name;

        public string ProductType => _selectedProduct?.Type ?? string.Empty;

        public string Link => _selectedProduct?.Link;

        public string LinkForQrCode => Link;

        public bool IsLoading => false;

        public IMobileCommand ShareCommand => _shareCommand;

        public IMobileCommand SelectProductCommand => _selectProductCommand;

        private void UpdateProducts()
        {
            // Each product gets a callback that selects it and then navigates back, closing the
            // products screen.
            _products = SponsorProductViewModel.CreateProducts(_buildConfiguration.PartnerInfo, _ibParametersStorage, product =>
            {
                Select(product);
                _navigationService.GoBack();
            });
            // Keeps the same product across rebuilds by matching names; if none matches, the first
            // is taken. An empty list leaves nothing selected, which makes the link null and
            // disables sharing.
            Select(_products.FirstOrDefault(product => product.Name == _selectedProduct?.Name) ?? _products.FirstOrDefault());
            _selectProductCommand.RaiseCanExecuteChanged();
        }

        private void Select(SponsorProductViewModel product)
        {
            // Exactly one product carries the selected flag, or none when the argument is null.
            foreach (var each in _products)
                each.IsSelected = each == product;
            _selectedProduct = product;
            // The empty name refreshes every property, since the name, the type and both link
            // properties change together.
            RaisePropertyChanged(string.Empty);
            _shareCommand.RaiseCanExecuteChanged();
        }
    }
}
