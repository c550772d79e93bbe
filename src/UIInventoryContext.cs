public class UIInventoryContext : BaseContext
{
}
