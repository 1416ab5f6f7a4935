using System;
using System.Windows.Threading;

namespace Zenrira.App.Helpers
{
    /// <summary>
    /// Debounce for Dispatcher calls with Timer
    /// adding ability to inject a dispatcher
    /// </summary>
    public class DebounceDispatcher
    {
        DispatcherTimer timer;
        DateTime timerStarted { get; set; } = DateTime.UtcNow.AddYears(-1);

        /// <summary>
        /// Each call restarts the countdown, and action runs once with param only after interval
        /// milliseconds pass without another call. Example: calls at 0, 200 and 400 ms with
        /// interval 300 fire once, near 700 ms.
        /// </summary>
        public void Debounce(int interval, Action<object> action,
                object param = null,
                DispatcherPriority priority = System.Windows.Threading.DispatcherPriority.ApplicationIdle,
                Dispatcher disp = null)
        {
            // kill pending timer and pending ticks
            timer?.Stop();
            timer = null;

            if (disp == null)
                disp = Dispatcher.CurrentDispatcher;

            // timer is recreated for each event and effectively
            // resets the timeout. Action only fires after timeout has fully
            // elapsed without other events firing in between
            timer = new DispatcherTimer(TimeSpan.FromMilliseconds(interval), priority, (s, e) =>
            {
                if (timer == null)
                    return;

                timer?.Stop();
                timer = null;
                action.Invoke(param);

            }, disp);

            timer.Start();
        }
    }
}
