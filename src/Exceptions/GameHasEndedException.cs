namespace Backgammon.Exceptions
{
	/// <summary>
	/// An exception thrown when the game has ended.
	/// </summary>
	public class GameHasEndedException : BackgammonException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GameHasEndedException"/> class.
		/// </summary>
		public GameHasEndedException()
			: base("The game had already ended.")
		{
		}
	}
}
