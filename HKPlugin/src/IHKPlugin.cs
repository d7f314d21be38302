namespace HKPlugin
{
    /// <summary>
    /// The base of every plugin interface: the name and description the host shows.
    /// </summary>
    public interface IHKPlugin
    {
        string Name { get; }
        string Description { get; }
    }
}
