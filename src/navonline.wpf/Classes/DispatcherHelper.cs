/*
 * Runs actions on the WPF application's dispatcher thread, or runs them directly or on the thread
 * pool when there is no current application or dispatcher. SafeInvoke and InvokeOnUI block until
 * the action finishes, but SafeInvoke runs it inline when the caller already has dispatcher
 * access. SafeInvokeAsync queues the action and returns at once. ForceUIUpdate pumps the current
 * thread's dispatcher until queued Render-priority work has run.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using System.Windows.Threading;

namespace navonline.wpf.Classes;

/// <summary>
/// Helper class for UI thread operations
/// </summary>
[ExcludeFromCodeCoverage]
public static class DispatcherHelper
{
    [ExcludeFromCodeCoverage]
    public static void SafeInvoke(Action action)
    {
        // CheckAccess is true on the dispatcher's own thread, so that case skips marshalling and
        // runs the action inline.
        if (System.Windows.Application.Current?.Dispatcher != null && !System.Windows.Application.Current.Dispatcher.CheckAccess())
        {
            System.Windows.Application.Current.Dispatcher.Invoke(action);
        }
        else
        {
            // This branch also runs when no application exists, so the action then runs on the
            // calling thread.
            action();
        }
    }

    [ExcludeFromCodeCoverage]
    public static void SafeInvokeAsync(Action action)
    {
        // Queued on the UI thread from any thread, the UI thread too.
        if (System.Windows.Application.Current?.Dispatcher != null)
        {
            System.Windows.Application.Current.Dispatcher.BeginInvoke(action);
        }
        else
        {
            // No application: the action runs on the thread pool, so it must not touch UI elements.
            System.Threading.Tasks.Task.Run(action);
        }
    }

    [ExcludeFromCodeCoverage]
    public static void InvokeOnUI(Action action)
    {
        if (System.Windows.Application.Current?.Dispatcher != null)
        {
            System.Windows.Application.Current.Dispatcher.Invoke(action);
        }
        else
        {
            // Without an application the action runs synchronously on the calling thread.
            action();
        }
    }
    
    public static void InvalidateRequerySuggested()
    {
        // The requery is raised through the dispatcher so that bound commands re-evaluate
        // CanExecute on the UI thread.
        DispatcherHelper.InvokeOnUI(CommandManager.InvalidateRequerySuggested);
    }
    
    [ExcludeFromCodeCoverage]
    public static void ForceUIUpdate()
    {
        // PushFrame runs a nested message loop until this frame's Continue is false. The
        // Render-priority callback clears Continue, so pending work at Render priority and above
        // runs before the call returns.
        DispatcherFrame frame = new DispatcherFrame();
        Dispatcher.CurrentDispatcher.BeginInvoke(priority: DispatcherPriority.Render
            , method: new DispatcherOperationCallback(p =>
            {
                frame.Continue = false;
                return null;
            }), arg: null);
        
        Dispatcher.PushFrame(frame);
    }
}
