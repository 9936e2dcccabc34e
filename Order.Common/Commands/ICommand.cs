namespace Order.Common.Commands
{
	/// <summary>A call to one of the platform's services, made when executed; the result is the service's answer.</summary>
	public interface ICommand
	{
		object Execute();
	}

	public static class CommandExtensions
	{
		/// <summary>Executes the command and gives its result as T.</summary>
		public static T Execute<T>(this ICommand command)
		{
			return (T)command.Execute();
		}
	}
}
