// Named by `using` lines only: the types that its users reach are declared elsewhere.
namespace L40VJE4TDZ60EloFDsw
{
}
