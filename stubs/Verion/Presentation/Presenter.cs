// Stand-in for the Verion framework's presenter contracts: a page is the presenter of its view
// model, and a run of the view model ends when it calls Finish.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Verion.Presentation.View
{
    public interface PresenterHandle
    {
        string Title { get; }
    }

    /// <summary>What the navigation hands to a run; Sprayer reads nothing from it.</summary>
    public sealed class PresentationExecutionContext
    {
    }
}

namespace Verion.Presentation.View.UseCase
{
    public interface LifecycleStep<TInput, TOutput>
    {
    }

    public interface Presenter<TInput, TOutput>
    {
        Task<TOutput> RunAsync(TInput input, PresentationExecutionContext context, CancellationToken cancellationToken = default);
    }

    public interface PresenterBase<TPresentationModel, TInput, TOutput> : Presenter<TInput, TOutput>, PresenterHandle, IDisposable
    {
        TPresentationModel ModeloApresentacao { get; }
    }

    /// <summary>
    /// A view model's run: RunAsync returns a task that the next Finish completes with its value.
    /// </summary>
    public abstract class PresentationModelBase<TInput, TOutput>
    {
        private TaskCompletionSource<TOutput> execucao;

        public async Task<TOutput> RunAsync(TInput input, PresentationExecutionContext context, CancellationToken cancellationToken = default)
        {
            var atual = execucao = new TaskCompletionSource<TOutput>();
            using (cancellationToken.Register(() => atual.TrySetCanceled()))
            {
                await OnRunStarting(input);
                return await atual.Task;
            }
        }

        protected virtual Task OnRunStarting(TInput input) => Task.CompletedTask;

        /// <summary>Completes the pending run with the value; with no run pending it does nothing.</summary>
        protected Task Finish(TOutput output)
        {
            var atual = execucao;
            execucao = null;
            atual?.TrySetResult(output);
            return Task.CompletedTask;
        }
    }
}

namespace Verion.Presentation.View.Global
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class NotNullAttribute : Attribute
    {
    }
}

namespace Verion.Presentation.View
{
    using Verion.Presentation.View.UseCase;

    /// <summary>The older form of a presenter: a page that runs its ViewModel.</summary>
    public interface IPresenterHandleBase<TViewModel> : Presenter<Void, Void>, PresenterHandle, IDisposable
    {
        TViewModel ViewModel { get; }
    }
}
