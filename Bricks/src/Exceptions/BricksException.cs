/*
 * Base exception type for the library. Its constructors only forward an optional message and inner
 * exception to ApplicationException.
 */
namespace Bricks.Exceptions
{
	/// <summary>
	/// Bricks generic exception.
	///</summary>
	public class BricksException : System.ApplicationException
	{
		public BricksException()
		{
		}

		public BricksException(string message) 
			: base(message)
		{
		}

		public BricksException(string message, System.Exception inner) 
			: base(message, inner)
		{
		}
	}
}
