namespace De.Selmerex.Help
{
    /// <summary>
    /// HelpSettings, handed to I_FileReader.ShowProperties.
    /// </summary>
    public class HelpSettings
    {
    }
}
