using System;

namespace EllaRen.Core.Models
{
    /// <summary>
    /// Megamos48 kilit durumu değiştiğinde event raise etmek için oluşturulan sınıf
    /// </summary>
    public class Megamos48LockChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Eski Değer
        /// </summary>
        public bool OldValue { get; set; }

        /// <summary>
        /// Yeni Değer
        /// </summary>
        public bool NewValue { get; set; }

        /// <summary>
        /// Event içerisine girilen eski ve yeni değerlerin nesneye aktarılması 
        /// </summary>
        public Megamos48LockChangedEventArgs(bool oldValue, bool newValue)
        {
            // Both values are stored as given. Nothing checks that they differ, so an event may
            // carry equal old and new states.
            OldValue = oldValue;
            NewValue = newValue;
        }
    }
}
