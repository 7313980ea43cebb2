using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Backgammon
{
	/// <summary>
	/// Represents a Backgammon roll involving the two dices.
	/// </summary>
	public class BackgammonRoll
	{
		/// <summary>
		/// Gets or sets the first dice result.
		/// </summary>
		public int Dice1 { get; set; }

		/// <summary>
		/// Gets or sets the second dice result.
		/// </summary>
		public int Dice2 { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="BackgammonRoll"/>.
		/// </summary>
		/// <param name="dice1">The first dice result.</param>
		/// <param name="dice2">The second dice result.</param>
		public BackgammonRoll(int dice1, int dice2)
		{
			// The dice values are stored without any range check; setting both dice to the same
			// value gives a double.
			Dice1 = dice1;
			Dice2 = dice2;
		}
	}
}
