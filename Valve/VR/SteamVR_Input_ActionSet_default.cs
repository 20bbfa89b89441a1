namespace Valve.VR
{
    /// <summary>
    /// The default action set, "/actions/default"; SteamVR_Actions creates it and its thirteen
    /// actions.
    /// </summary>
    public class SteamVR_Input_ActionSet_default : SteamVR_ActionSet
    {
    }
}
