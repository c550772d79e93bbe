public class RaceReloadState : BaseState
{
}
