using System;

namespace Quesadilla.Classes.Events
{
    public class ProcessSystemChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Reports the system that the named character has moved to.
        /// </summary>
        public ProcessSystemChangeEventArgs(String systemName, String charName)
        {
            SystemName = systemName;
            CharName = charName;
        }

        public String SystemName { get; set; }
        public String CharName { get; set; }
    }
}
