namespace Backgammon.Exceptions
{
	/// <summary>
	/// An exception thrown when the dice has not been rolled.
	/// </summary>
	public class DiceNotRolledException : BackgammonException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DiceNotRolledException"/> class.
		/// </summary>
		public DiceNotRolledException()
			: base("The dice has not been rolled.")
		{
		}
	}
}
