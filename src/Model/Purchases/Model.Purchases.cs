// Imported by the garage screens; none of its classes is needed here.
namespace Model.Purchases
{
}
