/*
 * Resolves an EnvironmentType to a Color by passing one of two fixed integers to the
 * GetMaterialColor extension on the View given at construction. Because each converter is tied to
 * one View, there is no shared instance.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Core.Binding.Converters;
using Common.Domain.Account;
using Mobile.Droid.miriNex.Views.Extensions;
using System;


namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public class EnvironmentTypeToIconColorConverter : ValueConverter<EnvironmentType, Color>
    {
        /// <summary>
        /// Every colour lookup goes through this view, so a converter serves only the view it was
        /// built with.
        /// </summary>
        private readonly View _view;

        public EnvironmentTypeToIconColorConverter(View view)
        {
            _view = view;
        }

        protected override Color TypedConvert(EnvironmentType value, object? parameter)
        {
            // Values other than Demo or Live throw ArgumentOutOfRangeException before any colour
            // is looked up.
            return value switch
            {
                EnvironmentType.Demo => _view.GetMaterialColor(2130903298),
                EnvironmentType.Live => _view.GetMaterialColor(2130903323),
                _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
            };
        }
    }
}
