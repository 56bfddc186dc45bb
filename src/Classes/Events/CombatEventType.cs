/*
 * Marks whether a combat event is a start or a stop.
 */
namespace Quesadilla.Classes.Events
{
    public enum CombatEventType
    {
        Start = 0,
        Stop = 1
    }
}
