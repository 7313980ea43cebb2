using System;

namespace Backgammon
{
	/// <summary>
	/// Represents the result of a Backgammon action.
	/// </summary>
	public class BackgammonActionResult
	{
		/// <summary>
		/// Gets or sets the action performed.
		/// </summary>
		public BackgammonAction Action { get; set; }

		/// <summary>
		/// Gets or sets the game before the action was performed.
		/// </summary>
		public BackgammonGame Before { get; set; }

		/// <summary>
		/// Gets or sets the game after the action was performed.
		/// </summary>
		public BackgammonGame After { get; set; }

		/// <summary>
		/// Gets a <see cref="BackgammonActionResult"/> based on the state of the game before and after the action had been performed.
		/// </summary>
		/// <param name="game">The game.</param>
		/// <param name="predicate">The predicate which performs the action.</param>
		/// <returns>A <see cref="BackgammonActionResult"/> representing the result of the action performed.</returns>
		public static BackgammonActionResult From(BackgammonGame game, Func<BackgammonGame, BackgammonAction> predicate)
		{
			// The snapshot must be taken before the predicate runs, because the predicate changes
			// the same game instance that ends up as After.
			var before = game.Copy();
			// If the predicate throws, no result is returned and the game is left as far as the
			// predicate got; the copy is simply thrown away.
			var action = predicate.Invoke(game);
			// After is the live game object rather than a copy, so later actions on that game also
			// change this result's After.
			return new BackgammonActionResult { Action = action, Before = before, After = game };
		}
	}
}
