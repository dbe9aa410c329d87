/*
 * Tests the account-activation view model with Bag proxies standing in for the profile and its
 * validity information, and Fakes for the repositories and other collaborators. The first test
 * drives the Continue command twice: once with blank details, which must fail without saving, then
 * with every detail filled, which must save and move on to the questionnaire. The second test
 * builds a questionnaire property straight from the profile and checks its options, its selection
 * and its warning. The third test binds that property to a hand-built list row under a freshly
 * built root resolver. It then restores the resolver and the synchronization context, whatever the
 * outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Domain.ProfileManagement;
using Common.Domain.ProfileManagement.EnumWrappers;
using Common.Domain.Repositories.Countries;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Kyc.Properties;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;
using Mobile.ViewModels.Kyc.Properties.Selectable;
using Mobile.ViewModels.Kyc.Sections;
using Xunit;

namespace App.Tests.ViewModels.Account
{
    /// <summary>
    /// Tests sharing a named xUnit collection never run in parallel with each other, which matters
    /// because the third test swaps the process-wide RootResolver and SynchronizationContext.
    /// </summary>
    [Collection("Binding IoC")]
    public class ActivateAccountViewModelTests
    {
        /// <summary>An interface whose properties keep what is set; unset ones answer the given default.</summary>
        public class Bag<T> : DispatchProxy where T : class
        {
            /// <summary>
            /// Keys are property names with the get_ or set_ prefix already stripped, so a setter
            /// and its getter share one entry.
            /// </summary>
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
            /// <summary>
            /// Value types answer their zero value and reference types answer null; for example, an
            /// unset bool reads false and an unset string reads null.
            /// </summary>
            public Func<Type, object> Default = t => t.IsValueType ? Activator.CreateInstance(t) : null;

            /// <summary>
            /// DispatchProxy.Create makes an object that derives from Bag&lt;T&gt; and implements
            /// T, so the same instance is returned as T and handed out as the Bag, letting the test
            /// change Values or Default afterwards.
            /// </summary>
            public static T Create(out Bag<T> bag)
            {
                var proxy = Create<T, Bag<T>>();
                bag = (Bag<T>)(object)proxy;
                return proxy;
            }

            /// <summary>
            /// Every call on the proxy lands here. Both prefixes are four characters long, so
            /// set_Country stores its one argument under "Country" and a later get_Country reads
            /// that value back.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args)
            {
                var name = method.Name.Substring(4);
                if (method.Name.StartsWith("set_")) { Values[name] = args[0]; return null; }
                // A name that was never set answers Default for the getter's return type.
                return Values.TryGetValue(name, out var value) ? value : Default(method.ReturnType);
            }
        }

        [Fact]
        public void Continue_checks_the_details_saves_the_profile_and_opens_the_questionnaire()
        {
            var profile = Bag<IKycProfile>.Create(out _);
            var validity = Bag<IKycProfileValidityInformation>.Create(out var validityBag);
            // Every bool on the validity bag answers true unless it is set, and every other type
            // answers null.
            validityBag.Default = t => t == typeof(bool) ? true : null;
            var saves = 0;
            var country = new Country(7, "Cyprus", "CY", "CYP", new[] { "357" });
            // The repository reports that it is ready and hands out the two bags and an empty
            // document list. It counts each Save and answers with an already successful promise.
            var repository = Fake<IKycProfileRepository>.Create(("get_IsReady", _ => true), ("get_KycProfile", _ => profile),
                ("get_KycProfileValidityInformation", _ => validity), ("get_Documents", _ => new Common.Domain.Repositories.Collections.RepositoryItemsCollection<IKycProfileDocumentInfo>()),
                ("Save", _ => { saves++; return new Promise<ServerResult>(ServerResult.Success); }));
            var countries = Fake<ICountryRepository>.Create(("get_Items", _ => new ICountry[] { country }));
            var activate = new ActivateAccountViewModel(repository, countries, Fake<IKycProfileManagementAppropriatenessPassValueSource>.Create(),
                new RecordingNavigationService(), _ => null);

            Assert.True(activate.IsInitialized);
            Assert.True(activate.DetailsSectionViewModel.IsExpanded);
            // With every detail still blank, Continue marks the details section as Error and never
            // reaches Save.
            activate.ContinueOrActivateCommand.Execute();
            Assert.Equal(SectionState.Error, activate.DetailsSectionViewModel.State);
            Assert.Equal(0, saves);

            // The casts below rely on the section order: index 2 is the date and index 3 is the
            // country list.
            var details = activate.DetailsSectionViewModel.Properties.Cast<IKycProfilePropertyViewModel>().ToList();
            foreach (var text in details.OfType<IKycProfileStringPropertyViewModel>())
                text.Value = "x";
            ((Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.IKycProfileDatePropertyViewModel)details[2]).Value = new DateTime(1990, 1, 1);
            var countryList = (IKycProfileListPropertyViewModel)details[3];
            // The list offers one option per country in the countries fake, so Single finds
            // exactly the one country given.
            countryList.Selected = countryList.Options.Cast<Mobile.ViewModels.Controls.ListOption.IListOptionViewModel>().Single();
            Assert.Null(details[0].ErrorOrWarning);

            // With the details valid, Continue saves once, writes the chosen country into the
            // profile, completes and collapses the details, and expands the questionnaire.
            activate.ContinueOrActivateCommand.Execute();

            Assert.Equal(1, saves);
            Assert.Same(country, profile.Country);
            Assert.Equal(SectionState.Completed, activate.DetailsSectionViewModel.State);
            Assert.True(activate.QuestionnaireSectionViewModel.IsExpanded);
            Assert.False(activate.DetailsSectionViewModel.IsExpanded);
        }

        [Fact]
        public void Questionnaire_answers_are_the_domain_answers_without_the_blank_one_and_a_server_rejected_answer_warns()
        {
            var profile = Bag<IKycProfile>.Create(out _);
            // The answer is set before the property is built, so it comes up already selected.
            profile.MaritalStatusQuestion = MaritalStatusQuestion.Single;
            var validity = Bag<IKycProfileValidityInformation>.Create(out _);

            var question = (IKycProfileListPropertyViewModel)ActivateAccountViewModel.CreateQuestionnaireProperty("MaritalStatusQuestion", profile, validity);

            var titles = question.Options.Cast<Mobile.ViewModels.Controls.ListOption.IListOptionViewModel>().Select(o => o.Title).ToList();
            // The options follow the domain answers' order, and no blank entry is offered.
            Assert.Equal(new[] { "Married", "Married with kids", "Single parent", "Single" }, titles);
            Assert.Equal("Single", question.Selected.Title);
            // Validate still returns true while HasWarnings is set, so a warning does not make the
            // answer invalid.
            Assert.True(((KycProfilePropertyViewModelBase)question).Validate());
            Assert.True(question.HasWarnings);
        }

        [Fact]
        public void A_choice_with_a_warning_shows_the_warning_in_red()
        {
            // The previous context is kept so that the finally block can put it back after the
            // Android application's context is installed.
            var previous = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(Android.App.Application.SynchronizationContext);
            new Mobile.Droid.miriNex.Configuration.DroidBindingInitializer().Initialize();
            // The container holds only the foreground-state fake and the binding behavior factory
            // that this view holder needs.
            var builder = new Core.Container.Build.ContainerBuilder();
            builder.RegisterInstance(Fake<Mobile.Droid.Infrastructure.Application.IForegroundUIThreadApplicationState>.Create()).As<Mobile.Droid.Infrastructure.Application.IForegroundUIThreadApplicationState>();
            builder.RegisterInstance(new Mobile.Droid.miriNex.Infrastructure.Views.BindingBehaviorFactory(new Mobile.Droid.miriNex.Infrastructure.Views.BindingSetFactory()))
                .As<Mobile.Droid.miriNex.Infrastructure.Views.IBindingBehaviorFactory>();
            var resolver = new Core.Framework.Extension.Application.Resolver();
            resolver.Initialize(builder.Build());
            // Clearing first drops any resolver left behind by another test, and the CleanUp in
            // finally leaves none for the next one.
            Common.Domain.Application.RootResolver.CleanUp();
            Common.Domain.Application.RootResolver.Initialize(resolver);
            try
            {
                var profile = Bag<IKycProfile>.Create(out _);
                profile.MaritalStatusQuestion = MaritalStatusQuestion.Single;
                var question = (IKycProfileListPropertyViewModel)ActivateAccountViewModel.CreateQuestionnaireProperty("MaritalStatusQuestion", profile, Bag<IKycProfileValidityInformation>.Create(out _));
                ((KycProfilePropertyViewModelBase)question).Validate();
                // The row is built by hand as a ConstraintLayout holding the three children whose
                // ids the view holder looks up.
                var context = new Android.App.Application();
                var row = new AndroidX.ConstraintLayout.Widget.ConstraintLayout(context) { Id = Mobile.Droid.miriNex.Resource.Id.listPropertyViewHolder };
                // The combo box must be removed from its inflated parent before it is added to the
                // row, because an Android view can have only one parent.
                var comboRow = (Android.Views.ViewGroup)Android.Views.LayoutInflater.From(context).Inflate(Mobile.Droid.miriNex.Resource.Layout.asset_settings_list_item, null); // a combo box with its attributes
                var combo = comboRow.FindViewById<Android.Views.View>(Mobile.Droid.miriNex.Resource.Id.assetClassOptionComboBox);
                comboRow.RemoveView(combo);
                combo.Id = Mobile.Droid.miriNex.Resource.Id.OptionsSelector;
                foreach (var child in new[] { combo, new Android.Widget.TextView(context) { Id = Mobile.Droid.miriNex.Resource.Id.TitleTextView }, new Android.Widget.TextView(context) { Id = Mobile.Droid.miriNex.Resource.Id.WarningMessage } })
                    row.AddView(child);
                var holder = new Mobile.Droid.miriNex.Views.ProfileManagement.ProfileListPropertyViewHolder(row, new Mobile.Droid.miriNex.CoreBinding.Binding.MvxAndroidBindingContext(
                    new Mobile.Droid.miriNex.CoreBinding.MvxSimpleLayoutInflaterHolder(Android.Views.LayoutInflater.From(context)), null));

                // Setting DataContext binds the holder to the question, and that binding applies
                // the warning styling.
                holder.DataContext = question;

                var warning = row.FindViewById<Android.Widget.TextView>(Mobile.Droid.miriNex.Resource.Id.WarningMessage);
                // CurrentTextColor is cast to int so that it compares with the int from GetColor.
                Assert.Equal(context.Resources.GetColor(Mobile.Droid.miriNex.Resource.Color.color_red, null), (int)warning.CurrentTextColor);
            }
            finally
            {
                Common.Domain.Application.RootResolver.CleanUp();
                System.Threading.SynchronizationContext.SetSynchronizationContext(previous);
            }
        }
    }
}
