/*
 * Delegate type for any method taking one string and returning nothing.
 */
namespace DemoApp
{
	public delegate void UpdateControlText(string val);
}
