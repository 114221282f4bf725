/*
 * Sends chat text to every player or to one player through native calls. Old-style color codes are
 * rewritten first, using the OldColors.colors table, unless the caller passes oldColors false. The
 * sender overloads only prefix "sender: " and delegate.
 */
using ZenveRexAPI;
using System;
using System.Linq;

namespace ZenveRexMethods
{
	public class Chat : Clean, IChat
	{
		public void SendChatMessageToAll(string message, bool oldColors = true)
		{
			// Null, empty or whitespace-only text is replaced with a fixed color code and a dash,
			// and conversion is turned off so that the placeholder is sent as written.
			if (string.IsNullOrWhiteSpace(message))
			{
				message = "!{255, 255, 255, 0}-";
				oldColors = false;
			}

			if (oldColors) message = ConvertToNewColors(message);
			Bootstrapper.Rage.BroadcastMessage(message);
		}

		public void SendChatMessageToAll(string sender, string message, bool oldColors = true)
		{
			// For example, sender "Bob" and message "hi" become "Bob: hi" before any color
			// conversion.
			SendChatMessageToAll(sender + ": " + message, oldColors);
		}

		public void SendChatMessageToPlayer(ZenveRexAPI.Player player, string message, bool oldColors = true)
		{
			if (string.IsNullOrWhiteSpace(message))
			{
				message = "!{255, 255, 255, 0}-";
				oldColors = false;
			}

			if (oldColors) message = ConvertToNewColors(message);
			Bootstrapper.Rage.SendChatMessage(player.Handle.Value, message);
		}

		public void SendChatMessageToPlayer(ZenveRexAPI.Player player, string sender, string message, bool oldColors = true)
		{
			SendChatMessageToPlayer(player, sender + ": " + message, oldColors);
		}

		internal string ConvertToNewColors(string text)
		{
			// Text with no old code is returned unchanged; otherwise every key is replaced in the
			// dictionary's enumeration order, and each replacement works on the output of the
			// previous one.
			return !OldColors.colors.Keys.Any(text.Contains)
				? text
				: OldColors.colors.Aggregate(text, (current, c) => current.Replace(c.Key, c.Value));
		}
	}
}
