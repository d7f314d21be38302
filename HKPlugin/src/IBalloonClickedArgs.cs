namespace HKPlugin
{
    /// <summary>
    /// Arguments handed back to a balloon's click callback; a plugin's own arguments implement it.
    /// </summary>
    public interface IBalloonClickedArgs
    {
    }
}
