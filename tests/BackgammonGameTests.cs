/*
 * Pins the rules of BackgammonGame by driving its public methods and then checking boards, dice,
 * turn and the action log. Most tests build a position directly through the Game and Board
 * helpers, and setting PlayerTurn and Dice is enough for Roll, Move and the doubling cube to work
 * without Start. Each player's board is numbered from his own side, 1 to 24 with 0 as the bar, so
 * point p of one player is point 25 − p of the other. Comparing JSON checks that a refused or
 * undone call leaves every serialized field unchanged.
 */
using Backgammon.Exceptions;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Backgammon.Tests
{
	public class BackgammonGameTests
	{
		// A game at a set position, each board given as pairs of point and checkers (point 0 is the bar).
		internal static BackgammonGame Game(int turn, int[] player1, int[] player2, params int[] dice)
		{
			return new BackgammonGame { PlayerTurn = turn, Player1Board = Board(player1), Player2Board = Board(player2), Dice = dice.ToList() };
		}

		/// <summary>
		/// Builds a 25-slot board that is zero except at the listed points; a later pair for the
		/// same point overwrites an earlier one, and an odd count of numbers fails on the missing
		/// checker count.
		/// </summary>
		internal static int[] Board(params int[] pairs)
		{
			var board = new int[25];
			for (var i = 0; i < pairs.Length; i += 2)
				board[pairs[i]] = pairs[i + 1];
			return board;
		}

		[Fact]
		public void Start_RollsUntilTheDiceDifferAndTheHigherPlaysThem()
		{
			var game = new BackgammonGame();
			var action = game.Start();
			var rolls = action.Rolls.ToList();
			var last = rolls.Last();
			// Every roll before the last is a double, which is why Start rolled again; Dice1
			// belongs to player 1, so a last roll of 5 and 2 gives player 1 the turn.
			Assert.All(rolls.Take(rolls.Count - 1), roll => Assert.Equal(roll.Dice1, roll.Dice2));
			Assert.NotEqual(last.Dice1, last.Dice2);
			Assert.Equal(last.Dice1 > last.Dice2 ? 1 : 2, game.PlayerTurn);
			Assert.Equal(new[] { last.Dice1, last.Dice2 }, game.Dice);
			// The whole sequence of rolls is one action in the log, and once it is there a second
			// Start throws.
			Assert.Same(action, game.Actions.Single());
			Assert.Throws<GameAlreadyStartedException>(() => game.Start());
		}

		[Fact]
		public void Roll_GivesTwoDiceOrFourOfADouble()
		{
			Assert.Throws<GameNotStartedException>(() => new BackgammonGame().Roll());
			// Rolls are random, so the loop plays fresh games until it has seen both a plain roll,
			// leaving 2 dice, and a double, leaving 4; a game with only PlayerTurn set can already
			// roll.
			for (var counts = new HashSet<int>(); counts.Count < 2;)
			{
				var game = new BackgammonGame { PlayerTurn = 2 };
				var action = game.Roll();
				var roll = action.Rolls.Single();
				Assert.Equal(2, action.PlayerTurn);
				Assert.Equal(roll.Dice1 == roll.Dice2 ? Enumerable.Repeat(roll.Dice1, 4) : new[] { roll.Dice1, roll.Dice2 }, game.Dice);
				Assert.All(game.Dice, die => Assert.InRange(die, 1, 6));
				Assert.Throws<DiceAlreadyRolledException>(() => game.Roll());
				counts.Add(game.Dice.Count);
			}
		}

		[Fact]
		public void Move_ThroughActionResultMovesTheCheckerWithItsDie()
		{
			var game = new BackgammonGame { PlayerTurn = 1, Dice = { 3, 5 } };
			var result = BackgammonActionResult.From(game, g => g.Move(BackgammonMove.CreatePointMove(13, 8, 5)));
			Assert.Equal(BackgammonActionType.Move, result.Action.Type);
			Assert.False(result.Action.IsHit);
			// Before is a snapshot taken ahead of the move: the opening position has 5 checkers on
			// 13 and 3 on 8, and moving 13 to 8 with the 5 leaves 4 and 4 and only the 3 unused.
			Assert.Equal(new[] { 5, 3 }, new[] { result.Before.Player1Board[13], result.Before.Player1Board[8] });
			Assert.Equal(new[] { 4, 4 }, new[] { game.Player1Board[13], game.Player1Board[8] });
			Assert.Equal(new[] { 3 }, game.Dice);
			Assert.Same(result.Action, game.Actions.Single());
		}

		[Fact]
		public void Move_RefusesAnotherDistanceAnUnrolledDieAnEmptyPointAndNoDice()
		{
			var game = new BackgammonGame { PlayerTurn = 1, Dice = { 3, 5 } };
			var json = JsonConvert.SerializeObject(game);
			// Refused in turn are a distance of 4 played with a 5, a 4 that was not rolled, and
			// point 12, which is empty in the opening position.
			Assert.Throws<InvalidMoveException>(() => game.Move(new BackgammonMove(13, 9, 5)));
			Assert.Throws<InvalidMoveException>(() => game.Move(new BackgammonMove(13, 9, 4)));
			Assert.Throws<InvalidMoveException>(() => game.Move(new BackgammonMove(12, 9, 3)));
			// A refused move changes nothing, not even the dice.
			Assert.Equal(json, JsonConvert.SerializeObject(game));
			game.Dice.Clear();
			Assert.Throws<DiceNotRolledException>(() => game.Move(new BackgammonMove(13, 10, 3)));
		}

		[Fact]
		public void Move_EntersFromTheBarFirstAndNeverOntoAClosedPoint()
		{
			var game = Game(1, new[] { 0, 1, 13, 2 }, new[] { 16, 2 }, 3, 4);
			// A checker on the bar must enter first, so moving from 13 is refused; entering with a
			// 3 lands on 22, that is 25 minus the die.
			Assert.Throws<InvalidMoveException>(() => game.Move(new BackgammonMove(13, 10, 3)));
			game.Move(BackgammonMove.CreateExitBarMove(22, 3));
			// Player 2's two checkers on his point 16 sit on player 1's point 9 (25 − 16), so that
			// point is closed; player 1's 18 is player 2's 7, which is empty.
			Assert.Throws<InvalidMoveException>(() => game.Move(new BackgammonMove(13, 9, 4)));
			game.Move(new BackgammonMove(22, 18, 4));
			Assert.Equal(Board(13, 2, 18, 1), game.Player1Board);
		}

		[Fact]
		public void BearOff_OnlyAllHomeWithTheExactDieOrAHigherOneFromTheHighestPoint()
		{
			// With a checker on 7 not all are home, so no bear-off is allowed even with the exact
			// die.
			var game = Game(1, new[] { 7, 1, 5, 1 }, new[] { 24, 2 }, 5, 2);
			Assert.Throws<InvalidMoveException>(() => game.Move(BackgammonMove.CreateBearOffMove(5, 5)));
			game = Game(1, new[] { 5, 1, 3, 1, 1, 1 }, new[] { 24, 2 }, 6, 3);
			// A 6 cannot bear off from 3 while a checker sits on the higher point 5; from 5, the
			// highest point, it can, and then the 3 bears off the checker on 3 exactly.
			Assert.Throws<InvalidMoveException>(() => game.Move(BackgammonMove.CreateBearOffMove(3, 6)));
			game.Move(BackgammonMove.CreateBearOffMove(5, 6));
			game.Move(BackgammonMove.CreateBearOffMove(3, 3));
			Assert.Equal(Board(1, 1), game.Player1Board);
		}

		[Theory]
		[InlineData(1, new[] { 6, 14 }, BackgammonGameEndedReason.Player1Win)]
		[InlineData(1, new[] { 6, 15 }, BackgammonGameEndedReason.Player1Gammon)]
		[InlineData(1, new[] { 6, 14, 24, 1 }, BackgammonGameEndedReason.Player1Backgammon)]
		[InlineData(2, new[] { 6, 14, 0, 1 }, BackgammonGameEndedReason.Player2Backgammon)]
		public void BearingOffTheLastChecker_EndsTheGame(int winner, int[] loser, BackgammonGameEndedReason reason)
		{
			// The winner's only checker is on point 1 and is borne off with the 1. The loser's
			// board sets the kind of win: 14 checkers means one is off, a plain win; all 15 on the
			// board means a gammon; one on the loser's 24, which is the winner's point 1, or on
			// the bar makes a backgammon.
			var game = winner == 1 ? Game(1, new[] { 1, 1 }, loser, 1, 2) : Game(2, loser, new[] { 1, 1 }, 1, 2);
			game.Move(BackgammonMove.CreateBearOffMove(1, 1));
			Assert.Equal(reason, game.GameEndedReason);
			// Once the game has ended, further moves, undo and a restart are all refused.
			Assert.Throws<GameHasEndedException>(() => game.Move(BackgammonMove.CreateBearOffMove(1, 2)));
			Assert.Throws<GameHasEndedException>(() => game.Undo());
			Assert.Throws<GameHasEndedException>(() => game.Start());
		}

		[Fact]
		public void Turn_PassesOnceTheDiceAreUsedOrNoneGivesAMove()
		{
			var game = new BackgammonGame { PlayerTurn = 1, Dice = { 3, 5 } };
			game.Move(new BackgammonMove(13, 8, 5));
			game.Move(new BackgammonMove(13, 10, 3));
			// Using both dice passes the turn and clears the dice, and the moves of the past turn
			// can no longer be undone.
			Assert.Equal(2, game.PlayerTurn);
			Assert.Empty(game.Dice);
			Assert.Throws<InvalidUndoException>(() => game.Undo());
			// Player 2 has a checker on the bar and must enter on one of player 1's points 1 to 6,
			// all holding two or more of player 1's checkers. Roll reports player 2 as the roller,
			// but with no legal move the turn passes straight back to player 1 with no dice left.
			game.Player1Board = Board(1, 2, 2, 2, 3, 2, 4, 2, 5, 2, 6, 5);
			game.Player2Board = Board(0, 1, 6, 14);
			Assert.Equal(2, game.Roll().PlayerTurn);
			Assert.Equal(1, game.PlayerTurn);
			Assert.Empty(game.Dice);
		}

		[Fact]
		public void Undo_TakesBackTheMoveTheCheckerItHitAndTheDie()
		{
			var game = Game(1, new[] { 13, 2 }, new[] { 16, 1 }, 3, 4);
			var json = JsonConvert.SerializeObject(game);
			var move = game.Move(new BackgammonMove(13, 9, 4));
			// Player 2's single checker on his 16 stands on player 1's 9, so it is hit and goes to
			// his bar.
			Assert.True(move.IsHit);
			Assert.Equal(Board(0, 1), game.Player2Board);
			// Undo returns the same move object and restores the position exactly, including the
			// hit checker and the used 4; with no move left in the log a second undo throws.
			Assert.Same(move, game.Undo());
			Assert.Equal(json, JsonConvert.SerializeObject(game));
			Assert.Throws<InvalidUndoException>(() => game.Undo());
		}

		[Fact]
		public void CopyAndJson_KeepTheWholeStateAndShareNone()
		{
			var game = new BackgammonGame();
			game.Start();
			var json = JsonConvert.SerializeObject(game);
			// The copy keeps the concrete action type, and its boards, dice and rolls are separate
			// objects: changing all three on the copy leaves the original's JSON untouched.
			var copy = game.Copy();
			Assert.Equal(json, JsonConvert.SerializeObject(copy));
			Assert.IsType<BackgammonStartGameAction>(copy.Actions.Single());
			copy.Player1Board[6] = 0;
			copy.Dice.Clear();
			copy.Actions[0].Rolls.First().Dice1 = 0;
			Assert.Equal(json, JsonConvert.SerializeObject(game));
			// Deserializing and serializing again gives the same JSON, so every serialized field
			// round-trips.
			Assert.Equal(json, JsonConvert.SerializeObject(JsonConvert.DeserializeObject<BackgammonGame>(json)));
		}

		[Fact]
		public void OfferDoublingCube_BeforeTheRollStandsUntilAnswered()
		{
			Assert.Throws<GameNotStartedException>(() => new BackgammonGame().OfferDoublingCube());
			// The cube can be offered only in a started game and only before the dice are rolled.
			Assert.Throws<DiceAlreadyRolledException>(() => new BackgammonGame { PlayerTurn = 1, Dice = { 3, 5 } }.OfferDoublingCube());
			var game = new BackgammonGame { PlayerTurn = 1 };
			Assert.Throws<DoublingCubeNotOfferedException>(() => game.AcceptDoublingCube());
			Assert.Throws<DoublingCubeNotOfferedException>(() => game.RefuseDoublingCube());
			// The offer is player 1's action, and until it is answered it blocks another offer,
			// the roll and any move.
			Assert.Equal(1, game.OfferDoublingCube().PlayerTurn);
			Assert.Throws<DoublingCubeAlreadyOfferedException>(() => game.OfferDoublingCube());
			Assert.Throws<DoublingCubeAlreadyOfferedException>(() => game.Roll());
			Assert.Throws<DoublingCubeAlreadyOfferedException>(() => game.Move(new BackgammonMove(13, 10, 3)));
		}

		[Fact]
		public void AcceptDoublingCube_DoublesItForTheOtherPlayerAndTheTurnGoesOn()
		{
			var game = new BackgammonGame { PlayerTurn = 1 };
			game.OfferDoublingCube();
			var result = BackgammonActionResult.From(game, g => g.AcceptDoublingCube());
			Assert.Equal(2, result.Action.PlayerTurn);
			// Accepting is player 2's action; the cube goes from value 1 with no owner (0) to
			// value 2 owned by the accepting player 2.
			Assert.Equal(new[] { 1, 0 }, new[] { result.Before.DoublingCubeValue, result.Before.DoublingCubeOwner });
			var read = JsonConvert.DeserializeObject<BackgammonGame>(JsonConvert.SerializeObject(game));
			Assert.Equal(new[] { 2, 2 }, new[] { read.DoublingCubeValue, read.DoublingCubeOwner });
			// Player 1 no longer holds the cube and cannot double again, but the turn stays his
			// and he rolls next.
			Assert.Throws<PlayerDoesNotControlDoublingCubeException>(() => game.OfferDoublingCube());
			Assert.Equal(1, game.Roll().PlayerTurn);
		}

		[Fact]
		public void RefuseDoublingCube_EndsTheGameForTheRefusingPlayer()
		{
			var game = new BackgammonGame { PlayerTurn = 2 };
			game.OfferDoublingCube();
			// Player 2 offers, so player 1 answers, and the end reason names player 1 as the one
			// who refused.
			Assert.Equal(1, game.RefuseDoublingCube().PlayerTurn);
			Assert.Equal(BackgammonGameEndedReason.Player1RefuseDoublingCube, game.GameEndedReason);
			Assert.Throws<GameHasEndedException>(() => game.OfferDoublingCube());
		}
	}
}
