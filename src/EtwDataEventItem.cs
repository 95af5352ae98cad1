/*
 * Wraps one ETW event as a tree node for display, with an on/off flag that raises change
 * notifications when it actually changes. The provider and event ids are read from the wrapped
 * event's header on each access rather than copied. The class never adds to Children itself; the
 * collection starts empty.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using EtwConsumer;

namespace EtwDataViewer.Common
{
    public class EtwDataEventItem : INotifyPropertyChanged
    {
        private readonly EtwDataEvent _event;
        private bool _isEnabled;
        private readonly ObservableCollection<EtwDataEventItem> _children;

        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                SetProperty(ref _isEnabled, value);
            }
        }

        public System.Guid ProviderId
        {
            get
            {
                return _event.Header.ProviderId;
            }
        }

        public int EventId
        {
            get
            {
                return _event.Header.EventId;
            }
        }

        public EtwDataEvent Content
        {
            get
            {
                return _event;
            }
        }

        public ObservableCollection<EtwDataEventItem> Children
        {
            get
            {
                return _children;
            }
        }

        public EtwDataEventItem(EtwDataEvent root)
        {
            // This runs before any handler can be attached, so switching the flag from its default
            // false to true raises nothing.
            IsEnabled = true;
            _event = root;
            _children = new ObservableCollection<EtwDataEventItem>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills name with the calling property, for example "IsEnabled".
        /// Assigning the value the field already holds changes nothing and raises no event.
        /// </summary>
        private void SetProperty<T>(ref T field, T value, [CallerMemberName] string name = "")
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
