namespace Backgammon
{
	/// <summary>
	/// Represents all actions in Backgammon.
	/// </summary>
	public enum BackgammonActionType
	{
		/// <summary>
		/// Starts a Backgammon game.
		/// </summary>
		Start,

		/// <summary>
		/// A player has rolled the dice.
		/// </summary>
		Roll,

		/// <summary>
		/// A player has performed a move.
		/// </summary>
		Move,

		/// <summary>
		/// A player has offered the doubling cube.
		/// </summary>
		OfferDoublingCube,

		/// <summary>
		/// A player has accepted the doubling cube.
		/// </summary>
		AcceptDoublingCube,

		/// <summary>
		/// A player has refused the doubling cube.
		/// </summary>
		RefuseDoublingCube,
	}
}
