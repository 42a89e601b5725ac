using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using VCE.Managers;
using VCE.ViewModels;

namespace TechnicianHelper
{
    /// <summary>
    /// The main window: one tab per page of RootView.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            DataContext = new RootView();
            InitializeComponent();
        }

        private void Start_Click(object sender, RoutedEventArgs e)
        {
            ((RootView)DataContext).SwitchToTab(TransitionWindows.ScanTheVIN);
        }
    }

    /// <summary>
    /// A TransitionWindows value is its tab's index.
    /// </summary>
    public class PageIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (int)(TransitionWindows)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
