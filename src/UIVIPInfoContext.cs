/// <summary>
/// The VIP info screen.
/// </summary>
public class UIVIPInfoContext : BaseContext
{
	public override void OnActivate()
	{
		base.OnActivate();
		Tutors.TutorialHelper.GetFSM().ProcessVIPInfoOpened(owner);
	}
}
