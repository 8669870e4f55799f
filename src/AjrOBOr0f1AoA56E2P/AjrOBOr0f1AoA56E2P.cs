// Named by `using` lines only: the types that its users reach are declared elsewhere.
namespace AjrOBOr0f1AoA56E2P
{
}
