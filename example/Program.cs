using Backgammon;
using Newtonsoft.Json;

// Starts a game, moves one of the first player's checkers from his 8 point with his first die
// (a move open to every die at the start), and prints that move's result as JSON.
var game = new BackgammonGame();
game.Start();
var die = game.Dice[0];
var result = BackgammonActionResult.From(game, g => g.Move(BackgammonMove.CreatePointMove(8, 8 - die, die)));
System.Console.WriteLine(JsonConvert.SerializeObject(result, Formatting.Indented));
