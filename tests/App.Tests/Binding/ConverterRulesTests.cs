/*
 * Checks single converters by calling Convert and ConvertBack directly with a value and a
 * parameter, with no binding involved. The culture-dependent tests pin en-US for their run and
 * restore the previous culture in finally, so separators are the same whatever culture the machine
 * uses.
 */
using System.Globalization;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Core.Binding.Converters;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Converters;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Converters;
using Xunit;

namespace App.Tests.Binding
{
    // The rules of the converters the views bind through.
    public class ConverterRulesTests
    {
        [Fact]
        public void Texts_formats_and_dashes()
        {
            var culture = CultureInfo.CurrentCulture;
            // en-US fixes a comma as the group separator and a dot as the decimal point; the
            // expected texts below depend on both.
            CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
            try
            {
                // The parameter is a composite format: n2 adds grouping and two decimals, so
                // 1234.5m becomes "1,234.50", followed by " USD". With no parameter the value is
                // shown unformatted.
                Assert.Equal("1,234.50 USD", StringFormatConverter.Instance.Convert(1234.5m, "{0:n2} USD"));
                Assert.Equal("1234.5", StringFormatConverter.Instance.Convert(1234.5m, null));
                Assert.Equal("-", NullOrEmptyStringToDashStringConverter.Instance.Convert(null, null));
                Assert.Equal("-", NullOrEmptyStringToDashStringConverter.Instance.Convert("", null));
                Assert.Equal("note", NullOrEmptyStringToDashStringConverter.Instance.Convert("note", null));
                Assert.Equal("Buy", ObjectToStringConverter.Instance.Convert(TradeSide.Buy, null));
                // Null becomes an empty text, not a dash; the dash belongs only to the other
                // converter.
                Assert.Equal("", ObjectToStringConverter.Instance.Convert(null, null));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Typed_numbers_go_back_to_the_view_model_and_text_that_is_no_number_is_none()
        {
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
            try
            {
                Assert.Equal("0.25", DecimalToStringConverter.Instance.Convert(0.25m, null));
                Assert.Equal("", DecimalToStringConverter.Instance.Convert(null, null));
                // Text goes back as a decimal. Text that is not a number, and empty text, both
                // give null rather than zero.
                Assert.Equal(1.75m, DecimalToStringConverter.Instance.ConvertBack("1.75", null));
                Assert.Null(DecimalToStringConverter.Instance.ConvertBack("abc", null));
                Assert.Null(DecimalToStringConverter.Instance.ConvertBack("", null));
                // 3.9m goes back as 3, so the fraction is cut off rather than rounded.
                Assert.Equal(3, IntToDecimalConverter.Instance.ConvertBack(3.9m, null));
                Assert.Equal(false, InvertedBooleanConverter.Instance.Convert(true, null));
                Assert.Equal(true, InvertedBooleanConverter.Instance.ConvertBack(false, null));
                // Input of the wrong type yields the UnsetValue sentinel itself, which is checked
                // by reference.
                Assert.Same(BindingConstant.UnsetValue, IntToStringConverter.Instance.Convert("not an int", null));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Order_icons_follow_side_and_type_and_other_types_show_the_market_icon()
        {
            // Wraps the side and type in one value and casts the converter's result to a drawable
            // id.
            int Icon(TradeSide side, OrderType type) => (int)TradeSideAndOrderTypeToImageIdConverter.Instance.Convert(new TradeSideAndOrderType(side, type), null);

            Assert.Equal(Resource.Drawable.ic_order_buytolimit, Icon(TradeSide.Buy, OrderType.Limit));
            Assert.Equal(Resource.Drawable.ic_order_selltostop_mirrored, Icon(TradeSide.Sell, OrderType.Stop));
            Assert.Equal(Resource.Drawable.ic_order_selltostoplimit_mirrored, Icon(TradeSide.Sell, OrderType.StopLimit));
            // Sell icons are the mirrored ones. MarketRange is neither a limit nor a stop type, so
            // it gets the market icon.
            Assert.Equal(Resource.Drawable.ic_order_selltomarket_mirrored, Icon(TradeSide.Sell, OrderType.MarketRange));
        }
    }
}
