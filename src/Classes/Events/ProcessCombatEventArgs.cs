using System;

namespace Quesadilla.Classes.Events
{
    /// <summary>
    /// A combat report from a game log; nothing raises it yet.
    /// </summary>
    public class ProcessCombatEventArgs : EventArgs
    {
    }
}
