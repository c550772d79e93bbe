// Imported by the race preview screens; none of its classes is needed here.
namespace DynamicModels.Problems
{
}
