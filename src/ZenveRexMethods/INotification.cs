/*
 * Contract for on-screen notifications, either plain text with a flashing flag or a picture
 * notification with a sender and a subject, sent to all players or to one.
 */
using ZenveRexAPI;

namespace ZenveRexMethods
{
    public interface INotification
    {
        void SendNotificationToAll(string message, bool flashing = false);

        void SendNotificationToPlayer(ZenveRexAPI.Player player, string message, bool flashing = false);

        /// <summary>
        /// Here flash is an int and iconType is an int, unlike the bool flashing of the plain form.
        /// </summary>
        void SendPictureNotificationToAll(string body, string pic, int flash, int iconType, string sender, string subject);

        void SendPictureNotificationToPlayer(ZenveRexAPI.Player player, string body, string pic, int flash, int iconType, string sender, string subject);
    }
}
