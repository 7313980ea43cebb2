namespace Backgammon.Exceptions
{
	/// <summary>
	/// An exception thrown when the dice has already been rolled in the same turn.
	/// </summary>
	public class DiceAlreadyRolledException : BackgammonException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DiceAlreadyRolledException"/> class.
		/// </summary>
		public DiceAlreadyRolledException()
			: base("The dice has already been rolled.")
		{
		}
	}
}
