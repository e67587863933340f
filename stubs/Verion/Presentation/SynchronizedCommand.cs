// Stand-in for the Verion framework's command: runs an Action or a Func<Task>; a command made to
// run one execution at a time ignores a new one while the last has not ended.
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Verion.Presentation.View
{
    public enum SynchronizationBehavior
    {
        None,
        ContinueOnUiThread,
        CurrentSynchronizationContext,
        ExecuteOneAtATime
    }

    public class SynchronizedCommand : ICommand
    {
        private readonly Func<Task> executar;
        private readonly bool umaDeCadaVez;
        private Task execucao = Task.CompletedTask;

        public SynchronizedCommand(Func<Task> execute, SynchronizationBehavior behavior = SynchronizationBehavior.None, bool oneAtATime = false)
        {
            executar = execute;
            umaDeCadaVez = oneAtATime || behavior == SynchronizationBehavior.ExecuteOneAtATime;
        }

        public SynchronizedCommand(Action execute, SynchronizationBehavior behavior = SynchronizationBehavior.None, bool oneAtATime = false)
            : this(() =>
            {
                execute();
                return Task.CompletedTask;
            }, behavior, oneAtATime)
        {
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter)
        {
            if (umaDeCadaVez && !execucao.IsCompleted)
            {
                return;
            }

            execucao = executar();
        }
    }
}
