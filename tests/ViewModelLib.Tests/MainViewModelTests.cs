/*
 * Drives the main view model through PageDouble. Each lineup reads as the five player names, a
 * bar, then the bench. A switch pairs one five player with one bench player. Tests poll with
 * WaitForLineup because the swap lands only after the page's animation ends.
 */
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Xunit;

namespace ViewModelLib.Tests
{
    public class MainViewModelTests
    {
        const string FirstLineup = "abcde|fghijklmn";

        [Fact]
        public void LineupStartsTheFirstFiveRosterPlayersAndBenchesTheOtherNine()
        {
            PageDouble page = new PageDouble();

            Assert.Equal(FirstLineup, page.OnUi(page.Lineup));
        }

        [Fact]
        public void SwitchPutsBothPlayersInEachOthersSlotOnlyAfterTheAnimation()
        {
            PageDouble page = new PageDouble();

            page.Select(vm => vm.Five[0]);
            // With only one list selected, the pause leaves time for an animation to start, and
            // none must.
            Thread.Sleep(300);
            Assert.Equal(0, page.OnUi(() => page.AnimationsBegun));

            page.Select(vm => vm.Bench[2]);
            // Swapping Five[0] 'a' with Bench[2] 'h' puts h first in the five and a third on the
            // bench.
            page.WaitForLineup("hbcde|fgaijklmn");

            // The single recorded lineup is the one from before the swap, showing that the
            // animation ended before the players moved.
            Assert.Equal(new[] { FirstLineup }, page.OnUi(() => page.Animations.ToArray()));
            Assert.True(page.OnUi(() => page.Vm.Players.All(p => !p.IsSelected)));
            Assert.Null(page.OnUi(() => page.Vm.SwitchFivePlayer));
            Assert.Null(page.OnUi(() => page.Vm.SwitchBenchPlayer));
            Assert.True(page.OnUi(() => page.Vm.UndoCommand.CanExecute(null)));
        }

        [Fact]
        public void UndoReversesTheSwitchesLastFirstWithTheirAnimationsThenIsDisabled()
        {
            PageDouble page = new PageDouble();
            page.Select(vm => vm.Five[0]);
            page.Select(vm => vm.Bench[2]);
            page.WaitForLineup("hbcde|fgaijklmn");
            page.Select(vm => vm.Bench[0]);
            page.Select(vm => vm.Five[3]);
            page.WaitForLineup("hbcfe|dgaijklmn");

            // Undo takes back the f-for-d switch first, then the a-for-h one.
            page.PressUndo();
            page.WaitForLineup("hbcde|fgaijklmn");
            page.PressUndo();
            page.WaitForLineup(FirstLineup);

            // Each undo animates too, so four lineups are recorded, each taken just before its
            // swap.
            Assert.Equal(new[] { FirstLineup, "hbcde|fgaijklmn", "hbcfe|dgaijklmn", "hbcde|fgaijklmn" },
                page.OnUi(() => page.Animations.ToArray()));
            Assert.False(page.OnUi(() => page.Vm.UndoCommand.CanExecute(null)));
        }

        [Fact]
        public void UndoCommandRaisesCanExecuteChangedOnlyWhenItsAnswerChanges()
        {
            PageDouble page = new PageDouble();
            page.Select(vm => vm.Five[0]);
            page.Select(vm => vm.Bench[2]);
            page.WaitForLineup("hbcde|fgaijklmn");
            ICommand undo = page.OnUi(() => page.Vm.UndoCommand);
            int raised = 0;
            undo.CanExecuteChanged += (sender, e) => raised++;

            Assert.True(page.OnUi(() => undo.CanExecute(null)));
            Assert.True(page.OnUi(() => undo.CanExecute(null)));
            // Two equal answers leave the count at one; it reaches two only when undo turns the
            // answer false.
            Assert.Equal(1, raised);

            page.PressUndo();
            page.WaitForLineup(FirstLineup);
            Assert.False(page.OnUi(() => undo.CanExecute(null)));
            Assert.False(page.OnUi(() => undo.CanExecute(null)));
            Assert.Equal(2, raised);
        }
    }
}
