/*
 * Common base exception; the rule-specific exceptions pass their fixed messages through it.
 */
namespace Backgammon.Exceptions
{
	public class BackgammonException : System.Exception
	{
		public BackgammonException(string message)
			: base(message)
		{
		}
	}
}
