public class RaceStartState : BaseState
{
}
