/*
 * A sample script that logs its resource on start, greets each connecting player with the
 * resource's "greeting" setting and the player's name, and offers /hello (alias /hi) to broadcast
 * a line.
 */
using ZenveRexAPI;

public class Main : Script
{
    [ServerEvent(Event.ResourceStart)]
    public void OnStart()
    {
        NAPI.Util.ConsoleOutput("example: started as " + NAPI.Resource.GetThisResource(this));
    }

    [ServerEvent(Event.PlayerConnected)]
    public void OnPlayerConnected(Player player)
    {
        player.SendChatMessage(NAPI.Resource.GetSetting<string>(this, "greeting") + ", " + player.Name + "!");
    }

    [Command("hello", Alias = "hi")]
    public void Hello(Player player, string name = "world")
    {
        NAPI.Chat.SendChatMessageToAll(player.Name, "hello " + name);
    }
}
