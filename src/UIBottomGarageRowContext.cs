public class UIBottomGarageRowContext : BaseContext
{
}
