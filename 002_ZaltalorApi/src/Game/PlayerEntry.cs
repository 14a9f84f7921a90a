/*
 * Holds one player's score, place and active flag for a game, and raises PropertyChanged whenever
 * one of these actually changes value.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Zaltalor.Api.Game
{
    public class PlayerEntry : IScore, INotifyPropertyChanged
    {
        private int _score = 0;
        private int _place = 0;
        private bool _isActive = false;

        public int Score { get => _score; set => ChangeProperty(value, ref _score); }
        public Player Player { get; }
        public int Place { get => _place; set => ChangeProperty(value, ref _place); }
        public bool IsActive { get => _isActive; set => ChangeProperty(value, ref _isActive); }

        public event PropertyChangedEventHandler PropertyChanged;

        public PlayerEntry(Player player)
        {
            Player = player;
        }

        /// <summary>
        /// CallerMemberName supplies the property name, e.g. setting Score passes "Score". Setting
        /// an equal value, such as Score = 0 on a new entry, returns false and raises no event.
        /// </summary>
        private bool ChangeProperty<T>(T value, ref T target, [CallerMemberName] string caller = "")
        {
            if (Equals(target, value))
                return false;

            target = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(caller));

            return true;
        }

     
    }
}
