/*
 * Builds an editable text field whose end icon opens a modal dropdown of suggested values. Picking
 * an entry writes its text into the field and closes the list. Edits are forwarded as TextChanged,
 * except while the text ends with the UI culture's decimal separator. When
 * HoldItemSourceOnPickerVisible is set, a new item source that arrives while the list is open is
 * held and applied on dismiss. Listeners are attached on attach; detach removes them, dismisses
 * the popup and sets a flag so later show requests are ignored.
 */
using System;
using System.Collections;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.TextField;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.Spinner;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.SizeEditableBindableSpinner")]
    public sealed class SizeEditableBindableSpinner : FrameLayout, View.IOnClickListener
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SizeEditableBindableSpinner));

        private readonly ListPopupWindow _listPopupWindow;

        /// <summary>
        /// Holds an item source that is waiting for the popup to close. It is null when nothing is
        /// pending, and only the latest value is kept.
        /// </summary>
        private IEnumerable _actualItemSource;
        /// <summary>
        /// Starts as true, so the popup can open until AllowEdit is set to false.
        /// </summary>
        private bool _allowEdit = true;
        private bool _detached;
        /// <summary>
        /// Set only by DisableError and never reset.
        /// </summary>
        private bool _errorDisabled;

        public SizeEditableBindableSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            LayoutInflater.From(context).Inflate(Resource.Layout.layout_bindable_spinner, this, true);

            // Copies the XML inputType attribute onto the edit text, defaulting to InputTypes.Null
            // when the attribute is absent.
            InitInputType(context, attrs);

            _listPopupWindow = new ListPopupWindow(
                context,
                attrs,
                Resource.Attribute.autoCompleteTextViewStyle)
            {
                AnchorView = this,
                Modal = true,
                PromptPosition = ListPopupWindow.PromptPositionAbove
            };

            // Dropdown rows and item views use the same layout.
            Adapter = new BindableSpinnerAdapter(context)
            {
                Owner = this,
                DropDownItemTemplateId = Resource.Layout.layout_spinner_item,
                ItemTemplateId = Resource.Layout.layout_spinner_item
            };

            _listPopupWindow.SetAdapter(Adapter);
        }

        public BindableSpinnerAdapter Adapter { get; }

        [UsedImplicitly]
        public event EventHandler TextChanged;

        public string LabelText
        {
            get => TextInputLayout.Hint;
            set => TextInputLayout.Hint = value;
        }

        public string Text
        {
            [UsedImplicitly]
            get => EditText.Text;
            set => EditText.Text = value;
        }

        public string Error
        {
            get => TextInputLayout.Error;

            set
            {
                // When errors are disabled, a non-empty message is replaced by blank spaces, so
                // the layout still receives an error but shows no readable text. An empty value is
                // passed through and clears the error.
                if (_errorDisabled && value.HasChars())
                {
                    TextInputLayout.Error = "       ";
                }
                else
                {
                    TextInputLayout.Error = value;
                }
            }
        }

        public IEnumerable ItemsSource
        {
            [UsedImplicitly]
            get => Adapter.ItemsSource;

            set
            {
                // A value is deferred only when holding is enabled and the popup is showing. If
                // holding is off, the adapter is updated immediately even while the list is open.
                if (HoldItemSourceOnPickerVisible && _listPopupWindow.IsShowing)
                {
                    _actualItemSource = value;
                }
                else
                {
                    Adapter.ItemsSource = value;
                }
            }
        }

        public bool HoldItemSourceOnPickerVisible { private get; set; }

        public bool AllowEdit
        {
            get => _allowEdit;

            set
            {
                _allowEdit = value;
                // TryShowPopup also checks this flag, so turning editing off both disables the
                // layout and blocks the dropdown.
                TextInputLayout.Enabled = _allowEdit;
            }
        }

        /// <summary>
        /// Called by the end icon, whose click listener is set to this control on attach.
        /// </summary>
        public void OnClick(View c)
        {
            TryShowPopup();
        }

        public void SetHint(string value)
        {
            TextInputLayout.Hint = value;
        }

        private void InitInputType(Context context, IAttributeSet attrs)
        {
            using var a = context.ObtainUnsortedStyledAttributes(attrs, new[] { Android.Resource.Attribute.InputType });

            // Index 0 refers to the only attribute requested above.
            EditText.InputType = a.Array.GetEnum(0, InputTypes.Null);
        }

        public void SetFilters(IInputFilter[] filters)
        {
            EditText.SetFilters(filters);
        }

        private void OnPopupWindowItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Setting Text goes through OnTextChanged, so picking an item can raise TextChanged.
            Text = Adapter.GetItemText(e.Position);

            _listPopupWindow.Dismiss();
        }

        private void UpdateSelectedValue(string value)
        {
            // GetItemIndex returns -1 when the text matches no item, and the current selection is
            // then left unchanged.
            var selectedItemIndex = Adapter.GetItemIndex(value);
            if (selectedItemIndex != -1)
            {
                _listPopupWindow.SetSelection(selectedItemIndex);
            }
        }

        private void TryShowPopup()
        {
            if (!AllowEdit)
            {
                return;
            }

            if (_listPopupWindow == null)
            {
                _logger.Warn("CTXM-9047. _listPopupWindow is null");
                return;
            }

            if (_detached)
            {
                _logger.Warn("CTXM-9047. Try show popup after detached.");
                return;
            }

            // NotNeeded stops the popup from taking keyboard input. ChoiceMode is set after Show
            // because the popup's ListView is created only when the popup is shown.
            _listPopupWindow.InputMethodMode = ListPopupWindowInputMethodMode.NotNeeded;
            _listPopupWindow.Show();
            _listPopupWindow.ListView.ChoiceMode = ChoiceMode.Single;
            // Highlights the entry that matches the text currently in the field.
            UpdateSelectedValue(Text);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            _detached = false;

            EditText.TextChanged += OnTextChanged;
            _listPopupWindow.ItemClick += OnPopupWindowItemClick;
            _listPopupWindow.DismissEvent += OnPopupWindowDismissEvent;
            // The null-conditional guards against the inflated layout having no TextLayout.
            TextInputLayout?.SetEndIconOnClickListener(this);
        }

        private void OnPopupWindowDismissEvent(object sender, EventArgs e)
        {
            // By this point the popup is no longer showing, so assigning through ItemsSource sends
            // the held source straight to the adapter. The field is then cleared.
            if (!_listPopupWindow.IsShowing && _actualItemSource != null)
            {
                ItemsSource = _actualItemSource;
                _actualItemSource = null;
            }
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            // For example, with "," as the separator, "1," raises nothing while "1,5" raises
            // TextChanged, so listeners never see a half-typed decimal.
            if (EditText.Text?.EndsWith(System.Globalization.CultureInfo.DefaultThreadCurrentUICulture.NumberFormat
                    .NumberDecimalSeparator) == true)
            {
                return;
            }

            TextChanged?.Invoke(this, e);
        }

        protected override void OnDetachedFromWindow()
        {
            // The flag makes TryShowPopup ignore show requests that arrive after the view has left
            // its window.
            _detached = true;
            EditText.TextChanged -= OnTextChanged;
            _listPopupWindow.ItemClick -= OnPopupWindowItemClick;
            _listPopupWindow.DismissEvent -= OnPopupWindowDismissEvent;
            // Closing the popup here stops it from outliving the window of its anchor view.
            _listPopupWindow.Dismiss();

            TextInputLayout?.SetEndIconOnClickListener(null);

            base.OnDetachedFromWindow();
        }

        public void DisableError()
        {
            _errorDisabled = true;
        }

        /// <summary>
        /// Both views are looked up with FindViewById on every access and are not cached.
        /// </summary>
        private TextInputLayout TextInputLayout => FindViewById<TextInputLayout>(Resource.Id.TextLayout);
        private AutoCompleteTextView EditText => FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextView);
    }
}
