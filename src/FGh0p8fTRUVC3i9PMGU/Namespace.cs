// Named by using directives only; no type of it is used.
namespace FGh0p8fTRUVC3i9PMGU
{
}
