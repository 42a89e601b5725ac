using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Media;

namespace VCE.ObjectClasses
{
    /// <summary>
    /// A node of the coloured results tree. It holds the display text, colour, icon, expand, select
    /// and check state, and child rows.
    /// </summary>
    public class GenericRowObject : INotifyPropertyChanged
    {
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public event PropertyChangedEventHandler PropertyChanged;

        private Brush _Foreground;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public GenericRowObject()
        {
            _ChildList = new List<GenericRowObject>();

            // Rows start with opaque black text (ARGB FF,00,00,00).
            _Foreground = (SolidColorBrush)new BrushConverter().ConvertFromString("#FF000000");
           
        }

        /// <summary>
        /// The string is parsed by BrushConverter, for example "#AARRGGBB" or a named colour. An
        /// unparsable string makes the converter throw.
        /// </summary>
        public void SetNodeForegroundValue(String Colour)
        {
           Foreground = (SolidColorBrush)new BrushConverter().ConvertFromString(Colour);
        }

        public void SetNodeForegroundError()
        {
            // Error rows use an opaque red of R=FF, G=40, B=45.
            Foreground = (SolidColorBrush)new BrushConverter().ConvertFromString("#FFFF4045");
        }

        /// <summary>
        /// If Value is null, empty or whitespace, only the title is shown. Otherwise the result is
        /// e.g. Title "RPM" with Value "800" giving "RPM: 800".
        /// </summary>
        public string DisplayName
        {
            get
            {
                if ((string.IsNullOrWhiteSpace(this.Value)))
                {
                    return Title;
                }
                return string.Format("{0}: {1}", Title, Value);
            }
        }

        public Brush Foreground
        {

            get
            {
                return _Foreground;
            }
            set
            {
                // Unlike the other setters, this one raises a notification even when the brush is
                // unchanged.
                _Foreground = value;
                OnPropertyChanged("Foreground");
            }


        }


        private string _Title;
        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                // Title and Value also raise DisplayName, so the bound text refreshes whenever
                // either part changes.
                _Title = value;
                OnPropertyChanged("Title");
                OnPropertyChanged("DisplayName");
            }
        }

        private string _Value;
        public string Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
                OnPropertyChanged("Value");
                OnPropertyChanged("DisplayName");
            }
        }

        private Uri _ImageSource;
        public Uri ImageSource
        {
            get
            {
                return _ImageSource;
            }
            set
            {
                // Uri overloads != to compare by value, so assigning an equal Uri raises no
                // notification.
                if (value != _ImageSource)
                {
                    _ImageSource = value;
                    OnPropertyChanged("ImageSource");
                }
            }
        }

        private bool _IsExpanded;
        public bool IsExpanded
        {
            get
            {
                return _IsExpanded;
            }
            set
            {
                if (_IsExpanded != value)
                {
                    _IsExpanded = value;
                    OnPropertyChanged("IsExpanded");
                }
            }
        }

        private bool _IsSelected;
        public bool IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                if (_IsSelected != value)
                {
                    _IsSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DevComponents.WPF.Controls.AdvTreeNodeCheckBoxType _CheckBox;
        /// <summary>
        /// Changes to this property raise no notification, so it has to be set before the row is
        /// bound.
        /// </summary>
        public DevComponents.WPF.Controls.AdvTreeNodeCheckBoxType CheckBox
        {
            get { return _CheckBox; }
            set { _CheckBox = value; }
        }

        private bool? _IsChecked;
        public bool? IsChecked
        {
            get
            {
                return _IsChecked;
            }
            set
            {
                if (_IsChecked != value)
                {
                    _IsChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<GenericRowObject> _ChildList;

        /// <summary>
        /// Children are kept in insertion order. Duplicates and null are not rejected.
        /// </summary>
        public void AddChild(GenericRowObject Child)
        {
            _ChildList.Add(Child);
        }

        /// <summary>
        /// Each read returns a new collection copied from the child list. AddChild raises no change
        /// notification, so a bound tree shows new children only after Children is read again.
        /// </summary>
        public ObservableCollection<GenericRowObject> Children
        {
            get
            {
                return new ObservableCollection<GenericRowObject>(_ChildList);
            }
        }


        public override string ToString()
        {
            return DisplayName;
        }
    }
}
