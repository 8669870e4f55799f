// Named by `using` lines only: the types that its users reach are declared elsewhere.
namespace D0B5pXnctn4n5kq7GBf
{
}
