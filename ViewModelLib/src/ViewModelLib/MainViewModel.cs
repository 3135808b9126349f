/*
 * Splits fourteen players into a starting five and a bench, and swaps one of each once both switch
 * properties are set. A swap posts BeginSwitchAnimation to the UI dispatcher, blocks a pool thread
 * until ViewSwitchEnded is called, then deselects the pair and exchanges their slots. Normal swaps
 * push the reversed pair onto a stack, which Undo pops and reselects, waiting on the same event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Threading;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace ViewModelLib
{
    public class MainViewModel : INotifyPropertyChanged
    {
        public event EventHandler BeginSwitchAnimation;
        Dispatcher UiDispatcher;
        ICommand _UndoCommand;
        #region Undo Stuff
        
      class SwitchData{
        public Player BenchPlayer { get; set; }
        public Player FivePlayer { get; set; }
      }
        /// <summary>
        /// Each entry holds the reversed pair: BenchPlayer went to the bench, FivePlayer joined the
        /// five.
        /// </summary>
        Stack<SwitchData> stckSwitches = new Stack<SwitchData>();
        bool OnUndo;
         
         public MainViewModel(Dispatcher disp)
        {
            UiDispatcher = disp;
            List<Player> lst = new List<Player>();
            lst.Add(new Player("a", "t1", 1, "Players/act_anthony_parker.jpg"));
            lst.Add(new Player("b", "t1", 2, "Players/act_hakim_warrick.jpg"));
            lst.Add(new Player("c", "t1", 3, "Players/act_james_anderson.jpg"));
            lst.Add(new Player("d", "t1", 4, "Players/act_jeff_adrien.jpg"));
            lst.Add(new Player("e", "t1", 5, "Players/act_quentin_richardson.jpg"));
            lst.Add(new Player("f", "t1", 10, "Players/act_quinton_ross.jpg"));
            lst.Add(new Player("g", "t1", 20, "Players/act_reggie_williams.jpg"));
            lst.Add(new Player("h", "t1", 30, "Players/act_sasha_vujacic.jpg"));
            lst.Add(new Player("i", "t1", 40, "Players/act_shaquille_oneal.jpg"));
            lst.Add(new Player("j", "t1", 50, "Players/act_shawn_marion.jpg"));
            lst.Add(new Player("k", "t1", 60, "Players/act_stephen_curry.jpg"));
            lst.Add(new Player("l", "t1", 70, "Players/act_steve_nash.jpg"));
            lst.Add(new Player("m", "t1", 80, "Players/act_tyrus_thomas.jpg"));
            lst.Add(new Player("n", "t1", 90, "Players/DhlEmp.jpg"));
            Players = new ObservableCollection<Player>(lst);
            // Five takes the first five players in list order; Bench gets the other nine, matched
            // by reference because Player does not override Equals.
            Five = new ObservableCollection<Player>((from p in Players select p).Take(5));
            Bench = new ObservableCollection<Player>((from p in Players where !Five.Contains(p) select p));
            SwitchAnimLength = TimeSpan.FromSeconds(1.5);
            UndoCommand = new DelegateCommand(Undo, CanUndo);

        }
        /// <summary>
        /// Pop throws on an empty stack, so this relies on CanUndo keeping the command disabled
        /// when nothing has been switched.
        /// </summary>
        async public void Undo(object param) {
          
            SwitchData curr = stckSwitches.Pop();
            // Set before reselecting the pair, so the switch that the reselection starts knows it
            // is an undo and is not pushed onto the stack.
            OnUndo = true;
            curr.BenchPlayer.IsSelected = true;
            curr.FivePlayer.IsSelected = true;
            // Blocks a pool thread until mre is set by ViewSwitchEnded, keeping the UI thread free
            // while the swap started by the reselection runs.
            await TaskEx.Run(() => { WaitForUndoToFinish(); });
            OnUndo = false;
            UndoCommand = new DelegateCommand(Undo, CanUndo);
        }
        private void WaitForUndoToFinish() {
            mre.WaitOne();
        }
        public bool CanUndo(object param) {
            return stckSwitches.Count > 0;
        }
        #endregion
        public ObservableCollection<Player> Players { get; set; }
        public ObservableCollection<Player> Five { get; set; }
        public ObservableCollection<Player> Bench { get; set; }
        public ICommand UndoCommand
        {
            get { return _UndoCommand; }
            set { _UndoCommand = value; OnPropertyChanged("UndoCommand"); }
        }
        #region Animation
        public Duration SwitchAnimLength { get; set; }
       
        #endregion
        Player _SwitchBenchPlayer;
        Player _SwitchFivePlayer;
        public Player SwitchBenchPlayer {
            get { return _SwitchBenchPlayer; }
            set {
                _SwitchBenchPlayer = value;
                OnPropertyChanged("SwitchBenchPlayer");

                // A swap starts whenever either setter runs with both fields non-null; the fields
                // keep their values after the swap.
                if (_SwitchBenchPlayer != null && _SwitchFivePlayer != null) {
                    StoreAndPerformSwitch(_SwitchBenchPlayer, _SwitchFivePlayer);
                }

            }
        }
        async private void StoreAndPerformSwitch(Player SwitchBP, Player SwitchFP) {
            
            SwitchData CurrData = new SwitchData() { BenchPlayer = SwitchBP, FivePlayer = SwitchFP};
            // Read now: Undo sets OnUndo back once its own wait ends, maybe before this switch does.
            bool undoing = OnUndo;
            // Code after the await resumes on the captured context, so when started from the UI
            // thread the collection edits below run there.
            await TaskEx.Run(() => { PerformSwitch(); });
          CurrData.BenchPlayer.IsSelected = false;
          CurrData.FivePlayer.IsSelected = false;

             // Example: with Five a,b,c,d,e and Bench f..n, swapping bench g with five c gives
             // five=2, bench=1, then Bench[1]=c and Five[2]=g.
             int five = Five.IndexOf(CurrData.FivePlayer);
             int bench = Bench.IndexOf(CurrData.BenchPlayer);

             Bench[bench] = Players[Players.IndexOf(CurrData.FivePlayer)];
             Five[five] = Players[Players.IndexOf(CurrData.BenchPlayer)];

             // Pushes c as BenchPlayer and g as FivePlayer in the example, so undoing reselects
             // them and swaps them back; swaps started by Undo are not pushed.
             if (!undoing)
             {
                 stckSwitches.Push(new SwitchData() { BenchPlayer = Bench[bench],
                  FivePlayer = Five[five] });
             }
            // Setting a new command raises PropertyChanged for UndoCommand, so bound controls pick
            // it up and query CanUndo against the changed stack.
            UndoCommand = new DelegateCommand(Undo, CanUndo);
        }
        
        /// <summary>
        /// Replaced by each PerformSwitch; once set it stays signalled, so every thread waiting on
        /// it, including Undo's, is released.
        /// </summary>
        ManualResetEvent mre;
        /// <summary>
        /// PerformSwitch stays blocked until this is called, whether or not a BeginSwitchAnimation
        /// handler is attached.
        /// </summary>
        public void ViewSwitchEnded()
        {
            mre.Set();
        }
        public void ViewSwitchEnded2() { 
            
        }
        private void PerformSwitch() {
            if (BeginSwitchAnimation != null) {
                UiDispatcher.InvokeAsync(()=>BeginSwitchAnimation(this, EventArgs.Empty));
                
            }
            mre = new ManualResetEvent(false);
            mre.WaitOne();
            
        }
        public Player SwitchFivePlayer
        {
            get { return _SwitchFivePlayer; }
            set
            {
                _SwitchFivePlayer = value;
                OnPropertyChanged("SwitchFivePlayer");

                if (_SwitchBenchPlayer != null && _SwitchFivePlayer != null)
                {
                    StoreAndPerformSwitch(_SwitchBenchPlayer, _SwitchFivePlayer);
                }

            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        void OnPropertyChanged(string prop) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }

        #endregion
    }
}
