/*
 * Holds one round's three shot scores, their validity flags and the running game total for
 * display, raising change notifications through ViewModelBase. RoundTotal is computed on every
 * read from the valid shots only, and only the shot setters also notify that RoundTotal has
 * changed.
 */
using Zaltalor.Framework.UI;

namespace Zaltalor.Game.SinglePlayer
{
    internal class CountdownViewModel : ViewModelBase
    {
        private int _shot1;
        private int _shot2;
        private int _shot3;

        /// <summary>
        /// Overwritten by CountdownGame.Create and at the start of each round.
        /// </summary>
        private int _gameTotal = 301;
        private bool _isShot1Valid;
        private bool _isShot2Valid;
        private bool _isShot3Valid;

        public int Shot1
        {
            get => _shot1;
            set
            {
                // RoundTotal is re-announced only when the shot value actually changes.
                if (ChangeProperty(value, ref _shot1))
                {
                    OnPropertyChanged(nameof(RoundTotal));
                }
            }
        }

        public int Shot2
        {
            get => _shot2;
            set
            {
                if (ChangeProperty(value, ref _shot2))
                {
                    OnPropertyChanged(nameof(RoundTotal));
                }
            }
        }

        public int Shot3
        {
            get => _shot3;
            set
            {
                if (ChangeProperty(value, ref _shot3))
                {
                    OnPropertyChanged(nameof(RoundTotal));
                }
            }
        }

        public bool IsShot1Valid
        {
            get => _isShot1Valid;
            set => ChangeProperty(value, ref _isShot1Valid);
        }

        public bool IsShot2Valid
        {
            get => _isShot2Valid;
            set => ChangeProperty(value, ref _isShot2Valid);
        }

        public bool IsShot3Valid
        {
            get => _isShot3Valid;
            set => ChangeProperty(value, ref _isShot3Valid);
        }

        public int RoundTotal => CalculateRoundTotal();

        public int GameTotal
        {
            get => _gameTotal;
            set
            {
                ChangeProperty(value, ref _gameTotal);
            }
        }

        /// <summary>
        /// Invalid shots add nothing; for example, shots 20, 60 and 5 with shot 2 invalid give 25.
        /// </summary>
        private int CalculateRoundTotal()
        {
            var total = 0;
            if (IsShot1Valid)
            {
                total += Shot1;
            }

            if (IsShot2Valid)
            {
                total += Shot2;
            }

            if (IsShot3Valid)
            {
                total += Shot3;
            }

            return total;
        }
    }
}
