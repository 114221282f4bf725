/*
 * Sends text notifications to players through Bootstrapper.Rage.SendNotification, addressing each
 * player by the raw value of its handle.
 */
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public class Notification : Clean, INotification
    {
        public void SendNotificationToPlayer(ZenveRexAPI.Player player, string message, bool flashing = false)
        {
            Bootstrapper.Rage.SendNotification(player.Handle.Value, message);
        }
        public void SendNotificationToAll(string message, bool flashing = false)
        {
            // Walks the list from NAPI.Pools.GetAllPlayers and sends the same message to each
            // player's handle in turn; an empty list sends nothing.
            NAPI.Pools.GetAllPlayers().ForEach(c => Bootstrapper.Rage.SendNotification(c.Handle.Value, message));
        }

        public void SendPictureNotificationToPlayer(ZenveRexAPI.Player player, string body, string pic, int flash, int iconType, string sender, string subject)
        {
            API.NotImplementedFunc(nameof(SendPictureNotificationToPlayer));
        }
        public void SendPictureNotificationToAll(string body, string pic, int flash, int iconType, string sender, string subject)
        {
            NAPI.Pools.GetAllPlayers().ForEach(c => SendPictureNotificationToPlayer(c, body, pic, flash, iconType, sender, subject));
        }
    }
}
