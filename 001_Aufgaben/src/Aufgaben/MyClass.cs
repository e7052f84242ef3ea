/*
 * Declares a class whose only member is an empty constructor.
 */
namespace Aufgaben
{
	public class MyClass
	{
		public MyClass()
		{
		}
	}
}
