public class RaceResultState : BaseState
{
}
