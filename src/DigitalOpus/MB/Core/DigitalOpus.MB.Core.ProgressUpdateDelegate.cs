/*
 * Callback signature that takes a message string and a float progress value.
 */
namespace DigitalOpus.MB.Core
{
	public delegate void ProgressUpdateDelegate(string msg, float progress);
}
