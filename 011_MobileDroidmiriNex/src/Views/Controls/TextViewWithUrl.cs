/*
 * Displays a text pattern with one clickable segment. The pattern's "{0}" marker is replaced by
 * the placeholder text, wrapped in a span that executes the bound Command when tapped. The text is
 * rebuilt whenever the pattern or placeholder changes, but only once both are set, so the two
 * setters can be called in either order.
 */
#nullable enable
using System;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using AndroidX.AppCompat.Widget;
using Core.Binding.Attributes;
using Core.Binding.Core;
using Core.Framework.Extension.Application.Instrumentation.Log;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Views.Controls.HtmlTextView.TagsAndStyles;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("mirinex.TextViewWithUrl")]
	public sealed class TextViewWithUrl : AppCompatTextView
	{
		private string? _pattern;
		private string? _urlPlaceholder;
		
		public TextViewWithUrl(Context context) : base(context)
		{
		}

		public TextViewWithUrl(Context context, IAttributeSet? attrs) : base(context, attrs)
		{
		}

		[SetToNullAfterBindingAttribute]
		public IMobileCommand? Command { get; [UsedImplicitly] set; }

		public void SetPattern(string value)
		{
			_pattern = value;
			SetText();
		}

		public void SetUrlPlaceholder(string? value)
		{
			_urlPlaceholder = value;
			SetText();
		}

		private void SetText()
		{
			if (_pattern is null || _urlPlaceholder is null) return;
			try
			{
				// Only the first and last parts are used. For example, "Read {0} now" gives "Read
				// " before the link and " now" after it.
				var parts = _pattern.Split("{0}", StringSplitOptions.None);
				var before = parts.First();
				var urlPlaceholder = $"{_urlPlaceholder}";
				var after = parts.Last();
				var spannableForInsert = new SpannableString(urlPlaceholder);
				// ExclusiveExclusive keeps the span from spreading over text inserted at its
				// edges.
				spannableForInsert.SetSpan(new ActionUrlSpan(urlPlaceholder, HandleUrlClicked), 0, urlPlaceholder.Length,
					SpanTypes.ExclusiveExclusive);
				var spannableTextBuilder = new SpannableStringBuilder();
				spannableTextBuilder.Append(before);
				spannableTextBuilder.Append(spannableForInsert);
				spannableTextBuilder.Append(after);

				var sp = new SpannableString(spannableTextBuilder);

				// LinkMovementMethod routes taps on the clickable span to its handler; without it
				// the link would not react.
				MovementMethod = LinkMovementMethod.Instance;
				TextFormatted = sp;
			}
			catch (Exception e)
			{
				var logger = LoggerFactory.GetClassLogger(nameof(TextViewWithUrl));
				logger.Info($"pattern: `{_pattern}` placeholder: `{_urlPlaceholder}`");
				logger.Info(e);
				logger.DevError("Exception during setting text with url");
			}
		}

		private void HandleUrlClicked()
		{
			Command?.Execute();
		}
	}
}
