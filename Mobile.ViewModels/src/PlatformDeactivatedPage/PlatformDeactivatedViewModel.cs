using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.PlatformDeactivatedPage
{
    /// <summary>The broker's contacts that the deactivated-platform page lists (empty ones are hidden).</summary>
    public sealed class ContactInformation
    {
        public ContactInformation(string contactPhone, string contactFax, string contactWeb, string contactEmail)
        {
            ContactPhone = contactPhone;
            ContactFax = contactFax;
            ContactWeb = contactWeb;
            ContactEmail = contactEmail;
        }

        public string ContactPhone { get; }
        public string ContactFax { get; }
        public string ContactWeb { get; }
        public string ContactEmail { get; }
    }

    /// <summary>Tells that the platform is deactivated for the broker and how to contact the broker.</summary>
    public sealed class PlatformDeactivatedViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        public PlatformDeactivatedViewModel(string title, string brokerName, ContactInformation contactInformation)
        {
            Title = title;
            BrokerName = brokerName;
            ContactInformation = contactInformation;
        }

        public string AnalyticScreenId => "PlatformDeactivated";
        public string Title { get; }
        public string BrokerName { get; }
        public ContactInformation ContactInformation { get; }
    }
}
