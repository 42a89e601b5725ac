/*
 * Wraps a caller-supplied action and optional predicate as a WPF command, so a view can bind
 * buttons to view-model logic. Whether the command is enabled is asked again each time WPF's
 * command manager suggests a requery.
 */
using System;
using System.Windows.Input;

namespace VCE.ViewModels
{
    /// <summary>
    /// An ICommand that runs an action with the command parameter. CanExecuteChanged goes through
    /// CommandManager.RequerySuggested.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> m_Execute;
        private readonly Predicate<object> m_CanExecute;

        public RelayCommand(Action<object> Execute, Predicate<object> CanExecute)
        {
            m_Execute = Execute;
            m_CanExecute = CanExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object Parameter)
        {
            // A null predicate leaves the command always enabled. Execute itself does not consult
            // CanExecute.
            return m_CanExecute == null || m_CanExecute(Parameter);
        }

        public void Execute(object Parameter)
        {
            m_Execute(Parameter);
        }
    }
}
