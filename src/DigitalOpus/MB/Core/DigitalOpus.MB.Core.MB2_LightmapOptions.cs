/*
 * Lists four lightmapping options, from preserving current lightmaps to generating UV2.
 */
namespace DigitalOpus.MB.Core
{
	public enum MB2_LightmapOptions {
		preserve_current_lightmapping,
		ignore_UV2,
		copy_UV2_unchanged,
		generate_new_UV2_layout
	};
}
