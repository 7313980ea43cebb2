/*
 * Checks how BackgammonMatch scores finished games by cube value and kind of win, and how it ends
 * once a player reaches MatchScore.
 */
using Backgammon.Exceptions;
using System.Linq;
using Xunit;

namespace Backgammon.Tests
{
	public class BackgammonMatchTests
	{
		[Fact]
		public void Games_ArePlayedAndCountedUntilAPlayerReachesTheMatchScore()
		{
			var match = new BackgammonMatch { MatchScore = 7 };
			var played = 0;
			// The cap of 3 stops the loop if the match never ends; each game is a backgammon at
			// cube 1, worth 3 points, so two games reach 6 and the third brings player 1 to 9,
			// past 7.
			while (!match.HasEnded && played < 3)
			{
				var game = match.NewGame();
				game.Start();
				// Player 1 bears off his last checker while Player 2 still has two in his home board: a backgammon.
				game.PlayerTurn = 1;
				game.Player1Board = BackgammonGameTests.Board(1, 1);
				// From point 1, the highest point, either die rolled by Start bears the checker
				// off.
				game.Move(BackgammonMove.CreateBearOffMove(1, game.Dice[0]));
				match.CountGame(game);
				played++;
			}
			Assert.Equal(3, match.Games.Count());
			Assert.Equal(new[] { 9, 0 }, new[] { match.Player1Score, match.Player2Score });
			Assert.Equal(BackgammonMatchEndedReason.Player1Win, match.MatchEndedReason);
			Assert.Throws<MatchHasEndedException>(() => match.NewGame());
		}

		[Theory]
		[InlineData(BackgammonGameEndedReason.Player1Win, 2, 2, 0, BackgammonMatchEndedReason.None)]
		[InlineData(BackgammonGameEndedReason.Player2Gammon, 2, 0, 4, BackgammonMatchEndedReason.Player2Win)]
		[InlineData(BackgammonGameEndedReason.Player1Backgammon, 1, 3, 0, BackgammonMatchEndedReason.None)]
		[InlineData(BackgammonGameEndedReason.Player1RefuseDoublingCube, 2, 0, 2, BackgammonMatchEndedReason.None)]
		public void CountGame_GivesTheWinnerTheCubeTimesTheKindOfWin(BackgammonGameEndedReason reason, int cube, int player1, int player2, BackgammonMatchEndedReason ended)
		{
			var match = new BackgammonMatch { MatchScore = 4 };
			// Only the end reason and cube value are set: a plain win scores the cube, a gammon
			// twice and a backgammon three times it, a refused cube gives the other player the
			// cube value, and reaching exactly 4 ends the match.
			match.CountGame(new BackgammonGame { GameEndedReason = reason, DoublingCubeValue = cube });
			Assert.Equal(new[] { player1, player2 }, new[] { match.Player1Score, match.Player2Score });
			Assert.Equal(ended, match.MatchEndedReason);
		}
	}
}
