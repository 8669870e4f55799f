// Named by `using` lines only: the types that its users reach are declared elsewhere.
namespace DG6n2qfkQf3KVV1d8Rh
{
}
