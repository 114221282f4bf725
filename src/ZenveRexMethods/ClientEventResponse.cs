namespace ZenveRexMethods
{
    /// <summary>
    /// Callback that Player.TriggerEvent sends along with a client event's arguments.
    /// </summary>
    public delegate void ClientEventResponse(params object[] args);
}
