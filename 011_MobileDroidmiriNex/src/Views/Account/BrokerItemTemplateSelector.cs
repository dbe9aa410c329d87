/*
 * Tells a combo box list how to draw the rows of a broker selector. Each row view model is mapped
 * to a numeric view type, that type to a layout resource, and the type to a factory that builds
 * the row view. The row kinds are group headers, separators and brokers. Only broker rows are
 * clickable, and the closed combo box always shows its selection with the broker row layout.
 */
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.CreateAccount;
using System;

namespace Mobile.Droid.miriNex.Views.Account
{
	public class BrokerItemTemplateSelector : IExtendedTemplateSelectorForComboBox
	{
		/// <summary>
		/// These ids link the three switch statements below, so they must stay distinct and appear
		/// in all three.
		/// </summary>
		private const int BrokerGroupItemId = 0;
		private const int SeparatorItemId = 1;
		private const int BrokerItemId = 2;

		public int GetItemViewType(object viewModel)
		{
			// The cases are tested in order, so a view model that implements more than one of
			// these interfaces takes the first matching id.
			switch (viewModel)
			{
				case IBrokerGroupItemSelectorViewModel _:
					return BrokerGroupItemId;
				case IBrokerSeparatorSelectorViewModel _:
					return SeparatorItemId;
				case IBrokerItemSelectorViewModel _:
					return BrokerItemId;
				default:
					// Any other view model type, including null, throws here.
					throw new ArgumentOutOfRangeException();
			}
		}

		public int GetItemLayoutId(int viewTypeId)
		{
			switch (viewTypeId)
			{
				case BrokerGroupItemId:
					return Resource.Layout.broker_item_group_view;
				case SeparatorItemId:
					return Resource.Layout.broker_item_separator_view;
				case BrokerItemId:
					return Resource.Layout.broker_item_view;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		public Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> GetViewCreator(int viewType)
		{
			switch (viewType)
			{
				case BrokerGroupItemId:
					return CreateBrokerSelectorBrokerGroupItemView;
				case SeparatorItemId:
					return CreateBrokerSelectorSeparatorView;
				case BrokerItemId:
					return CreateBrokerSelectorBrokerItemView;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}
		
		/// <summary>
		/// Group headers and separators return false, so they cannot be picked as the selection.
		/// </summary>
		public bool IsClickable(object viewModel) => viewModel is IBrokerItemSelectorViewModel;

		public BaseListItemView CreateSelectedItem(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent)
		{
			// A null dataContext fails this check, and then GetType throws a
			// NullReferenceException instead of the ArgumentException.
			if (!(dataContext is IBrokerSelectorViewModel))
			{
				throw new ArgumentException(dataContext.GetType().ToString());
			}

			// This view is initialized here before it is returned, whereas the row factories below
			// return views without calling Initialize.
			var view = new BrokerSelectorBrokerItemView(layoutInflaterHolder, dataContext, parent, Resource.Layout.broker_item_view);
			view.Initialize();
			return view;
		}

		private static BaseListItemView CreateBrokerSelectorBrokerGroupItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
		{
			return new BrokerSelectorBrokerGroupItemView(layoutInflaterHolder, dataContext, parent, templateId);
		}

		private static BaseListItemView CreateBrokerSelectorSeparatorView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
		{
			return new BrokerSelectorSeparatorView(layoutInflaterHolder, dataContext, parent, templateId);
		}
		private static BaseListItemView CreateBrokerSelectorBrokerItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
		{
			return new BrokerSelectorBrokerItemView(layoutInflaterHolder, dataContext, parent, templateId);
		}
	}
}
