// The tutorials import this namespace; none of its types is called.
namespace ReactivePanels
{
}
