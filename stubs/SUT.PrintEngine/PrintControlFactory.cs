// Stand-in for the print-preview library SUT.PrintEngine: a preview window on WPF's own
// FlowDocumentReader, which prints through WPF's PrintDialog.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using SUT.PrintEngine.ViewModels;

namespace SUT.PrintEngine.ViewModels
{
    public interface IFlowDocumentPrintControlViewModel
    {
        void ShowPrintPreview(FlowDocument Document);
    }

    internal class FlowDocumentPrintControlViewModel : IFlowDocumentPrintControlViewModel
    {
        /// <summary>
        /// Shows the document in a modal preview window with a Print button.
        /// </summary>
        public void ShowPrintPreview(FlowDocument Document)
        {
            FlowDocumentReader reader = new FlowDocumentReader { Document = Document };
            Button print = new Button { Content = "Print" };
            print.Click += (sender, e) => reader.Print();
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(print, Dock.Top);
            panel.Children.Add(print);
            panel.Children.Add(reader);
            new Window { Title = "Print Preview", Content = panel, Width = 900, Height = 700 }.ShowDialog();
        }
    }
}

namespace SUT.PrintEngine.Utils
{
    public static class PrintControlFactory
    {
        public static IFlowDocumentPrintControlViewModel Create(FlowDocument Document)
        {
            return new FlowDocumentPrintControlViewModel();
        }
    }
}
