/*
 * Hosts the account activation screen: three expandable sections (details, questionnaire, final)
 * inside a nested scroll view, each bound to its own section view model. The view keeps the
 * expanded section in sight by handing work to a shared UI-thread timer. Expanding a section first
 * jumps the scroll to the top, and after expansion the timer starts. The timer callback stops the
 * timer and then smoothly scrolls to the expanded section. On first layout, the same timer also
 * starts once the expanded section's property list has been inflated.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Widget;
using Core.BrokerConfiguration;
using Core.Binding.Bindings;
using Core.Binding.BindingContext;
using Core.Container;
using AndroidX.Core.View;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Kyc;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Timers;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
  public class ActivateAccountView : BaseFullScreenFragment<ActivateAccountViewModel>
  {    
    /// <summary>
    /// Shared by the inflation and after-expansion handlers, stopped by its own callback and
    /// disposed on layout destroy; the null-conditional calls tolerate use before creation or after
    /// disposal.
    /// </summary>
    private IUIThreadTimer _scrollToCurrentSectionTimer;
    
    protected override int LayoutId => Resource.Layout.activate_account_view;

    protected override void OnLayoutCreated()
    {
      base.OnLayoutCreated();
      
      // The same handler is attached to all three sections and removes itself from all three once
      // its condition is met, so the first-layout scroll happens at most once.
      DetailsSection.PropertiesInflated += OnSectionsPropertiesInflated;
      QuestionnaireSection.PropertiesInflated += OnSectionsPropertiesInflated;
      FinalSection.PropertiesInflated += OnSectionsPropertiesInflated;
      
      // ScrollToCurrentSection runs on the UI thread 0.2 seconds after each Start, so section
      // positions are read after that delay rather than inside the triggering event.
      _scrollToCurrentSectionTimer = Resolver.Instance.Resolve<IUIThreadTimerFactory>().CreateUIThreadTimer(ScrollToCurrentSection, 0.2.Seconds(), false);

      // Before any section expands, the scroll is reset to the top; after expansion the timer
      // scrolls to the section that is now open.
      DetailsSection.BeforeExpanded += OnBeforeSectionExpanded;
      
      QuestionnaireSection.BeforeExpanded += OnBeforeSectionExpanded; 
      
      FinalSection.BeforeExpanded += OnBeforeSectionExpanded;
      
      DetailsSection.AfterExpanded += OnAfterSectionExpanded;
      QuestionnaireSection.AfterExpanded += OnAfterSectionExpanded;
      FinalSection.AfterExpanded += OnAfterSectionExpanded;
    }
    
    /// <summary>
    /// Inflation of a collapsed section's properties does not count: while no section is both
    /// expanded and inflated, the handler stays attached and waits for the next event.
    /// </summary>
    private void OnSectionsPropertiesInflated(object sender, EventArgs eventArgs)
    {
      // Проверяем, что инфлейтнули Properties контента раскрытой секции
      if ((DetailsSection.IsExpanded && DetailsSection.IsPropertiesInflated) || 
          (QuestionnaireSection.IsExpanded && QuestionnaireSection.IsPropertiesInflated) ||
          (FinalSection.IsExpanded && FinalSection.IsPropertiesInflated))
      {
        // отписываемся после проверки, чтобы сработал единоразово
        DetailsSection.PropertiesInflated -= OnSectionsPropertiesInflated;
        QuestionnaireSection.PropertiesInflated -= OnSectionsPropertiesInflated;
        FinalSection.PropertiesInflated -= OnSectionsPropertiesInflated;
        
        // The scroll is deferred through the timer rather than done here, so it uses the layout as
        // it stands 0.2 seconds later.
        _scrollToCurrentSectionTimer?.Start();
      }
    }

    /// <summary>
    /// Attached to each section's AfterExpanded in OnLayoutCreated and detached on destroy.
    /// </summary>
    private void OnAfterSectionExpanded(object sender, EventArgs e)
    {
      _scrollToCurrentSectionTimer?.Start();
    }

    private void OnBeforeSectionExpanded(object sender, EventArgs e)
    {
      // An immediate jump with no animation, so the expansion starts from a known scroll offset of
      // zero.
      ContentScrollView.ScrollTo(0, 0);
    }

    private void ScrollToCurrentSection()
    {
      // Stopping first means one Start gives one scroll, even if the callback returns early below.
      _scrollToCurrentSectionTimer?.Stop();
      
      // Проверяем, что фрагмент уже создался
      if (ContentScrollView == null)
        return;

      // Обязательно нужно остановить контентный скролл, иначе положение 
      // дочерних элементов посчитается неверным
      ViewCompat.StopNestedScroll(ContentScrollView);

      // Checks run in a fixed order, so if several sections report expanded, the earliest one
      // wins; if none is expanded, the scroll is left unchanged.
      if (DetailsSection.IsExpanded)
      {
        ContentScrollView.SmoothScrollTo(0, 0);
      }
      else if (QuestionnaireSection.IsExpanded)
      {
        // GetY is the section's vertical position within its parent as a float; the cast truncates
        // it, for example 412.7 becomes 412.
        ContentScrollView.SmoothScrollTo(0, (int) QuestionnaireSection.GetY());
      }
      else if (FinalSection.IsExpanded)
      {
        ContentScrollView.SmoothScrollTo(0, (int) FinalSection.GetY());
      }
    }

    /// <summary>
    /// The PropertiesInflated handler is not detached here; it removes itself once it has fired.
    /// </summary>
    protected override void OnLayoutDestroy()
    {
      DetailsSection.BeforeExpanded -= OnBeforeSectionExpanded;
      QuestionnaireSection.BeforeExpanded -= OnBeforeSectionExpanded;
      FinalSection.BeforeExpanded -= OnBeforeSectionExpanded;
      
      DetailsSection.AfterExpanded -= OnAfterSectionExpanded;
      QuestionnaireSection.AfterExpanded -= OnAfterSectionExpanded;
      FinalSection.AfterExpanded -= OnAfterSectionExpanded;
      
      _scrollToCurrentSectionTimer?.Dispose();
      
      base.OnLayoutDestroy();
    }

    protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ActivateAccountViewModel>, ActivateAccountViewModel> bindingSet)
    {
      base.CreateBindings(view, bindingSet);

      var titleView = FindViewById<TextView>(Resource.Id.activateAccount_titleTextView);
      var contentRootView = FindViewById <View>(Resource.Id.activateAccount_contentRoot);

      // IsInitialized switches between the content root and the scroll view: while it is false
      // only the content root shows, and once it is true only the scroll view shows.
      bindingSet
        .BindText(titleView, model => model.TitleText)
        .BindDataContext(DetailsSection, model => model.DetailsSectionViewModel)
        .BindDataContext(QuestionnaireSection, model => model.QuestionnaireSectionViewModel)
        .BindDataContext(FinalSection,  model => model.FinalSectionViewModel)
        .BindInvertedVisibility(contentRootView, model => model.IsInitialized)
        .BindVisibility(ContentScrollView, model => model.IsInitialized);
      
      // Both buttons share one command and one text; IsFinalSection shows exactly one of them, the
      // positive style on the final section and the primary style elsewhere.
      bindingSet
        .BindClickAndEnability(ContinueOrActivateButtonPositive, model => model.ContinueOrActivateCommand)
        .BindClickAndEnability(ContinueOrActivateButtonPrimary, model => model.ContinueOrActivateCommand)
        .BindText(ContinueOrActivateButtonPositive, model => model.ContinueOrActivateCommandText)
        .BindText(ContinueOrActivateButtonPrimary, model => model.ContinueOrActivateCommandText)
        .BindVisibility(ContinueOrActivateButtonPositive, vm => vm.IsFinalSection)
        .BindInvertedVisibility(ContinueOrActivateButtonPrimary, vm => vm.IsFinalSection);
    }

    /// <summary>
    /// Each view is looked up again by id on every access, so these return null until the layout
    /// exists, which is why ScrollToCurrentSection checks ContentScrollView.
    /// </summary>
    private ActivateAccountEditableSectionView DetailsSection => FindViewById<ActivateAccountEditableSectionView>(Resource.Id.activateAccountView_detailsSection);
    private ActivateAccountEditableSectionView QuestionnaireSection => FindViewById<ActivateAccountEditableSectionView>(Resource.Id.activateAccountView_questionnaireSection);
    private FinalSectionView FinalSection => FindViewById<FinalSectionView>(Resource.Id.activateAccountView_finalSection);
    private NestedScrollView ContentScrollView => FindViewById<NestedScrollView>(Resource.Id.activateAccount_contentScrollView);
    private Button ContinueOrActivateButtonPositive => FindViewById<Button>(Resource.Id.activateAccountView_continueOrActiveButtonPositive);
    private Button ContinueOrActivateButtonPrimary => FindViewById<Button>(Resource.Id.activateAccountView_continueOrActiveButtonPrimary);
  }
}
