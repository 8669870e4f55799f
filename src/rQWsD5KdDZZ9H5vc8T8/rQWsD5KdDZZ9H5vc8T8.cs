// Named by `using` lines only: the types that its users reach are declared elsewhere.
namespace rQWsD5KdDZZ9H5vc8T8
{
}
