/// <summary>
/// Inventory screen that reports each activation to the current tutorial.
/// </summary>
public class UIInventoryContext : BaseContext
{
	public override void OnActivate()
	{
		base.OnActivate();
		Tutors.TutorialHelper.GetFSM().ProcessInventoryOpened(owner);
	}
}
