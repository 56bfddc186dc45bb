namespace Quesadilla.Classes
{
    /// <summary>
    /// A player's character and the system it was last seen in; LocationId stays 0 until known.
    /// </summary>
    public class Character
    {
        public string CharacterName { get; set; }
        public int LocationId { get; set; }
        public string Location { get; set; }
    }
}
