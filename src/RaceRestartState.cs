public class RaceRestartState : BaseState
{
}
