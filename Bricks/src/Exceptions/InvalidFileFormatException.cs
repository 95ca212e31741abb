/*
 * Specialises the library's base exception for bad file formats. Its constructors pass the message
 * and inner exception straight through.
 */
namespace Bricks.Exceptions
{
	public class InvalidFileFormatException : BricksException
	{
		public InvalidFileFormatException()
		{
		}

		public InvalidFileFormatException(string message) 
			: base(message)
		{
		}

		public InvalidFileFormatException(string message, System.Exception inner) 
			: base(message,inner)
		{
		}
	}
}
