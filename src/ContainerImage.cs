/*
 * Picks the sprite for a container type at the index one below its enum value.
 */
using DB.Enums;
using UI.SmallComponents;

public class ContainerImage : SpriteArrayComponent
{
	public void Set(ContainerType type)
	{
		SetImageByIndex((int)type - 1);
	}
}
