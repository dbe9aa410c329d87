/*
 * Turns EmploymentArea values into display text and a numeric score. ToText maps each named member
 * through a switch. Most members return a MobileStrings resource, a few return fixed English
 * literals, and any value without a case throws ArgumentOutOfRangeException. GetScore does not
 * depend on ToText: it weights five areas and returns 0 for everything else. That includes
 * undefined values, which ToText would reject, so the two methods differ on which inputs they
 * accept. A new enum member needs its own ToText case, or displaying it will throw.
 */
using Common.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
    public static class EmploymentAreaExtensions
    {
        /// <summary>
        /// Resource keys do not always echo the member name. FinancialServices shows the
        /// FinancialOperations text, Education shows EducationAndLibrary, and IT shows
        /// ITAndTechnical. When checking what a value displays, look up its key rather than the
        /// member name.
        /// </summary>
        public static string ToText(this EmploymentArea employmentArea)
        {
            // Cases match by enum value, so the order of the arms does not change the result.
            switch (employmentArea)
            {
                case EmploymentArea.FinancialServices:
                    return MobileStrings.ProfileManagement_EmploymentArea_FinancialOperations;
                case EmploymentArea.Accountancy:
                    return "";
                case EmploymentArea.AdminOrSecretarial:
                    return "";
                case EmploymentArea.Agriculture:
                    return "";
                case EmploymentArea.CateringOrHospitality:
                    return "";
                case EmploymentArea.CreativeOrMedia:
                    return "";
                case EmploymentArea.Consultancy:
                    return "";
                case EmploymentArea.ConstructionsAndRealEstate:
                    return "";
                case EmploymentArea.Education:
                    return MobileStrings.ProfileManagement_EmploymentArea_EducationAndLibrary;
                case EmploymentArea.EmergencyServices:
                    return "";
                case EmploymentArea.Energy:
                    return "";
                case EmploymentArea.Engineering:
                    return "";
                case EmploymentArea.HealthOrMedicine:
                    return "";
                case EmploymentArea.HmForces:
                    return "";
                case EmploymentArea.Hr:
                    return "";
                case EmploymentArea.IT:
                    return MobileStrings.ProfileManagement_EmploymentArea_ITAndTechnical;
                case EmploymentArea.Legal:
                    return MobileStrings.ProfileManagement_EmploymentArea_Legal;
                case EmploymentArea.LeisureOrEntertainmentOrTourism:
                    return "";
                case EmploymentArea.Manufacturing:
                    return "";
                case EmploymentArea.MarketingOrPrOrAdvertising:
                    return "";
                case EmploymentArea.Pharmaceuticals:
                    return "";
                case EmploymentArea.PropertyOrConstructionsOrTrades:
                    return "";
                case EmploymentArea.Retail:
                    return MobileStrings.ProfileManagement_EmploymentArea_Retail;
                case EmploymentArea.Sales:
                    return MobileStrings.ProfileManagement_EmploymentArea_Sales;
                case EmploymentArea.SocialCareOrServices:
                    return "";
                case EmploymentArea.Telecommunications:
                    return "";
                case EmploymentArea.TransportOrLogistics:
                    return MobileStrings.ProfileManagement_EmploymentArea_TransportOrLogistics;
                case EmploymentArea.Other:
                    return "";
                case EmploymentArea.Administrative:
                    return MobileStrings.ProfileManagement_EmploymentArea_Administrative;
                case EmploymentArea.Architecture:
                    return MobileStrings.ProfileManagement_EmploymentArea_ArchitectureAndEngineering;
                case EmploymentArea.Arts:
                    return MobileStrings.ProfileManagement_EmploymentArea_ArtsEntertainmentSportAndMedia;
                // Returns a fixed literal instead of a MobileStrings entry, so this label does not
                // come from the resource set.
                case EmploymentArea.Business:
                    return "Business and financial operations";
                case EmploymentArea.Community:
                    return MobileStrings.ProfileManagement_EmploymentArea_CommunityAndSocialServices;
                case EmploymentArea.Cleaning:
                    return MobileStrings.ProfileManagement_EmploymentArea_CleaningAndMaintenance;
                case EmploymentArea.Computers:
                    return MobileStrings.ProfileManagement_EmploymentArea_ComputersAndMathematics;
                case EmploymentArea.Construction:
                    return MobileStrings.ProfileManagement_EmploymentArea_ConstructionAndExtraction;
                case EmploymentArea.Farming:
                    return MobileStrings.ProfileManagement_EmploymentArea_FarmingFishingAndForestry;
                case EmploymentArea.Food:
                    return MobileStrings.ProfileManagement_EmploymentArea_FoodPreparationAndServices;
                // Governmen is the member name as declared. It maps to the GovernmentEmployees
                // text.
                case EmploymentArea.Governmen:
                    return MobileStrings.ProfileManagement_EmploymentArea_GovernmentEmployees;
                case EmploymentArea.Healthcare:
                    return MobileStrings.ProfileManagement_EmploymentArea_HealthcareAndMedical;
                case EmploymentArea.Installation:
                    return MobileStrings.ProfileManagement_EmploymentArea_InstallationAndRepair;
                case EmploymentArea.Life:
                    return MobileStrings.ProfileManagement_EmploymentArea_LifePhysicalAndSocialScience;
                case EmploymentArea.Management:
                    return MobileStrings.ProfileManagement_EmploymentArea_Management;
                case EmploymentArea.Military:
                    return MobileStrings.ProfileManagement_EmploymentArea_Military;
                case EmploymentArea.Nurses:
                    return MobileStrings.ProfileManagement_EmploymentArea_Nurses;
                case EmploymentArea.Personal:
                    return MobileStrings.ProfileManagement_EmploymentArea_PersonalCare;
                case EmploymentArea.Production:
                    return MobileStrings.ProfileManagement_EmploymentArea_Production;
                case EmploymentArea.Protective:
                    return MobileStrings.ProfileManagement_EmploymentArea_ProtectiveService;
                case EmploymentArea.Temp:
                    return MobileStrings.ProfileManagement_EmploymentArea_TemporaryAndSeasonal;
                // Another fixed literal. TransportOrLogistics above reads a resource, while
                // Transport does not.
                case EmploymentArea.Transport:
                    return "Transport and moving";
                // This key lacks the EmploymentArea_ segment that the other area keys carry.
                case EmploymentArea.Banking:
                    return MobileStrings.ProfileManagement_Banking;
                default:
                    // Reached by any value with no case, for example an integer cast to
                    // EmploymentArea that matches no member. The exception carries the parameter
                    // name and the rejected value.
                    throw new ArgumentOutOfRangeException("employmentArea", employmentArea, null);
            }
        }

        /// <summary>
        /// Returns a fixed weight for each area. For example, FinancialServices scores 6 and
        /// Banking scores 4. Administrative, Computers and Legal score 2 each, and every other
        /// area, Education and IT included, scores 0. This method never throws.
        /// </summary>
        public static int GetScore(this EmploymentArea employmentArea)
        {
            switch (employmentArea)
            {
                case EmploymentArea.Administrative:
                    return 2;
                case EmploymentArea.Banking:
                    return 4;
                // The highest weight among the listed areas.
                case EmploymentArea.FinancialServices:
                    return 6;
                case EmploymentArea.Computers:
                    return 2;
                case EmploymentArea.Legal:
                    return 2;
                // Every unlisted value, undefined ones included, falls through to 0 instead of
                // raising an exception as ToText does.
                default:
                    return 0;
            }
        }
    }
}
