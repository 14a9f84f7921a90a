/*
 * Gives view models a PropertyChanged event and a setter helper that stores a new value and raises
 * the event only when the value differs from the old one.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Zaltalor.Framework.UI
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Compares with static object.Equals, so two nulls count as equal; returns true only when
        /// the field changed, and CallerMemberName supplies the calling property's name.
        /// </summary>
        protected bool ChangeProperty<T>(T value, ref T targetField, [CallerMemberName] string propertyName = null)
        {
            if (Equals(targetField, value))
                return false;

            targetField = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
