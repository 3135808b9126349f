/*
 * Hosts a MainViewModel on its own dispatcher thread, and the test thread reaches it only through
 * OnUi, which queues the work and blocks until it has run. The dispatcher thread's synchronization
 * context posts back to the same queue. So the animation handler's code after its delay also runs
 * there, interleaved with the test's calls. Selections flow from Player.IsSelected into the view
 * model's switch properties, and tests poll Lineup until a switch or undo shows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Xunit;

namespace ViewModelLib.Tests
{
    /// <summary>
    /// Does MainPage.xaml's part on the UI dispatcher: a list item's selection follows
    /// Player.IsSelected both ways and sets its list's SwitchFivePlayer/SwitchBenchPlayer, and
    /// BeginSwitchAnimation runs an animation of SwitchAnimLength that ends by calling ViewSwitchEnded.
    /// </summary>
    class PageDouble
    {
        Dispatcher _Ui = new Dispatcher();
        public MainViewModel Vm;
        public int AnimationsBegun;
        // The lineup each animation saw as it ended, just before ViewSwitchEnded.
        public List<string> Animations = new List<string>();

        public PageDouble()
        {
            OnUi(() =>
            {
                Vm = new MainViewModel(_Ui);
                foreach (Player player in Vm.Players)
                {
                    player.PropertyChanged += ListItemSelectionChanged;
                }
                Vm.BeginSwitchAnimation += async (sender, e) =>
                {
                    AnimationsBegun++;
                    // AnimationsBegun is counted before the await. The rest resumes on the
                    // dispatcher thread after the delay, and meanwhile the queue stays free for
                    // OnUi calls.
                    await Task.Delay(Vm.SwitchAnimLength.TimeSpan);
                    Animations.Add(Lineup());
                    Vm.ViewSwitchEnded();
                };
            });
        }

        void ListItemSelectionChanged(object sender, PropertyChangedEventArgs e)
        {
            Player player = (Player)sender;
            bool inFive = Vm.Five.Contains(player);
            Player listSelection = inFive ? Vm.SwitchFivePlayer : Vm.SwitchBenchPlayer;
            // Returns when the flag already agrees with its list's selection, so a matching change
            // is not written back. Example: selecting Bench[2] 'h' with no bench selection
            // compares true against false, so SwitchBenchPlayer becomes h.
            if (player.IsSelected == (listSelection == player))
            {
                return;
            }
            if (inFive)
            {
                Vm.SwitchFivePlayer = player.IsSelected ? player : null;
            }
            else
            {
                Vm.SwitchBenchPlayer = player.IsSelected ? player : null;
            }
        }

        public string Lineup()
        {
            // For the starting roster this gives abcde|fghijklmn.
            return string.Concat(Vm.Five.Select(p => p.Name)) + "|" + string.Concat(Vm.Bench.Select(p => p.Name));
        }

        public T OnUi<T>(Func<T> func)
        {
            TaskCompletionSource<T> done = new TaskCompletionSource<T>();
            _Ui.InvokeAsync(() => done.SetResult(func()));
            // Blocks the caller until the dispatcher has run func, so calls complete in queue
            // order.
            return done.Task.Result;
        }

        public void OnUi(Action action)
        {
            OnUi(() => { action(); return 0; });
        }

        public void Select(Func<MainViewModel, Player> pick)
        {
            OnUi(() => pick(Vm).IsSelected = true);
        }

        public void PressUndo()
        {
            OnUi(() => Vm.UndoCommand.Execute(null));
        }

        public void WaitForLineup(string expected)
        {
            Stopwatch waited = Stopwatch.StartNew();
            // Polls every 20 ms for up to ten seconds, reading on the dispatcher each time. The
            // assert then makes a timeout report expected against actual.
            while (OnUi(Lineup) != expected && waited.Elapsed < TimeSpan.FromSeconds(10))
            {
                Thread.Sleep(20);
            }
            Assert.Equal(expected, OnUi(Lineup));
        }
    }
}
