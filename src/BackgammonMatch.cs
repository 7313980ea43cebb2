using Backgammon.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Backgammon
{
	/// <summary>
	/// Represents a Backgammon match involving multiple <see cref="BackgammonGame"/>s.
	/// </summary>
	public class BackgammonMatch
	{
		/// <summary>
		/// Gets or sets the identifier of this match.
		/// </summary>
		public String Id { get; set; }

		/// <summary>
		/// Gets or sets the username of Player 1.
		/// </summary>
		public String Player1 { get; set; }

		/// <summary>
		/// Gets or sets the username of Player 2.
		/// </summary>
		public String Player2 { get; set; }

		/// <summary>
		/// Gets or sets the match score.
		/// </summary>
		public int MatchScore { get; set; }

		/// <summary>
		/// Gets or sets the score of Player 1.
		/// </summary>
		public int Player1Score { get; set; }

		/// <summary>
		/// Gets or sets the score of Player 2.
		/// </summary>
		public int Player2Score { get; set; }

		/// <summary>
		/// Gets or sets the date at which the match took place.
		/// </summary>
		public DateTime MatchDate { get; set; }

		/// <summary>
		/// Gets or sets the reason why this match has ended.
		/// </summary>
		public BackgammonMatchEndedReason MatchEndedReason { get; set; }

		/// <summary>
		/// Gets or sets the list of games part of this match.
		/// </summary>
		public IEnumerable<BackgammonGame> Games { get; set; }

		/// <summary>
		/// Gets whether this match has ended.
		/// </summary>
		public bool HasEnded => MatchEndedReason != BackgammonMatchEndedReason.None;

		/// <summary>
		/// Creates the match's next game and adds it to <see cref="Games"/>.
		/// </summary>
		/// <returns>The new <see cref="BackgammonGame"/>, not started yet.</returns>
		public BackgammonGame NewGame()
		{
			if (HasEnded)
				throw new MatchHasEndedException();
			var game = new BackgammonGame();
			Games = (Games ?? new BackgammonGame[0]).Append(game).ToList();
			return game;
		}

		/// <summary>
		/// Counts an ended game's points to its winner, and ends the match once a player's score reaches <see cref="MatchScore"/>.
		/// </summary>
		/// <param name="game">The ended game.</param>
		public void CountGame(BackgammonGame game)
		{
			// The reasons list a win, a gammon and a backgammon of Player 1 and of Player 2 in turn (1 to 6),
			// then a cube refused by Player 1 and by Player 2 (7 and 8), which counts for the other player at its value before the offer.
			var reason = (int)game.GameEndedReason;
			var points = game.DoublingCubeValue * (reason > 6 ? 1 : (reason + 1) / 2);
			if ((reason > 6 ? 9 - reason : 2 - reason % 2) == 1)
				Player1Score += points;
			else
				Player2Score += points;
			if (Player1Score >= MatchScore)
				MatchEndedReason = BackgammonMatchEndedReason.Player1Win;
			else if (Player2Score >= MatchScore)
				MatchEndedReason = BackgammonMatchEndedReason.Player2Win;
		}
	}
}
