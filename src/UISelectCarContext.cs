/// <summary>
/// Car selection screen whose whole behaviour comes from BaseContext.
/// </summary>
public class UISelectCarContext : BaseContext
{
}
