/*
 * Employment area answers with implicit values, so each member's number is its position in the
 * list. FinancialServices is 0, Other is 27 and Banking is 50. Inserting or reordering members
 * shifts every later value, so a new member keeps existing numbers only when it is added at the
 * end.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum EmploymentArea
    {
        FinancialServices,
        
        Accountancy,
        
        AdminOrSecretarial,
        
        Agriculture,
        
        CateringOrHospitality,
        
        CreativeOrMedia,
        
        Consultancy,
        
        ConstructionsAndRealEstate,
        
        Education,
        
        EmergencyServices,
        
        Energy,
        
        Engineering,
        
        HealthOrMedicine,
        
        HmForces,
        
        Hr,
        
        IT,
        
        Legal,
        
        LeisureOrEntertainmentOrTourism,
        
        Manufacturing,
        
        MarketingOrPrOrAdvertising,
        
        Pharmaceuticals,
        
        PropertyOrConstructionsOrTrades,
        
        Retail,
        
        Sales,
        
        SocialCareOrServices,
        
        Telecommunications,
        
        TransportOrLogistics,
        
        Other,
        
        /// <summary>
        /// The members from here on follow Other, so their values run from 28 up to Banking's 50.
        /// </summary>
        Administrative,
        
        Architecture,
        
        Arts,
        
        Business,
        
        Community,
        
        Cleaning,
        
        Computers,
        
        Construction,
        
        Farming,
        
        Food,

        Governmen,

        Healthcare,

        Installation,

        Life,

        Management,

        Military,
        
        Nurses,
        
        Personal,
        
        Production,
        
        Protective,
        
        Temp,
        
        Transport,

        /// <summary>
        /// Banking is the last member, with value 50; a member added after it would get 51.
        /// </summary>
        Banking
    }
}
