/*
 * Adds or removes commands at runtime by forwarding straight to GameServer.CommandHandler.
 */
using ZenveRexAPI;
using VelsaRia;
using System.Reflection;

namespace ZenveRexMethods
{
	public class Command : Clean, ICommand
	{
		public void Register(MethodInfo method, RuntimeCommandInfo cmd)
		{
			GameServer.CommandHandler.RegisterRuntime(method, cmd);
		}

		public void Unregister(string commandName)
		{
			GameServer.CommandHandler.UnregisterRuntime(commandName);
		}
	}
}
