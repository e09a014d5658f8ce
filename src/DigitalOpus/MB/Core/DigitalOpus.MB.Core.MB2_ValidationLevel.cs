/*
 * Three validation levels in order: none, quick and robust.
 */
namespace DigitalOpus.MB.Core
{
	public enum MB2_ValidationLevel {
		none,
		quick,
		robust
	};
}
