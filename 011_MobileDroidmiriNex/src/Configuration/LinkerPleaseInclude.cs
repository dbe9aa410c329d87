namespace Mobile.Droid.miriNex.Configuration
{
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Globalization;
    using Android.App;
    using Android.Views;
    using Android.Widget;

    /// <summary>
    /// LinkerPleaseInclude is a workaround for Xamarin Linker
    /// The Xamarin Linker removes code from your assemblies, which can have unwanted side effects when you're using reflection
    /// e.g. reflection based libraries like Json.NET or data binding silently failing to work e.g. OnCheckChanged methods not being called
    /// (please see http://developer.xamarin.com/guides/cross-platform/advanced/custom_linking/#Caveats)
    /// 
    /// This is because the Xamarin Linker is not aware of code which uses System.Type.GetProperty(string) or System.Type.GetMethod(string).
    /// The fix is to create a new class (LinkerPleaseInclude) with methods that you directly call from your Setup.cs, which ensures any code 
    /// referred by the methods isn't removed.
    /// 
    /// Note:
    /// You do not need to add each property (i.e. source code like text.TextSize) that you intend to use in your binding,
    /// simply add all the objects you intend to use in your binding e.g. Button.
    /// This will ensure the entire Button class is transferred to your application and all [Export] code in the Button class is available to your binding.
    /// </summary>
    public class LinkerPleaseInclude
    {
        /// <summary>
        /// LinkerPleaseInclude_Binding_1
        /// </summary>
        public void Include(Button button)
        {
            // These methods are never meant to run. Referencing the members here keeps the linker
            // from removing members that binding reaches only through reflection.
            button.Click += (sender, e) => { button.Text = button.Text ?? ""; };
        }

        /// <summary>
        /// LinkerPleaseInclude_Binding_2
        /// </summary>
        public void Include(ImageButton button)
        {
            button.Click += (s, e) => { button.TextAlignment = TextAlignment.Center; };
        }

        /// <summary>
        /// LinkerPleaseInclude_Binding_3
        /// </summary>
        public void Include(CheckBox checkBox)
        {
            // The handler toggles Checked, which would fire the event again if it ever ran; it
            // only needs to exist for the linker.
            checkBox.CheckedChange += (sender, args) => { checkBox.Checked = !checkBox.Checked; };

            checkBox.Checked = !checkBox.Checked;
        }

        /// <summary>
        /// LinkerPleaseInclude_Binding_4
        /// </summary>
        public void Include(Switch @switch)
        {
            @switch.CheckedChange += (sender, args) => { @switch.Checked = !@switch.Checked; };
        }

        /// <summary>
        /// LinkerPleaseInclude_Binding_5
        /// </summary>
        public void Include(View view)
        {
            view.Click += (s, e) => { view.ContentDescription = view.ContentDescription ?? ""; };
            view.LongClick += (s, e) => { view.ContentDescription = view.ContentDescription ?? ""; };
        }

        /// <summary>
        /// LinkerPleaseInclude_Binding_6
        /// </summary>
        public void Include(TextView text)
        {
            text.TextChanged += (sender, args) => { text.Text = text.Text ?? ""; };

            text.Hint = text.Hint ?? "";
            text.Error = text.Error ?? "";

            text.AfterTextChanged += (sender, args) => { };

            text.BeforeTextChanged += (sender, args) => { };
        }

        /// <summary>
        /// LinkerPleaseInclude_Binding_7
        /// </summary>
        public void Include(EditText text)
        {
            text.Text = text.Text ?? "";
        }

        /// <summary>
        /// LinkerPleaseInclude_Binding_8
        /// </summary>
        public void Include(CheckedTextView text)
        {
            text.TextChanged += (sender, args) => { text.Text = text.Text ?? ""; };
            text.Hint = text.Hint ?? "";
        }

        /// <summary>
        /// LinkerPleaseInclude_Binding_9
        /// </summary>
        public void Include(CompoundButton compoundButton)
        {
            compoundButton.CheckedChange += (sender, args) => { compoundButton.Checked = !compoundButton.Checked; };
        }

        /// <summary>
        /// LinkerPleaseInclude_Binding_10
        /// </summary>
        public void Include(SeekBar seekBar)
        {
            // This body is likewise only there for the linker and should not be called.
            seekBar.ProgressChanged += (sender, args) => { seekBar.Progress = seekBar.Progress + 1; };
            seekBar.Max = seekBar.Max;
        }

        /// <summary>
        /// LinkerPleaseInclude_Binding_11
        /// </summary>
        public void Include(Activity activity)
        {
            activity.Title = activity.Title ?? "";
        }

        /// <summary>
        /// LinkerPleaseInclude_Binding_12
        /// </summary>
        public void Include(INotifyCollectionChanged changed)
        {
            changed.CollectionChanged += (s, e) =>
            {
                // Reads every event argument member so that none of them is trimmed.
                string x = $"{e.Action}{e.NewItems}{e.NewStartingIndex}{e.OldItems}{e.OldStartingIndex}";
            };
        }

        /// <summary>
        /// LinkerPleaseInclude_Binding_13
        /// </summary>
        public void Include(INotifyPropertyChanged changed)
        {
            changed.PropertyChanged += (sender, e) => { string x = e.PropertyName; };
        }

        /// <summary>
        /// LinkerPleaseInclude_Console_1
        /// </summary>
        public void Include(ConsoleColor color)
        {
            // Keeps the console members and these ConsoleColor values from being linked away.
            Console.Write("");
            Console.WriteLine("");
            color = Console.ForegroundColor;
            Console.ForegroundColor = ConsoleColor.Red;
            Console.ForegroundColor = ConsoleColor.Yellow;
            Console.ForegroundColor = ConsoleColor.Magenta;
            Console.ForegroundColor = ConsoleColor.White;
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.ForegroundColor = ConsoleColor.DarkGray;
        }

        /// <summary>
        /// LinkerPleaseInclude_Calendars_1
        /// </summary>
        public void Include()
        {
            // Creating each calendar keeps its type, so cultures that use these calendars still
            // work once linked.
            var c3 = new ChineseLunisolarCalendar();
            var c6 = new HebrewCalendar();
            var c7 = new HijriCalendar();
            var c10 = new JapaneseCalendar();
            var c11 = new JapaneseLunisolarCalendar();
            var c12 = new KoreanCalendar();
            var c13 = new KoreanLunisolarCalendar();
            var c15 = new PersianCalendar();
            var c16 = new TaiwanCalendar();
            var c17 = new TaiwanLunisolarCalendar();
            var c18 = new ThaiBuddhistCalendar();
            var c20 = new UmAlQuraCalendar();
        }
        
        /// <summary>
        /// LinkerPleaseInclude_ProgressBar
        /// </summary>
        public void Include(ProgressBar progressBar)
        {
            // Keeps the setters for these properties so bindings can reach them.
            progressBar.IndeterminateDrawable = null;
            progressBar.IndeterminateTintList = null;           
        }
    }
}
