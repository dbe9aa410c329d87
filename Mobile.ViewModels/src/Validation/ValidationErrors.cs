using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Mobile.ViewModels.Validation
{
    /// <summary>
    /// Validation messages by property name; a missing or empty message means the property is valid.
    /// Raises PropertyChanged for the indexer ("Item[]") and HasErrors on every change.
    /// </summary>
    public sealed class ValidationErrors : INotifyPropertyChanged
    {
        private readonly Dictionary<string, string> _errors = new Dictionary<string, string>();

        public event PropertyChangedEventHandler PropertyChanged;

        public string this[string propertyName]
        {
            get => _errors.TryGetValue(propertyName, out var error) ? error : null;
            set
            {
                if (this[propertyName] == value)
                    return;
                if (string.IsNullOrEmpty(value))
                    _errors.Remove(propertyName);
                else
                    _errors[propertyName] = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item[]"));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(HasErrors)));
            }
        }

        public bool HasErrors => _errors.Values.Any(e => !string.IsNullOrEmpty(e));

        public void Clear()
        {
            foreach (var name in _errors.Keys.ToList())
                this[name] = null;
        }
    }
}
