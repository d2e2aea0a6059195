namespace Torlatix.Connectors.Dms.Models
{
    /// <summary>
    /// Common base of the repository's objects.
    /// </summary>
    public abstract class Entity
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
