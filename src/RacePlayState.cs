public class RacePlayState : BaseState
{
}
