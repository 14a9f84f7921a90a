/*
 * Runs countdown scoring, where each player starts at the chosen total and subtracts valid shots
 * until reaching exactly zero. NewShot records each shot in the view model, whose RoundTotal sums
 * the valid ones. It then recomputes GameTotal from the round's starting total, and a bust leaves
 * that total unchanged. OnRoundEnded writes GameTotal back to the active player's score, and
 * OnInitializeNewRound then reads that score as the next round's start.
 */
using Zaltalor.Api;
using Zaltalor.Api.Game;
using Zaltalor.Game.SinglePlayer.Countdown;

namespace Zaltalor.Game.SinglePlayer
{
    public sealed class CountdownGame : GameBase
    {
        private readonly int _initialGameTotal;
        private readonly bool _doubleIn;
        private readonly bool _doubleOut;
        private int _startGameTotal;
        /// <summary>
        /// Set once a double opens scoring in the current round, so the shots after it also count;
        /// it is cleared when the round ends.
        /// </summary>
        private bool _doubleInHit;

        private readonly CountdownViewModel _gameViewModel;

        public CountdownGame(CountdownConfiguration configuration)
        {
            _startGameTotal = configuration.SelectedStartOption;
            _initialGameTotal = configuration.SelectedStartOption;
            _doubleIn = configuration.DoubleIn;
            _doubleOut = configuration.DoubleOut;

            _gameViewModel = new CountdownViewModel();
            InitialScore = _startGameTotal;
        }

        public override int InitialScore { get; }

        public override void Pause()
        {
        }

        public override void NewShot(Shot shot)
        {
            var isShotValid = true;

            // The double-in rule applies only while the round starts from the untouched initial
            // total, meaning the player has not scored yet.
            if (_startGameTotal == _initialGameTotal && _doubleIn)
            {
                isShotValid = shot.Modificator == ShotModificator.Double || _doubleInHit;
                if (isShotValid)
                {
                    _doubleInHit = true;
                }
            }

            switch (ShotCounter)
            {
                case 1:
                    _gameViewModel.Shot1 = shot.TotalScore;
                    _gameViewModel.IsShot1Valid = isShotValid;
                    break;
                case 2:
                    _gameViewModel.Shot2 = shot.TotalScore;
                    _gameViewModel.IsShot2Valid = isShotValid;
                    break;
                case 3:
                    _gameViewModel.Shot3 = shot.TotalScore;
                    _gameViewModel.IsShot3Valid = isShotValid;
                    break;
                case 4:
                    // A fourth shot is not stored; it only ends the round.
                    OnRoundEnded(this, new System.EventArgs());
                    break;
            }

            if (!isShotValid)
            {
                return;
            }

            // This is a bust, which keeps the round's starting total. Examples with a start of 40:
            // a round total of 45 overshoots, and with double-out a round total of 39 leaves 1,
            // which no double can finish.
            if (_gameViewModel.RoundTotal > _startGameTotal || (_doubleOut && _startGameTotal - _gameViewModel.RoundTotal == 1))
            {
                _gameViewModel.GameTotal = _startGameTotal;
            }
            else
            {
                _gameViewModel.GameTotal = _startGameTotal - _gameViewModel.RoundTotal;
            }

            var isTotalAchieved = _gameViewModel.GameTotal == 0;
            // Reaching exactly zero without a double under double-out is treated as a bust, so the
            // starting total is restored.
            if (isTotalAchieved && _doubleOut && shot.Modificator != ShotModificator.Double)
            {
                _gameViewModel.GameTotal = _startGameTotal;
                isTotalAchieved = false;
            }

            if (isTotalAchieved)
                OnGameWin(this, new System.EventArgs());
        }

        protected override void OnInitializeNewRound()
        {
            // The round starts from the active player's stored score, which OnRoundEnded wrote
            // from the previous GameTotal.
            _startGameTotal = ActivePlayer.Score;
            _gameViewModel.GameTotal = ActivePlayer.Score;

            _gameViewModel.Shot1 = 0;
            _gameViewModel.Shot2 = 0;
            _gameViewModel.Shot3 = 0;

            if (ActivePlayer != null)
            {
                ActivePlayer.Score = _gameViewModel.GameTotal;
            }
        }

        public override void AbortRound()
        {
        }

        public override event RoundEndedEventHandler RoundEnded;
        public void OnRoundEnded(object sender, System.EventArgs e)
        {
            // Reset so that the double-in check starts fresh in the next round.
            _doubleInHit = false;

            ActivePlayer.Score = _gameViewModel.GameTotal;

            Stop();
            RoundEnded?.Invoke(sender, e);
        }

        public override event GameEndedEventHandler GameEnded;
        public void OnGameEnded(object sender, System.EventArgs e)
        {
            Stop();
            GameEnded?.Invoke(sender, e);
        }

        public override event GameWinEventHandler GameWin;
        public void OnGameWin(object sender, System.EventArgs e)
        {
            GameWin?.Invoke(sender, e);
        }

        public override void Create()
        {
            // Shows the starting total before the first shot is thrown.
            _gameViewModel.GameTotal = _startGameTotal;
        }
    }
}
