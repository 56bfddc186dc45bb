/*
 * Event data reporting whether the chat server is up, plus a character name; the constructor sets
 * both properties.
 */
using System;

namespace Quesadilla.Classes.Events
{
    public class ProcessChatServerChangeEventArgs : EventArgs
    {
        public ProcessChatServerChangeEventArgs(Boolean chatServerUp, String charName)
        {
            ChatServerUp = chatServerUp;
            CharName = charName;
        }

        public bool ChatServerUp { get; set; }
        public String CharName { get; set; }
    }
}
