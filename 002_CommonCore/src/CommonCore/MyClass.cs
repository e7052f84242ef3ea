/*
 * Empty class with only a parameterless constructor; it holds no state or behaviour.
 */
namespace CommonLib
{
	public class MyClass
	{
		public MyClass()
		{
		}
	}
}
